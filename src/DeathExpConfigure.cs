/*
 * Serializable string record pairing a level with its death Exp.
 */
using UnityEngine;
using System;
[Serializable]
public class DeathExpConfigure 
{
    public string level;
    public string Exp;
}
