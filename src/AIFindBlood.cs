/*
 * Serializable string record pairing a findBlood value with a health value.
 */
using UnityEngine;
using System;
[Serializable]
public class AIFindBlood
{
    public string findBlood;
    public string health;
}
