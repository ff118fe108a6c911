/*
 * Collects game entities that gain both ID and Shell, and keeps those still flagged Shell when the
 * system runs.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ShellDestroySystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext ctx;

    public ShellDestroySystem(Contexts ctx) : base(ctx.game)
    {
        this.ctx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {

        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isShell;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Shell));
    }
}
