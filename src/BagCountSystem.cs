/*
 * Locks a tank's magazine when it empties and refills it after a cooldown. BagCountSystem reacts
 * when a tank's CurrentBagCount is added or replaced with zero or less, and it clears the
 * TankCanFire flag. BagCountUpdateSystem then polls every frame and runs the cooldown for tanks
 * that cannot fire and have no rounds. When the cooldown ends it refills the count and sets the
 * flag again. LogicSystem runs the reactive system first.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class BagCountSystem :ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;

    public BagCountSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {    
        foreach (var item in entities)
        {
            // Negative counts are clamped to zero. Writing the fields directly raises no replace
            // event, so this does not collect the entity again. Each matched tank must also carry
            // TankCanFire.
            item.currentBagCount.value = 0;
            item.tankCanFire.canFire = false;
        }
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.CurrentBagCount));
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasCurrentBagCount && entity.currentBagCount.value <= 0;
    }
}

    
    
public class BagCountUpdateSystem : IExecuteSystem
{
    private readonly GameContext gamecontext;
    IGroup<GameEntity> group;
    private ReLoadConfigure reLoadConfig;

    public BagCountUpdateSystem(Contexts ctx)
    {
        gamecontext = ctx.game;
        group = gamecontext.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.CurrentBagCount,GameMatcher.TankCanFire));
         // The reload time comes from configuration entry 1. It is fetched once here, and its text
         // is parsed on every refill.
         reLoadConfig = MyInfoData.getReLoadConfigure(1);
    }

    public void Execute()
    {
        foreach (var item in group.GetEntities())
        {
            if(!item.tankCanFire.canFire&&item.currentBagCount.value<=0)
            {
                // Steps the cooldown down by one frame: seconds become frames, one is subtracted,
                // and the result becomes seconds again. At 30 FPS a cd of 1.0 becomes 29/30, about
                // 0.967.
                float time = item.bagCountCD.cd * FPSCtrl.FPS;
                 time--;
                 item.ReplaceBagCountCD(time / FPSCtrl.FPS);
                 if(item.bagCountCD.cd<=0)
                 {
                     // The refill takes the tank's BagCount capacity, so that component and
                     // BagCountCD must be present even though the group does not require them.
                     item.ReplaceCurrentBagCount(item.bagCount.bagCount);
                     item.tankCanFire.canFire = true;
                     item.ReplaceBagCountCD(float.Parse(reLoadConfig.time));
                 }
            }
        }
    }
}
