/*
 * Spawns views for mines and declares the components that placed mines carry.
 * CreateMinePropModleViewSkillSystem gives each mine prop entity, once it has a Position, a Mine
 * prefab instance from the "p" pool. CreateMineViewSystem does the same with MinePrefab for
 * entities flagged Mine. In both, the instance is linked to its entity and stored as the entity's
 * GameObject component.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using PathologicalGames;

public class CreateMinePropModleViewSkillSystem : ReactiveSystem<GameEntity> {
	/// <summary>
	/// Loaded from Resources when the system is constructed and reused for every spawn.
	/// </summary>
	GameObject mine = Resources.Load<GameObject> ("Mine");

	public CreateMinePropModleViewSkillSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.IsMinePropSkill,GameMatcher.Position)))
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var transform = PoolManager.Pools["p"].Spawn(mine,e.position.position,Quaternion.identity);
			EntityLinkExtension.LinkEntity(transform.gameObject, e);
			e.ReplaceGameObject(transform.gameObject);
		}
	}

	protected override bool Filter(GameEntity entity)
	{	
		return entity.isIsMinePropSkill;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsMinePropSkill,GameMatcher.Position));
	}
}

/// <summary>
/// Flag component; together with a Position, it is what CreateMineViewSystem reacts to.
/// </summary>
[Game]
public class MineComponent:IComponent
{
}

[Game]
public class MineBombComponent:IComponent
{
	/// <summary>
	/// Bomb state flag carried by the MineBomb component.
	/// </summary>
	public bool bomb;
}
/// <summary>
/// Holds a hurtValue and a radius-like r, the same pair of values MinePropSkillComponent keeps as
/// hurt and r.
/// </summary>
[Game]
public class MineValue:IComponent
{
	public float hurtValue;
	public float r;
}
public class CreateMineViewSystem : ReactiveSystem<GameEntity> {
	/// <summary>
	/// MinePrefab is a separate prefab from the Mine prop prefab above, and it is loaded once at
	/// construction.
	/// </summary>
	GameObject mine = Resources.Load<GameObject> ("MinePrefab");

	public CreateMineViewSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.Mine,GameMatcher.Position)))
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var transform = PoolManager.Pools["p"].Spawn(mine,e.position.position,Quaternion.identity);
			EntityLinkExtension.LinkEntity(transform.gameObject, e);
			e.ReplaceGameObject(transform.gameObject);
		}
	}

	protected override bool Filter(GameEntity entity)
	{	
		// Only entities flagged Mine get a view; this filter recheck drops any that lost the flag
		// before Execute.
		return entity.isMine;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Mine,GameMatcher.Position));
	}
}
