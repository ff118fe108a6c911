/*
 * Serializable record holding one RangeName string.
 */
using UnityEngine;
using System;
[Serializable]
public class NameConfigure
{
    public string RangeName;
}
