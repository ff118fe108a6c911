/*
 * Recomputes a tank's MoveSpeed whenever its ExtraSpeed is added or replaced, as (extraSpeed +
 * levelSpeed) × percent; for example, 0.5, 2 and a percent of 1.2 give 3.
 */
using System.Collections.Generic;

using Entitas;

using UnityEngine;

// 升級獲得能力
public class AddSpeedSystem : ReactiveSystem<GameEntity>
{
    public AddSpeedSystem(Contexts ctx) : base(ctx.game) { }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            // 1.根據升級和技能重新設定速度
            entity.ReplaceMoveSpeed((entity.extraSpeed.extraSpeed + entity.extraSpeed.levelSpeed) * entity.extraSpeed.percent);

        }
    }

    /// <summary>
    /// Skips entities whose Tank flag was cleared before the system ran.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return entity.isTank;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ExtraSpeed));
    }
}
