/*
 * Applies pickups and spawns views for PropMExp props. EatPropSystem reacts to collision entities,
 * each pairing a prop with another entity. When that other entity has CurrentHealth, the prop's
 * effect is applied and the collision entity is marked for destruction. Blood props queue a
 * healing entry, exp props add experience with at most one level-up, and magnet props create or
 * extend a MagnetGo entity that MagnetPropCDSystem counts down.
 */
using UnityEngine;
using System.Collections.Generic;
using Entitas;
using PathologicalGames;


public class CreateMExpViewSystem : ReactiveSystem<GameEntity> {
	GameObject mExp = Resources.Load<GameObject> ("MExp");

	public CreateMExpViewSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.PropMExp,GameMatcher.Position)))
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var transform = PoolManager.Pools["p"].Spawn(mExp,e.position.position,Quaternion.identity);
			EntityLinkExtension.LinkEntity(transform.gameObject, e);
			e.ReplaceGameObject(transform.gameObject);

		}
	}

	protected override bool Filter(GameEntity entity)
	{	
			// Skipping entities that already have a GameObject means a later Position replacement
			// does not spawn a second view.
			return entity.hasPosition && !entity.hasGameObject;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.PropMExp, GameMatcher.Position));
	}
}
public class EatPropSystem : ReactiveSystem<GameEntity> {
	GameContext ctx;
	/// <summary>
	/// Active magnet entities, one per tank ID, searched so that a repeat pickup extends the
	/// existing one.
	/// </summary>
	IGroup<GameEntity> magnetGroup;

	public EatPropSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.Collision)))
	{
		this.ctx = ctx.game;
		magnetGroup = this.ctx.GetGroup (GameMatcher.MagnetGo);
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
				
			eatProp (e.collision.prop, e.collision.other);
				
			// The collision entity itself is destroyed after handling; the prop and the tank are
			// only referenced through it.
			e.isDestroy = true;
		}
	}

	protected override bool Filter(GameEntity entity)
	{
		return entity.collision.other.hasCurrentHealth;
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Collision));
	}

	//吃道具
	void eatProp (GameEntity propEntity, GameEntity tankEntity)
	{
		if (propEntity.isPropBlood)
		{
			// The healing entry is appended to the tank's existing list when there is one;
			// otherwise a new list is started.
			List<UpdateHealthObject> updateHealthList = null;
			if (tankEntity.hasUpdateHealth)
			{
				if (tankEntity.updateHealth.updateHealthList != null)
				{
					updateHealthList = tankEntity.updateHealth.updateHealthList;
				} else
				{
					updateHealthList = new List<UpdateHealthObject> ();
				}
			} else
			{
				updateHealthList = new List<UpdateHealthObject> ();
			}
			UpdateHealthObject updateHealthObject = new UpdateHealthObject ();
			updateHealthObject.attackID=0;
			updateHealthObject.updateType = UpdateHealthType.healthNormalProp;
			updateHealthObject.health = propEntity.propValue.value;
			updateHealthList.Add (updateHealthObject);
			// Replacing the component fires the UpdateHealth collectors, such as the brambles
			// system, which only acts on attackByOther entries.
			tankEntity.ReplaceUpdateHealth (updateHealthList);	
		} 
		else if (propEntity.isPropExp || propEntity.isPropMExp) {
			// The sum can exceed the threshold by any amount, but only one level is gained per
			// pickup; e.g. 80 current plus 30 against a threshold of 100 at level 5 gives level 6
			// with 10 exp, while 250 against 100 gives one level and 150 exp.
			float currentValue = tankEntity.currentExp.value + propEntity.propValue.value;
			if (currentValue >= tankEntity.exp.Exp) {
				// At level 30 no level is added and the exp keeps accumulating uncapped; the int
				// cast truncates any fraction.
				if (tankEntity.level.Level < 30) {//最大等级
					tankEntity.ReplaceLevel (tankEntity.level.Level + 1);
					tankEntity.ReplaceCurrentExp ((int)(currentValue - tankEntity.exp.Exp));
				} else {
					tankEntity.ReplaceCurrentExp ((int)currentValue);
				}
			} else
			{
				tankEntity.ReplaceCurrentExp ((int)currentValue);
			}

		} else if (propEntity.isPropMagnet)
		{
			float value = propEntity.propValue.value;//道具参数
			// The time is read here and then read again when hasHoldOnTime is true.
			float time = propEntity.holdOnTime.value;//原持续时间
			bool isOn = false;//是否属于进行磁铁操作组
			//判断是否已在属于进行磁铁操作组
			if (propEntity.hasHoldOnTime)
			{
				time = propEntity.holdOnTime.value;
			}
			foreach (var ea in magnetGroup.GetEntities ()) {
				if (ea.iD.ID == tankEntity.iD.ID )
				{
					//在自动拾取操作中，重置磁铁参数，累积时间
					ea.ReplacePropValue(value);
					// A repeat pickup adds time to the remaining duration; e.g. 50 remaining plus
					// a 100 pickup gives 150. The strength value is replaced, not summed.
					ea.ReplaceHoldOnTime (ea.holdOnTime.value + time);
					isOn = true;
					break;
				}
			}

			if (!isOn) {
				// The new magnet entity takes the tank's ID so later pickups and the search above
				// can find it, and it starts at the tank's current position.
				GameEntity entity = ctx.CreateEntity ();
				entity.isMagnetGo = true;
				entity.AddID (tankEntity.iD.ID);
				entity.AddHoldOnTime ( time );
				entity.AddPropValue (value);
				entity.AddPosition(tankEntity.position.position);
				entity.isPoolManager = true;
			}
		}
	}
}
