/*
 * Adds one blood pickup entity at a random free spot whenever the blood input is pressed, unless
 * the cap set for the current level index is reached. The paired view system then gives the pickup
 * a pooled game object.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateBloodEntitySystem : ReactiveSystem<InputEntity>
{
	private readonly Contexts ctx;

	private IGroup<GameEntity> bloodGroup;

	private int maxCount;
	public CreateBloodEntitySystem(Contexts ctx) : base(ctx.input)
	{
		this.ctx = ctx;
	}

	protected override void Execute(List<InputEntity> entities)
	{
		// Entitas returns the same cached group for an equal matcher, so fetching it on every
		// Execute does not build a new group each time.
		bloodGroup = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropBlood));
		maxCount = int.Parse(MyInfoData.getBloodConfigure(MyInfoData.num.ToString()).maxCount);
		// The entities list is never looped, so a batch of presses adds at most one pickup; e.g.
		// maxCount 3 with 3 pickups present adds none.
		if(maxCount> bloodGroup.GetEntities().Length)
        {
			GameEntity blood = ctx.game.CreateEntity();
			blood.isPropBlood = true;
			blood.isPoolManager = true;
		 blood.ReplacePosition(RangomPosition.getRandomPosition(95, 95, 2, 7)); 

			// The AddBlood value is parsed as an integer, and int.Parse throws if the configured
			// text is not numeric.
			blood.ReplacePropValue(int.Parse( MyInfoData.getBloodConfigure(MyInfoData.num.ToString()).AddBlood));
        }
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
	{
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.BloodInput, InputMatcher.PutDownOn));
	}
}
