using UnityEngine;
using System;
/// <summary>
/// Magnet pick-up row read by getMagnetConfigure, keyed by num. range is parsed as an int, time
/// is in seconds.
/// </summary>
[Serializable]
public class MagnetConfigure
{
    public string num;
    public string maxCount;
    public string range;
    public string time;
}
