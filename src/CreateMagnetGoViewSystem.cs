/*
 * Spawns the pooled Magnet effect for entities that gain the MagnetGo flag. It passes the entity's
 * ID and range value to the effect's MagnetCtrl, then links the effect and the entity both ways.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreateMagnetGoViewSystem : ReactiveSystem<GameEntity>
{

	GameObject magnetGo = (GameObject)Resources.Load("Magnet");

	public CreateMagnetGoViewSystem(Contexts ctx) : base(ctx.game)
	{
	}

    protected override void Execute(List<GameEntity> entities)
    {
		foreach (var item in entities)
		{
			var go = PathologicalGames.PoolManager.Pools["p"].Spawn(magnetGo, item.position.position, Quaternion.identity);
			// Expects the entity to already carry iD, propValue and position, since all three are
			// read here with no has-check.
			go.GetComponent<MagnetCtrl>().ID = item.iD.ID;
			go.GetComponent<MagnetCtrl>().range = item.propValue.value;
			go.gameObject.LinkEntity(item);
			item.ReplaceGameObject(go.gameObject);
		}



	}

	protected override bool Filter(GameEntity entity)
    {
		var showorhide = true;
		// Filter sets isMagnetGo to true as a side effect and always returns true, so every
		// collected entity is processed.
		entity.isMagnetGo = showorhide;
		return showorhide;
    }

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.MagnetGo));
	}
}
