using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Turns the next-map request (NextMap + Num 1..3) into the map entity: prefab "Map" + num at the
/// origin. The number also becomes MyInfoData.num, the key of the pickup tables.
/// </summary>
public class CreateMapEntitySystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext ctx;

    public CreateMapEntitySystem(Contexts ctx) : base(ctx.game)
    {
        this.ctx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var next in entities)
        {
            MyInfoData.num = next.num.num;
            GameEntity map = ctx.CreateEntity();
            map.isMap = true;
            map.AddPosition(Vector3.zero);
            map.AddPrefab("Map" + next.num.num);
            next.isDestroy = true;
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasNum;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.NextMap, GameMatcher.Num));
    }
}

/// <summary>
/// Builds the map entity's view from its prefab and links it.
/// </summary>
public class CreateMapViewSystem : ReactiveSystem<GameEntity>
{
    public CreateMapViewSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var map in entities)
        {
            GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(map.prefab.prefabName), map.position.position, Quaternion.identity);
            go.LinkEntity(map);
            map.AddGameObject(go);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasPosition && !entity.hasGameObject;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Map, GameMatcher.Prefab));
    }
}
