/*
 * Spawns the visible object for each attack-speed prop. Entities flagged IsMoreAttackPropSkill
 * that gain a Position get a MoreAttack prefab instance from the "p" pool. The instance is linked
 * back to the entity and stored as its GameObject component.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using PathologicalGames;

public class CreateMoreAttackPropModleViewSkillSystem : ReactiveSystem<GameEntity> {
	/// <summary>
	/// Loaded from Resources when the system is constructed and reused for every spawn.
	/// </summary>
	GameObject moreAttack = Resources.Load<GameObject> ("MoreAttack");

	public CreateMoreAttackPropModleViewSkillSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.IsMoreAttackPropSkill,GameMatcher.Position)))
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var transform = PoolManager.Pools["p"].Spawn(moreAttack,e.position.position,Quaternion.identity);
			EntityLinkExtension.LinkEntity(transform.gameObject, e);
			e.ReplaceGameObject(transform.gameObject);
		}
	}

	protected override bool Filter(GameEntity entity)
	{	
		return entity.isIsMoreAttackPropSkill;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsMoreAttackPropSkill,GameMatcher.Position));
	}
}
