using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// When a tank gets a skill, its skill input (InputSkill + InputID, one per tank) is made or
/// updated: the flag of that skill (InputxuliFire, InputSpeedUpSkill, InputShieldSkill,
/// InputChargeSkill) and the skill's level, the player's upgrade level
/// (GlobalPersistanceData.GetSkillLevel) or 1 for AI. CoolDown counts frames until the skill can be
/// used again; xuliTime.time the frames it is held (xuliFire) or still acting (SpeedUp, Shield),
/// xuliTime.nextShell the next charged shell to fire.
/// </summary>
public class SelectSkillSystem : ReactiveSystem<GameEntity>
{
    private readonly InputContext inputctx;
    private IGroup<InputEntity> skillInputs;

    public SelectSkillSystem(Contexts ctx) : base(ctx.game)
    {
        inputctx = ctx.input;
        skillInputs = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputSkill, InputMatcher.InputID));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var tank in entities)
        {
            InputEntity input = SkillInputSystem.getInput(skillInputs, tank.iD.ID);
            if (input == null)
            {
                input = inputctx.CreateEntity();
                input.isInputSkill = true;
                input.AddInputID(tank.iD.ID);
                input.AddCoolDown(0);
                input.AddxuliTime(0, 0);
            }
            SkillTypeEnum skill = tank.skillType.skill;
            input.isInputxuliFire = skill == SkillTypeEnum.xuliFire;
            input.isInputSpeedUpSkill = skill == SkillTypeEnum.SpeedUp;
            input.isInputShieldSkill = skill == SkillTypeEnum.Shield;
            input.isInputChargeSkill = skill == SkillTypeEnum.Charge;
            input.ReplaceLevel(tank.iD.ID == MyInfoData.ID ? GlobalPersistanceData.GetSkillLevel(skill) : 1);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasSkillType && entity.skillType.skill != SkillTypeEnum.none;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SkillType));
    }
}

/// <summary>
/// Uses a tank's skill when its SkillPutDown is Up (AIUpdateSystem raises it) and the cool-down is
/// over, then sets SkillPutDown back to None:
/// SpeedUp multiplies the move speed by 1 + addSpeed, Shield sets DamDown to 1 - value (both for
/// `time` seconds, ended by SkillCDViewSystem), Charge starts a charge of `distance` over `time`.
/// xuliFire: Up starts the charge (Down, moving at slowSpeed); while Down each frame adds to
/// xuliTime (AixuliFireSystem lets an AI go); the next Up fires 1 to 3 shells, one more per `time`
/// seconds held, one shell a frame with xuliFireShell(count, n) for VelocitySystem's paths.
/// </summary>
public class SkillInputSystem : IExecuteSystem
{
    private IGroup<GameEntity> tanks;
    private IGroup<InputEntity> skillInputs;

