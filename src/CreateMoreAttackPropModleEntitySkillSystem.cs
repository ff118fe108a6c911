/*
 * Turns an attack-speed prop placement input into a game entity. When an input entity with the
 * more-attack input and a true PutDownOn is collected, a prop entity is created at a random
 * position. Its hold time and AttackSpeed are parsed from the configuration that
 * GlobalPersistanceData selects, unless the configured maximum number of these props already
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using PathologicalGames;

[Game]
public class MoreAttackPropSkillComponent:IComponent
{
	public bool isOn;
	public float holdOnTime;
	public float AttackSpeed;
}

//创建道具技能（攻速）实体类
public class CreateMoreAttackPropModleEntitySkillSystem : ReactiveSystem<InputEntity> {
	Contexts ctx;
	IGroup<GameEntity> moreAttackProps;
	int maxCount;

	public CreateMoreAttackPropModleEntitySkillSystem (Contexts ctx) : base(ctx.input.CreateCollector(InputMatcher.AllOf(InputMatcher.MoreAttackPropModleInput,InputMatcher.PutDownOn)))
	{
		this.ctx = ctx;
		moreAttackProps = ctx.game.GetGroup (GameMatcher.AllOf (GameMatcher.IsMoreAttackPropSkill));
	}

	protected override void Execute(List<InputEntity> entities)
	{
		// int.Parse throws if the configured MaxCount text is not an integer.
		maxCount = int.Parse(MyInfoData.getPropsModleMoreAttack (GlobalPersistanceData.Instance.MoreAttackPropsModle).MaxCount);

		// This creates at most one prop per Execute, however many inputs were collected; e.g.
		// MaxCount 2 with 2 props present creates none.
		if (maxCount > moreAttackProps.GetEntities ().Length) {
			GameEntity entity = ctx.game.CreateEntity ();
			entity.isIsMoreAttackPropSkill = true;
			entity.isPoolManager = true;
			entity.ReplacePosition(RangomPosition.getRandomPosition(95,95,2,7));
			// The skill starts with isOn false. HoldOnTime and AttackSpeed are each parsed from
			// their own config lookup with float.Parse.
			entity.ReplaceMoreAttackPropSkill(false,
				float.Parse(MyInfoData.getPropsModleMoreAttack (GlobalPersistanceData.Instance.MoreAttackPropsModle).HoldOnTime),
				float.Parse(MyInfoData.getPropsModleMoreAttack (GlobalPersistanceData.Instance.MoreAttackPropsModle).AttackSpeed)
			);
		}
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.MoreAttackPropModleInput,InputMatcher.PutDownOn));
	}
}
