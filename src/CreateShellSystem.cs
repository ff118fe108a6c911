using System.Collections.Generic;
using Entitas;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Gives each new shell entity its view: the prefab it names (PaoDanShell, DaoDanShell_2 ...)
/// from pool "p" at its position and rotation, linked, as its GameObject. From then on
/// VelocitySystem flies it and its ShellCtrl reports what it hits.
/// </summary>
public class CreateShellSystem : ReactiveSystem<GameEntity>
{
    public CreateShellSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
            Transform shell = PoolManager.Pools["p"].Spawn(Resources.Load<GameObject>(item.prefab.prefabName), item.position.position, item.rotation.rotation);
            shell.gameObject.LinkEntity(item);
            item.ReplaceGameObject(shell.gameObject);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isShell && !entity.hasGameObject && !entity.isDestroy;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.Prefab, GameMatcher.Position, GameMatcher.Rotation));
    }
}
