/*
 * Smoke tests for starting the game. The menu comes up with its coin counter, and a match creates
 * the player's tank with a GameObject plus at least one AI tank. The player's configured stats
 * must parse the same under a culture that writes decimals with a comma.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void MenuComesUpAndEndlessModeStartsAMatch()
    {
        Game.Boot();
        Assert.Contains(EngineHost.Show(), l => l.StartsWith("CoinCountText: "));

        Game.Match();

        GameEntity player = Game.Tank(MyInfoData.ID);
        Assert.NotNull(player);
        Assert.True(player.hasGameObject);
        Assert.True(Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.AI)).GetEntities().Length > 0);
    }

    [Fact]
    public void TheConfigNumbersReadTheSameUnderACommaDecimalLanguage()
    {
        // de-DE writes one and a half as 1,5, so config numbers read with the current culture
        // would not give 120 and 24.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID);
        Assert.Equal(120f, player.health.Health, 3);
        Assert.Equal(24f, player.attack.attack, 3);
    }
}
