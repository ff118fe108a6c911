using UnityEngine;
using System;
/// <summary>
/// Small exp pick-up row read by getMExpConfigure, keyed by num (the map number as text).
/// </summary>
[Serializable]
public class MExpConfigure
{
    public string num;
    public string maxCount;
    public string AddExp;
}
