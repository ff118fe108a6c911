/*
 * Serializable record of a level and its list of skill strings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
[Serializable]
public class UpgradeSkillData 
{
    public string level;
    public List<string> skills;
}
