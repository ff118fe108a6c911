/*
 * Serializable record holding the day-one gift ID as a string.
 */
using UnityEngine;
using System;
[Serializable]
public class GiftPackageFirstDayConfigure 
{
    public string ID_Day1;
}
