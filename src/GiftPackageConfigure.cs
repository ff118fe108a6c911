/*
 * Serializable string record of a gift package's ID, contents, price type and value.
 */
using UnityEngine;
using System;
[Serializable]
public class GiftPackageConfigure 
{
    public string ID;
    public string Coin;
    public string Gem;
    public string Tank;
    public string PriceType;
    public string Value;

}