    public SkillInputSystem(Contexts ctx)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SkillType, GameMatcher.SkillPutDown));
        skillInputs = ctx.input.GetGroup(InputMatcher.AllOf(InputMatcher.InputSkill, InputMatcher.InputID, InputMatcher.Level));
    }

    public static InputEntity getInput(IGroup<InputEntity> inputs, int id)
    {
        foreach (var input in inputs.GetEntities())
        {
            if (input.inputID.id == id)
            {
                return input;
            }
        }
        return null;
    }

    public void Execute()
    {
        foreach (var tank in tanks.GetEntities())
        {
            InputEntity input = getInput(skillInputs, tank.iD.ID);
            if (input == null || tank.skillType.skill == SkillTypeEnum.none)
            {
                continue;
            }
            if (tank.skillType.skill == SkillTypeEnum.xuliFire)
            {
                xuliFire(tank, input);
            }
            else if (tank.skillPutDown.skillPutDowntype == SkillPutDownType.Up)
            {
                if (input.coolDown.tick <= 0)
                {
                    useSkill(tank, input, input.level.level);
                }
                tank.ReplaceSkillPutDown(SkillPutDownType.None);
            }
        }
    }

    void useSkill(GameEntity tank, InputEntity input, int level)
    {
        switch (tank.skillType.skill)
        {
            case SkillTypeEnum.SpeedUp:
                SpeedUpConfigure speedUp = MyInfoData.getSpeedUpConfigure(level);
                tank.ReplaceExtraSpeed(tank.extraSpeed.extraSpeed, tank.extraSpeed.levelSpeed, 1 + float.Parse(speedUp.addSpeed));
                tank.isSpeedUpEffect = true;
                input.ReplacexuliTime((int)(float.Parse(speedUp.time) * FPSCtrl.FPS), 0);
                input.ReplaceCoolDown((int)(float.Parse(speedUp.cd) * FPSCtrl.FPS));
                break;
            case SkillTypeEnum.Shield:
                ShieldConfigure shield = MyInfoData.getShieldConfigure(level);
                tank.ReplaceDamDown(1 - float.Parse(shield.value));
                tank.isShielEffect = true;
                input.ReplacexuliTime((int)(float.Parse(shield.time) * FPSCtrl.FPS), 0);
                input.ReplaceCoolDown((int)(float.Parse(shield.cd) * FPSCtrl.FPS));
                break;
            case SkillTypeEnum.Charge:
                ChargeConfigure charge = MyInfoData.getChargeConfigure(level);
                float distance = float.Parse(charge.distance);
                tank.ReplaceCharging(distance / float.Parse(charge.time), distance);
                tank.isChargeEffect = true;
                input.ReplaceCoolDown((int)(float.Parse(charge.cd) * FPSCtrl.FPS));
                break;
        }
    }

    void xuliFire(GameEntity tank, InputEntity input)
    {
        XuliFireConfigure config = MyInfoData.getXuliFireConfigure(input.level.level);
        int next = input.xuliTime.nextShell;
        if (next > 0)
        {
            if (next <= tank.xuliFireShell.count)
            {
                tank.ReplacexuliFireShell(tank.xuliFireShell.count, next);
                FireSystem.fire(tank);
                input.ReplacexuliTime(0, next + 1);
            }
            else
            {
                tank.RemovexuliFireShell();
                input.ReplacexuliTime(0, 0);
                input.ReplaceCoolDown((int)(float.Parse(config.cd) * FPSCtrl.FPS));
                tank.ReplaceSkillPutDown(SkillPutDownType.None);
            }
        }
        else if (tank.skillPutDown.skillPutDowntype == SkillPutDownType.Down)
        {
            input.ReplacexuliTime(input.xuliTime.time + 1, 0);
        }
        else if (tank.skillPutDown.skillPutDowntype == SkillPutDownType.Up)
        {
            if (input.xuliTime.time > 0)
            {
                int count = Mathf.Clamp(input.xuliTime.time / (int)(float.Parse(config.time) * FPSCtrl.FPS), 1, 3);
                tank.ReplacexuliFireShell(count, 0);
                tank.ReplaceExtraSpeed(tank.extraSpeed.extraSpeed, tank.extraSpeed.levelSpeed, 1);
                input.ReplacexuliTime(0, 1);
            }
            else if (input.coolDown.tick <= 0)
            {
                tank.ReplaceExtraSpeed(tank.extraSpeed.extraSpeed, tank.extraSpeed.levelSpeed, float.Parse(config.slowSpeed));
                tank.ReplaceSkillPutDown(SkillPutDownType.Down);
            }
            else
            {
                tank.ReplaceSkillPutDown(SkillPutDownType.None);
            }
        }
    }
}

/// <summary>
/// Runs the skill clocks each frame: the cool-down counts down, and a SpeedUp or Shield still
/// acting counts down its time; at zero the move speed goes back to normal or the DamDown is
/// removed. The player's cool-down goes to the unique SkillButton input and, in seconds, onto the
/// HUD's skill button (SkillButtonCtrl).
/// </summary>
public class SkillCDViewSystem : IInitializeSystem, IExecuteSystem
{
    readonly InputContext inputctx;
    private IGroup<GameEntity> tanks;
    private IGroup<InputEntity> skillInputs;

    public SkillCDViewSystem(Contexts ctx)
    {
        inputctx = ctx.input;
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID));
        skillInputs = ctx.input.GetGroup(InputMatcher.AllOf(InputMatcher.InputSkill, InputMatcher.InputID, InputMatcher.CoolDown, InputMatcher.xuliTime));
    }

    public void Initialize()
    {
        inputctx.isSkillButton = true;
        inputctx.skillButtonEntity.AddCoolDown(0);
    }

    public void Execute()
    {
        foreach (var input in skillInputs.GetEntities())
        {
            if (input.coolDown.tick > 0)
            {
                input.ReplaceCoolDown(input.coolDown.tick - 1);
            }
            if (input.inputID.id == MyInfoData.ID)
            {
                inputctx.skillButtonEntity.ReplaceCoolDown(input.coolDown.tick);
                SkillButtonCtrl.instance.CDText.text = input.coolDown.tick > 0 ? ((input.coolDown.tick + FPSCtrl.FPS - 1) / FPSCtrl.FPS).ToString() : "";
            }
            if (input.isInputxuliFire || input.xuliTime.time <= 0)
            {
                continue;
            }
            input.ReplacexuliTime(input.xuliTime.time - 1, 0);
            if (input.xuliTime.time > 0)
            {
                continue;
            }
            foreach (var tank in tanks.GetEntities())
            {
                if (tank.iD.ID != input.inputID.id)
                {
                    continue;
                }
                if (tank.isSpeedUpEffect)
                {
                    tank.isSpeedUpEffect = false;
                    tank.ReplaceExtraSpeed(tank.extraSpeed.extraSpeed, tank.extraSpeed.levelSpeed, 1);
                }
                if (tank.isShielEffect)
                {
                    tank.isShielEffect = false;
                    tank.RemoveDamDown();
                }
            }
        }
    }
}
