/*
 * Serializable string record pairing a level with its lockCD.
 */
using UnityEngine;
using System;
[Serializable]
public class LockCDConfigure 
{
    public string level;
    public string lockCD;
}
