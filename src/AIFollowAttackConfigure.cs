/*
 * Serializable string record pairing a followAttack value with a time.
 */
using UnityEngine;
using System;
[Serializable]
public class AIFollowAttackConfigure
{
    public string followAttack;
    public string time;
}
