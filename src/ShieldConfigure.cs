/*
 * Serializable string record of per-level shield value, time and cd.
 */
using UnityEngine;
using System;
[Serializable]
public class ShieldConfigure
{
    public string level;
    public string value;
    public string time;
    public string cd;
}
