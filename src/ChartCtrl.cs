using Entitas;
using UnityEngine;

/// <summary>
/// Keeps the player's place in the match's score chart: 1 plus the number of tanks with a higher
/// score. Placed in each arena; updated whenever a tank's score changes.
/// </summary>
public class ChartCtrl : MonoBehaviour
{
    public static int MyRanking = 1;

    private IGroup<GameEntity> tanks;

    void Start()
    {
        MyRanking = 1;
        tanks = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID, GameMatcher.Score));
        tanks.OnEntityUpdated += updateRanking;
    }

    void updateRanking(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        GameEntity[] all = tanks.GetEntities();
        foreach (GameEntity me in all)
        {
            if (me.iD.ID == MyInfoData.ID)
            {
                int ranking = 1;
                foreach (GameEntity tank in all)
                {
                    if (tank.score.score > me.score.score)
                    {
                        ranking++;
                    }
                }
                MyRanking = ranking;
            }
        }
    }

    void OnDestroy()
    {
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID, GameMatcher.Score)).OnEntityUpdated -= updateRanking;
    }
}
