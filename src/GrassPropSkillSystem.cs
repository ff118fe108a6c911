/*
 * Converts an activated grass skill on a tank into a separate grass entity. When a tank gains
 * GrassPropSkill with isOn set, a GrassP entity is created at the tank's position with the tank's
 * ID and the skill's hold time. The skill component is then removed so each activation produces
 * one grass entity.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public class GrassPropSkillSystem : ReactiveSystem<GameEntity> {
	Contexts ctx;

	public GrassPropSkillSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.GrassPropSkill)))
	{
		this.ctx = ctx;
	}

	protected override void Execute(List<GameEntity> entities)
	{	
		foreach (var e in entities)
		{
			if (e.hasGrassPropSkill && e.grassPropSkill.isOn) {
				GameEntity entity = ctx.game.CreateEntity ();
				entity.isGrassP = true;
				entity.AddID (e.iD.ID);
				entity.AddPosition (e.position.position);
				entity.AddHoldOnTime (e.grassPropSkill.holdOnTime);
				entity.isPoolManager = true;

				// The tank's current grass id is reused when it is nonzero; otherwise a fresh id
				// comes from GrassObject.instance, with 0 treated as no grass.
				if (e.hasInGrass && e.inGrass.id != 0) {
					// InGrass is added in this same Execute, so CreateGrassPViewSystem, which runs
					// after Position triggers its collector, can read inGrass.id.
					entity.AddInGrass (e.inGrass.id);
				} else {
					entity.AddInGrass (GrassObject.instance.getGrassID ());
				}


				// Tanks collected with isOn false are skipped and keep the component until a later
				// replacement sets it on.
				e.RemoveGrassPropSkill ();
			}
		}
	}



	protected override bool Filter(GameEntity entity)
	{
		
		return entity.hasGrassPropSkill;

	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.GrassPropSkill));
	}
}
