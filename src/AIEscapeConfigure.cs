/*
 * Serializable string record pairing an escape value with a distance.
 */
using UnityEngine;
using System;
[Serializable]
public class AIEscapeConfigure
{
    public string escape;
    public string distance;
}
