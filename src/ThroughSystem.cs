/*
 * Mirror of ElasticSystem. When Through is added or replaced on a tank and is true, a true Elastic
 * is switched off, so the two do not stay on together.
 */
using System.Collections.Generic;
using Entitas;
public class ThroughSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;
    public ThroughSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            if (entity.elastic.elastic)
            {
                entity.ReplaceElastic(false);
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.through.through && entity.hasElastic;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Through));
    }
}
