/*
 * Serializable string record of grass prop hold time, max count and refresh settings.
 */
using UnityEngine;
using System;
[Serializable]
public class PropsModleGrass
{
    public string num;
    public string HoldOnTime;
    public string MaxCount;
    public string refreshTime;
    public string refreshCount;
}
