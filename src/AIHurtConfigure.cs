/*
 * Serializable string record pairing a hurt entry with its value.
 */
using UnityEngine;
using System;
[Serializable]
public class AIHurtConfigure
{
    public string hurt;
    public string value;
}
