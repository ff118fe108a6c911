/*
 * Reads every config table out of the parsed GameConfig JSON held in gameData, which all getters
 * share, and turns rows into values the game systems use. Most getters find a row with Array.Find
 * by comparing a string key, so an int level is turned into its decimal text first. Single-row
 * tables are read at index 0, and achievement tables by position. The AI getters first find the
 * level's AIInfoConfigure row and then use one of its fields as the key into another table.
 * addTankEntityBasicData parses the string fields of a LogicData row and a skin row and writes the
 * results onto a new tank as components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's entity ID and the config tables. The tables are loaded once, on first use, from
/// Resources/GameConfig.json. A lookup by key returns null when no row has that key.
/// </summary>
public static class MyInfoData
{
    // TankInitCtrl gives the player's tank the entity ID 1.
    public static int ID = 1;

    // Key of the Blood, Exp, MExp and Magnet rows.
    public static int num = 1;

    /// <summary>
    /// Static field initializers run before the first use of the class. If Resources.Load finds no
    /// GameConfig asset it returns null, and reading .text then throws inside the initializer,
    /// which surfaces as a TypeInitializationException on any later access.
    /// </summary>
    public static GameConfigData gameData = JsonUtility.FromJson<GameConfigData>(Resources.Load<TextAsset>("GameConfig").text);

    public static GameData gameDataSet = CreateGameDataSet();

    static GameData CreateGameDataSet()
    {
        // A ScriptableObject has to be made with CreateInstance rather than new. This instance
        // exists only in memory and starts with vfxEnum set to medium.
        GameData data = ScriptableObject.CreateInstance<GameData>();
        data.vfxEnum = VFXEnum.medium;
        return data;
    }

    /// <summary>
    /// Row 0 holds the base stats of a new tank. Row n (n >= 1) holds the exp added to the level-up
    /// threshold at level n.
    /// </summary>
    public static LogicData getLevelData(int level)
    {
        // Keys are compared as text, so level 3 matches the row "3" but not a row "03". Array.Find
        // returns null when no row matches.
        return Array.Find(gameData._LogicData, d => d.level == level.ToString());
    }

    public static TankSkinConfigure getTankSkinConfigure(string tankSkinID)
    {
        return Array.Find(gameData._TankSkinConfigure, d => d.tankSkinID == tankSkinID);
    }

    public static ReLoadConfigure getReLoadConfigure(int level)
    {
        return Array.Find(gameData._ReLoadConfigure, d => d.level == level.ToString());
    }

    public static LockCDConfigure getLockCDConfigure(int level)
    {
        return Array.Find(gameData._LockCDConfigure, d => d.level == level.ToString());
    }

    public static InvincibleConfigure getInvincibleConfigure()
    {
        // Only the first row is used. An empty table makes this index throw instead of returning
        // null.
        return gameData._InvincibleConfigure[0];
    }

    public static ReviveBuffConfigure getReviveBuffConfigure(string num)
    {
        return Array.Find(gameData._ReviveBuffConfigure, d => d.num == num);
    }

    public static CameraConfigure getCameraConfigure()
    {
        return gameData._CameraConfigure[0];
    }

    public static AIConfigure getAIConfigure(string config)
    {
        return Array.Find(gameData._AIConfigure, d => d.config == config);
    }

    public static AIInfoConfigure getAIInfoConfigure(string level)
    {
        return Array.Find(gameData._AIInfoConfigure, d => d.level == level);
    }

    // The AI tables below are keyed by the matching field of the AI level's AIInfoConfigure row.
    public static AIAreaConfigure getAIAreaConfigure(string level)
    {
        // The level needs an AIInfoConfigure row. Without one, info is null and the lambda below
        // fails as soon as the table has any rows to compare.
        AIInfoConfigure info = getAIInfoConfigure(level);
        return Array.Find(gameData._AIAreaConfigure, d => d.area == info.area);
    }

    public static AIFollowAttackConfigure getAIFollowAttackConfigure(string level)
    {
        AIInfoConfigure info = getAIInfoConfigure(level);
        return Array.Find(gameData._AIFollowAttackConfigure, d => d.followAttack == info.followAttack);
    }

    public static AIFindBlood getAIFindBlood(string level)
    {
        AIInfoConfigure info = getAIInfoConfigure(level);
        return Array.Find(gameData._AIFindBlood, d => d.findBlood == info.findBlood);
    }

    public static AIEscapeConfigure getAIEscapeConfigure(string level)
    {
        AIInfoConfigure info = getAIInfoConfigure(level);
        return Array.Find(gameData._AIEscapeConfigure, d => d.escape == info.escape);
    }

    public static AIDelayedLockTimeConfigure getAIDelayedLockTimeConfigure(string level)
    {
        AIInfoConfigure info = getAIInfoConfigure(level);
        return Array.Find(gameData._AIDelayedLockTimeConfigure, d => d.timeNum == info.timeNum);
    }

    public static AIHurtConfigure getAIHurtConfigure(string level)
    {
        AIInfoConfigure info = getAIInfoConfigure(level);
        // The AI info row names this key hurtNum, while the hurt table names it hurt.
        return Array.Find(gameData._AIHurtConfigure, d => d.hurt == info.hurtNum);
    }

    /// <summary>
    /// A random row.
    /// </summary>
    public static NameConfigure getNameConfigure()
    {
        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // Length - 1 and every row has the same chance. With an empty table, Range(0, 0) returns 0
        // and the index throws.
        return gameData._NameConfigure[UnityEngine.Random.Range(0, gameData._NameConfigure.Length)];
    }

    public static DeathExpConfigure getDeathExpConfigure(int level)
    {
        return Array.Find(gameData._DeathExpConfigure, d => d.level == level.ToString());
    }

    public static XuliFireConfigure getXuliFireConfigure(int level)
    {
        return Array.Find(gameData._XuliFireConfigure, d => d.level == level.ToString());
    }

    public static ShellConfigure getShellConfigure(int level)
    {
        return Array.Find(gameData._ShellConfigure, d => d.level == level.ToString());
    }

    public static MissileConfigure getMissileConfigure(int level)
    {
        return Array.Find(gameData._MissileConfigure, d => d.level == level.ToString());
    }

    public static ShootGunConfigure getShootGunConfigure(int level)
    {
        return Array.Find(gameData._ShootGunConfigure, d => d.level == level.ToString());
    }

    public static PropsModleHealth getPropsModleHealth(string num)
    {
        return Array.Find(gameData._PropsModleHealth, d => d.num == num);
    }

    public static PropsModleGrass getPropsModleGrass(string num)
    {
        return Array.Find(gameData._PropsModleGrass, d => d.num == num);
    }

    public static PropsModleBrambles getPropsModleBrambles(string num)
    {
        return Array.Find(gameData._PropsModleBrambles, d => d.num == num);
    }

    public static PropsModleMine getPropsModleMine(string num)
    {
        return Array.Find(gameData._PropsModleMine, d => d.num == num);
    }

    public static PropsModleMoreAttack getPropsModleMoreAttack(string num)
    {
        return Array.Find(gameData._PropsModleMoreAttack, d => d.num == num);
    }

    public static BloodConfigure getBloodConfigure(string num)
    {
        return Array.Find(gameData._BloodConfigure, d => d.num == num);
    }

    public static ExpConfigure getExpConfigure(string num)
    {
        return Array.Find(gameData._ExpConfigure, d => d.num == num);
    }

    public static MExpConfigure getMExpConfigure(string num)
    {
        return Array.Find(gameData._MExpConfigure, d => d.num == num);
    }

    public static MagnetConfigure getMagnetConfigure(string num)
    {
        return Array.Find(gameData._MagnetConfigure, d => d.num == num);
    }

    /// <summary>
    /// Key is the cost-table skill name plus the level, e.g. "JiaSu2". Null past the last level.
    /// </summary>
    public static SkillLevelUpCostConfig getSkillLevelUpCostConfig(string skillLevel)
    {
        return Array.Find(gameData._SkillLevelUpCostConfig, d => d.SkillLevel == skillLevel);
    }

    public static GiftPackageConfigure getGiftPackageConfigure(string id)
    {
        return Array.Find(gameData._GiftPackageConfigure, d => d.ID == id);
    }

    public static TextConfig getTextConfigure(int id)
    {
        // Forwards to the string overload, so 7 looks up the row with ID "7".
        return getTextConfigure(id.ToString());
    }

    public static TextConfig getTextConfigure(string id)
    {
        return Array.Find(gameData._TextConfig, d => d.ID == id);
    }

    // The achievement getters take the tier as an index into their table.
    public static AchievementShootShellCountConfigure getAchievementShootShellCountConfigure(int index)
    {
        // The index is a zero-based position in the table, not a key. A tier past the end throws
        // instead of returning null.
        return gameData._AchievementShootShellCountConfigure[index];
    }

    public static AchievementUsedSkinCountConfigure getAchievementUsedSkinCountConfigure(int index)
    {
        return gameData._AchievementUsedSkinCountConfigure[index];
    }

    public static AchievementKillCountConfigure getAchievementKillCountConfigure(int index)
    {
        return gameData._AchievementKillCountConfigure[index];
    }

    public static AchievementKillBestCountConfigure getAchievementKillBestCountConfigure(int index)
    {
        return gameData._AchievementKillBestCountConfigure[index];
    }

    public static AchievementGameCountConfigure getAchievementGameCountConfigure(int index)
    {
        return gameData._AchievementGameCountConfigure[index];
    }

    public static AchievementReciveCoinCountConfigure getAchievementReciveCoinCountConfigure(int index)
    {
        return gameData._AchievementReciveCoinCountConfigure[index];
    }

    public static AchievementAccLoginDayConfigure getAchievementAccLoginDayConfigure(int index)
    {
        return gameData._AchievementAccLoginDayConfigure[index];
    }

    /// <summary>
    /// Up to four different SkillType names, drawn at random from the level's UpgradeSkillData row.
    /// </summary>
    public static List<string> getRandomSkill(int level)
    {
        // The level needs an UpgradeSkillData row. The skills are copied into a new list so that
        // removing picks below leaves the config row's array unchanged.
        List<string> skills = new List<string>(Array.Find(gameData._UpgradeSkillData, d => d.level == level.ToString()).skills);
        List<string> result = new List<string>();
        // The loop stops at four picks or when the pool runs out. With six skills it returns four;
        // with three it returns all three in random order.
        while (result.Count < 4 && skills.Count > 0)
        {
            int i = UnityEngine.Random.Range(0, skills.Count);
            result.Add(skills[i]);
            // Removing the picked entry means no position in the row can be drawn twice.
            skills.RemoveAt(i);
        }
        return result;
    }

    /// <summary>
    /// Adds a new tank's stats: LogicData row `level` times the multipliers of the tank's skin, at
    /// level 1. The skin's BagCount is added to the capacity; the tank starts with the base count
    /// loaded. AttackSpeed (seconds between shots) starts equal to MoreAttackSpeed's base value.
    /// </summary>
    public static void addTankEntityBasicData(GameEntity tank, int level)
    {
        // getLevelData and getTankSkinConfigure return null when the key is missing, and the
        // parses below then fail on the null row.
        LogicData ld = getLevelData(level);
        TankSkinConfigure tsc = getTankSkinConfigure(tank.tankSkinID.tankSkinID);
        tank.AddLevel(1);
        // Replaced once more, as revive does, so UpSkillCtrl sees a life start at level 1 and offers its skills.
        tank.ReplaceLevel(1);
        tank.AddExp(int.Parse(ld.Exp));
        // Each stat is the level value times the skin multiplier. For example, a Health of "100"
        // with a skin Health of "1.2" gives 120.
        tank.AddHealth(float.Parse(ld.Health) * float.Parse(tsc.Health));
        tank.AddAttack(float.Parse(ld.Attack) * float.Parse(tsc.Attack));
        // The arguments are extraSpeed, levelSpeed and a multiplier. SkillInputSystem later swaps
        // the multiplier for 1 + addSpeed or slowSpeed, and puts it back to 1.
        tank.AddExtraSpeed(0f, float.Parse(ld.MoveSpeed) * float.Parse(tsc.MoveSpeed), 1f);
        // The second argument starts at 0. The base value here has to equal the AttackSpeed added
        // next, so that both speeds begin the same.
        tank.AddMoreAttackSpeed(float.Parse(ld.AttackSpeed) * float.Parse(tsc.AttackSpeed), 0f);
        tank.AddAttackSpeed(float.Parse(ld.AttackSpeed) * float.Parse(tsc.AttackSpeed));
        tank.AddShootRange(float.Parse(ld.ShootRange) * float.Parse(tsc.ShootRange));
        tank.AddShellSpeed(float.Parse(ld.ShellSpeed) * float.Parse(tsc.ShellSpeed));
        // Capacity is the sum of the level count and the skin count, but only the level count
        // starts loaded. For example, "3" + "2" gives a capacity of 5 with 3 loaded.
        tank.AddBagCount(int.Parse(ld.BagCount) + int.Parse(tsc.BagCount));
        tank.AddCurrentBagCount(int.Parse(ld.BagCount));
        tank.AddCrit(float.Parse(ld.Crit) * float.Parse(tsc.Crit));
        tank.AddAttenuationCoefficient(float.Parse(ld.AttenuationCoefficient) * float.Parse(tsc.AttenuationCoefficient));
        tank.AddAttackRange(float.Parse(ld.AttackRange) * float.Parse(tsc.AttackRange));
        // bool.Parse ignores case, so "True" and "true" both work. Any other text throws a
        // FormatException.
        tank.AddThrough(bool.Parse(ld.Through));
        tank.AddElastic(bool.Parse(ld.Elastic));
    }

    public static SpeedUpConfigure getSpeedUpConfigure(int level)
    {
        return Array.Find(gameData._SpeedUpConfigure, d => d.level == level.ToString());
    }

    public static ShieldConfigure getShieldConfigure(int level)
    {
        return Array.Find(gameData._ShieldConfigure, d => d.level == level.ToString());
    }

    public static ChargeConfigure getChargeConfigure(int level)
    {
        return Array.Find(gameData._ChargeConfigure, d => d.level == level.ToString());
    }

    public static AttackConfigure getAttackConfigure()
    {
        return gameData._AttackConfigure[0];
    }

    public static SpeedConfigure getSpeedConfigure()
    {
        return gameData._SpeedConfigure[0];
    }

    public static RendererTimeConfigure getRendererTimeConfigure()
    {
        return gameData._RendererTimeConfigure[0];
    }

    /// <summary>
    /// The row whose minKill..maxKill holds the kill count.
    /// </summary>
    public static GameOverKillBonusConfigure getGameOverKillBonusConfigure(int kills)
    {
        // Both bounds are inclusive and are parsed again on every call. When ranges overlap, the
        // first matching row wins. A kill count outside every range returns null.
        return Array.Find(gameData._GameOverKillBonusConfigure, d => int.Parse(d.minKill) <= kills && kills <= int.Parse(d.maxKill));
    }

    public static GameOverLevelBonusConfigure getGameOverLevelBonusConfigure()
    {
        return gameData._GameOverLevelBonusConfigure[0];
    }
}
