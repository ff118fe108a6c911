/*
 * Creates the scene object for each tank entity that gains Tank and Prefab. The object is placed
 * at the entity's Position and Rotation and linked back to the entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateTankViewSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext ctx;

    public CreateTankViewSystem(Contexts ctx) : base(ctx.game)
    {
        this.ctx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity item in entities)
        {
            // The prefab is loaded by name from a Resources folder. It needs a TankCtrl, which
            // receives the entity's ID.
            GameObject tankView = GameObject.Instantiate((GameObject) Resources.Load(item.prefab.prefabName),
                item.position.position, item.rotation.rotation);
            tankView.GetComponent<TankCtrl>().setId(item.iD.ID);
            // AddFireTime throws if FireTime already exists, so a tank can pass through here only
            // once.
            item.AddFireTime(1f);
            tankView.LinkEntity(item);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasID && entity.hasPrefab && entity.hasID;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Prefab));
    }
}
