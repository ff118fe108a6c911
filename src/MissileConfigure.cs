/*
 * Serializable string record of per-level missile values: sR, lR, A, B and two hurt percentages.
 */
using UnityEngine;
using System;
[Serializable]
public class MissileConfigure 
{
    public string level;
    public string sR;
    public string lR;
    public string A;
    public string B;
    public string sHurtPercent;
    public string lHurtPrecent;
}
