/*
 * Adds one magnet pickup entity at a random free spot whenever the magnet input is pressed, unless
 * the cap set for the current level index is reached. The pickup stores the configured range as
 * its value and a hold time converted to frames.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateMagnetEntitySystem : ReactiveSystem<InputEntity>
{
	private readonly Contexts ctx;

	private IGroup<GameEntity> PropMagnet;

	private int maxCount;
	public CreateMagnetEntitySystem(Contexts ctx) : base(ctx.input)
	{
		this.ctx = ctx;
	}

	protected override void Execute(List<InputEntity> entities)
	{
		PropMagnet = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropMagnet));
		maxCount = int.Parse(MyInfoData.getMagnetConfigure(MyInfoData.num.ToString()).maxCount);
		// The entities list is never looped, so a batch of presses adds at most one magnet.
		if (maxCount > PropMagnet.GetEntities().Length)
		{
			GameEntity magnet = ctx.game.CreateEntity();
			magnet.isPropMagnet = true;
			magnet.isPoolManager = true;
			magnet.ReplacePosition(RangomPosition.getRandomPosition(95, 95, 2, 7));
			magnet.ReplacePropValue(int.Parse(MyInfoData.getMagnetConfigure(MyInfoData.num.ToString()).range));
			// The configured time is scaled by FPSCtrl.FPS into a frame count; e.g. time "5" at
			// FPS 30 gives 150.
			magnet.ReplaceHoldOnTime(float.Parse( MyInfoData.getMagnetConfigure(MyInfoData.num.ToString()).time )* FPSCtrl.FPS);
		}
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.putDownOn.isTrue;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
	{
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.MagnetInput, InputMatcher.PutDownOn));
	}
}
