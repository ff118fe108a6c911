/*
 * Declares the exp, magnet and hold-time components and counts down active magnets.
 * MagnetPropCDSystem decrements holdOnTime by 1 on every MagnetGo entity each time Execute runs,
 * so the duration is measured in Execute calls. It marks an entity for destruction once that value
 * reaches zero or below.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class PropExpComponent: IComponent
{
}
[Game]
public class PropMExpComponent: IComponent
{
}
public class HoldOnTime:IComponent
{
	public float value;
}
[Game]
public class MagnetGoComponent:IComponent
{
}
[Game]
public class PropMagnetComponent:IComponent
{
}
public class MagnetPropCDSystem : IInitializeSystem ,IExecuteSystem{
	IGroup<GameEntity> magnetGroup;

	public MagnetPropCDSystem (Contexts ctx)
	{
		magnetGroup = ctx.game.GetGroup (GameMatcher.MagnetGo);
	}

	public void Initialize()
	{
	}

	public void Execute()
	{
		coolDown ();
	}

	void coolDown ()
	{
		foreach (var e in magnetGroup.GetEntities ()) {
			// The value is changed in place rather than replaced, so no component events fire;
			// e.g. 150 is destroyed on the 150th call.
			e.holdOnTime.value--;
			if(e.holdOnTime.value <= 0)
			e.isDestroy = true;
		}
	}


}
