using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// The player's death (the GameOver entity of HealthSystem): the game is paused (evtNoHealth), the
/// death screen "PlayerDiedUI" (PlayerDiedUICtrl with RateGuid) comes up and is given the kills,
/// the killer and the reward: the GameOverKillBonus coins of the kill count plus
/// GameOverLevelBonus a per level. The death and the rank go to analytics, and the game count (once
/// a match) and the best kill count of the achievements are counted here. The entity is then
/// flagged Destroy.
/// </summary>
public class GameOverSystem : ReactiveSystem<GameEntity>
{
    GameObject diedUI = Resources.Load<GameObject>("PlayerDiedUI");

    public GameOverSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            GameEvent.evtNoHealth.Invoke(false);
            GameEvent.evtShowGameOverUIState.Invoke(true);
            GameObject.Instantiate(diedUI);
            int reward = int.Parse(MyInfoData.getGameOverKillBonusConfigure(e.score.score).coin)
                + (int)(e.level.Level * float.Parse(MyInfoData.getGameOverLevelBonusConfigure().a));
            PlayerDiedUICtrl.SetKillCountRewardCount(e.score.score, reward, e.name.name);
            GA_Ctrl.MyTankDied(TankCtrl.LastRoundDiedGameTime, e.level.Level);
            GA_Ctrl.GameRank(ChartCtrl.MyRanking);
            // The death that still has its revive is the match's first.
            if (GameCtrl.instance.canRevice)
            {
                MyAchievementData.AddMyGameCount(1);
            }
            MyAchievementData.SetMyKillBestValue(e.score.score);
            if (AchievementGameCtrl.instance != null)
            {
                AchievementGameCtrl.instance.ShowTip("游戏局数");
                AchievementGameCtrl.instance.ShowTip("单局杀人数");
            }
            e.isDestroy = true;
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isGameOver && entity.hasScore && entity.hasLevel && entity.hasName;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.GameOver));
    }
}
