/*
 * Serializable record of string fields naming an AI area and its Radius.
 */
using UnityEngine;
using System;
[Serializable]
public class AIAreaConfigure
{
    public string area;
    public string Radius;
}
