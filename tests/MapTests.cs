/*
 * Checks the map's ground areas: standing on a thorn patch gives the tank a Spikeweed component,
 * and moving into map grass removes it and stores that grass's nonzero id on the tank.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
    [Fact]
    public void ATankInAThornPatchGetsSpikeweedAndOneInMapGrassItsId()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID);
        GameObject map = Game.All(GameMatcher.Map, GameMatcher.GameObject)[0].gameObject.gameObject;
        Game.Place(player, map.GetComponentInChildren<SpikeweedCtrl>().transform.position);
        EngineHost.Frames(2);
        Assert.True(player.hasSpikeweed);

        GrassCtrl grass = map.GetComponentInChildren<GrassCtrl>();
        Game.Place(player, grass.transform.position);
        EngineHost.Frames(2);
        Assert.False(player.hasSpikeweed);
        Assert.NotEqual(0, grass.id);
        Assert.Equal(grass.id, player.inGrass.id);
    }
}
