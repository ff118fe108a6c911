/*
 * Picks and holds aim targets for tanks and turns their turrets. Each frame Execute first updates
 * every tank in the group that has LockFire: one with a lock target turns its turret toward it and
 * refreshes TankLockDist, and one without returns its turret to the hull's facing and clears lock
 * state. After that only the local player's tank chooses a target, either from a ManualLock input
 * entity or automatically as the nearest visible tank in shoot range with a clear line of sight.
 * The lock marker for the local tank is tracked in now.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 坦克自動鎖定射線系統
/// </summary>
public class TankLockCastSystem : IExecuteSystem
{   
   
    readonly GameContext gamectx;
    readonly InputContext inputctx;
    /// <summary>
    /// Tanks with ShootRange, TankLockTimer and a GameObject; fetched once and kept current by
    /// Entitas.
    /// </summary>
    private IGroup<GameEntity> group;
    /// <summary>
    /// Input entities carrying both IsLock and ManualLock, each holding a tank in isLock.entity.
    /// </summary>
    private IGroup<InputEntity> inputentity;
    /// <summary>
    /// Local tank, cached across frames; it is not cleared if the tank later leaves the group.
    /// </summary>
    private GameEntity tank;
    /// <summary>
    /// Reused by the line-of-sight check in the automatic branch.
    /// </summary>
    Ray ray;
    RaycastHit hit;
    GameEntity targetEntity;
    int targetId;
    GameEntity later;
    /// <summary>
    /// Candidates for the automatic lock keyed by ID, so a tank with several colliders counts once;
    /// cleared on each automatic pass.
    /// </summary>
    Dictionary<int, GameEntity> targets = new Dictionary<int, GameEntity>();
    public TankLockCastSystem(Contexts ctx)
    {
        gamectx = ctx.game;
        inputctx = ctx.input;
        group = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ShootRange, GameMatcher.TankLockTimer, GameMatcher.GameObject));
        inputentity = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.IsLock, InputMatcher.ManualLock));
    }

    //朝向目標
    void LookToTarget(GameEntity mytank,GameEntity target)
    {
        // 坦克炮台转动显示  
       Quaternion turretRotation = mytank.gameObject.gameObject.GetComponent<TankCtrl>().TankTurret.rotation;
        // Slerp step is 30 * deltaTime, which Unity clamps to 1: at 60 fps the turret covers half
        // the remaining angle per frame, and at 30 fps or below it snaps onto the target.
        turretRotation = Quaternion.Slerp(turretRotation, Quaternion.LookRotation(target.position.position - mytank.position.position), 30 * Time.deltaTime);
        mytank.gameObject.gameObject.GetComponent<TankCtrl>().TankTurret.rotation = turretRotation;
        // Only the local tank's lock shows a marker; other tanks turn their turrets without one.
        if(mytank.iD.ID == MyInfoData.ID)
        {
            if (now == null)
            {
                if (target.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.activeSelf == false)
                {
                    target.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.SetActive(true);
                }
                now = target;
            }
            else
            {
                // Switching targets hides the old target's marker before showing the new one, so
                // the old marker does not stay on.
                if(now != target)
                {
                    if(now.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.activeSelf == true)
                    {
                        now.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.SetActive(false);
                    }
                    if(target.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.activeSelf == false)
                    {
                        target.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.SetActive(true);
                    }
                    now = target;
                }
                else
                {
                    // Same target as before: re-shows a marker that HideLineRender may have turned
                    // off while now was kept.
                    if (target.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.activeSelf == false)
                    {
                        target.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.SetActive(true);
                    }
                    now = target;
                }
                
            }
        }
    }
    /// <summary>
    /// Tank whose LockRender is currently shown for the local tank; set to null only when the local
    /// tank is dead.
    /// </summary>
    GameEntity now;
    //朝向自己
    void LookToMyself(GameEntity mytank)
    {
        // 坦克炮台转动显示  
       Quaternion turretRotation = mytank.gameObject.gameObject.GetComponent<TankCtrl>().TankTurret.rotation;
        // Turns the turret back toward the hull's forward direction at the same rate as
        // LookToTarget.
        turretRotation = Quaternion.Slerp(turretRotation, Quaternion.LookRotation(mytank.gameObject.gameObject.transform.forward), 30 * Time.deltaTime);
        mytank.gameObject.gameObject.GetComponent<TankCtrl>().TankTurret.rotation = turretRotation;
    }

    //隐藏线演染
    void HideLineRender(GameEntity tank)
    {
        // Does nothing for non-local tanks, and skips a now whose GameObject or TankCtrl is gone;
        // now itself is kept.
        if(tank.iD.ID == MyInfoData.ID)
        {
            if(now != null)
            {
                if (now.hasGameObject)
                {
                    if (now.gameObject.gameObject.GetComponent<TankCtrl>() != null)
                    {
                        if (now.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.activeSelf == true)
                        {
                            now.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.SetActive(false);
                        } 
                    }
                }
            }
        }
    }

    public void Execute()
    {
        // Finds the local tank by MyInfoData.ID; if it is absent this frame, the one cached
        // earlier is used.
        foreach (var item in group.GetEntities())
        {
            if (item.iD.ID == MyInfoData.ID)
            {
                tank = item;
                break;
            }
        }
        if (tank != null)
        {
            // Without LockFire on the local tank no tank is processed this frame, AI tanks
            // included.
            if(tank.hasLockFire == false)
            {
                return;
            }
            // A dead local tank drops its target and firing state and hides and forgets the shown marker;
            // the loop below still runs for the other tanks.
            if(tank.hasNoHealth && tank.noHealth.noHealth)
            {
                if (tank.hasLockTarget)
                {
                    tank.RemoveLockTarget();
                }
                if(tank.lockFire.fire)
                {
                    tank.ReplaceLockFire(false, Vector3.zero);
                }
                if (now != null)
                {
                    HideLineRender(tank);
                    now = null;
                }
            }
            // Runs for every tank before the local target choice below, so a lock set later in
            // this frame is first acted on in the next Execute, which also sets isTankLock.
            foreach (var me in group.GetEntities())
            {
                if(me.hasLockFire == false)
                {
                    continue;
                }
               if(me.hasLockTarget)
               {
                    if (me.lockTarget.now.isTank)
                    {
                        if (me.lockTarget.now != null)
                        {
                           if (me.lockTarget.now.hasPosition)
                           {
                              // While firing, the turret and TankLockDist are left as they are.
                              if(me.lockFire.fire == false)
                              {
                                LookToTarget(me, me.lockTarget.now);
                                me.isTankLock = true;
                                if(me.hasTankLockDist==false)
                                {
                                   // TankLockDist is measured from the ShellTransform, not the
                                   // tank's position; example: a shell point 2 units ahead of a
                                   // tank 10 units from a target straight ahead gives 8.
                                   me.AddTankLockDist(Vector3.Distance(me.gameObject.gameObject.GetComponent<TankCtrl>().ShellTransform.position , me.lockTarget.now.position.position));
                                }
                                else
                                {
                                  me.ReplaceTankLockDist(Vector3.Distance(me.gameObject.gameObject.GetComponent<TankCtrl>().ShellTransform.position , me.lockTarget.now.position.position));
                                }
                              }
                            }
                        }
                    }
               }
                // Also reached when the target is null; unless firing, clears every lock flag and
                // component so the tank is fully unlocked.
                if (me.hasLockTarget == false || me.lockTarget.now == null)
                {
                    if(me.lockFire.fire == false)
                    {
                       HideLineRender(me);
                       LookToMyself(me);
                       if(me.isTankLock == true)
                       {
                         me.isTankLock = false;
                       }
                       if(me.isTankManualLock == true)
                       {
                         me.isTankManualLock = false;
                       }
                       if(me.hasTankLockDist == true)
                       {
                         me.RemoveTankLockDist();
                       }
                       if (me.hasLockTarget == true)
                       {
                           me.RemoveLockTarget();
                       }
                    }
                }
            }
            // Manual lock: the tank chosen through input replaces the automatic nearest-target
            // search below.
            if (tank.isTankManualLock)
            {
                // A dead local tank stops firing, drops its target and ends this frame's Execute.
                if(tank.hasNoHealth && tank.noHealth.noHealth)
                {
                    if(tank.lockFire.fire)
                    {
                        tank.ReplaceLockFire(false, Vector3.zero);
                    }
                    if(tank.hasLockTarget)
                    {
                        tank.RemoveLockTarget();
                    }
                    return;
                }
                // Each input entity is handled in turn, so with several the last one's outcome
                // remains.
                foreach (var item in inputentity.GetEntities())
                {
                    if (item.isLock.entity.hasPosition)
                    {
                        float distance = Vector3.Distance(tank.position.position, item.isLock.entity.position.position);
                        // Range is measured from the tank's position and is inclusive; example:
                        // shootRange 10 keeps a target at exactly 10 and drops one at 10.1. A
                        // target with Render off, as set for tanks hidden in grass, also ends the
                        // manual lock.
                        if (distance <= tank.shootRange.shootRange && item.isLock.entity.render.isRender)
                        {
                            if (tank.hasLockTarget == false)
                            {
                                // Both now and later are set to the chosen tank.
                                tank.AddLockTarget(item.isLock.entity, item.isLock.entity);
                                tank.isTankLock = true;
                            }
                            else
                            {
                                if (tank.lockTarget.now != item.isLock.entity)
                                {
                                    tank.ReplaceLockTarget(item.isLock.entity, item.isLock.entity);
                                }
                            }
                            if (tank.hasTankLockDist == false)
                            {
                                tank.AddTankLockDist(Vector3.Distance(tank.gameObject.gameObject.GetComponent<TankCtrl>().ShellTransform.position, item.isLock.entity.position.position));
                            }
                            else
                            {
                                tank.ReplaceTankLockDist(Vector3.Distance(tank.gameObject.gameObject.GetComponent<TankCtrl>().ShellTransform.position, item.isLock.entity.position.position));
                            }
                            tank.isTankManualLock = true;
                        }
                        else
                        {
                            // Out of range or hidden: the manual lock ends and the next frame
                            // falls back to automatic selection.
                            HideLineRender(tank);
                            if (tank.hasTankLockDist)
                            {
                                tank.RemoveTankLockDist();
                            }
                            if (tank.hasLockTarget)
                            {
                                tank.RemoveLockTarget();
                            }
                            tank.isTankManualLock = false;
                            tank.isTankLock = false;
                        } 
                        
                    }
                    else
                    {
                        // Chosen tank has no position: the lock is dropped, and the marker is left
                        // for the tank loop to hide on the next frame.
                        if (tank.hasTankLockDist)
                        {
                            tank.RemoveTankLockDist();
                        }
                        if (tank.hasLockTarget)
                        {
                            tank.RemoveLockTarget();
                        }
                        tank.isTankManualLock = false;
                        tank.isTankLock = false;
                    }
                }
            }
            else
            {
                if (tank.hasNoHealth && tank.noHealth.noHealth)
                {
                    if (tank.lockFire.fire)
                    {
                        tank.ReplaceLockFire(false, Vector3.zero);
                    }
                    if (tank.hasLockTarget)
                    {
                        tank.RemoveLockTarget();
                    }
                    return;
                }
              // Start value of Min: any candidate 1000 or more units away is never chosen.
              float Min = 1000;
              targets.Clear();
              targetEntity = null;
              // Publishes the current search radius as TankLockArea on each automatic pass.
              tank.ReplaceTankLockArea(tank.shootRange.shootRange);
              // Only colliders on TankMask within shootRange of the tank's position are gathered.
              Collider[] colliders = Physics.OverlapSphere(tank.position.position, tank.shootRange.shootRange,LayerCtrl.instance.TankMask);
              // The in-grass branch below applies the same checks as this one.
              if (tank.inGrass.id == 0)
              {
                 foreach (Collider collider in colliders)
                 {
                    // Skips colliders not on TankLayer or whose GameObject lacks an entity with ID
                    // and Render.
                    if (collider.gameObject.layer != LayerCtrl.instance.TankLayer ||  !collider.gameObject.HasEntity() || !collider.gameObject.GetEntity().hasID || !collider.gameObject.GetEntity().hasRender)
                    {
                        continue;
                    }
                    // Excludes the local tank itself and tanks whose Render is off, so tanks
                    // hidden in grass cannot be auto-locked.
                    if(collider.gameObject.layer == LayerCtrl.instance.TankLayer && collider.gameObject.GetEntity().iD.ID != tank.iD.ID && collider.gameObject.GetEntity().render.isRender)
                    {
                            ray = new Ray(tank.position.position, collider.gameObject.GetEntity().position.position - tank.position.position);
                            // Line of sight: the ray is tested only against SceneMask and stops at
                            // the target's distance, so other tanks in between do not block it.
                            Physics.Raycast(ray, out hit, Vector3.Distance(tank.position.position, collider.gameObject.GetEntity().position.position),LayerCtrl.instance.SceneMask);
                       // Any scene hit skips the target unless the tank's through flag is set.
                       if(hit.collider != null && tank.through.through == false)
                       {
                          continue;
                       }
                       if(!targets.ContainsKey(collider.gameObject.GetEntity().iD.ID))
                       {
                         targets.Add(collider.gameObject.GetEntity().iD.ID,collider.gameObject.GetEntity());
                       }
                    }
                 } 
              }
              else
              {
                 foreach (Collider collider in colliders)
                 {
                    if (collider.gameObject.layer != LayerCtrl.instance.TankLayer ||  !collider.gameObject.HasEntity() || !collider.gameObject.GetEntity().hasID || !collider.gameObject.GetEntity().hasRender)
                    {
                        continue;
                    }
                    if(collider.gameObject.layer == LayerCtrl.instance.TankLayer && collider.gameObject.GetEntity().iD.ID != tank.iD.ID && collider.gameObject.GetEntity().render.isRender)
                     {
                            ray = new Ray(tank.position.position, collider.gameObject.GetEntity().position.position - tank.position.position);
                            Physics.Raycast(ray, out hit, Vector3.Distance(tank.position.position, collider.gameObject.GetEntity().position.position), LayerCtrl.instance.SceneMask);
                       if (hit.collider != null && tank.through.through == false)
                       {
                          continue;
                       }
                       if(!targets.ContainsKey(collider.gameObject.GetEntity().iD.ID))
                       {
                         targets.Add(collider.gameObject.GetEntity().iD.ID,collider.gameObject.GetEntity());
                       }
                     }
                 } 
              }
              // Nearest wins by strict comparison, so on equal distances the one enumerated first
              // stays; example: candidates at 12 and 8 take Min from 1000 to 12 to 8.
              foreach (var item in targets)
              {
                if(Min > Vector3.Distance(tank.position.position,item.Value.position.position))
                {
                    Min = Vector3.Distance(tank.position.position,item.Value.position.position);
                    targetEntity = item.Value;
                }
              }
                if (targetEntity != null)
                {
                    // First lock: now and later both point at the nearest tank.
                    if (tank.hasLockTarget == false)
                    {
                        if(!targetEntity.hasID ||  !targetEntity.isTank)
                        {
                            return;
                        }
                        tank.AddLockTarget(targetEntity,targetEntity);
                    }
                    else
                    {
                        // An existing tank lock is kept; only later moves to the current nearest
                        // tank, so the turret does not jump between targets.
                        if (tank.lockTarget.now.isTank)
                        {
                            // If either tank lacks an ID or tank status, Execute returns with
                            // nothing changed.
                            if (!targetEntity.hasID || !tank.lockTarget.later.hasID || !tank.lockTarget.later.isTank)
                            {
                                return;
                            }
                            if (tank.lockTarget.later.iD.ID != targetEntity.iD.ID)
                            {
                                tank.ReplaceLockTarget(tank.lockTarget.now,targetEntity);
                            }
                            // Release needs a 1-unit margin beyond shootRange; example: shootRange
                            // 10 keeps a target at 10.5 and drops it at 11, and the next frame
                            // locks the nearest tank afresh.
                            if (Vector3.Distance(tank.lockTarget.now.position.position, tank.position.position) >= tank.shootRange.shootRange + 1)
                            {
                                if (tank.hasTankLockDist == true)
                                {
                                    tank.RemoveTankLockDist();
                                }
                                if (tank.hasLockTarget == true)
                                {
                                    tank.RemoveLockTarget();
                                }
                                HideLineRender(tank);
                                tank.isTankLock = false;
                            }
                        }
                        else
                        {
                            // A lock whose now is not a tank is replaced outright by the nearest
                            // tank.
                            tank.ReplaceLockTarget(targetEntity, targetEntity);
                        }
                    }
                }
                else
                {
                    // No visible tank in range: the marker and all lock state are cleared.
                    HideLineRender(tank);
                    tank.isTankLock = false;
                    if (tank.hasTankLockDist == true)
                    {
                        tank.RemoveTankLockDist();
                    }
                    if (tank.hasLockTarget == true)
                    {
                        tank.RemoveLockTarget();
                    }
                }
            }
        }
    }
}
