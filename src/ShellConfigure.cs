/*
 * Serializable string record of per-level shell R, A and HurtPercent values.
 */
using UnityEngine;
using System;
[Serializable]
public class ShellConfigure
{
    public string level;
    public string R;
    public string A;
    public string HurtPercent;
}
