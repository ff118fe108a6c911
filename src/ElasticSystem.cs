/*
 * Keeps Elastic and Through from both staying on for a tank. When Elastic is added or replaced and
 * is true, a true Through is switched off. ThroughSystem does the mirror step, so whichever was
 * set last wins.
 */
using System.Collections.Generic;
using Entitas;

public class ElasticSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;

    public ElasticSystem (Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            if (entity.through.through)
            {
                entity.ReplaceThrough(false);
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.elastic.elastic && entity.hasThrough;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Elastic));
    }
}
