/*
 * Counts down each flying shell's remaining distance by one frame of travel. When the distance
 * runs out, it spawns a hit entity at the shell's ground position and marks the shell Destroy.
 * Locked shells count down TankLockDist if the target lies within ShootRange, and ShootRange
 * otherwise; unlocked shells always count down ShootRange.
 */
using Entitas;
using UnityEngine;

public class ShellDistitySystem : IExecuteSystem
{
    private readonly GameContext gamectx;
    private IGroup<GameEntity> group;

    public ShellDistitySystem (Contexts ctx)
    {
        gamectx = ctx.game;
        group = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.CurrentSpeed, GameMatcher.GameObject, GameMatcher.Shell, GameMatcher.ShootRange));
    }

    public void Execute()
    {
        foreach (var item in group.GetEntities())
        {
            if (item.isTankLock)
            {
                float tankLockDist = item.tankLockDist.dist;
                float shootRange = item.shootRange.shootRange;
                // This branch leaves ShootRange unchanged and the other leaves TankLockDist
                // unchanged, so the choice made on a shell's first frame holds for its whole
                // flight.
                if (tankLockDist <= shootRange)
                {
                    // forward has length 1, so each step is speed / FPS; speed 40 at 30 FPS
                    // removes about 1.33, ending a lock distance of 20 after 15 frames.
                    item.ReplaceTankLockDist(tankLockDist - item.gameObject.gameObject.transform.forward.magnitude * item.currentSpeed.currentSpeed * (1.0f / FPSCtrl.FPS));

                    if (item.tankLockDist.dist <= 0.0f)
                    {
                        CreatHit(item);
                        item.isDestroy = true;
                    }
                }
                else
                {
                    item.ReplaceShootRange(shootRange - item.gameObject.gameObject.transform.forward.magnitude * item.currentSpeed.currentSpeed * (1.0f / FPSCtrl.FPS));

                    if (item.shootRange.shootRange <= 0.0f)
                    {
                        CreatHit(item);
                        item.isDestroy = true;
                    }
                }
            }
            else
            {
                float shootRange = item.shootRange.shootRange;

                item.ReplaceShootRange(shootRange - item.gameObject.gameObject.transform.forward.magnitude * item.currentSpeed.currentSpeed * (1.0f / FPSCtrl.FPS));

                if (item.shootRange.shootRange <= 0.0f)
                {
                    CreatHit(item);
                    item.isDestroy = true;
                }
            }
        }
    }
    
    //碰撞体效果
    public void CreatHit (GameEntity entity)
    {
        // The hit entity shares the shell's ID and Name and sits at the shell's x and z with y at
        // 0.1. It copies the shell's area, damage and shell type, and for DaoDan also DaoDanAttack
        // and its second range. isHit is set last.
        GameEntity hitentity = gamectx.CreateEntity();

        hitentity.AddID(entity.iD.ID);
        hitentity.AddName(entity.name.name);

        Vector3 hitPos = entity.position.position;
        hitPos.y = 0.1f;
       
        hitentity.AddPosition(hitPos);

        hitentity.AddAttackRange(entity.attackRange.attackRange);
        hitentity.AddHurtValue(entity.hurtValue.hurtValue);

        if (!hitentity.hasShellType)
        {
            hitentity.AddShellType(entity.shellType.shelltype);
        }

        switch (entity.shellType.shelltype)
        {
            case ShellTypeEnum.none:
                break;
            case ShellTypeEnum.DaoDan:
                hitentity.AddDaoDanAttack(entity.daoDanAttack.value);
                hitentity.AddDaoDan_AttackRangeComponet(entity.daoDan_AttackRangeComponet.value);
                break;
            case ShellTypeEnum.PaoDan:
                break;
            case ShellTypeEnum.SanDan:
                break;
        }
        hitentity.isHit = true;
    }
}
