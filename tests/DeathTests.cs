/*
 * Drives the player's death through a match: a shell kill's rewards, the death screen and its coin
 * reward, the video revive, the settlement's doubled coins and one-off share gems, restart and the
 * way back to the menu, and the rating prompt on the third death. Each test boots a fresh match
 * through Game.Match, then acts only through frames, key and button taps and component replaces,
 * and reads results from entities, saved data and the death screen's fields. The tests tell which
 * of the screen's panels C1 and C2 is showing by alpha 1 against 0.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Pathfinding;
using UnityEngine;
using Xunit;

public class DeathTests
{
    // The player is killed by AI 100 and the death screen has come up. Rated players get no rate prompt.
    static PlayerDiedUICtrl Die(bool rated = true)
    {
        // Set before the kill so the flag is in place when the death is handled; J29 passes false
        // to reach the rating prompt.
        GlobalPersistanceData.IsRate = rated;
        // A 1000-point hit queued the way Game.Hurt builds it, with AI 100 as attacker, so the
        // screen names that tank as the killer.
        Game.Hurt(Game.Tank(MyInfoData.ID), 1000, Game.Tank(100));
        EngineHost.Frames(60);
        return PlayerDiedUICtrl.Instance;
    }

    /// <summary>
    /// Expected coins for a death: the kill-bonus coin for that many kills plus the level times the
    /// level-bonus factor a, cut down by the int cast. With a at 2.5 and level 3 the level part is
    /// (int)7.5 = 7. A player with no kills at level 1 gets Reward(0, 1).
    /// </summary>
    static int Reward(int kills, int level)
    {
        return int.Parse(MyInfoData.getGameOverKillBonusConfigure(kills).coin) + (int)(level * float.Parse(MyInfoData.getGameOverLevelBonusConfigure().a));
    }

    [Fact]
    public void J24_AShellKillGivesExpAndScore()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), ai = Game.Tank(100);
        Vector3 at = new Vector3(-40, 0, -32);
        Game.Place(player, new Vector3(-40, 0, -40));
        Game.Place(ai, at);
        // The spawn invincibility is cleared and health set to 1, so one shell ends the AI.
        ai.isInvincible = false;
        ai.ReplaceCurrentHealth(1);
        EngineHost.Frames(10);
        // Read after the settle frames, so only the kill below can raise the count.
        int kills = MyAchievementData.Instance.MyKillCount.Value;

        // Space held for exactly one frame fires a single shell at the AI eight units north.
        EngineHost.SetKey(KeyCode.Space, true);
        EngineHost.Frame();
        EngineHost.SetKey(KeyCode.Space, false);
        EngineHost.Frames(20);
        Assert.Equal(1, player.score.score);
        // Current exp must equal death-exp entry 1 exactly, which holds only while the player had
        // no exp before the kill.
        Assert.Equal(int.Parse(MyInfoData.getDeathExpConfigure(1).Exp), player.currentExp.value);
        Assert.Equal(kills + 1, MyAchievementData.Instance.MyKillCount.Value);
        // A killed AI comes back somewhere else, so it is no longer where it was placed.
        Assert.NotEqual(at, ai.position.position);
    }

    [Fact]
    public void J24_ThePlayersDeathStopsTheMatchAndShowsTheDeathScreenWithItsReward()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), killer = Game.Tank(100);
        Game.Place(player, new Vector3(-40, 0, -40));
        // The killer sits ten units north; forty frames let the player's lock settle on it so its
        // marker is showing.
        Game.Place(killer, new Vector3(-40, 0, -30));
        EngineHost.Frames(40);
        GameObject marker = killer.gameObject.gameObject.GetComponent<TankCtrl>().LockRender;
        Assert.True(marker.activeSelf);
        // Coins and game count are read before the death, so the asserts below measure only what
        // the death adds.
        int coins = GlobalPersistanceData.GetCoinCount(), games = MyAchievementData.Instance.MyGameCount.Value;
        PlayerDiedUICtrl ui = Die();
        // The lock marker over the killer goes off once the player is dead.
        Assert.False(marker.activeSelf);
        Assert.NotNull(ui);
        Assert.False(GameCtrl.instance.running);
        Assert.True(player.noHealth.noHealth);
        Assert.Equal(killer.name.name, ui.PlayerWhoKillMe.text);
        Assert.Equal("0", ui.KillCountText.text);
        int reward = Reward(0, 1);
        Assert.Equal(reward.ToString(), ui.KillCoinCountText.text);
        // The reward is already in the saved coins when the screen comes up, with no button
        // pressed.
        Assert.Equal(coins + reward, GlobalPersistanceData.GetCoinCount());
        Assert.Equal(games + 1, MyAchievementData.Instance.MyGameCount.Value);
        // The HUD's bag panel is hidden while the death screen shows; J25 sees it back after a
        // revive.
        Assert.False(Game.Find<TankUICtrl>("TankUICtrl").BagPanel.gameObject.activeSelf);
    }

    [Fact]
    public void J25_WatchingTheVideoRevivesThePlayerAtItsLevelOncePerMatch()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID);
        // Levels go up one per frame, 2 then 3 then 4, so each step is handled before the next;
        // health and attack at level 4 are the revive baseline.
        for (int level = 2; level <= 4; level++)
        {
            player.ReplaceLevel(level);
            EngineHost.Frame();
        }
        float health = player.health.Health, attack = player.attack.attack;
        int games = MyAchievementData.Instance.MyGameCount.Value;
        PlayerDiedUICtrl ui = Die();
        // The first death offers the revive: C1 shown, C2 hidden.
        Assert.Equal(1, ui.C1.alpha);
        Assert.Equal(0, ui.C2.alpha);

        Assert.True(EngineHost.Tap("ReviveBTN"));
        // After the revive the screen closes, the match runs again and the tank keeps level 4 with
        // full health and invincibility.
        EngineHost.Frames(60);
        Assert.Null(PlayerDiedUICtrl.Instance);
        Assert.True(GameCtrl.instance.running);
        Assert.False(player.noHealth.noHealth);
        Assert.Equal(4, player.level.Level);
        Assert.Equal(health, player.health.Health);
        Assert.Equal(health, player.currentHealth.currentHealth, 3);
        Assert.True(player.isInvincible);
        Assert.True(Game.Find<TankUICtrl>("TankUICtrl").BagPanel.gameObject.activeSelf);
        ReviveBuffConfigure buff = MyInfoData.getReviveBuffConfigure("num1");
        // Attack is the level-4 attack times the buff's attackBuff factor, e.g. 20 × 1.5 = 30.
        Assert.Equal(attack * float.Parse(buff.attackBuff), player.attack.attack, 3);

        // The level goes up while the buff holds, then holdOnTime seconds pass, turned into frames
        // through FPSCtrl.FPS, to check the buff comes off the level-5 attack.
        player.ReplaceLevel(5);
        EngineHost.Frames((int)(float.Parse(buff.holdOnTime) * FPSCtrl.FPS));
        Assert.False(player.hasRevive);
        // The level-5 growth is getLevelData(4) minus getLevelData(3), scaled by the skin's Attack
        // factor, so a raise to level n reads the entry one below n; with growth 4 and factor 1.5,
        // attack goes from 20 to 26.
        float growth = float.Parse(MyInfoData.getLevelData(4).Attack) - float.Parse(MyInfoData.getLevelData(3).Attack);
        Assert.Equal(attack + growth * float.Parse(MyInfoData.getTankSkinConfigure(player.tankSkinID.tankSkinID).Attack), player.attack.attack, 3);

        // A second death in the same match offers no revive: the settlement in C2 shows straight
        // away.
        ui = Die();
        Assert.Equal(0, ui.C1.alpha);
        Assert.Equal(1, ui.C2.alpha);
        // One game is counted across both deaths, so the death that was revived adds no game.
        Assert.Equal(games + 1, MyAchievementData.Instance.MyGameCount.Value);
    }

    [Fact]
    public void J26_ContinueShowsTheSettlementAndTheVideoDoublesTheCoins()
    {
        Game.Match();
        int coins = GlobalPersistanceData.GetCoinCount();
        PlayerDiedUICtrl ui = Die();
        // Continue swaps the revive panel C1 for the settlement panel C2.
        Assert.True(EngineHost.Tap("ClickToContinueBTN"));
        EngineHost.Frame();
        Assert.Equal(0, ui.C1.alpha);
        Assert.Equal(1, ui.C2.alpha);
        int reward = Reward(0, 1);
        // The coins already hold one reward from the death itself.
        Assert.Equal(coins + reward, GlobalPersistanceData.GetCoinCount());

        // The video adds the reward a second time, shows the doubled total and leaves its button
        // not interactable.
        Assert.True(EngineHost.Tap("WatchVideoBTN"));
        EngineHost.Frames(5);
        Assert.Equal(coins + 2 * reward, GlobalPersistanceData.GetCoinCount());
        Assert.Equal((2 * reward).ToString(), ui.KillCoinCountText2.text);
        Assert.False(ui.WatchVideoBTN.interactable);
    }

    [Fact]
    public void J27_SharingTheResultGivesGemsOnce()
    {
        Game.Match();
        int gems = GlobalPersistanceData.GetGemCount();
        Die();
        Assert.True(EngineHost.Tap("ClickToContinueBTN"));
        EngineHost.Frame();
        // Sharing adds 20 gems at once, with no frame in between; the second tap is taken but adds
        // nothing.
        Assert.True(EngineHost.Tap("ShareBtn"));
        Assert.Equal(gems + 20, GlobalPersistanceData.GetGemCount());
        Assert.True(EngineHost.Tap("ShareBtn"));
        Assert.Equal(gems + 20, GlobalPersistanceData.GetGemCount());
    }

    [Fact]
    public void J28_RestartPlaysANewMatchAndTheMenuButtonGoesBack()
    {
        Game.Match();
        GameEntity old = Game.Tank(MyInfoData.ID);
        Die();
        Assert.True(EngineHost.Tap("ClickToContinueBTN"));
        EngineHost.Frame();
        // Restart from the settlement builds a new match: a new player entity at full health and
        // all eight AI tanks again.
        Assert.True(EngineHost.Tap("RestartBTN"));
        EngineHost.Frames(40);
        Assert.Null(PlayerDiedUICtrl.Instance);
        Assert.True(GameCtrl.instance.running);
        GameEntity player = Game.Tank(MyInfoData.ID);
        Assert.NotSame(old, player);
        Assert.Equal(player.health.Health, player.currentHealth.currentHealth);
        Assert.Equal(8, Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.AI)).GetEntities().Length);

        Die();
        Assert.True(EngineHost.Tap("ClickToContinueBTN"));
        EngineHost.Frame();
        // The menu button ends the match: the main menu shows, GameCtrl stops and the player's
        // tank entity is gone.
        Assert.True(EngineHost.Tap("gotoMainUIBTN"));
        EngineHost.Frames(10);
        Assert.NotNull(Game.Find<MainMenuUICtrl>("MainMenuUICtrl"));
        Assert.False(GameCtrl.instance.running);
        Assert.Null(Game.Tank(MyInfoData.ID));
    }

    [Fact]
    public void J29_TheThirdDeathAsksForARatingAndNoPutsItOffForADay()
    {
        // A fresh launch with two deaths behind it: the static count starts again at each launch.
        typeof(RateGuid).GetField("DeadCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 2);
        Game.Match();
        // With DeadCount at 2 this unrated death is the third, which brings the rating prompt and
        // hides both death-screen panels.
        PlayerDiedUICtrl ui = Die(false);
        Assert.True(RateGuid.IsRateGuidShow);
        Assert.Equal(0, ui.C1.alpha);
        Assert.Equal(0, ui.C2.alpha);

        // Unix seconds taken before the tap; the saved LastShowRateTime must fall within five
        // seconds after it.
        long before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Assert.True(EngineHost.Tap("NoBtn"));
        EngineHost.Frames(20);
        Assert.False(RateGuid.IsRateGuidShow);
        Assert.InRange(GlobalPersistanceData.LastShowRateTime, before, before + 5);
        // Saying no keeps the player unrated and brings back the revive panel C1.
        Assert.False(GlobalPersistanceData.IsRate);
        Assert.Equal(1, ui.C1.alpha);
    }
}
