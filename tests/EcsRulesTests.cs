/*
 * Checks single game rules on live match entities: the bag reload, how extra speed sets move
 * speed, spawn invincibility, which tank a shell hits, levelling on a kill and how a dead AI
 * respawns. Each test starts with Game.Match, changes components through Replace calls or the Game
 * helpers, and steps frames until the systems have acted on them.
 */
using System.Collections.Generic;
using Entitas;
using Pathfinding;
using UnityEngine;
using Xunit;

public class EcsRulesTests
{
    [Fact]
    public void AnEmptyBagBlocksFireAndReloadsFullAfterItsTime()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID);
        // An empty bag takes one frame to turn canFire off.
        player.ReplaceCurrentBagCount(0);
        EngineHost.Frame();
        Assert.False(player.tankCanFire.canFire);

        Game.Fire();
        // Shells carry the firing tank's ID, so no shell with the player's ID means the press was
        // ignored.
        Assert.DoesNotContain(Game.All(GameMatcher.Shell), s => s.iD.ID == player.iD.ID);
        // The level-1 reload time in seconds turned into frames; the bag then refills completely,
        // not by one shell.
        EngineHost.Frames((int)(float.Parse(MyInfoData.getReLoadConfigure(1).time) * FPSCtrl.FPS));
        Assert.True(player.tankCanFire.canFire);
        Assert.Equal(player.bagCount.bagCount, player.currentBagCount.value);
        // EngineHost.Show lists the UI text; the slot numbered by the full bag count reads
        // hasShell again.
        Assert.Contains("Shell" + player.bagCount.bagCount + ": hasShell", EngineHost.Show());
        Game.Fire();
        Assert.Contains(Game.All(GameMatcher.Shell), s => s.iD.ID == player.iD.ID);
    }

    [Fact]
    public void EveryReplaceOfExtraSpeedResetsMoveSpeed()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID);
        // Move speed is worked out from the base each time, not compounded: with base 10, factor
        // 1.5 gives 15, then factor 1 gives 10, not 15.
        player.ReplaceExtraSpeed(2, 8, 1.5f);
        EngineHost.Frame();
        Assert.Equal(15, player.moveSpeed.speed);
        player.ReplaceExtraSpeed(2, 8, 1);
        EngineHost.Frame();
        Assert.Equal(10, player.moveSpeed.speed);
    }

    [Fact]
    public void AnInvincibleTankTakesNoDamageUntilItsTimeRunsOut()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), ai = Game.Tank(100);
        Game.Place(player, new Vector3(-40, 0, -40));
        Game.Place(ai, new Vector3(-40, 0, -32));
        EngineHost.Frames(10);
        float health = ai.currentHealth.currentHealth;
        // A newly spawned AI is invincible, so the first shell leaves its health unchanged.
        Assert.True(ai.isInvincible);
        Game.Fire();
        EngineHost.Frames(20);
        Assert.Equal(health, ai.currentHealth.currentHealth);

        // An invincible time of 1 runs out within the next 40 frames, and a shell then does harm.
        ai.ReplaceInvincibleTime(1);
        EngineHost.Frames(40);
        Assert.False(ai.isInvincible);
        Game.Fire();
        EngineHost.Frames(20);
        Assert.True(ai.currentHealth.currentHealth < health);
    }

    [Fact]
    public void AShellBurstsOnTheFirstTankInItsWayNotOnTheLockedOne()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), target = Game.Tank(100), hidden = Game.Tank(101);
        Game.Place(player, new Vector3(-40, 0, -40));
        Game.Place(target, new Vector3(-40, 0, -25));
        Game.Place(hidden, new Vector3(-40, 0, -33));
        // Hidden sits 7 units along the line from the player to the target, which is 15 away.
        target.isInvincible = hidden.isInvincible = false;
        // Once unrendered, the nearer tank is passed over by the lock, which takes the target; the
        // shell still bursts on the hidden tank it meets first.
        hidden.ReplaceRender(false);
        EngineHost.Frames(10);
        Assert.Same(target, player.lockTarget.now);
        float health = target.currentHealth.currentHealth;
        Game.Fire();
        EngineHost.Frames(30);
        // The hidden tank is measured against the target's starting health, so this holds while
        // both AI tanks start with equal health.
        Assert.True(hidden.currentHealth.currentHealth < health);
        Assert.Equal(health, target.currentHealth.currentHealth);
    }

    [Fact]
    public void AKillPastTheExpThresholdLevelsUpKeepsTheOverflowAndRaisesStats()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), ai = Game.Tank(100);
        float health = player.health.Health, attack = player.attack.attack;
        int exp = player.exp.Exp, gain = int.Parse(MyInfoData.getDeathExpConfigure(1).Exp);
        // Five exp short of the threshold: with threshold 100 and a gain of 30, 95 + 30 = 125 ends
        // at level 2 with 25 = 30 − 5 carried over.
        player.ReplaceCurrentExp(exp - 5);
        Game.Hurt(ai, 1000, player);
        EngineHost.Frames(3);
        Assert.Equal(2, player.level.Level);
        Assert.Equal(gain - 5, player.currentExp.value);
        Assert.Equal(1, player.score.score);
        Assert.True(player.exp.Exp > exp);
        Assert.True(player.health.Health > health);
        // A level up refills health to the new maximum.
        Assert.Equal(player.health.Health, player.currentHealth.currentHealth);
        Assert.True(player.attack.attack > attack);
    }

    [Fact]
    public void J23_ADeadAiRespawnsElsewhereHarderWithThreeQuartersOfItsExpAndTheStatsOfItsLevel()
    {
        Game.Match();
        GameEntity ai = Game.Tank(100), killer = Game.Tank(101);
        // Level 4 with no current exp; one frame lets the level change be handled before the kill.
        ai.ReplaceLevel(4);
        ai.ReplaceCurrentExp(0);
        EngineHost.Frame();
        Vector3 at = ai.position.position;
        Game.Hurt(ai, 1000, killer);
        EngineHost.Frames(3);
        Assert.False(ai.noHealth.noHealth);
        // The respawned AI moves to config AI_2 and drops to level 3 with 60 current exp.
        Assert.Equal("AI_2", ai.aIConfigure.level);
        Assert.Equal(3, ai.level.Level);
        Assert.Equal(60, ai.currentExp.value);
        // Level 3 offers only active skills, so the AI's pick leaves health and attack as levelling gives them.
        TankSkinConfigure skin = MyInfoData.getTankSkinConfigure(ai.tankSkinID.tankSkinID);
        // Level-3 stats come from getLevelData(2) times the skin factor, the same one-below
        // indexing J25 shows for level 5.
        Assert.Equal(float.Parse(MyInfoData.getLevelData(2).Health) * float.Parse(skin.Health), ai.health.Health, 3);
        Assert.Equal(float.Parse(MyInfoData.getLevelData(2).Attack) * float.Parse(skin.Attack), ai.attack.attack, 3);
        Assert.Equal(ai.health.Health, ai.currentHealth.currentHealth, 3);
        Assert.True(ai.isInvincible);
        // It comes back elsewhere, and only the killer scores.
        Assert.NotEqual(at, ai.position.position);
        Assert.Equal(1, killer.score.score);
    }
}
