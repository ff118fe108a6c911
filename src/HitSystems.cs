using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Collider logic run once per frame:
/// - each Hit (a shell's blast) strikes every other tank whose collider lies within its
///   AttackRange, and a missile's outer blast (DaoDan_AttackRange) the tanks not yet struck with
///   its DaoDanAttack; each strike becomes a HitCollider entity (shell's hit, tank, damage) and the
///   Hit is flagged Destroy;
/// - a live tank reaching a health, exp or magnet pickup (its collider within the tank's scale)
///   gives that pickup its Collision for EatPropSystem; a tank's magnet reaches exp pickups within
///   its sphere.
/// </summary>
public class HitColliderBetterSystem : IExecuteSystem
{
    private readonly GameContext gamectx;
    private IGroup<GameEntity> hits;
    private IGroup<GameEntity> tanks;
    private IGroup<GameEntity> magnets;

    public HitColliderBetterSystem(Contexts ctx)
    {
        gamectx = ctx.game;
        hits = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Hit, GameMatcher.ID, GameMatcher.Position, GameMatcher.AttackRange, GameMatcher.HurtValue));
        tanks = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID, GameMatcher.Position, GameMatcher.CurrentHealth, GameMatcher.Scale));
        magnets = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.MagnetGo, GameMatcher.ID, GameMatcher.GameObject));
    }

    public void Execute()
    {
        foreach (var hit in hits.GetEntities())
        {
            if (hit.isDestroy)
            {
                continue;
            }
            List<GameEntity> struck = new List<GameEntity>();
            hitTanks(hit, hit.attackRange.attackRange, hit.hurtValue.hurtValue, struck);
            if (hit.hasDaoDan_AttackRangeComponet)
            {
                hitTanks(hit, hit.daoDan_AttackRangeComponet.value, hit.daoDanAttack.value, struck);
            }
            hit.isDestroy = true;
        }

        foreach (var tank in tanks.GetEntities())
        {
            if (tank.currentHealth.currentHealth > 0)
            {
                eatProps(tank, Physics.OverlapSphere(tank.position.position, tank.scale.scale.x, LayerCtrl.instance.PropMask), false);
            }
        }

        foreach (var magnet in magnets.GetEntities())
        {
            foreach (var tank in tanks.GetEntities())
            {
                if (tank.iD.ID == magnet.iD.ID && tank.currentHealth.currentHealth > 0)
                {
                    GameObject go = magnet.gameObject.gameObject;
                    eatProps(tank, Physics.OverlapSphere(go.transform.position, go.GetComponent<MagnetCtrl>().sphereCollider.radius, LayerCtrl.instance.PropMask), true);
                }
            }
        }
    }

    void hitTanks(GameEntity hit, float range, float hurtValue, List<GameEntity> struck)
    {
        foreach (Collider col in Physics.OverlapSphere(hit.position.position, range, LayerCtrl.instance.TankMask))
        {
            GameEntity tank = col.gameObject.GetEntity();
            if (tank == null || !tank.isTank || tank.iD.ID == hit.iD.ID || struck.Contains(tank))
            {
                continue;
            }
            struck.Add(tank);
            gamectx.CreateEntity().AddHitCollider(hit, tank, hurtValue);
        }
    }

    void eatProps(GameEntity tank, Collider[] cols, bool expOnly)
    {
        foreach (Collider col in cols)
        {
            GameEntity prop = col.gameObject.GetEntity();
            if (prop == null || prop.hasCollision || prop.isDestroy)
            {
                continue;
            }
            if (prop.isPropExp || prop.isPropMExp || (!expOnly && (prop.isPropBlood || prop.isPropMagnet)))
            {
                prop.AddCollision(prop, tank);
            }
        }
    }
}

/// <summary>
/// Turns each HitCollider into damage: a live tank that is not invincible gets an attackByOther
/// entry of minus the damage (times its DamDown while shielded) from the shooter's ID, and the
/// shooter as HurtByWho. The HitCollider entity is then flagged Destroy.
/// </summary>
public class UpdateHealthSystem : ReactiveSystem<GameEntity>
{
    public UpdateHealthSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            GameEntity tank = e.hitCollider.otherentity;
            GameEntity by = e.hitCollider.myentity;
            if (tank.currentHealth.currentHealth > 0 && !tank.isInvincible)
            {
                float hurt = e.hitCollider.hurtValue;
                if (tank.hasDamDown)
                {
                    hurt *= tank.damDown.value;
                }
                UpLevelSystem.addUpdateHealth(tank, -hurt, UpdateHealthType.attackByOther, by.iD.ID);
                tank.ReplaceHurtByWho(by.name.name, by.iD.ID);
            }
            e.isDestroy = true;
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasHitCollider;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.HitCollider));
    }
}
