/*
 * Rows such as ExpConfigure keep their numbers as text, and the code that reads them parses them
 * (GameOverSystem's int.Parse, Hexagram's float.Parse), so a malformed value fails at that
 * reading.
 */
using UnityEngine;
using System;
/// <summary>
/// All config tables, as loaded from Resources/GameConfig.json: one array per config class, named
/// "_" + the class name. MyInfoData.gameData holds the loaded copy.
/// </summary>
[Serializable]
public class GameConfigData
{
    public LogicData[] _LogicData;
    /// <summary>
    /// Looked up by the tank ID as text, as Hexagram does; there a multiplier of 1 draws a
    /// half-full bar and 2 a full one.
    /// </summary>
    public TankSkinConfigure[] _TankSkinConfigure;
    public ReLoadConfigure[] _ReLoadConfigure;
    public LockCDConfigure[] _LockCDConfigure;
    public InvincibleConfigure[] _InvincibleConfigure;
    public ReviveBuffConfigure[] _ReviveBuffConfigure;
    public CameraConfigure[] _CameraConfigure;
    public AIConfigure[] _AIConfigure;
    public AIInfoConfigure[] _AIInfoConfigure;
    public AIAreaConfigure[] _AIAreaConfigure;
    public AIFollowAttackConfigure[] _AIFollowAttackConfigure;
    public AIFindBlood[] _AIFindBlood;
    public AIEscapeConfigure[] _AIEscapeConfigure;
    public AIDelayedLockTimeConfigure[] _AIDelayedLockTimeConfigure;
    public AIHurtConfigure[] _AIHurtConfigure;
    public NameConfigure[] _NameConfigure;
    public DeathExpConfigure[] _DeathExpConfigure;
    public XuliFireConfigure[] _XuliFireConfigure;
    public SpeedUpConfigure[] _SpeedUpConfigure;
    public ShieldConfigure[] _ShieldConfigure;
    public ChargeConfigure[] _ChargeConfigure;
    public AttackConfigure[] _AttackConfigure;
    public SpeedConfigure[] _SpeedConfigure;
    public ShellConfigure[] _ShellConfigure;
    public MissileConfigure[] _MissileConfigure;
    public ShootGunConfigure[] _ShootGunConfigure;
    public PropsModleHealth[] _PropsModleHealth;
    public PropsModleGrass[] _PropsModleGrass;
    public PropsModleBrambles[] _PropsModleBrambles;
    public PropsModleMine[] _PropsModleMine;
    public PropsModleMoreAttack[] _PropsModleMoreAttack;
    public BloodConfigure[] _BloodConfigure;
    /// <summary>
    /// This table and _MExpConfigure are looked up by the map number, so each map needs a row in
    /// both.
    /// </summary>
    public ExpConfigure[] _ExpConfigure;
    public MExpConfigure[] _MExpConfigure;
    public MagnetConfigure[] _MagnetConfigure;
    public RendererTimeConfigure[] _RendererTimeConfigure;
    /// <summary>
    /// GameOverSystem takes the coin of the row for the kill count and adds the level times the a
    /// of getGameOverLevelBonusConfigure(); e.g. coin 50, level 4 and a 2.5 give 50 + 10 = 60.
    /// </summary>
    public GameOverKillBonusConfigure[] _GameOverKillBonusConfigure;
    public GameOverLevelBonusConfigure[] _GameOverLevelBonusConfigure;
    public SkillLevelUpCostConfig[] _SkillLevelUpCostConfig;
    /// <summary>
    /// BuySucceAward parses Coin, Gem and Tank as ints, so each needs a number, with "0" where
    /// there is none.
    /// </summary>
    public GiftPackageConfigure[] _GiftPackageConfigure;
    public UpgradeSkillData[] _UpgradeSkillData;
    public TextConfig[] _TextConfig;
    /// <summary>
    /// Each achievement table's row count sets its tier count in MyAchievementData, and its Targets
    /// must rise row by row for GetLevel's count to be right.
    /// </summary>
    public AchievementShootShellCountConfigure[] _AchievementShootShellCountConfigure;
    public AchievementUsedSkinCountConfigure[] _AchievementUsedSkinCountConfigure;
    public AchievementKillCountConfigure[] _AchievementKillCountConfigure;
    public AchievementKillBestCountConfigure[] _AchievementKillBestCountConfigure;
    public AchievementGameCountConfigure[] _AchievementGameCountConfigure;
    public AchievementReciveCoinCountConfigure[] _AchievementReciveCoinCountConfigure;
    public AchievementAccLoginDayConfigure[] _AchievementAccLoginDayConfigure;
}
