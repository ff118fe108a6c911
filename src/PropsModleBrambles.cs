/*
 * Serializable string record of brambles settings: hold time, X and Z, count limits and refresh
 * timing.
 */
using UnityEngine;
using System;
[Serializable]
public class PropsModleBrambles 
{
    public string num;
    public string HoldOnTime;
    public string X;
    public string Z;
    public string MaxCount;
    public string refreshTime;
    public string refreshCount;
}
