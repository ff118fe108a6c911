/*
 * Serializable string record of per-level speed-up amount, time and cd.
 */
using UnityEngine;
using System;
[Serializable]
public class SpeedUpConfigure 
{
    public string level;
    public string addSpeed;
    public string time;
    public string cd;
}
