/*
 * Turns a health-prop placement input into a game entity. When an input entity with the health
 * input and a true PutDownOn is collected, a health prop entity is created at a random position.
 * Its addHealth value is parsed from the health configuration that GlobalPersistanceData selects,
 * unless the configured maximum number of health props already exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

using PathologicalGames;

[Game]
public class HealthPropSkillComponent:IComponent
{
	public bool isOn;
	public float addHealth;
}

//创建道具技能（加血）实体类
public class CreateHealthPropModleSystem : ReactiveSystem<InputEntity> {
	Contexts ctx;
	IGroup<GameEntity> healthProps;
	int maxCount;

	public CreateHealthPropModleSystem (Contexts ctx) : base(ctx.input.CreateCollector(InputMatcher.AllOf(InputMatcher.HealthPropModleInput,InputMatcher.PutDownOn)))
	{
		this.ctx = ctx;
		healthProps = ctx.game.GetGroup (GameMatcher.AllOf (GameMatcher.IsHealthPropSkill));

	}

	protected override void Execute(List<InputEntity> entities)
	{
		// int.Parse throws if the configured MaxCount text is not an integer.
		maxCount = int.Parse(MyInfoData.getPropsModleHealth (GlobalPersistanceData.Instance.healthPropsModle).MaxCount);

		// This creates at most one prop per Execute, however many inputs were collected; e.g.
		// MaxCount 4 with 4 health props present creates none.
		if (maxCount > healthProps.GetEntities ().Length) {
		GameEntity entity = ctx.game.CreateEntity ();
		entity.isIsHealthPropSkill = true;
		entity.isPoolManager = true;
		entity.ReplacePosition(RangomPosition.getRandomPosition(95,95,2,7));
			// The skill starts with isOn false, and addHealth comes from the AddHealth config text
			// through float.Parse.
			entity.ReplaceHealthPropSkill(false,
				float.Parse(MyInfoData.getPropsModleHealth (GlobalPersistanceData.Instance.healthPropsModle).AddHealth)
			);
		}
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.HealthPropModleInput,InputMatcher.PutDownOn));
	}
}
