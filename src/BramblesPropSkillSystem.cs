/*
 * Reflects damage for tanks whose brambles skill is on. The collector gathers tanks that gain or
 * replace an UpdateHealth component. For each attackByOther entry, the tank's own damage is scaled
 * by Z and the entry is retyped. The attacking tank is then found in the tanks group by ID and
 * gets a new attackByBrambles entry worth the original damage times X.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public class BramblesPropSkillSystem : ReactiveSystem<GameEntity> {
	/// <summary>
	/// All tanks, scanned by ID to find the attacker named in each health entry.
	/// </summary>
	IGroup<GameEntity> tanks;

	public BramblesPropSkillSystem (Contexts ctx) : base(ctx.game.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.UpdateHealth)))
	{
		tanks = ctx.game.GetGroup (GameMatcher.AllOf (GameMatcher.Tank));
	}

	protected override void Execute(List<GameEntity> entities)
	{	
		foreach (var e in entities)
		{
			if (e.hasBramblesPropSkill && e.bramblesPropSkill.isOn) {
				for(int i=0;i<e.updateHealth.updateHealthList.Count;i++)
				{
					if (e.updateHealth.updateHealthList [i].updateType == UpdateHealthType.attackByOther) {
						// The damage is captured before scaling so the reflected amount uses the
						// unscaled value; e.g. 20 damage with Z 0.5 and X 0.3 leaves 10 on this
						// tank and sends 6 back to the attacker.
						float bloodValue = e.updateHealth.updateHealthList [i].health;//伤害血量
						e.updateHealth.updateHealthList [i].health *= e.bramblesPropSkill.Z;//自身增加荆棘反伤的Z倍
						// Retyping the entry keeps it from being reflected again, because only
						// attackByOther entries are processed when this tank's UpdateHealth is
						// collected later.
						e.updateHealth.updateHealthList [i].updateType = UpdateHealthType.attackByOtherEnd;
						foreach (var et in tanks.GetEntities ()) 
						{
							if (e.updateHealth.updateHealthList [i].attackID == et.iD.ID) 
							{
								List<UpdateHealthObject> updateHealthList = null;
								if (et.hasUpdateHealth)
								{
									if (et.updateHealth.updateHealthList != null)
									{
										updateHealthList = et.updateHealth.updateHealthList;
									} else
									{
										updateHealthList = new List<UpdateHealthObject> ();
									}
								} else
								{
									updateHealthList = new List<UpdateHealthObject> ();
								}
								// With attackID 0 and the attackByBrambles type, this entry is not
								// reflected back even if the attacker's own brambles skill is on.
								UpdateHealthObject updateHealthObject = new UpdateHealthObject ();
								updateHealthObject.attackID = 0;
								updateHealthObject.updateType = UpdateHealthType.attackByBrambles;
								updateHealthObject.health =bloodValue * e.bramblesPropSkill.X;//增加荆棘反击的打并减血
								updateHealthList.Add (updateHealthObject);
								// Replacing the component fires the attacker's UpdateHealth
								// collectors; if the attacker already has a list, that same list
								// is appended to and passed back.
								et.ReplaceUpdateHealth (updateHealthList);	
								//攻击对方
							}
						}
					}
				}
			}
		}
	}



	protected override bool Filter(GameEntity entity)
	{
		
		// The updateHealth access needs no has-check here, since only entities matching Tank plus
		// UpdateHealth are collected.
		return entity.hasBramblesPropSkill && entity.bramblesPropSkill.isOn && entity.updateHealth.updateHealthList.Count>0;

	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.UpdateHealth));
	}
}
