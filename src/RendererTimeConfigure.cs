/*
 * Serializable string record pairing a time with a num.
 */
using UnityEngine;
using System;
[Serializable]
public class RendererTimeConfigure
{
    public string time;
    public string num;
}
