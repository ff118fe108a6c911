/*
 * Serializable string record pairing a level with its reload time.
 */
using UnityEngine;
using System;
[Serializable]
public class ReLoadConfigure 
{
    public string level;
    public string time;
}
