/*
 * Turns a grass-prop placement input into a game entity. When an input entity with the grass input
 * and a true PutDownOn is collected, a grass prop entity is created at a random position. Its hold
 * time is parsed from the grass configuration that GlobalPersistanceData selects, unless the
 * configured maximum number of grass props already exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using PathologicalGames;

[Game]
public class GrassPropSkillComponent:IComponent
{
	/// <summary>
	/// Stays false at creation; GrassPropSkillSystem only acts on tanks whose copy has it set.
	/// </summary>
	public bool isOn;
	public float holdOnTime;
}

//创建道具技能（草丛）实体类
public class CreateGrassPropModleEntitySkillSystem : ReactiveSystem<InputEntity> {
	Contexts ctx;
	IGroup<GameEntity> grassProps;
	int maxCount;

	public CreateGrassPropModleEntitySkillSystem (Contexts ctx) : base(ctx.input.CreateCollector(InputMatcher.AllOf(InputMatcher.GrassPropModleInput,InputMatcher.PutDownOn)))
	{
		this.ctx = ctx;
		grassProps = ctx.game.GetGroup (GameMatcher.AllOf (GameMatcher.IsGrassPropSkill));
	}

	protected override void Execute(List<InputEntity> entities)
	{	
		// int.Parse throws if the configured MaxCount text is not an integer.
		maxCount = int.Parse(MyInfoData.getPropsModleGrass (GlobalPersistanceData.Instance.grassPropsModle).MaxCount);

		// This creates at most one prop per Execute, however many inputs were collected; e.g.
		// MaxCount 2 with 2 grass props present creates none.
		if (maxCount > grassProps.GetEntities ().Length) {
		GameEntity entity = ctx.game.CreateEntity ();
		entity.isIsGrassPropSkill = true;
		entity.isPoolManager = true;
		entity.ReplacePosition(RangomPosition.getRandomPosition(95,95,2,7));
			entity.ReplaceGrassPropSkill(false,
				float.Parse(MyInfoData.getPropsModleGrass (GlobalPersistanceData.Instance.grassPropsModle).HoldOnTime)
			);
		}
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.GrassPropModleInput,InputMatcher.PutDownOn));
	}
}
