/*
 * Serializable record holding two string fields, a and b.
 */
using UnityEngine;
using System;
[Serializable]
public class SpeedConfigure
{
    public string a;
    public string b;
}
