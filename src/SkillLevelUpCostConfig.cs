/*
 * A serializable pair of a skill level and its coin cost, both held as strings.
 */
using UnityEngine;

[System.Serializable]
public class SkillLevelUpCostConfig
{
    public string SkillLevel;
    public string CoinCost;

}
