/*
 * Turns shell collisions into hit entities that carry computed damage. Entities with Shell, ID and
 * CreatHit are collected. Execute checks the collided object's layer against the shell's elastic
 * and through flags. On a qualifying hit it calls CreatHit once and marks the shell isDestroy, so
 * further collisions of that shell are skipped. CreatHit copies the shell's ID, name, position and
 * range onto a new entity, fills in damage with GetHurtValue (and GetDaoDanHurtValue for DaoDan
 * shells) and flags it isHit. The hurtValue and daodanHurtValue fields are scratch values that are
 * overwritten on every call.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreatHitEntitySystem : ReactiveSystem<GameEntity> {

    private readonly GameContext gamectx;
    private GameObject other;
    private float hurtValue;
    private float daodanHurtValue;
    public CreatHitEntitySystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        
        foreach (var item in entities)
        {
            // Filter accepts everything, so an entity whose CreatHit was removed after it was
            // collected can still arrive here; it is skipped.
            if(!item.hasCreatHit)
            {
                continue;
            }
            other = item.creatHit.other;
            // Non-elastic shells end on their first qualifying hit. Through shells ignore the
            // scene layer, so they pass scenery and stop only at tank or wood objects.
            if(!item.elastic.elastic)
            {  
                if(item.through.through)
                {
                    if(other.gameObject.layer == LayerCtrl.instance.TankLayer ||
                        other.gameObject.layer == LayerCtrl.instance.WoodLayer)
                    {
                        // A collision with an object whose entity carries the same ID as the shell
                        // creates no hit.
                        if(other.GetEntity().iD.ID == item.iD.ID)
                        {
                            continue;
                        }
                        if(item != null)
                        {
                            // The isDestroy check stops a second hit entity from being created
                            // when one shell reports several collisions.
                            if(!item.isDestroy)
                            {
                                CreatHit(item);
                                item.isDestroy = true;
                            }
                        }
                    }
                }
                else
                {
                    if(other.gameObject.layer == LayerCtrl.instance.SceneLayer ||
                    other.gameObject.layer == LayerCtrl.instance.TankLayer ||
                    other.gameObject.layer == LayerCtrl.instance.WoodLayer)
                    {
                        // The ID comparison runs only when the object has an entity; objects
                        // without one still count as hits.
                        if(other.HasEntity())
                        {
                            if(other.GetEntity().iD.ID == item.iD.ID)
                            {
                                continue;
                            }
                        }
                        if(item != null)
                        {
                            if(!item.isDestroy)
                            {
                                CreatHit(item);
                                item.isDestroy = true;
                            }
                        }
                    }
                }
                
            }
            else
            {
                // Elastic shells survive scenery, where a scene-layer hit only sets isHitElastic;
                // tank or wood hits create damage and destroy the shell.
                if(other.gameObject.layer == LayerCtrl.instance.SceneLayer)
                {
                    item.isHitElastic = true;
                }
                if(other.gameObject.layer == LayerCtrl.instance.TankLayer ||
                other.gameObject.layer == LayerCtrl.instance.WoodLayer)
                {
                    if(item != null)
                    {
                        if(!item.isDestroy)
                        {
                            CreatHit(item);
                            item.isDestroy = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Before this is called, the shell must already have ID, Name, Position, AttackRange,
    /// ShellType, HurtValue, Crit and the falloff components. DaoDan shells also need DaoDanAttack
    /// and DaoDan_AttackRangeComponet.
    /// </summary>
    public void CreatHit(GameEntity entity)
    {
        
        GameEntity hit = gamectx.CreateEntity();
        hit.AddID(entity.iD.ID);
        hit.AddName(entity.name.name);
        hit.AddPosition(entity.position.position);
        hit.AddAttackRange(entity.attackRange.attackRange);
        GetHurtValue(entity, hit);
        hit.AddShellType(entity.shellType.shelltype);
        switch (entity.shellType.shelltype)
        {
            case ShellTypeEnum.none:
                break;
            // Only DaoDan shells get a second damage value and their own area; every other type
            // carries only the base HurtValue.
            case ShellTypeEnum.DaoDan:
                GetDaoDanHurtValue(entity, hit);
                hit.AddDaoDan_AttackRangeComponet(entity.daoDan_AttackRangeComponet.value);
                break;
            case ShellTypeEnum.PaoDan:
                break;
            case ShellTypeEnum.SanDan:
                break;
            default:
                break;
        }
        hit.isHit = true;
    }

    /// <summary>
    /// Damage falls off with distance: base damage times (attenuationCoefficient minus a fraction
    /// of shellMaxDist). Unlocked shots use (shellMaxDist - shootRange) / shellMaxDist, and locked
    /// shots use tankLockArea / shellMaxDist. Example: base 100, coefficient 1.2, max 20 and range
    /// 15 give 100 * (1.2 - 5/20) = 95.
    /// </summary>
    private void GetHurtValue(GameEntity entity ,GameEntity entityhit)
    {
        if(!entity.isTankLock)
        {
            hurtValue = entity.hurtValue.hurtValue * (entity.attenuationCoefficient.attenuationCoefficient - (entity.shellMaxDist.dist - entity.shootRange.shootRange) / entity.shellMaxDist.dist);
        }
        else
        {
            hurtValue = entity.hurtValue.hurtValue * (entity.attenuationCoefficient.attenuationCoefficient - entity.tankLockArea.value / entity.shellMaxDist.dist);
        }
        // Crit is a percentage, so with crit 20 the test Random.value < 0.2 passes about one time
        // in five. Damage is then multiplied by 1.5 and its truncated value is stored as Crit: 95
        // becomes 142.5, with Crit 142.
        if(Random.value < entity.crit.crit/100)
        {
            hurtValue = 1.5f * hurtValue;
            if(!entityhit.hasCrit)
            {
                entityhit.AddCrit((int)hurtValue);
            }
            else
            {
                entityhit.ReplaceCrit((int)hurtValue);
            }
        }
        entityhit.AddHurtValue(hurtValue);
    }

    /// <summary>
    /// Uses the same falloff and crit rule as GetHurtValue, applied to daoDanAttack and written to
    /// DaoDanAttack and DaoDanCrit. Its crit roll is separate, so the two values can crit
    /// independently.
    /// </summary>
    private void GetDaoDanHurtValue(GameEntity entity ,GameEntity entityhit)
    {
        if(!entity.isTankLock)
        {
            daodanHurtValue = entity.daoDanAttack.value * (entity.attenuationCoefficient.attenuationCoefficient - (entity.shellMaxDist.dist - entity.shootRange.shootRange) / entity.shellMaxDist.dist);
        }
        else
        {
            daodanHurtValue = entity.daoDanAttack.value * (entity.attenuationCoefficient.attenuationCoefficient - entity.tankLockArea.value / entity.shellMaxDist.dist);
        }
        if(Random.value < entity.crit.crit/100)
        {
            daodanHurtValue = 1.5f * daodanHurtValue;
            if(!entityhit.hasDaoDanCrit)
            {
                entityhit.AddDaoDanCrit((int)daodanHurtValue);
            }
            else
            {
                entityhit.ReplaceDaoDanCrit((int)daodanHurtValue);
            }
        }
        entityhit.AddDaoDanAttack(daodanHurtValue);
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // An entity is collected when it enters the group of Shell, ID and CreatHit, that is, when
        // the last of the three is added.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Shell,GameMatcher.ID, GameMatcher.CreatHit));
    }
}
