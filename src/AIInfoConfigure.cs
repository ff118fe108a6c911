/*
 * Serializable record of AI settings per level, all strings, from area through timeNum, hurtNum
 * and tankPrefab.
 */
using UnityEngine;
using System;
[Serializable]
public class AIInfoConfigure
{
    public string level;
    public string area;
    public string followAttack;
    public string escape;
    public string findBlood;
    public string findExp;
    public string useSkill;
    public string timeNum;
    public string hurtNum;
    public string tankPrefab;
}
