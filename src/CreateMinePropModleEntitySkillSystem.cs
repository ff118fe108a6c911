/*
 * Turns a mine-prop placement input into a game entity. When an input entity with the mine input
 * and a true PutDownOn is collected, a mine prop entity is created at a random position. Its
 * count, hold time, r and hurt values are parsed from the mine configuration that
 * GlobalPersistanceData selects, unless the configured maximum number of mine props already
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;
using PathologicalGames;

[Game]
public class MinePropSkillComponent:IComponent
{
	public bool isOn;
	/// <summary>
	/// Parsed with int.Parse, so the configured Count text must be an integer.
	/// </summary>
	public int count;
	public float HoldOnTime;
	public float r;
	public float hurt;
}

//创建道具技能（地雷）实体类
public class CreateMinePropModleEntitySkillSystem : ReactiveSystem<InputEntity> {
	Contexts ctx;
	IGroup<GameEntity> mineProps;
	int maxCount;

	public CreateMinePropModleEntitySkillSystem (Contexts ctx) : base(ctx.input.CreateCollector(InputMatcher.AllOf(InputMatcher.MinePropModleInput,InputMatcher.PutDownOn)))
	{
		this.ctx = ctx;
		mineProps = ctx.game.GetGroup (GameMatcher.AllOf (GameMatcher.IsMinePropSkill));
	}

	protected override void Execute(List<InputEntity> entities)
	{
		// int.Parse throws if the configured MaxCount text is not an integer.
		maxCount = int.Parse(MyInfoData.getPropsModleMine(GlobalPersistanceData.Instance.minePropsModle).MaxCount);

		// This creates at most one prop per Execute, however many inputs were collected; e.g.
		// MaxCount 1 with 1 mine prop present creates none.
		if (maxCount > mineProps.GetEntities ().Length) {
			GameEntity entity = ctx.game.CreateEntity ();
			entity.isIsMinePropSkill = true;
			entity.isPoolManager = true;
			entity.ReplacePosition(RangomPosition.getRandomPosition(95,95,2,7));
			// The skill starts with isOn false. Each field is read by a separate config lookup and
			// parsed, so any malformed value throws.
			entity.ReplaceMinePropSkill(false,
				int.Parse(MyInfoData.getPropsModleMine(GlobalPersistanceData.Instance.minePropsModle).Count),
				float.Parse(MyInfoData.getPropsModleMine (GlobalPersistanceData.Instance.minePropsModle).HoldOnTime),
				float.Parse(MyInfoData.getPropsModleMine (GlobalPersistanceData.Instance.minePropsModle).r),
				float.Parse(MyInfoData.getPropsModleMine (GlobalPersistanceData.Instance.minePropsModle).hurt)
			);
		}

	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.MinePropModleInput,InputMatcher.PutDownOn));
	}
}
