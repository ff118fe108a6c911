/*
 * Spawns the visible object for each health prop. Entities flagged IsHealthPropSkill that gain a
 * Position get a Health prefab instance from the "p" pool. The instance is linked back to the
 * entity and stored as its GameObject component.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using PathologicalGames;

public class CreateHealthPropModleViewSystem : ReactiveSystem<GameEntity> {
	/// <summary>
	/// Loaded from Resources when the system is constructed and reused for every spawn.
	/// </summary>
	GameObject health = Resources.Load<GameObject> ("Health");

	public CreateHealthPropModleViewSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.IsHealthPropSkill,GameMatcher.Position)))
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var transform = PoolManager.Pools["p"].Spawn(health,e.position.position,Quaternion.identity);
			EntityLinkExtension.LinkEntity(transform.gameObject, e);
			e.ReplaceGameObject(transform.gameObject);
		}
	}

	protected override bool Filter(GameEntity entity)
	{	
		return entity.isIsHealthPropSkill;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsHealthPropSkill,GameMatcher.Position));
	}
}
