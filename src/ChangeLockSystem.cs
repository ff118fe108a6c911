/*
 * Restarts a tank's target-lock countdown each time its LockTarget is added or replaced. It sets
 * TankLockTimer to the configured lock cooldown in seconds.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ChangeLockSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;
    private LockCDConfigure config;

    public ChangeLockSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        // Configuration entry 1 is fetched on every batch. Each entity then logs its ID and the
        // cooldown at error level.
        config = MyInfoData.getLockCDConfigure(1);
        foreach (GameEntity item in entities)
        {
            item.ReplaceTankLockTimer(float.Parse(config.lockCD));
            Debug.LogError(item.iD.ID+":"+float.Parse(config.lockCD));
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasLockTarget;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.LockTarget));
    }
}
