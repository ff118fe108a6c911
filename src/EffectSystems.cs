using System.Collections.Generic;
using Entitas;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Muzzle flash of each shot a tank fires: a pooled "FireEffect" at the tank's ShellTransform,
/// linked to a FireEffect entity. Its CFXAuto flags the entity Destroy when the particles end.
/// </summary>
public class CreatFireEffectEntitySystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;

    GameObject fireEffect = Resources.Load<GameObject>("FireEffect");

    public CreatFireEffectEntitySystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var tank in entities)
        {
            Transform muzzle = tank.gameObject.gameObject.GetComponent<TankCtrl>().ShellTransform;
            spawnEffect(gamectx, fireEffect, muzzle.position, muzzle.rotation).isFireEffect = true;
        }
    }

    /// <summary>
    /// A pooled effect object with its own entity, flagged PoolManager so CleanGameObjectSystem
    /// returns it to pool "p".
    /// </summary>
    public static GameEntity spawnEffect(GameContext ctx, GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameEntity effect = ctx.CreateEntity();
        effect.AddPosition(position);
        effect.isPoolManager = true;
        Transform t = PoolManager.Pools["p"].Spawn(prefab, position, rotation);
        t.gameObject.LinkEntity(effect);
        effect.AddGameObject(t.gameObject);
        return effect;
    }

    protected override bool Filter(GameEntity entity)
    {
        // The same test as CreatShellEntitySystem's, so only shots that leave the barrel flash.
        return entity.isFire && entity.hasGameObject && entity.currentBagCount.value > 0;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Fire));
    }
}

/// <summary>
/// Explosion of a tank that has just died: a pooled "BrokenEffect" where it stood, on a
/// TankBrokenEffect entity.
/// </summary>
public class CreatBrokenEffectEntitySystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;

    GameObject brokenEffect = Resources.Load<GameObject>("BrokenEffect");

    public CreatBrokenEffectEntitySystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var tank in entities)
        {
            CreatFireEffectEntitySystem.spawnEffect(gamectx, brokenEffect, tank.position.position, Quaternion.identity).isTankBrokenEffect = true;
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasNoHealth && entity.noHealth.noHealth && entity.hasPosition;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth));
    }
}
