using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Each time InputSystem raises a tank's fire input (PutDownOn true: fire held and the attack-speed
/// cool-down over), a tank that can fire fires: Fire is set anew, which CreatShellEntitySystem
/// reacts to. AI tanks reach it the same way through their FirePutDown.
/// </summary>
public class FireSystem : ReactiveSystem<InputEntity>
{
    private IGroup<GameEntity> tanks;

    public FireSystem(Contexts ctx) : base(ctx.input)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID, GameMatcher.TankCanFire));
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var input in entities)
        {
            foreach (var tank in tanks.GetEntities())
            {
                if (tank.iD.ID == input.inputID.id && tank.tankCanFire.canFire)
                {
                    fire(tank);
                }
            }
        }
    }

    /// <summary>
    /// CreatShellEntitySystem collects Fire when it is added, so the flag is cleared first.
    /// </summary>
    public static void fire(GameEntity tank)
    {
        tank.isFire = false;
        tank.isFire = true;
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.putDownOn.isTrue;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.InputFire, InputMatcher.InputID, InputMatcher.PutDownOn));
    }
}

/// <summary>
/// The tap shot: a tank whose LockFire was set by a manual lock (ManualLockCast/NullSystem) turns
/// its turret toward LockFire.position and fires once its FireTime has run out, and FireTime
/// restarts at the attack speed. FireTime counts down in seconds from the 1 s CreateTankViewSystem
/// gives it.
/// </summary>
public class ForceShootInputSystem : IExecuteSystem
{
    private IGroup<GameEntity> tanks;

    public ForceShootInputSystem(Contexts ctx)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.LockFire, GameMatcher.FireTime, GameMatcher.TankCanFire));
    }

    public void Execute()
    {
        foreach (var tank in tanks.GetEntities())
        {
            if (tank.fireTime.timer > 0)
            {
                tank.ReplaceFireTime(tank.fireTime.timer - 1f / FPSCtrl.FPS);
            }
            else if (tank.lockFire.fire && tank.tankCanFire.canFire)
            {
                tank.gameObject.gameObject.GetComponent<TankCtrl>().TankTurret.rotation = Quaternion.LookRotation(tank.lockFire.position - tank.position.position);
                FireSystem.fire(tank);
                tank.ReplaceFireTime(tank.attackSpeed.attackSpeed);
            }
        }
    }
}

/// <summary>
/// Bridges MoreAttackSpeed to the AttackSpeed the fire input reads: the base time between shots
/// divided by one plus the More-Attack buff (0 without it).
/// </summary>
public class AttackSpeedSystem : ReactiveSystem<GameEntity>
{
    public AttackSpeedSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var tank in entities)
        {
            tank.ReplaceAttackSpeed(tank.moreAttackSpeed.AttackSpeed / (1 + tank.moreAttackSpeed.AttackSpeedBuff));
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasMoreAttackSpeed;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoreAttackSpeed));
    }
}
