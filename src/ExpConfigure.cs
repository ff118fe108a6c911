using UnityEngine;
using System;
/// <summary>
/// Exp pick-up row read by getExpConfigure, keyed by num (the map number as text).
/// </summary>
[Serializable]
public class ExpConfigure
{
    public string num;
    public string maxCount;
    public string AddExp;
}
