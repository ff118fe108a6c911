/*
 * Serializable string record of mine prop hold time, counts, refresh settings, r and hurt.
 */
using UnityEngine;
using System;
[Serializable]
public class PropsModleMine 
{
    public string num;
    public string HoldOnTime;
    public string Count;
    public string MaxCount;
    public string refreshTime;
    public string refreshCount;
    public string r;
    public string hurt;
}
