/*
 * Serializable string record of attack-speed prop hold time, max count and refresh settings.
 */
using UnityEngine;
using System;
[Serializable]
public class PropsModleMoreAttack 
{
    public string num;
    public string HoldOnTime;
    public string AttackSpeed;
    public string MaxCount;
    public string refreshTime;
    public string refreshCount;
}
