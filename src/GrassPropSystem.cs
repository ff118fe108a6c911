/*
 * Gives each GrassP entity, once it has a Position, a GrassPrefab instance from the "p" pool. The
 * instance's GrassCtrl receives the entity's InGrass id, and the instance is linked to the entity
 * and stored as its GameObject component.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

using PathologicalGames;

[Game]
public class GrassPComponent:IComponent
{
}

public class CreateGrassPViewSystem : ReactiveSystem<GameEntity> {
	GameObject grass = Resources.Load<GameObject> ("GrassPrefab");

	public CreateGrassPViewSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.GrassP,GameMatcher.Position)))
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var transform = PoolManager.Pools["p"].Spawn(grass,e.position.position,Quaternion.identity);
			// This requires the entity to already have InGrass, which GrassPropSkillSystem adds in
			// the same step that adds Position.
			transform.GetComponent<GrassCtrl> ().SetId (e.inGrass.id);
			EntityLinkExtension.LinkEntity(transform.gameObject, e);
			e.ReplaceGameObject(transform.gameObject);
		}
	}

	protected override bool Filter(GameEntity entity)
	{	
		return entity.isGrassP;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.GrassP,GameMatcher.Position));
	}
}
