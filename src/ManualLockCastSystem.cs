/*
 * Reacts when the manual-lock entity gains or replaces IsLock and turns the locked target into a
 * fire order for the local player's tank. For each collected entity it finds the tank whose ID
 * equals MyInfoData.ID. If the target is within that tank's shoot range, it clears automatic lock,
 * sets manual lock and stores the target's position in LockFire. Otherwise it only clears manual
 * lock. ManualLockSystem supplies IsLock from a mouse raycast.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class ManualLockCastSystem : ReactiveSystem<InputEntity>
{
    readonly InputContext inputctx;
    readonly GameContext gamectx;
    private IGroup<GameEntity> tanks;
    public ManualLockCastSystem(Contexts ctx)
        : base(ctx.input)
    {
        inputctx = ctx.input;
        gamectx = ctx.game;
        tanks = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            foreach (GameEntity tank in tanks.GetEntities())
            {
                if (tank.iD.ID == MyInfoData.ID)
                {
                    float distance;
                    distance = Vector3.Distance(e.isLock.entity.position.position, tank.position.position);
                    // The range test includes the boundary: with a range of 10, a target exactly
                    // 10 away still locks.
                    if (distance <= tank.shootRange.shootRange)
                    {
                        if (tank.isTankLock == true)
                        {
                            tank.isTankLock = false;
                        }
                        tank.isTankManualLock = true;
                        tank.ReplaceLockFire(true, e.isLock.entity.position.position);
                    }
                    else
                    {
                        // When out of range, only manual lock is cleared, and any earlier LockFire
                        // is left unchanged.
                        Debug.LogError("超出射程");
                        tank.isTankManualLock = false;
                    }
                    // Only the first tank with the local ID is used.
                    break;
                }
            }
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        // Entities whose IsLock points at no entity are dropped before Execute reads position from
        // it.
        return entity.isLock.entity != null;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.ManualLock, InputMatcher.IsLock));
    }
}
