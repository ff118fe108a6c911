/*
 * Serializable record holding a single string field named a.
 */
using UnityEngine;
using System;
[Serializable]
public class GameOverLevelBonusConfigure 
{
    public string a;
}
