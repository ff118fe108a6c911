/*
 * Each frame, switches a tank's current locked target to its pending one after a countdown. While
 * no switch is pending, it holds the countdown at the configured cooldown.
 */
using Entitas;
using UnityEngine;


public class LockTargetSystem : IExecuteSystem
{
    private readonly GameContext gamectx;
    IGroup<GameEntity> tanks;
    private LockCDConfigure config;

    public LockTargetSystem(Contexts ctx)
    {
        gamectx = ctx.game;
        tanks = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.LockTarget));
        config = MyInfoData.getLockCDConfigure(1);
    }

    public void Execute()
    {
        foreach (var item in tanks.GetEntities())
        {
            // Both now and later must be non-null entities. A switch is pending only while their
            // IDs differ.
            if (item.lockTarget.now.hasID && item.lockTarget.later.hasID &&
                item.lockTarget.now.iD.ID != item.lockTarget.later.iD.ID)
            {
                // The timer is stored in seconds but counted in whole frames, and the cast
                // truncates. For example, 0.5 s at 30 FPS gives 15 frames, and 14 is written back
                // as about 0.467 s.
                int time = (int) (item.tankLockTimer.timer * FPSCtrl.FPS);
                time--;
                if (time <= 0)
                {
                    time = 0;
                    // Once the countdown ends, later becomes current, so the next frame takes the
                    // else branch and restarts the timer.
                    item.ReplaceLockTarget(item.lockTarget.later,item.lockTarget.later);
                }

                item.ReplaceTankLockTimer(time / (float) FPSCtrl.FPS);
            }
            else
            {
                item.ReplaceTankLockTimer(float.Parse(config.lockCD));
            }
        }
    }
}
