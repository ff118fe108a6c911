/*
 * Moves the local player's tank one step toward screen-right each time the D input fires while
 * pressed, and stops it on release. Every collected input is applied to each tank whose ID equals
 * MyInfoData.ID.
 */
using DG.Tweening;
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class MoveDSystem : ReactiveSystem<InputEntity>
{

	private readonly InputContext ctx;

	private IGroup<GameEntity> gameEntities;

	public MoveDSystem(Contexts ctx) : base(ctx.input)
	{
		this.ctx = ctx.input;
		gameEntities = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.ID));
	}

	protected override void Execute(List<InputEntity> entities)
	{
		foreach (var input in entities)
		{
			foreach (var item in gameEntities.GetEntities())
			{               if (item.iD.ID == MyInfoData.ID)
				{              
					if (input.putDownOn.isTrue)
					{
				// Must precede nextPosition, which reads currentSpeed back from the component.
				item.ReplaceCurrentSpeed(item.moveSpeed.speed);
						item.ReplaceRotation(Quaternion.LookRotation(WorldDirection.getWorldDirection(0)));
						// One frame's step, e.g. moveSpeed 6 at FPS 30 gives 0.2 units.
						var nextPosition = item.gameObject.gameObject.transform.position + WorldDirection.getWorldDirection(0) * item.currentSpeed.currentSpeed / FPSCtrl.FPS;
						// Two rays start 0.3 up and half a unit to each side and reach 1 plus the
						// step, e.g. 1.2, so a scene or tank hit at either edge cancels the move.
						if (!Physics.Raycast(item.gameObject.gameObject.transform.position + Vector3.up * 0.3f + item.gameObject.gameObject.transform.right * 0.5f, WorldDirection.getWorldDirection(0), 1 + Vector3.Distance(nextPosition, item.gameObject.gameObject.transform.position), LayerCtrl.instance.SceneMask| LayerCtrl.instance.TankMask) && !Physics.Raycast(item.gameObject.gameObject.transform.position + Vector3.up * 0.3f - item.gameObject.gameObject.transform.right * 0.5f, WorldDirection.getWorldDirection(0), 1 + Vector3.Distance(nextPosition, item.gameObject.gameObject.transform.position), LayerCtrl.instance.SceneMask| LayerCtrl.instance.TankMask))
						{
							item.ReplacePosition(nextPosition);
							// Keeps the characterMove entity's game object at the same point as
							// the tank.
							item.characterMove.value.gameObject.gameObject.transform.position = nextPosition;

						}

					}


					else
					{
					item.ReplaceCurrentSpeed(0);


						// On release, the stored position is synced from the view transform.
						item.ReplacePosition(item.gameObject.gameObject.transform.position);

					}

				}

			}
		}
	}

	protected override bool Filter(InputEntity entity)
	{
		return true;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
	{
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.InputD, InputMatcher.PutDownOn));
	}
}
