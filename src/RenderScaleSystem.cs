/*
 * Copies Scale onto the linked GameObject's localScale when Scale or GameObject is added or Scale
 * is replaced. It writes once per collected entity, using the value current at execution.
 */
using System.Collections.Generic;
using Entitas;


public class RenderScaleSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;

    public RenderScaleSystem(Contexts ctx) : base(ctx.game) { gamectx = ctx.game; }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity item in entities)
        {
            item.gameObject.gameObject.transform.localScale = item.scale.scale;
        }
    }

    /// <summary>
    /// Both components are checked again, since either may have been removed after the entity was
    /// collected.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return entity.hasGameObject && entity.hasScale;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.GameObject, GameMatcher.Scale));
    }
}
