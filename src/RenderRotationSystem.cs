/*
 * Copies Rotation onto the linked GameObject's transform when Rotation or GameObject is added or
 * Rotation is replaced. It writes once per collected entity, using the value current at execution.
 */
using System.Collections.Generic;
using Entitas;


public class RenderRotationSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;

    public RenderRotationSystem(Contexts ctx) : base(ctx.game) { gamectx = ctx.game; }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity item in entities)
        {
            item.gameObject.gameObject.transform.rotation = item.rotation.rotation;
        }
    }

    /// <summary>
    /// Both components are checked again, since either may have been removed after the entity was
    /// collected.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return entity.hasRotation && entity.hasGameObject;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.GameObject, GameMatcher.Rotation));
    }
}
