/*
 * Keeps the player's lifetime counters for the achievement screens and the per-tier state beside
 * them. Game code feeds the counters through the static Add and Set methods, as GameOverSystem
 * does with the game count and the best kill count. The Get...Level methods turn a counter into
 * the number of tiers reached by walking the matching table's Target values. Each static method
 * goes through Instance, so whichever runs first loads every value from Easy Save. The tier lists
 * are sized from MyInfoData.gameData, which must already be loaded by then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

/// <summary>
/// Achievement progress kept on the device. Like GlobalPersistanceData, it is created on the first
/// Instance read and every setter saves to Easy Save at once, under a key named like the member.
/// The status and tip lists hold one entry per tier of the matching achievement table.
/// </summary>
public class MyAchievementData : MonoBehaviour
{
    /// <summary>
    /// Holds the one live object; Instance rebuilds it when this is null or, through Unity's
    /// overloaded null check, a destroyed object.
    /// </summary>
    private static MyAchievementData _instance;

    public static MyAchievementData Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("MyAchievementData");
                _instance = go.AddComponent<MyAchievementData>();
                // Init must run before the instance is returned, because every property stays null
                // until it has loaded them.
                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// UniRx notifies subscribers when Value changes; assigning the value it already holds raises
    /// nothing, so bound screens refresh only on real changes.
    /// </summary>
    public ReactiveProperty<int> MyShootShellCount { get; private set; }
    public ReactiveProperty<int> MyReciveCoinCount { get; private set; }
    public ReactiveProperty<int> MyKillCount { get; private set; }
    public ReactiveProperty<int> MyGameCount { get; private set; }
    public ReactiveProperty<int> MyKillBestValue { get; private set; }
    public ReactiveProperty<int> MyUseSkinCount { get; private set; }
    public ReactiveProperty<int> MyAccLoginDay { get; private set; }
    /// <summary>
    /// Kept apart from MyAccLoginDay: LoginDay changes only through AddLoginDay, while
    /// MyAccLoginDay can also be overwritten by SetMyAccLoginDay.
    /// </summary>
    public ReactiveProperty<int> LoginDay { get; private set; }
    public ReactiveProperty<DateTime> MyLoginTime { get; private set; }
    public ReactiveProperty<bool> ShareAward { get; private set; }

    /// <summary>
    /// Claim state per tier, with index 0 for the table's first row; SetStatus writes one entry and
    /// then saves the whole list.
    /// </summary>
    public List<ReciveStatuType> MyShootShellCountButtonStatus { get; private set; }
    public List<ReciveStatuType> MyRecieveCoinCountButtonStatus { get; private set; }
    public List<ReciveStatuType> MyKillCountButtonStatus { get; private set; }
    public List<ReciveStatuType> MyGameCountButtonStatus { get; private set; }
    public List<ReciveStatuType> MyKillBestCountButtonStatus { get; private set; }
    public List<ReciveStatuType> MyAccLoginDayButtonStatus { get; private set; }
    public List<ReciveStatuType> MyUsedSkinCountButtonStatus { get; private set; }

    /// <summary>
    /// Per tier, the shown flag last passed to the matching Set...Tip call; false for every tier
    /// until then.
    /// </summary>
    public List<bool> MyShootShellTip { get; private set; }
    public List<bool> MyRecieveCoinCountTip { get; private set; }
    public List<bool> MyKillCountTip { get; private set; }
    public List<bool> MyGameCountTip { get; private set; }
    public List<bool> MyKillBestCountTip { get; private set; }
    public List<bool> MyAccLoginDayTip { get; private set; }
    public List<bool> MyUsedSkinCountTip { get; private set; }

    // Tank IDs played with, behind MyUseSkinCount.
    private List<int> MyUsedSkins;

    /// <summary>
    /// Falls back to 0, false, DontFinish or an empty list wherever Easy Save has no key, and reads
    /// table lengths from MyInfoData.gameData, so a null gameData throws here.
    /// </summary>
    private void Init()
    {
        MyShootShellCount = new ReactiveProperty<int>(LoadInt("MyShootShellCount"));
        MyReciveCoinCount = new ReactiveProperty<int>(LoadInt("MyReciveCoinCount"));
        MyKillCount = new ReactiveProperty<int>(LoadInt("MyKillCount"));
        MyGameCount = new ReactiveProperty<int>(LoadInt("MyGameCount"));
        MyKillBestValue = new ReactiveProperty<int>(LoadInt("MyKillBestValue"));
        MyUseSkinCount = new ReactiveProperty<int>(LoadInt("MyUseSkinCount"));
        MyAccLoginDay = new ReactiveProperty<int>(LoadInt("MyAccLoginDay"));
        LoginDay = new ReactiveProperty<int>(LoadInt("LoginDay"));
        // A first run has no login time, so LogicAccDayCtrl sees a new day.
        MyLoginTime = new ReactiveProperty<DateTime>(ES2.Exists("MyLoginTime") ? ES2.Load<DateTime>("MyLoginTime") : DateTime.MinValue);
        // The && keeps ES2.Load from being called for a key that is not there.
        ShareAward = new ReactiveProperty<bool>(ES2.Exists("ShareAward") && ES2.Load<bool>("ShareAward"));

        GameConfigData data = MyInfoData.gameData;
        // A first run gets one DontFinish entry per table row, e.g. a 5-row shoot table gives 5
        // entries.
        MyShootShellCountButtonStatus = LoadStatus("MyShootShellCountButtonStatus", data._AchievementShootShellCountConfigure.Length);
        MyRecieveCoinCountButtonStatus = LoadStatus("MyRecieveCoinCountButtonStatus", data._AchievementReciveCoinCountConfigure.Length);
        MyKillCountButtonStatus = LoadStatus("MyKillCountButtonStatus", data._AchievementKillCountConfigure.Length);
        MyGameCountButtonStatus = LoadStatus("MyGameCountButtonStatus", data._AchievementGameCountConfigure.Length);
        MyKillBestCountButtonStatus = LoadStatus("MyKillBestCountButtonStatus", data._AchievementKillBestCountConfigure.Length);
        MyAccLoginDayButtonStatus = LoadStatus("MyAccLoginDayButtonStatus", data._AchievementAccLoginDayConfigure.Length);
        MyUsedSkinCountButtonStatus = LoadStatus("MyUsedSkinCountButtonStatus", data._AchievementUsedSkinCountConfigure.Length);

        // Tip lists use the same table lengths, so an achievement's status and tip lists start
        // with equal lengths.
        MyShootShellTip = LoadTip("MyShootShellTip", data._AchievementShootShellCountConfigure.Length);
        MyRecieveCoinCountTip = LoadTip("MyRecieveCoinCountTip", data._AchievementReciveCoinCountConfigure.Length);
        MyKillCountTip = LoadTip("MyKillCountTip", data._AchievementKillCountConfigure.Length);
        MyGameCountTip = LoadTip("MyGameCountTip", data._AchievementGameCountConfigure.Length);
        MyKillBestCountTip = LoadTip("MyKillBestCountTip", data._AchievementKillBestCountConfigure.Length);
        MyAccLoginDayTip = LoadTip("MyAccLoginDayTip", data._AchievementAccLoginDayConfigure.Length);
        MyUsedSkinCountTip = LoadTip("MyUsedSkinCountTip", data._AchievementUsedSkinCountConfigure.Length);

        // Feeds AddMyUsedSkin's duplicate check; MyUseSkinCount is saved on its own and loaded
        // above, not recounted from this list.
        MyUsedSkins = ES2.Exists("MyUsedSkins") ? ES2.LoadList<int>("MyUsedSkins") : new List<int>();
    }

    /// <summary>
    /// A missing key reads as 0, so each counter starts at zero on a first run.
    /// </summary>
    static int LoadInt(string key)
    {
        return ES2.Exists(key) ? ES2.Load<int>(key) : 0;
    }

    /// <summary>
    /// A saved list is returned as stored; tiers only sizes a new list when nothing was saved.
    /// </summary>
    static List<ReciveStatuType> LoadStatus(string key, int tiers)
    {
        if (ES2.Exists(key))
        {
            return ES2.LoadList<ReciveStatuType>(key);
        }
        List<ReciveStatuType> list = new List<ReciveStatuType>();
        for (int i = 0; i < tiers; i++)
        {
            list.Add(ReciveStatuType.DontFinish);
        }
        return list;
    }

    /// <summary>
    /// Without a saved list every tier starts false, because new bool[tiers] is zero-filled.
    /// </summary>
    static List<bool> LoadTip(string key, int tiers)
    {
        return ES2.Exists(key) ? ES2.LoadList<bool>(key) : new List<bool>(new bool[tiers]);
    }

    /// <summary>
    /// Adds and saves the new total, e.g. a saved 7 plus count 3 saves 10. The key must match the
    /// one Init loads, or the value reads as 0 on the next run.
    /// </summary>
    static void Add(ReactiveProperty<int> value, int count, string key)
    {
        value.Value += count;
        ES2.Save(value.Value, key);
    }

    /// <summary>
    /// tier is a 0-based index; one outside the list throws ArgumentOutOfRangeException before
    /// anything is saved.
    /// </summary>
    static void SetStatus(List<ReciveStatuType> list, int tier, ReciveStatuType type, string key)
    {
        list[tier] = type;
        ES2.Save(list, key);
    }

    /// <summary>
    /// Works like SetStatus for the tip flags: one entry changes, then the whole list is saved.
    /// </summary>
    static void SetTip(List<bool> list, int tier, bool shown, string key)
    {
        list[tier] = shown;
        ES2.Save(list, key);
    }

    /// <summary>
    /// Counts the leading tiers whose Target the value has reached; 0 means none.
    /// </summary>
    static int GetLevel(int value, string[] targets)
    {
        // Stops at the first unreached Target, so rows must ascend; e.g. Targets 10, 50, 100 give
        // 2 for value 60, 0 for value 9 and 3 for value 100. Each Target goes through int.Parse.
        int level = 0;
        while (level < targets.Length && value >= int.Parse(targets[level]))
        {
            level++;
        }
        return level;
    }

    /// <summary>
    /// Each wrapper passes the same key Init loads, and the first call of any of them builds
    /// Instance.
    /// </summary>
    public static void AddMyShootShellCount(int count) { Add(Instance.MyShootShellCount, count, "MyShootShellCount"); }
    public static void AddMyReciveCoinCount(int count) { Add(Instance.MyReciveCoinCount, count, "MyReciveCoinCount"); }
    public static void AddMyKillCount(int count) { Add(Instance.MyKillCount, count, "MyKillCount"); }
    public static void AddMyGameCount(int count) { Add(Instance.MyGameCount, count, "MyGameCount"); }
    public static void AddMyAccLoginDay(int count) { Add(Instance.MyAccLoginDay, count, "MyAccLoginDay"); }
    public static void AddLoginDay(int count) { Add(Instance.LoginDay, count, "LoginDay"); }

    /// <summary>
    /// Overwrites the count instead of adding to it.
    /// </summary>
    public static void SetMyAccLoginDay(int count)
    {
        Instance.MyAccLoginDay.Value = count;
        ES2.Save(count, "MyAccLoginDay");
    }

    /// <summary>
    /// Keeps the larger of the saved best and this game's kill count.
    /// </summary>
    public static void SetMyKillBestValue(int kills)
    {
        // Only a strictly higher count is saved; e.g. a best of 12 and 12 kills leave it
        // unchanged.
        if (kills > Instance.MyKillBestValue.Value)
        {
            Instance.MyKillBestValue.Value = kills;
            ES2.Save(kills, "MyKillBestValue");
        }
    }

    /// <summary>
    /// Records a tank played with; MyUseSkinCount counts the different ones.
    /// </summary>
    public static void AddMyUsedSkin(int tankID)
    {
        // A repeated tank ID changes nothing; a new one is added, the list is saved, and the count
        // is set to the list's size and saved too.
        if (!Instance.MyUsedSkins.Contains(tankID))
        {
            Instance.MyUsedSkins.Add(tankID);
            ES2.Save(Instance.MyUsedSkins, "MyUsedSkins");
            Instance.MyUseSkinCount.Value = Instance.MyUsedSkins.Count;
            ES2.Save(Instance.MyUseSkinCount.Value, "MyUseSkinCount");
        }
    }

    /// <summary>
    /// Stored exactly as given; no conversion to local or UTC time happens here.
    /// </summary>
    public static void SetMyLoginTime(DateTime time)
    {
        Instance.MyLoginTime.Value = time;
        ES2.Save(time, "MyLoginTime");
    }

    public static void SetShareAward(bool award)
    {
        Instance.ShareAward.Value = award;
        ES2.Save(award, "ShareAward");
    }

    /// <summary>
    /// Only saves the flag: no property holds it and Instance is not touched, so this call alone
    /// does not create the object.
    /// </summary>
    public static void SetNewGiftPackge(bool isNew)
    {
        ES2.Save(isNew, "NewGiftPackge");
    }

    /// <summary>
    /// Tier indexes match table rows: after GetLevel returns n, tiers 0 to n-1 have reached their
    /// Target.
    /// </summary>
    public static void SetMyShootShellCountButtonStatus(int tier, ReciveStatuType type) { SetStatus(Instance.MyShootShellCountButtonStatus, tier, type, "MyShootShellCountButtonStatus"); }
    public static void SetMyRecieveCoinCountButtonStatus(int tier, ReciveStatuType type) { SetStatus(Instance.MyRecieveCoinCountButtonStatus, tier, type, "MyRecieveCoinCountButtonStatus"); }
    public static void SetMyKillCountButtonStatus(int tier, ReciveStatuType type) { SetStatus(Instance.MyKillCountButtonStatus, tier, type, "MyKillCountButtonStatus"); }
    public static void SetMyGameCountButtonStatus(int tier, ReciveStatuType type) { SetStatus(Instance.MyGameCountButtonStatus, tier, type, "MyGameCountButtonStatus"); }
    public static void SetMyKillBestCountButtonStatus(int tier, ReciveStatuType type) { SetStatus(Instance.MyKillBestCountButtonStatus, tier, type, "MyKillBestCountButtonStatus"); }
    public static void SetMyAccLoginDayButtonStatus(int tier, ReciveStatuType type) { SetStatus(Instance.MyAccLoginDayButtonStatus, tier, type, "MyAccLoginDayButtonStatus"); }
    public static void SetMyUsedSkinCountButtonStatus(int tier, ReciveStatuType type) { SetStatus(Instance.MyUsedSkinCountButtonStatus, tier, type, "MyUsedSkinCountButtonStatus"); }

    public static void SetMyShootShellTip(int tier, bool shown) { SetTip(Instance.MyShootShellTip, tier, shown, "MyShootShellTip"); }
    public static void SetMyRecieveCoinCountTip(int tier, bool shown) { SetTip(Instance.MyRecieveCoinCountTip, tier, shown, "MyRecieveCoinCountTip"); }
    public static void SetMyKillCountTip(int tier, bool shown) { SetTip(Instance.MyKillCountTip, tier, shown, "MyKillCountTip"); }
    public static void SetMyGameCountTip(int tier, bool shown) { SetTip(Instance.MyGameCountTip, tier, shown, "MyGameCountTip"); }
    public static void SetMyKillBestCountTip(int tier, bool shown) { SetTip(Instance.MyKillBestCountTip, tier, shown, "MyKillBestCountTip"); }
    public static void SetMyAccLoginDayTip(int tier, bool shown) { SetTip(Instance.MyAccLoginDayTip, tier, shown, "MyAccLoginDayTip"); }
    public static void SetMyUsedSkinCountTip(int tier, bool shown) { SetTip(Instance.MyUsedSkinCountTip, tier, shown, "MyUsedSkinCountTip"); }

    /// <summary>
    /// Each call copies the Target texts out of the table and parses them anew; nothing is cached.
    /// </summary>
    public static int GetMyShootShellCountLevel() { return GetLevel(Instance.MyShootShellCount.Value, Array.ConvertAll(MyInfoData.gameData._AchievementShootShellCountConfigure, c => c.Target)); }
    public static int GetMyReciveCoinCountLevel() { return GetLevel(Instance.MyReciveCoinCount.Value, Array.ConvertAll(MyInfoData.gameData._AchievementReciveCoinCountConfigure, c => c.Target)); }
    public static int GetMyKillCountLevel() { return GetLevel(Instance.MyKillCount.Value, Array.ConvertAll(MyInfoData.gameData._AchievementKillCountConfigure, c => c.Target)); }
    public static int GetMyGameCountLevel() { return GetLevel(Instance.MyGameCount.Value, Array.ConvertAll(MyInfoData.gameData._AchievementGameCountConfigure, c => c.Target)); }
    public static int GetMyKillBestValueLevel() { return GetLevel(Instance.MyKillBestValue.Value, Array.ConvertAll(MyInfoData.gameData._AchievementKillBestCountConfigure, c => c.Target)); }
    public static int GetMyAccLoginDayLevel() { return GetLevel(Instance.MyAccLoginDay.Value, Array.ConvertAll(MyInfoData.gameData._AchievementAccLoginDayConfigure, c => c.Target)); }
    public static int GetMyUseSkinCountLevel() { return GetLevel(Instance.MyUseSkinCount.Value, Array.ConvertAll(MyInfoData.gameData._AchievementUsedSkinCountConfigure, c => c.Target)); }
}
