/*
 * Counts down each charging tank's remaining distance by one frame of travel. Once the distance is
 * within 0.1 it ends the charge and clears the tank's ChargeEffect flag.
 */
using UnityEngine;
using Entitas;

public class ChargingDistSystem : IExecuteSystem
{
    private readonly GameContext gamectx;
    private IGroup<GameEntity> group;
    public ChargingDistSystem(Contexts ctx)
    {
        gamectx = ctx.game;
        group = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Charging, GameMatcher.Position));
    }

    public void Execute()
    {
        foreach (var item in group.GetEntities())
        {
          
            // forward is a unit vector, so each frame removes speed / FPS; speed 10 at 30 FPS
            // takes off 0.333, so a distance of 5 ends after about 15 frames.
            item.ReplaceCharging(item.charging.speed, item.charging.dist - item.gameObject.gameObject.transform.forward.magnitude * item.charging.speed * (1.0f / FPSCtrl.FPS));
         
            if (item.charging.dist <= 0.1f)
            {
                if (item.hasCharging)
                {
                    item.RemoveCharging();
                }
                if (item.isChargeEffect)
                {
                    item.isChargeEffect = false;
                }
            }
        }
    }
}
