/*
 * Serializable string record of a kill-count target with diamond, coin and tank awards.
 */
using UnityEngine;
using System;
[Serializable]
public class AchievementKillCountConfigure
{
    public string Target;
    public string Award_Diamond;
    public string Award_Coin;
    public string Award_TankID;
}
