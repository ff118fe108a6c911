/*
 * Serializable string record of revive buff duration with its attack and crit buffs.
 */
using UnityEngine;
using System;
[Serializable]
public class ReviveBuffConfigure 
{
    public string num;
    public string holdOnTime;
    public string attackBuff;
    public string critBuff;
}
