/*
 * Applies periodic trap damage to tanks carrying a Spikeweed component. Each time a tank is
 * collected its timer counts down by one; a hit is queued exactly when the timer equals
 * FPSCtrl.FPS, and the timer is reset to FPS once it reaches zero, so hits come once every FPS
 * runs. Damage is not subtracted here but appended as an UpdateHealthObject to the entity's
 * UpdateHealth list.
 */
using UnityEngine;
using System.Collections.Generic;
using Entitas;

public class SpikeweedSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext gamectx;

    public SpikeweedSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
            // Tanks at zero or less health take no damage, and their timer stays where it is.
            if (item.hasCurrentHealth && item.currentHealth.currentHealth <= 0)
            {
                continue;
            }
            // A timer above FPS is left untouched and deals no damage.
            if (item.spikeweed.timer <= FPSCtrl.FPS && item.spikeweed.timer > 0)
            {
                // Invincible tanks skip the hit but still count down.
                if (item.spikeweed.timer == FPSCtrl.FPS && !item.isInvincible)
                {
                    item.ReplaceHurtByWho("Trap", -1);
                    float damage = 0;
                    if (!item.hasDamDown)
                    {
                        damage = item.spikeweed.hp;
                    }
                    else
                    {
                        // Example: hp 10 with damDown.value 0.5 queues a change of -5.
                        damage = (item.spikeweed.hp * item.damDown.value);
                    }
                    // Appends to the existing pending list when there is one, so entries already
                    // queued are kept.
                    List<UpdateHealthObject> updateHealthList = null;
                    if (item.hasUpdateHealth)
                    {
                        if (item.updateHealth.updateHealthList != null)
                        {
                            updateHealthList = item.updateHealth.updateHealthList;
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
                    UpdateHealthObject uho = new UpdateHealthObject();
                    uho.attackID = 0;
                    uho.updateType = UpdateHealthType.spikeWeed;
                    uho.health = -damage;
                    updateHealthList.Add(uho);
                    item.ReplaceUpdateHealth(updateHealthList);
                }
                float time = item.spikeweed.timer;
                time--;
                item.ReplaceSpikeweed(item.spikeweed.hp, time);
            }
            // Reads the timer just written: 1 becomes 0 and is reset to FPS in the same pass, so
            // with FPS 30 the next run hits again, 30 runs after the last hit.
            if (item.spikeweed.timer <= 0)
            {
                item.ReplaceSpikeweed(item.spikeweed.hp, FPSCtrl.FPS);
            }
        }
    }
    protected override bool Filter(GameEntity entity)
    {
        return entity.hasSpikeweed;
    }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Spikeweed));
    }
}
