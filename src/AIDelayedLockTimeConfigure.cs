/*
 * Serializable string record of a timeNum with lock, escape and follow delay times.
 */
using UnityEngine;
using System;
[Serializable]
public class AIDelayedLockTimeConfigure
{
    public string timeNum;
    public string dLockTime;
    public string dEscapeTime;
    public string dFollowTime;
}
