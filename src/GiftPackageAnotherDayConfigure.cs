/*
 * Serializable string record of a Pay value and gift IDs for days two to five.
 */
using UnityEngine;
using System;
[Serializable]
public class GiftPackageAnotherDayConfigure 
{
    public string Pay;
    public string ID_Day2;
    public string ID_Day3;
    public string ID_Day4;
    public string ID_Day5;
}
