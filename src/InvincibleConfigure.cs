/*
 * Serializable record holding a single time value as a string.
 */
using UnityEngine;
using System;
[Serializable]
public class InvincibleConfigure 
{
    public string time;
}
