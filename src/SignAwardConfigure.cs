/*
 * Serializable string record of a sign-in day's award type and amount.
 */
using UnityEngine;
using System;
[Serializable]
public class SignAwardConfigure 
{
    public string Day;
    public string AwardType;
    public string AwardNum;
}
