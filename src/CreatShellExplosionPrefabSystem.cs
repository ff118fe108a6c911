/*
 * Hands each explosion entity that has a prefab to the effect list, then retires it. Entities with
 * ShellExplosion, Prefab and Position are collected. Each one is marked isDestroy, and its prefab
 * name, position, the value 2 and its GameObject are written into one reused CFXObject, which is
 * then passed to CFXListCtrl.instance.addCFX.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreatShellExplosionPrefabSystem : ReactiveSystem<GameEntity> {

    private readonly GameContext gamectx;
    private Transform shellExplosion;
    private CFXObject cfxObj;
    public CreatShellExplosionPrefabSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
        cfxObj = new CFXObject();
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
                item.isDestroy = true;
                cfxObj.setCFXObject(item.prefab.prefabName, item.position.position, 2, item.gameObject.gameObject);
                CFXListCtrl.instance.addCFX(cfxObj);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.ShellExplosion,GameMatcher.Prefab,GameMatcher.Position));
    }
}
