/*
 * Adds one experience pickup entity at a random free spot whenever the exp input is pressed,
 * unless the cap set for the current level index is reached. The paired view system then gives the
 * pickup a pooled game object.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateExpEntitySystem : ReactiveSystem<InputEntity>
{
	private readonly Contexts ctx;

	private IGroup<GameEntity> PropExp;

	private int maxCount;
	public CreateExpEntitySystem(Contexts ctx) : base(ctx.input)
	{
		this.ctx = ctx;
	}

	protected override void Execute(List<InputEntity> entities)
	{
		PropExp = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropExp));
		maxCount = int.Parse(MyInfoData.getExpConfigure(MyInfoData.num.ToString()).maxCount);
		// The entities list is never looped, so a batch of presses adds at most one pickup; e.g.
		// maxCount 5 with 4 present adds the fifth.
		if (maxCount>PropExp.GetEntities().Length)
        {
			GameEntity exp = ctx.game.CreateEntity();
			exp.isPropExp = true;
			exp.isPoolManager = true;
			exp.ReplacePosition(RangomPosition.getRandomPosition(95, 95, 2, 7));  

			// The AddExp text is parsed with int.Parse, which throws on non-numeric text, and is
			// stored as the pickup's value.
			exp.ReplacePropValue(int.Parse(MyInfoData.getExpConfigure(MyInfoData.num.ToString()).AddExp));
        }
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
	{
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.ExpInput, InputMatcher.PutDownOn));
	}
}
