/*
 * Gives each new experience pickup entity a pooled instance of the Exp prefab at its position,
 * then links the two both ways.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateExpViewSystem : ReactiveSystem<GameEntity>
{

	GameObject exp = Resources.Load<GameObject>("Exp");

	public CreateExpViewSystem(Contexts ctx) : base(ctx.game)
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var item in entities)
		{
			var go = PathologicalGames.PoolManager.Pools["p"].Spawn(exp, item.position.position, Quaternion.identity);
			go.gameObject.LinkEntity(item);
			item.ReplaceGameObject(go.gameObject);
		}
	}

	protected override bool Filter(GameEntity entity)
	{
		// Replacing Position re-triggers the collector, so entities that already have a GameObject
		// are skipped to avoid a second instance.
		return entity.hasPosition && !entity.hasGameObject;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.PropExp, GameMatcher.Position));
	}
}
