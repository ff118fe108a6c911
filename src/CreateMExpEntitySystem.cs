/*
 * Adds one MExp pickup entity at a random free spot whenever the MExp input is pressed, unless the
 * cap set for the current level index is reached. It reads the MExp table but takes its value from
 * the AddExp field.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateMExpEntitySystem : ReactiveSystem<InputEntity>
{
	private readonly Contexts ctx;

	private IGroup<GameEntity> PropMExp;

	private int maxCount;
	public CreateMExpEntitySystem(Contexts ctx) : base(ctx.input)
	{
		this.ctx = ctx;
	}

	protected override void Execute(List<InputEntity> entities)
	{
		PropMExp = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropMExp));
		maxCount = int.Parse(MyInfoData.getMExpConfigure(MyInfoData.num.ToString()).maxCount);
		// The entities list is never looped, so a batch of presses adds at most one pickup; e.g.
		// maxCount 2 with 2 present adds none.
		if (maxCount > PropMExp.GetEntities().Length)
        {
			GameEntity MExp = ctx.game.CreateEntity();
			MExp.isPropMExp = true;
			MExp.isPoolManager = true;
			MExp.ReplacePosition(RangomPosition.getRandomPosition(95, 95, 2, 7)); 

			// int.Parse throws if the configured AddExp text is not numeric.
			MExp.ReplacePropValue(int.Parse(MyInfoData.getMExpConfigure(MyInfoData.num.ToString()).AddExp));
        }
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
	{
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.MExpInput, InputMatcher.PutDownOn));
	}
}
