/*
 * Drives the main menu through its UI with xUnit. Each test boots the game, then taps, types or
 * slides named controls through EngineHost. It lets frames pass where a fade or a callback needs
 * time, then reads back texts, alphas, button states and the saved data in GlobalPersistanceData
 * and MyAchievementData. Game.Restart is used to prove that a value survives a reload, so writes
 * made before it must reach the saved data and not only the UI. Prices, kill thresholds and
 * rewards are asserted as exact numbers, so a change to the game's configuration shows up here.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UniRx;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Game.Find returns null for a missing object, as the Assert.Null checks below rely on, so
    /// this helper then throws a NullReferenceException instead of failing an assertion.
    /// </summary>
    static string Text(string name) { return Game.Find<Text>(name).text; }

    /// <summary>
    /// Ownership is read from the saved tank record rather than from the lock image on the menu's
    /// button.
    /// </summary>
    static bool Owned(int id) { return GlobalPersistanceData.GetTankCommodity(id).Owned.Value; }

    /// <summary>
    /// Panels are shown and hidden through a CanvasGroup, so in the checks below an alpha of 1
    /// means shown and 0 means hidden.
    /// </summary>
    static float Alpha(string name) { return Game.Find<CanvasGroup>(name).alpha; }

    [Fact]
    public void J1_CoinsGemsAndCurrentTankFollowTheSavedData()
    {
        Game.Boot();
        // A fresh boot expects zero coins.
        Assert.Equal("0", Text("CoinCountText"));
        GlobalPersistanceData.AddCoin(150);
        GlobalPersistanceData.AddGem(7);
        // The label changes without a reload, so it follows the saved coin value as that value
        // changes.
        Assert.Equal("150", Text("CoinCountText"));

        // After a restart every value is rebuilt from the saved data: 150 coins, 7 gems, and tank
        // 1005 on page 1, whose icon sprite is named after its id.
        Game.Restart();
        Assert.Equal("150", Text("CoinCountText"));
        Assert.Equal("7", Text("GemCountText"));
        Assert.Equal("1005", Text("TankID"));
        Assert.Equal("TankICON/1005", Game.Find<Image>("TankImage").sprite.name);
        Assert.Equal(1f, Alpha("TankPage1"));
        // With 0 kills the middle mode stays locked, and its label counts toward a 50-kill
        // threshold.
        Assert.True(Game.Find<Button>("LimitModeBTN").interactable);
        Assert.False(Game.Find<Button>("midModleBTN").interactable);
        Assert.Equal("0/50", Text("midKillNumText"));
    }

    [Fact]
    public void J2_PagesWrapAndPreviewTheirFirstTank()
    {
        Game.Boot();
        // Fifteen frames let the page change finish before the alphas are read. A page change
        // previews that page's first tank, 2001 here, and the match button turns off because the
        // previewed tank is not the current one.
        Assert.True(EngineHost.Tap("RightTankBTN"));
        EngineHost.Frames(15);
        Assert.Equal(0f, Alpha("TankPage1"));
        Assert.Equal(1f, Alpha("TankPage2"));
        Assert.Equal("2001", Text("TankID"));
        Assert.False(Game.Find<Button>("LimitModeBTN").interactable);

        // Two left taps go from page 2 to page 1, then wrap round to page 4, which previews 4001.
        // Browsing pages never changes the current tank, which stays 1005.
        EngineHost.Tap("LeftTankBTN");
        EngineHost.Frames(15);
        EngineHost.Tap("LeftTankBTN");
        EngineHost.Frames(15);
        Assert.Equal(1f, Alpha("TankPage4"));
        Assert.Equal("4001", Text("TankID"));
        Assert.Equal(1005, GlobalPersistanceData.MyCurrentTankID.Value);
    }

    [Fact]
    public void J3_ALockedTankIsOnlyPreviewedAnOwnedOneBecomesCurrent()
    {
        Game.Boot();
        // UnlockTank marks 1001 as owned directly, so an owned tank and a locked one can be
        // compared without paying.
        GlobalPersistanceData.UnlockTank(1001);
        // Tapping the locked 1002 only previews it. Its price of 20 and its cost-type sprite
        // appear, the match button is disabled and the current tank stays 1005.
        Assert.True(EngineHost.Tap("Tank1002"));
        Assert.Equal("1002", Text("TankID"));
        Assert.Equal("20", Text("UnlockThisTankeCostValueText"));
        Assert.Equal("UI/钻石", Game.Find<Image>("UnlockThisTankCostTypeImage").sprite.name);
        Assert.False(Game.Find<Button>("LimitModeBTN").interactable);
        Assert.Equal(1005, GlobalPersistanceData.MyCurrentTankID.Value);

        // Tapping an owned tank makes it current at once, enables the match button and disables
        // the unlock button.
        EngineHost.Tap("Tank1001");
        Assert.Equal(1001, GlobalPersistanceData.MyCurrentTankID.Value);
        Assert.True(Game.Find<Button>("LimitModeBTN").interactable);
        Assert.False(Game.Find<Button>("UnlockThisTankBTN").enabled);

        // The chosen tank survives a restart, and its toggle is the one switched on.
        Game.Restart();
        Assert.Equal("1001", Text("TankID"));
        Assert.True(Game.Find<Toggle>("Tank1001").isOn);

        // Back from a match: a subscriber from before still hears the current tank, and the old
        // menu's destroyed buttons hear nothing.
        TankCommodityBTN old = Game.Find<TankCommodityBTN>("Tank1002");
        int current = 0;
        GlobalPersistanceData.MyCurrentTankID.Subscribe(x => current = x);
        // Thirty frames let the match load before game over returns to the main menu, and ten more
        // let the new menu come up.
        EngineHost.Tap("LimitModeBTN");
        EngineHost.Frames(30);
        GameEvent.evtGameOver.Invoke(GameOverOperationType.gotoMainUI);
        EngineHost.Frames(10);
        // 1002 is unlocked only now, so the tap on the new menu's button makes it current. The
        // subscriber receives 1002, while the old button keeps Unlock false and its toggle off.
        GlobalPersistanceData.UnlockTank(1002);
        Assert.True(EngineHost.Tap("Tank1002"));
        Assert.Equal(1002, current);
        Assert.False(old.Unlock);
        Assert.False(old.ThisToggle.isOn);
    }

    [Fact]
    public void J4_TanksUnlockForCoinsAndForAVideo()
    {
        Game.Boot();
        // 200 coins is exactly the price of 1001, so the buy leaves 0. The tank becomes owned and
        // current, its lock image hides and the new-tank popup shows.
        GlobalPersistanceData.AddCoin(200);
        EngineHost.Tap("Tank1001");
        Assert.True(EngineHost.Tap("UnlockThisTankBTN"));
        Assert.Equal(0, GlobalPersistanceData.GetCoinCount());
        Assert.True(Owned(1001));
        Assert.Equal(1001, GlobalPersistanceData.MyCurrentTankID.Value);
        Assert.False(Game.Find<TankCommodityBTN>("Tank1001").LockImage.enabled);
        Assert.Equal(1f, Alpha("GetNewTankUICtrl"));

        // Tank 1003 is unlocked by a video and its price reads Free. One frame passes before the
        // tap, and three after it before ownership is checked.
        EngineHost.Tap("Tank1003");
        Assert.Equal("Free", Text("UnlockThisTankeCostValueText"));
        EngineHost.Frame();
        EngineHost.Tap("UnlockThisTankBTN");
        EngineHost.Frames(3);
        Assert.True(Owned(1003));
        Assert.Equal(1003, GlobalPersistanceData.MyCurrentTankID.Value);

        // After a restart both bought tanks stay owned, and 1002, never bought, stays locked.
        Game.Restart();
        Assert.True(Owned(1001) && Owned(1003) && !Owned(1002));
    }

    [Fact]
    public void J4_BuyingWithoutFundsOpensTheNotEnoughPopupAndLeavesTheTankLocked()
    {
        Game.Boot();
        // 199 coins is one short of the 200 that 1001 costs. Nothing is spent or unlocked, the
        // current tank stays 1005, and the not-enough popup opens with the coin message.
        GlobalPersistanceData.AddCoin(199);
        EngineHost.Tap("Tank1001");
        EngineHost.Tap("UnlockThisTankBTN");
        Assert.Equal(199, GlobalPersistanceData.GetCoinCount());
        Assert.False(Owned(1001));
        Assert.Equal(1005, GlobalPersistanceData.MyCurrentTankID.Value);
        Assert.Equal(1f, Alpha("TokenNotEnoghUICtrl"));
        Assert.Equal("Not enough coins! Get more in the shop?", Text("TokenNotEnoghText"));

        // BGBTN closes the popup. 1002 costs 20 gems and there are none, so the same popup reopens
        // naming gems instead of coins.
        Assert.True(EngineHost.Tap("BGBTN"));
        Assert.Equal(0f, Alpha("TokenNotEnoghUICtrl"));
        EngineHost.Tap("Tank1002");
        EngineHost.Tap("UnlockThisTankBTN");
        Assert.False(Owned(1002));
        Assert.Equal("Not enough gems! Get more in the shop?", Text("TokenNotEnoghText"));

        // No video loaded: the buy button of a video tank does not react.
        IAP_Ad.SetIsVideoADPlayable(false);
        // With no video playable, the unlock button for 1003 is not interactable, so the tap
        // changes nothing even after three frames.
        EngineHost.Tap("Tank1003");
        EngineHost.Frame();
        Assert.False(Game.Find<Button>("UnlockThisTankBTN").interactable);
        EngineHost.Tap("UnlockThisTankBTN");
        EngineHost.Frames(3);
        Assert.False(Owned(1003));
    }

    [Fact]
    public void J5_SharingTheNewTankPaysTwentyGemsOnce()
    {
        Game.Boot();
        // The popup is opened directly with a tank icon. The first share pays 20 gems and clears
        // ShareAward, so the second tap adds nothing.
        GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/1001"));
        Assert.True(EngineHost.Tap("ShareBtn"));
        EngineHost.Tap("ShareBtn");
        Assert.Equal(20, GlobalPersistanceData.GetGemCount());
        Assert.False(MyAchievementData.Instance.ShareAward.Value);

        // Once returnBtn hides the popup, its share button no longer takes a tap, which Tap
        // reports as false.
        EngineHost.Tap("returnBtn");
        Assert.Equal(0f, Alpha("GetNewTankUICtrl"));
        Assert.False(EngineHost.Tap("ShareBtn"));
    }

    [Fact]
    public void J6_MidModeUnlocksAtFiftyKillsWithAClickThenStartsScene2()
    {
        Game.Boot();
        // 50 kills meet the middle mode's threshold exactly. The high mode needs 150, so it stays
        // locked and later reads 50/150.
        MyAchievementData.AddMyKillCount(50);
        Game.Restart();
        Assert.Equal("50/50", Text("midKillNumText"));
        Assert.False(Game.Find<Button>("hightModleBTN").interactable);
        // The first tap only unlocks the mode: the flag is saved and the kill label removed. After
        // a restart the lock icon is gone and the main menu is still up.
        Assert.True(EngineHost.Tap("midModleBTN"));
        EngineHost.Frame();
        Assert.True(GlobalPersistanceData.Instance.MidModleUnLock);
        Assert.Null(Game.Find<Text>("midKillNumText"));
        Game.Restart();
        Assert.Null(Game.Find<Image>("midLockIconImg"));
        Assert.Equal("50/150", Text("hightKillNumText"));
        Assert.NotNull(Game.Find<MainMenuUICtrl>("MainMenuUICtrl"));

        // The second tap starts the middle mode. Both the scene's TankInitCtrl and the saved
        // current mode read MidLevel, and the ES2 key Joinendlesstime has been written.
        EngineHost.Tap("midModleBTN");
        EngineHost.Frame();
        Assert.Equal(GlobalPersistanceData.GameMode.MidLevel, Game.Find<TankInitCtrl>("TankInitCtrl").gameModle);
        Assert.Equal(GlobalPersistanceData.GameMode.MidLevel, GlobalPersistanceData.CurrentGameMode);
        Assert.True(ES2.Exists("Joinendlesstime"));
    }

    [Fact]
    public void TheLobbyBadgesShowAWaitingRewardAndAnAffordableUpgrade()
    {
        Game.Boot();
        // Neither badge shows on a fresh boot. 100 fired shells reach the first achievement tier
        // and 500 coins cover the first skill upgrade, so both badges appear after a restart.
        Assert.DoesNotContain(EngineHost.Show(), l => l.StartsWith("pointImage") || l.StartsWith("redImg"));
        MyAchievementData.AddMyShootShellCount(100);
        GlobalPersistanceData.AddCoin(500);
        Game.Restart();
        Assert.Contains("pointImage: ", EngineHost.Show());
        Assert.Contains("redImg: ", EngineHost.Show());
    }

    [Fact]
    public void J7_TheNameIsSavedAndGivenToThePlayersTank()
    {
        Game.Boot();
        // The typed name is saved, shown in the field after a restart, and given to the player's
        // tank entity once a match starts.
        Assert.True(EngineHost.Type("InputFieldUI", "Ace"));
        Game.Restart();
        Assert.Equal("Ace", Game.Find<InputField>("InputFieldUI").text);
        EngineHost.Tap("LimitModeBTN");
        EngineHost.Frames(30);
        Assert.Equal("Ace", Game.Tank(MyInfoData.ID).name.name);
    }

    [Fact]
    public void J8_SettingsFadeInAndKeepVolumeAndHandedness()
    {
        Game.Boot();
        // The settings panel needs 40 frames before its alpha reaches 1, while closing it hides it
        // at once without any frames.
        Assert.True(EngineHost.Tap("OpenBTN"));
        EngineHost.Frames(40);
        Assert.Equal(1f, Alpha("SettingsCtrl"));
        // One slider sets both the master volume and the playlist volume to 0.4. The handedness
        // toggle swaps which of the two layout groups is visible.
        Assert.True(EngineHost.Slide("SFXSlider", 0.4f));
        Assert.Equal(0.4f, MasterAudio.MasterVolumeLevel);
        Assert.Equal(0.4f, MasterAudio.PlaylistMasterVolume);
        Assert.True(EngineHost.Tap("LeftHandedToggle"));
        Assert.Equal(1f, Alpha("leftHandedCG"));
        Assert.Equal(0f, Alpha("UnleftHandedCG"));
        EngineHost.Tap("CloseBTN");
        Assert.Equal(0f, Alpha("SettingsCtrl"));

        // Volume and handedness come back after a restart. Toggling handedness again and
        // restarting saves it back off.
        Game.Restart();
        Assert.Equal(0.4f, Game.Find<Slider>("SFXSlider").value);
        Assert.True(Game.Find<Toggle>("LeftHandedToggle").isOn);
        Assert.True(GlobalPersistanceData.Instance.UseLeftHanded);
        Assert.Equal(1f, Alpha("leftHandedCG"));

        EngineHost.Tap("OpenBTN");
        EngineHost.Tap("LeftHandedToggle");
        Game.Restart();
        Assert.False(Game.Find<Toggle>("LeftHandedToggle").isOn);
        Assert.Equal(1f, Alpha("UnleftHandedCG"));
    }

    [Fact]
    public void TheMenuTextsFollowTheLanguageOfTheMachinesLocale()
    {
        Game.Boot();
        // LANG is changed only around the restart and reset in finally, so later tests run under
        // en_US. The skill description and the first achievement row built during that restart
        // keep the zh_CN texts.
        Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
        try
        {
            Game.Restart();
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        }
        Assert.Equal("加速 Lv.1：3秒内移动速度提高20%。", Text("JiaSuDescribe"));
        Assert.Equal("一共发射炮弹", AchievementCtrl.instance.AchievementItems[0].DescriptText.text);
    }

    [Fact]
    public void J9_SkillUpgradeCostsTheConfiguredCoinsAndRefusesWhenShort()
    {
        Game.Boot();
        // 600 coins show the upgrade badge. The first speed-up upgrade costs 500, leaving 100,
        // raises the level to 2 and raises the next price to 1000.
        GlobalPersistanceData.AddCoin(600);
        Game.Restart();
        Assert.NotNull(Game.Find<Image>("redImg"));
        Assert.True(EngineHost.Tap("OpenSkillUpgradeUIBTN"));
        Assert.Equal("500", Text("LevelUpCostText"));
        Assert.True(EngineHost.Tap("UpGradeBTN"));
        Assert.Equal(100, GlobalPersistanceData.GetCoinCount());
        Assert.Equal(2, GlobalPersistanceData.GetSkillLevel(SkillTypeEnum.SpeedUp));
        Assert.Equal("LV. 2", Text("JiaSuLevelText"));
        Assert.Equal("1000", Text("LevelUpCostText"));

        // 100 coins are below 1000, so the second tap spends nothing, keeps level 2 and opens the
        // not-enough popup. Level 2 then survives a restart.
        EngineHost.Tap("UpGradeBTN");
        Assert.Equal(100, GlobalPersistanceData.GetCoinCount());
        Assert.Equal(2, GlobalPersistanceData.GetSkillLevel(SkillTypeEnum.SpeedUp));
        Assert.Equal(1f, Alpha("TokenNotEnoghUICtrl"));

        Game.Restart();
        Assert.Equal(2, GlobalPersistanceData.GetSkillLevel(SkillTypeEnum.SpeedUp));
        Assert.Equal("LV. 2", Text("JiaSuLevelText"));
    }

    [Fact]
    public void J10_AReachedAchievementTierIsClaimedFromItsRow()
    {
        Game.Boot();
        // 100 fired shells reach the first tier of the first achievement row, so its claim button
        // and the badge are both enabled.
        MyAchievementData.AddMyShootShellCount(100);
        Assert.True(EngineHost.Tap("openBtn"));
        AchievementItemCtrl row = AchievementCtrl.instance.AchievementItems[0];
        Assert.True(row.reciveButton.interactable);
        Assert.True(AchievementCtrl.instance.pointImage.enabled);

        // The claim spawns an award image that is gone after 150 frames. The tier pays 200 coins
        // and is marked Recieved, and the row moves on to its next goal of 1000 with the button
        // and badge off.
        Assert.True(EngineHost.Tap("reciveButton"));
        Assert.NotNull(Game.Find<Image>("AchievementAward(Clone)"));
        EngineHost.Frames(150);
        Assert.Null(Game.Find<Image>("AchievementAward(Clone)"));
        Assert.Equal(200, GlobalPersistanceData.GetCoinCount());
        Assert.Equal(ReciveStatuType.Recieved, MyAchievementData.Instance.MyShootShellCountButtonStatus[0]);
        Assert.Equal("100/1000", row.sliderText.text);
        Assert.False(row.reciveButton.interactable);
        Assert.False(AchievementCtrl.instance.pointImage.enabled);
    }

    [Fact]
    public void J11_LoginDaysCountNewDaysAndTheStreakBreaksAfterAGap()
    {
        Game.Boot();
        // ShareAward is cleared so a later new day can be seen setting it again.
        MyAchievementData.SetShareAward(false);
        Game.Restart();
        // Restarting on the same day adds nothing: the total and the streak both read 1, and
        // ShareAward stays cleared.
        Assert.Equal(1, MyAchievementData.Instance.LoginDay.Value);
        Assert.Equal(1, MyAchievementData.Instance.MyAccLoginDay.Value);
        Assert.False(MyAchievementData.Instance.ShareAward.Value);

        // A last login yesterday adds one to both counters and sets ShareAward again. A last login
        // two days back still raises the total to 3, but the gap resets the streak to 1.
        MyAchievementData.SetMyLoginTime(DateTime.Today.AddDays(-1));
        Game.Restart();
        Assert.Equal(2, MyAchievementData.Instance.LoginDay.Value);
        Assert.Equal(2, MyAchievementData.Instance.MyAccLoginDay.Value);
        Assert.True(MyAchievementData.Instance.ShareAward.Value);

        MyAchievementData.SetMyLoginTime(DateTime.Today.AddDays(-2));
        Game.Restart();
        Assert.Equal(3, MyAchievementData.Instance.LoginDay.Value);
        Assert.Equal(1, MyAchievementData.Instance.MyAccLoginDay.Value);
    }

    [Fact]
    public void J12_ABoughtGiftPackageGrantsItsCoinsGemsAndTank()
    {
        Game.Boot();
        try
        {
            // The purchase switch goes back to false in finally, so later purchases fail again.
            // The package pays 12000 coins, 120 gems and tank 2007, and opens the new-tank popup.
            StandardPurchasingModule.TestPurchaseSucceeds = true;
            IAP_Ad.RequestBuy("commodity22");
        }
        finally
        {
            StandardPurchasingModule.TestPurchaseSucceeds = false;
        }
        Assert.Equal(12000, GlobalPersistanceData.GetCoinCount());
        Assert.Equal(120, GlobalPersistanceData.GetGemCount());
        Assert.True(Owned(2007));
        Assert.Equal(1f, Alpha("GetNewTankUICtrl"));
    }

    [Fact]
    public void J13_TheNotEnoughPopupLeadsToTheShopWhoseVideoButtonsPay()
    {
        Game.Boot();
        // The popup is opened directly, and YesBTN swaps it for the shop.
        TokenNotEnoghUICtrl.TokenNotEnighShowWindow(CostType.Coin);
        Assert.True(EngineHost.Tap("YesBTN"));
        Assert.Equal(0f, Alpha("TokenNotEnoghUICtrl"));
        Assert.Equal(1f, Alpha("BuyTokenUICtrl"));

        // A frame passes before the video buttons are tapped, and three after each tap. The coin
        // video pays 300 and the gem video 10, and the 300 also counts toward the received-coins
        // achievement.
        EngineHost.Frame();
        Assert.True(EngineHost.Tap("FreeCoinBTN"));
        EngineHost.Frames(3);
        EngineHost.Tap("FreeGemBTN");
        EngineHost.Frames(3);
        Assert.Equal(300, GlobalPersistanceData.GetCoinCount());
        Assert.Equal(10, GlobalPersistanceData.GetGemCount());
        Assert.Equal(300, MyAchievementData.Instance.MyReciveCoinCount.Value);
    }

    [Fact]
    public void J14_PurchasesFailAsUnpaidUnlessTheStoreIsSwitched()
    {
        Game.Boot();
        BuyTokenUICtrl.Show();
        // With the store switch left false, the taps land but nothing is paid, so both balances
        // stay 0.
        Assert.True(EngineHost.Tap("GemBTN1"));
        EngineHost.Tap("CoinBTN1");
        Assert.Equal(0, GlobalPersistanceData.GetGemCount());
        Assert.Equal(0, GlobalPersistanceData.GetCoinCount());
        try
        {
            // With purchases succeeding, GemBTN1 pays 100 gems, and CoinBTN3 together with
            // commodity18 pay 15500 coins. NoAds is saved as 5.
            StandardPurchasingModule.TestPurchaseSucceeds = true;
            EngineHost.Tap("GemBTN1");
            EngineHost.Tap("CoinBTN3");
            IAP_Ad.RequestBuy("commodity18");
        }
        finally
        {
            StandardPurchasingModule.TestPurchaseSucceeds = false;
        }
        Assert.Equal(100, GlobalPersistanceData.GetGemCount());
        Assert.Equal(15500, GlobalPersistanceData.GetCoinCount());
        Assert.Equal(5, PlayerPrefs.GetInt("NoAds"));
    }

    [Fact]
    public void TheChosenSkinScalesTheStatsOnTheChartAndInTheMatch()
    {
        Game.Boot();
        // 3007 is unlocked directly and reached with two right page taps. Selecting it sets the
        // chart's health slider to 0.65 and its attack slider to 0.5.
        GlobalPersistanceData.UnlockTank(3007);
        EngineHost.Tap("RightTankBTN");
        EngineHost.Frames(15);
        EngineHost.Tap("RightTankBTN");
        EngineHost.Frames(15);
        Assert.True(EngineHost.Tap("Tank3007"));
        Assert.Equal(0.65f, Hexagram.instance.HealthSlider.value, 3);
        Assert.Equal(0.5f, Hexagram.instance.AttackSlider.value, 3);

        // In the match the player's entity carries skin 3007 and its stats: 130 health, 20 attack,
        // 2.6 range and 6 bags. The default tank's numbers, 120 and 24, are checked in StartTests.
        EngineHost.Tap("LimitModeBTN");
        EngineHost.Frames(30);
        GameEntity player = Game.Tank(MyInfoData.ID);
        Assert.Equal("3007", player.tankSkinID.tankSkinID);
        Assert.Equal(130f, player.health.Health, 3);
        Assert.Equal(20f, player.attack.attack, 3);
        Assert.Equal(2.6f, player.attackRange.attackRange, 3);
        Assert.Equal(6, player.bagCount.bagCount);
    }
}
