/*
 * Turns a brambles-prop placement input into a game entity. When an input entity with the brambles
 * input and a true PutDownOn is collected, a brambles prop entity is created at a random position.
 * Its skill values are parsed from the configuration that GlobalPersistanceData selects, unless
 * the configured maximum number of brambles props already exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using PathologicalGames;

[Game]
public class BramblesPropSkillComponent:IComponent
{
	public bool isOn;
	public float holdOnTime;
	/// <summary>
	/// Multiplier on the original damage that BramblesPropSkillSystem sends back to the attacker.
	/// </summary>
	public float X;
	/// <summary>
	/// Multiplier on the damage the bramble-skilled tank itself keeps.
	/// </summary>
	public float Z;
}

//创建道具技能（荆棘反击）实体类
public class CreateBramblesPropModleEntitySkillSystem : ReactiveSystem<InputEntity> {
	Contexts ctx;
	IGroup<GameEntity> bramblesProps;
	int maxCount;

	public CreateBramblesPropModleEntitySkillSystem (Contexts ctx) : base(ctx.input.CreateCollector(InputMatcher.AllOf(InputMatcher.BramblesPropModleInput,InputMatcher.PutDownOn)))
	{
		this.ctx = ctx;
		bramblesProps = ctx.game.GetGroup (GameMatcher.AllOf (GameMatcher.IsBramblesPropSkill));
	}

	protected override void Execute(List<InputEntity> entities)
	{	
		// int.Parse throws if the configured MaxCount text is not an integer.
		maxCount = int.Parse(MyInfoData.getPropsModleBrambles (GlobalPersistanceData.Instance.bramblesPropsModle).MaxCount);

		// This creates at most one prop per Execute, however many inputs were collected; e.g.
		// MaxCount 3 with 3 props already present creates none.
		if (maxCount > bramblesProps.GetEntities ().Length) {
		GameEntity entity = ctx.game.CreateEntity ();
		entity.isIsBramblesPropSkill = true;
		entity.isPoolManager = true;
		entity.ReplacePosition(RangomPosition.getRandomPosition(95,95,2,7));
			// The skill starts with isOn false. Each value is read by a separate config lookup and
			// parsed with float.Parse, which throws on non-numeric text.
			entity.ReplaceBramblesPropSkill(false,
				float.Parse(MyInfoData.getPropsModleBrambles (GlobalPersistanceData.Instance.bramblesPropsModle).HoldOnTime),
				float.Parse(MyInfoData.getPropsModleBrambles (GlobalPersistanceData.Instance.bramblesPropsModle).X),
				float.Parse(MyInfoData.getPropsModleBrambles (GlobalPersistanceData.Instance.bramblesPropsModle).Z)
			);
		}
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.BramblesPropModleInput,InputMatcher.PutDownOn));
	}
}
