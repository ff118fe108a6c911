/*
 * Serializable record of per-level stats kept as strings: Exp, health, attack, move and attack
 * speed, ranges, shell speed, BagCount, Crit, Through and Elastic.
 */
using UnityEngine;
using System;
[Serializable]
public class LogicData 
{
    public string level;
    public string Exp;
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
    public string Through;
    public string Elastic;
}
