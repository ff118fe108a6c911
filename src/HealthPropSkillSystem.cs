/*
 * When a tank gains the HealthPropSkill component with isOn set, Execute turns that pending health
 * pickup into a health update. It appends one healthPropModle entry carrying addHealth to the
 * tank's UpdateHealth list. It then removes the skill component, so each pickup is applied once.
 */
using System.Collections.Generic;
using Entitas;

public class HealthPropSkillSystem : ReactiveSystem<GameEntity>
{
    public HealthPropSkillSystem(Contexts ctx) : base(ctx.game)
    {

    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity e in entities)
        {
            // If isOn is false, the entity is left untouched and keeps its HealthPropSkill
            // component.
            if (e.hasHealthPropSkill && e.healthPropSkill.isOn)
            {
                // An existing list is reused so that entries queued earlier are kept. A new list
                // is made when the component is absent or its list is null.
                List<UpdateHealthObject> updateHealthList = null;
                if (e.hasUpdateHealth)
                {
                    if (e.updateHealth.updateHealthList != null)
                    {
                        updateHealthList = e.updateHealth.updateHealthList;
                    }
                    else
                    {
                        updateHealthList = new List<UpdateHealthObject>();
                    }
                }
                else
                {
                    updateHealthList = new List<UpdateHealthObject>();
                }
                UpdateHealthObject obj = new UpdateHealthObject();
                obj.attackID = 0;
                obj.updateType = UpdateHealthType.healthPropModle;
                obj.health = e.healthPropSkill.addHealth;
                updateHealthList.Add(obj);
                e.ReplaceUpdateHealth(updateHealthList);

                e.healthPropSkill.isOn = false;
                e.RemoveHealthPropSkill();
            }
        }

    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasHealthPropSkill;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(
            GameMatcher.Tank,
            GameMatcher.HealthPropSkill
            ));
    }
}
