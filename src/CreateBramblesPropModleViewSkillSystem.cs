/*
 * Spawns the visible object for each brambles prop. Entities flagged IsBramblesPropSkill that gain
 * a Position get a Brambles prefab instance from the "p" pool at that position. The instance is
 * linked back to the entity and stored as its GameObject component.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

using PathologicalGames;

public class CreateBramblesPropModleViewSkillSystem : ReactiveSystem<GameEntity> {
	/// <summary>
	/// Loaded from Resources when the system is constructed and reused for every spawn.
	/// </summary>
	GameObject brambles = Resources.Load<GameObject> ("Brambles");

	public CreateBramblesPropModleViewSkillSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.IsBramblesPropSkill,GameMatcher.Position)))
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var transform = PoolManager.Pools["p"].Spawn(brambles,e.position.position,Quaternion.identity);
			EntityLinkExtension.LinkEntity(transform.gameObject, e);
			e.ReplaceGameObject(transform.gameObject);
		}
	}

	protected override bool Filter(GameEntity entity)
	{	
		return entity.isIsBramblesPropSkill;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsBramblesPropSkill,GameMatcher.Position));
	}
}
