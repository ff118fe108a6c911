/*
 * Serializable record holding one string field, A, kept as text.
 */
using UnityEngine;
using System;
[Serializable]
public class AttackConfigure 
{
    public string A;
}
