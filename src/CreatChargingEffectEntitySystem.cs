/*
 * Spawns a pooled effect entity, flagged ChargeEffect, at a tank's position whenever the tank's
 * skill is Charge and its SkillPutDown is Down. The collector fires when a tank enters the
 * Tank+SkillType+SkillPutDown group or has one of those components replaced. The filter drops
 * every other skill and the Up state.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreatChargingEffectEntitySystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;
    private GameEntity chageEffectEntity;
    public CreatChargingEffectEntitySystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
           
            chageEffectEntity = gamectx.CreateEntity();
            chageEffectEntity.isChargeEffect = true;
            chageEffectEntity.AddPosition(item.position.position);
            chageEffectEntity.isPoolManager = true;
            chageEffectEntity.AddPrefab("CharginEffect");
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.skillType.skill == SkillTypeEnum.Charge && entity.skillPutDown.skillPutDowntype == SkillPutDownType.Down;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SkillType, GameMatcher.SkillPutDown));
    }
}
