/*
 * Serializable record of a tank skin's stats, all kept as strings: health, attack, move and attack
 * speed, ranges, shell speed, BagCount, Crit and attenuation.
 */
using UnityEngine;
using System;
[Serializable]
public class TankSkinConfigure 
{
    public string tankSkinID;
    public string Health;
    public string Attack;
    public string MoveSpeed;
    public string AttackSpeed;
    public string ShootRange;
    public string ShellSpeed;
    public string BagCount;
    public string Crit;
    public string AttenuationCoefficient;
    public string AttackRange;
}
