/*
 * Serializable string record of health prop amount, max count and refresh settings.
 */
using UnityEngine;
using System;
[Serializable]
public class PropsModleHealth 
{
    public string num;
    public string AddHealth;
    public string MaxCount;
    public string refreshTime;
    public string refreshCount;
}
