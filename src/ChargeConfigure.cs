/*
 * Serializable string record of per-level charge time, distance and cd.
 */
using UnityEngine;
using System;
[Serializable]
public class ChargeConfigure
{
    public string level;
    public string time;
    public string distance;
    public string cd;
}
