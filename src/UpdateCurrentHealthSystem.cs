/*
 * Applies queued health changes to tanks. A tank is collected when UpdateHealth is added or
 * replaced; filling the list in place does not trigger this system. Each entry adds its amount to
 * current health, capped at Health, and entries of type upLeveltoFull also set
 * CurrentHealthToFull. The list is then cleared so the same entries are not applied twice.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class UpdateCurrentHealthSystem : ReactiveSystem<GameEntity> {
    public UpdateCurrentHealthSystem(Contexts ctx) : base(ctx.game)
    {

    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var tank in entities)
        {
            foreach (var item in tank.updateHealth.updateHealthList)
            {
                // Example: current 80, max 100 and an entry of +30 give 110 > 100, so current
                // becomes 100. There is no lower cap, so negative entries can take it below zero.
                if(tank.currentHealth.currentHealth + item.health <= tank.health.Health)
                {
                    tank.ReplaceCurrentHealth(tank.currentHealth.currentHealth + item.health);
                }
                else
                {
                    tank.ReplaceCurrentHealth(tank.health.Health);
                }
                if(item.updateType == UpdateHealthType.upLeveltoFull)
                {
                    tank.ReplaceCurrentHealthToFull(true);
                }
            }
            tank.updateHealth.updateHealthList.Clear();
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.updateHealth.updateHealthList.Count > 0;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.UpdateHealth));
    }
}
