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
}
