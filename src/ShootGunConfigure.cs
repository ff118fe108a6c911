/*
 * Serializable string record of per-level shotgun R, count, Radius, A and HurtPercent.
 */
using UnityEngine;
using System;
[Serializable]
public class ShootGunConfigure 
{
    public string level;
    public string R;
    public string count;
    public string Radius;
    public string A;
    public string HurtPercent;
}
