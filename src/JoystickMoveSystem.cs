/*
 * Drives the local player's tank from the joystick through a CharacterController on its
 * characterMove entity's game object. While the stick is held, the tank faces the stick's world
 * direction and moves one frame step; on release, its speed drops to 0 and its position is synced
 * from its view.
 */
using DG.Tweening;
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class JoystickMoveSystem : ReactiveSystem<InputEntity>
{


	IGroup<GameEntity> gameEntities;
	IGroup<GameEntity> characterEntities;

	float speed;
	Vector3 direction;

	Vector3 nextPosition;

	RaycastHit hit;

	CharacterController characterCtrl;


	public JoystickMoveSystem(Contexts ctx) : base(ctx.input)
	{
		gameEntities = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.ID,GameMatcher.Tank));
		characterEntities = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Character));
	}

	protected override void Execute(List<InputEntity> entities)
	{
		foreach (var input in entities)
		{
			foreach (var item in gameEntities.GetEntities())
			{
				// Only the tank whose ID matches MyInfoData.ID and whose health is above 0 reacts.
				if (item.iD.ID == MyInfoData.ID && item.currentHealth.currentHealth>0)
				{
					
					if (input.putDownOn.isTrue && item.characterMove.value.hasGameObject && item.hasGameObject)
					{
						// The controller is fetched once and cached in the field for later frames,
						// and it is placed at the tank's stored position and rotation only on that
						// first fetch.
						if (characterCtrl == null)
						{
							var go = item.characterMove.value.gameObject.gameObject;
							if (go != null)
							{
								characterCtrl = go.GetComponent<CharacterController>();
								characterCtrl.gameObject.transform.position = item.position.position;
								characterCtrl.gameObject.transform.rotation = item.rotation.rotation;
							}
						}
						direction = WorldDirection.getWorldDirection(input.joyStickDirection.direction);
						item.ReplaceRotation(Quaternion.LookRotation(direction));

						speed = item.moveSpeed.speed;
						item.ReplaceCurrentSpeed(speed);

						if (characterCtrl != null)
						{
							var nextPos = characterCtrl.transform.position;
							// If the controller rises above half its height, it is snapped back to
							// y 0; e.g. with height 2, y 1.5 becomes 0.
							if (nextPos.y>(characterCtrl.height/2))
							{
								characterCtrl.transform.position = new Vector3(characterCtrl.transform.position.x,0, characterCtrl.transform.position.z);
							}
							// The stored position takes the controller's x and z before this
							// frame's Move, so it trails the controller by one step.
							item.ReplacePosition(new Vector3(characterCtrl.transform.position.x, 0, characterCtrl.transform.position.z));
							// Moves along the tank view's transform forward by speed divided by
							// FPS, e.g. 6 / 30 = 0.2 units.
							characterCtrl.Move(item.gameObject.gameObject.transform.forward * speed / FPSCtrl.FPS);
						}
					}
					else if(!input.putDownOn.isTrue) {

						item.ReplaceCurrentSpeed(0);
						item.ReplacePosition(item.gameObject.gameObject.transform.position);
					}
						
				}
			}
		}
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.hasPutDownOn;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
	{
		return context.CreateCollector(InputMatcher.AllOf(InputMatcher.JoystickInputMove, InputMatcher.PutDownOn));
	}
}
