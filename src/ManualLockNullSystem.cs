/*
 * Reacts when the manual-lock entity gains or replaces IsLockNull, a clicked ground point, and
 * aims the local player's tank there. It finds the tank whose ID is MyInfoData.ID and stops if
 * that tank has NoHealth set true. It flattens the point to y = 0 and, if the point is in range
 * and LockFire.fire is false, stores it with fire set to true. A lock that is already firing is
 * never overwritten here.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
public class ManualLockNullSystem : ReactiveSystem<InputEntity>
{
    readonly InputContext inputctx;
    readonly GameContext gamectx;

    private IGroup<GameEntity> tanks;
    public ManualLockNullSystem(Contexts ctx)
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
                    if (tank.hasNoHealth && tank.noHealth.noHealth)
                    {
                        // return, unlike break, ends the whole Execute, so any other collected
                        // entities are skipped too.
                        return;
                    }
                    // A click at (4, 2, 7) becomes (4, 0, 7). The distance is then taken to the
                    // tank's full position, including its y.
                    Vector3 v3 = new Vector3(e.isLockNull.targetPos.x, 0, e.isLockNull.targetPos.z);
                    float distance;
                    distance = Vector3.Distance(v3, tank.position.position);
                    if (distance <= tank.shootRange.shootRange)
                    {
                        // The tank must already have LockFire, since it is read without a check.
                        if (!tank.lockFire.fire)
                        {
                            tank.ReplaceLockFire(true, v3);
                        }
                    }
                    break;
                }
            }
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        // Every collected entity passes, so Execute relies on IsLockNull still being present.
        return true;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.ManualLock, InputMatcher.IsLockNull));
    }
}
