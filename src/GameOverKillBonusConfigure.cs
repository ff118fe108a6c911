/*
 * Serializable string record of a kill range, minKill to maxKill, with its coin.
 */
using UnityEngine;
using System;
[Serializable]
public class GameOverKillBonusConfigure 
{
    public string minKill;
    public string maxKill;
    public string coin;
}
