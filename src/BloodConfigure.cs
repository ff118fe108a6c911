using UnityEngine;
using System;
/// <summary>
/// Health pick-up row read by getBloodConfigure, keyed by num (the map number as text).
/// </summary>
[Serializable]
public class BloodConfigure
{
    public string num;
    public string maxCount;
    public string AddBlood;
}
