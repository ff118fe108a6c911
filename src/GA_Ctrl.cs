/*
 * Turns player actions in the menus, store, matches and result screens into events for
 * AnalyzeLogic.LogEvent, each sent as three strings. Every method is static and keeps no state,
 * and most pass only fixed strings. Numbers and flags become text by concatenation with
 * string.Empty, so true arrives as "True" and 7 as "7". MyTankDied and Gameskillchoose read the
 * static GlobalPersistanceData.CurrentGameMode to choose the event name for a death or a skill
 * pick, so the mode must be set before a match reports.
 */
using UnityEngine;

public class GA_Ctrl
{

    public static void EditName()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "EditName");
    }

    public static void clickendless()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "endless");

    }
    public static void clickmidlevel()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "midlevel");

    }
    public static void clickhighlevel()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "highlevel");

    }
    public static void clickstore()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "store");

    }
    public static void clickset()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "set");

    }
    public static void clickgem()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "gem");

    }

    public static void clickcoin()
    {

        AnalyzeLogic.LogEvent("UIScene", "click", "coin");
    }
    /// <summary>
    /// The id becomes part of the second string: id 2003 with state true sends "tank_2003" and
    /// "True". GlobalPersistanceData.UnlockTank calls this with true before it marks the tank
    /// owned.
    /// </summary>
    public static void unlocktank(int id, bool state)
    {
        Debug.LogError(id);
        AnalyzeLogic.LogEvent("tankbuy", "tank_" + id, state + string.Empty);
    }
    /// <summary>
    /// The second string is always "use" and the third is "tank_" plus the id, so id 1005 sends
    /// "tank_1005".
    /// </summary>
    public static void usetankstartgame(int id)
    {
        Debug.Log(id);
        AnalyzeLogic.LogEvent("UIScene", "use", "tank_" + id);
    }
    public static void Settlementcontinue()
    {
        AnalyzeLogic.LogEvent("TankScene", "click", "continue");
    }
    public static void SettlementWatchVideo()
    {
        AnalyzeLogic.LogEvent("TankScene", "doublecoin", "watchvideo");
    }
    public static void Settlementvideorevive()
    {
        AnalyzeLogic.LogEvent("TankScene", "review", "watchvideo");

    }
    /// <summary>
    /// goodsName is passed through unchanged as the second string, and state becomes "True" or
    /// "False".
    /// </summary>
    public static void GoodsClick(string goodsName, bool state)
    {
        Debug.LogError(goodsName);
        Debug.Log("goodsbuyisok");
        AnalyzeLogic.LogEvent("goodsbuy", goodsName, state + string.Empty);
    }
    public static void StoreGold()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "gold");
    }
    public static void StoreGem()
    {
        AnalyzeLogic.LogEvent("UIScene", "click", "gem");

    }
    public static void FromStartToEnterHome()
    {
    }
    public static void JoinHomeScreentime()
    {
    }
    public static void Joinendlesstime()
    {

    }
    /// <summary>
    /// Routes by game mode: the same two numbers go to EndlessLevelTime, MidLevelTime or
    /// HighLevelTime, which differ only in the first string. GameMode has three values and each has
    /// a case, so every call sends exactly one event.
    /// </summary>
    public static void MyTankDied(int timelevel, int diedlevel)
    {
        switch (GlobalPersistanceData.CurrentGameMode)
        {

            case GlobalPersistanceData.GameMode.Endless:
                EndlessLevelTime(timelevel, diedlevel);
                break;
            case GlobalPersistanceData.GameMode.MidLevel:
                MidLevelTime(timelevel, diedlevel);
                break;
            case GlobalPersistanceData.GameMode.HighLevel:
                HighLevelTime(timelevel, diedlevel);
                break;
        }
    }
    /// <summary>
    /// Both numbers are sent as text, so timelevel 3 and diedlevel 12 send "3" and "12" under
    /// "EndlessLevelTime".
    /// </summary>
    public static void EndlessLevelTime(int timelevel, int diedlevel)
    {
        AnalyzeLogic.LogEvent("EndlessLevelTime", timelevel + string.Empty, diedlevel + string.Empty);
    }
    public static void MidLevelTime(int timelevel, int diedlevel)
    {
        AnalyzeLogic.LogEvent("MidLevelTime", timelevel + string.Empty, diedlevel + string.Empty);

    }
    public static void HighLevelTime(int timelevel, int diedlevel)
    {
        AnalyzeLogic.LogEvent("HighLevelTime", timelevel + string.Empty, diedlevel + string.Empty);

    }




    /// <summary>
    /// Dispatches a skill pick the same way MyTankDied dispatches a death, by CurrentGameMode. The
    /// level is sent as text and the skill name as given.
    /// </summary>
    public static void Gameskillchoose(int level, string skillName)
    {
        switch (GlobalPersistanceData.CurrentGameMode)
        {

            case GlobalPersistanceData.GameMode.Endless:
                EndlessSkillchoose(level, skillName);
                break;
            case GlobalPersistanceData.GameMode.MidLevel:
                MidSkillchoose(level, skillName);
                break;
            case GlobalPersistanceData.GameMode.HighLevel:
                HighLevelSkillchoose(level, skillName);
                break;
        }
    }
    /// <summary>
    /// Concatenating with string.Empty turns a null skillName into an empty string, so all three
    /// values sent are non-null.
    /// </summary>
    public static void EndlessSkillchoose(int level, string skillName)
    {
        AnalyzeLogic.LogEvent("EndlessSkillchoose", level + string.Empty, skillName + string.Empty);

    }
    public static void MidSkillchoose(int level, string skillName)
    {
        AnalyzeLogic.LogEvent("MidSkillchoose", level + string.Empty, skillName + string.Empty);


    }
    public static void HighLevelSkillchoose(int level, string skillName)
    {
        AnalyzeLogic.LogEvent("HighLevelSkillchoose", level + string.Empty, skillName + string.Empty);
    }
    /// <summary>
    /// 结算界面 自己的排名
    /// </summary>
    public static void GameRank(int rank)
    {
    }
    public static void ScreenReviveloaded(bool state)
    {
        AnalyzeLogic.LogEvent("ReviveScreen", "reviveloaded", state + string.Empty);
    }
    public static void ScreenContinueclick()
    {
        AnalyzeLogic.LogEvent("ReviveScreen", "click", "continuec");
    }
    public static void ScreenReviveClick()
    {
        AnalyzeLogic.LogEvent("ReviveScreen", "click", "revive");
    }
    /// <summary>
    /// Has the same shape as ScreenReviveloaded but is filed under "SettlementScreen". The LogError
    /// also writes a line to the Unity console on every call.
    /// </summary>
    public static void SettlementScreeneviveloaded(bool state)
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "reviveloaded", state + string.Empty);

        Debug.LogError("进入了结算页面     视频加载成功 还是 失败");
    }
    public static void SettlementDoubleCoinClick()
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "click", "doubleCoin");
        Debug.LogError("结算页面点了双倍金币按钮");
    }
    /// <summary>
    /// 结算页面 点击再来一次 按钮
    /// </summary>
    public static void SettlementRestartClick()
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "click", "restart");
    }
    /// <summary>
    /// 评价页面
    /// </summary>
    /// <param name="yesOrNo">哪种事件  是否点击关闭按钮</param>
    /// <param name="gamingTime">在线时间  每局游戏结算界面出现时积累的游戏时间，时间计数包括金币和经验翻倍视频和复活视频</param>
    /// <param name="killNumber">击杀个数   在结算界面的击杀数</param>
    /// <param name="rank">Rank</param>
    public static void Evaluationpage(bool yesOrNo, int gamingTime, int killNumber, int rank)
    {
        // yesOrNo only picks the event name. Both branches send the same three events in the same
        // order: GamingTime, KillNumber, then Rank, each with its number as text. For example,
        // false, 300, 5, 2 sends three "Evaluationpage_no" events carrying "300", "5" and "2".
        if (yesOrNo)
        {
            AnalyzeLogic.LogEvent("Evaluationpage_yes", "GamingTime", gamingTime + string.Empty);
            AnalyzeLogic.LogEvent("Evaluationpage_yes", "KillNumber", killNumber + string.Empty);
            AnalyzeLogic.LogEvent("Evaluationpage_yes", "Rank", rank + string.Empty);
        }
        else
        {
            AnalyzeLogic.LogEvent("Evaluationpage_no", "GamingTime", gamingTime + string.Empty);
            AnalyzeLogic.LogEvent("Evaluationpage_no", "KillNumber", killNumber + string.Empty);
            AnalyzeLogic.LogEvent("Evaluationpage_no", "Rank", rank + string.Empty);
        }
    }
    /// <summary>
    /// The ad request, sign, gift and share methods below all file under "SettlementScreen" and
    /// send their flag as "True" or "False".
    /// </summary>
    public static void interAdsRequest(bool state)
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "interAdsRequest", state + string.Empty);
    }
    public static void nativeAdsRequest(bool state)
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "nativeAdsRequest", state + string.Empty);
    }
    public static void SignAward(bool state)
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "SignAward", state + string.Empty);
    }
    public static void BuyGift(bool state)
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "BuyGift", state + string.Empty);
    }

    public static void ShareCount(bool state)
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "sharegameovercount", state + string.Empty);
    }

    /// <summary>
    /// GetNewTankUICtrl's share button calls this with true before the share starts, so it counts
    /// presses, not finished shares.
    /// </summary>
    public static void ShareCountGetTank(bool state)
    {
        AnalyzeLogic.LogEvent("SettlementScreen", "sharegettank", state + string.Empty);
    }
}
