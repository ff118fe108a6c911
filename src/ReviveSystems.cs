using System.Collections.Generic;
using Entitas;

/// <summary>
/// Counts a tank's invincibility down one frame per run; at zero the tank can be hurt again.
/// </summary>
public class InvincibleTimeCoolDownSystem : IExecuteSystem
{
    private IGroup<GameEntity> tanks;

    public InvincibleTimeCoolDownSystem(Contexts ctx)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Invincible, GameMatcher.InvincibleTime));
    }

    public void Execute()
    {
        foreach (var tank in tanks.GetEntities())
        {
            tank.ReplaceInvincibleTime(tank.invincibleTime.tick - 1);
            if (tank.invincibleTime.tick <= 0)
            {
                tank.isInvincible = false;
            }
        }
    }
}

/// <summary>
/// Gives a revived tank the revive buff: attack times attackBuff and crit (percent) plus critBuff.
/// </summary>
public class ReviveSystem : ReactiveSystem<GameEntity>
{
    public ReviveSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var tank in entities)
        {
            tank.ReplaceAttack(tank.attack.attack * tank.revive.attackBuff);
            tank.ReplaceCrit(tank.crit.crit + tank.revive.critBuff);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasRevive;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Revive));
    }
}

/// <summary>
/// Counts the revive buff down one frame per run (in place, as GameCtrl refreshes it); at zero the
/// buff is taken back and Revive removed.
/// </summary>
public class ReviveCoolDownSystem : IExecuteSystem
{
    private IGroup<GameEntity> tanks;

    public ReviveCoolDownSystem(Contexts ctx)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Revive));
    }

    public void Execute()
    {
        foreach (var tank in tanks.GetEntities())
        {
            tank.revive.cdTick--;
            if (tank.revive.cdTick <= 0)
            {
                tank.ReplaceAttack(tank.attack.attack / tank.revive.attackBuff);
                tank.ReplaceCrit(tank.crit.crit - tank.revive.critBuff);
                tank.RemoveRevive();
            }
        }
    }
}
