/*
 * Serializable string record of per-level time, cd and slowSpeed values.
 */
using UnityEngine;
using System;
[Serializable]
public class XuliFireConfigure
{
    public string level;
    public string time;
    public string cd;
    public string slowSpeed;
}
