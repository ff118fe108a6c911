using Entitas;

/// <summary>
/// Makes the nine spawn requests the pickup and prop systems listen to (unique input entities with
/// PutDownOn) and raises them: health, exp, gradual exp and magnet pickups every frame, so the
/// Create*EntitySystems keep them topped up to maxCount; each prop item (health, grass, mine,
/// brambles, more-attack) on refreshCount frames at the start of every refreshTime seconds of its
/// PropsModle row.
/// A click on the HUD's prop button (PorpInput) gives the prop the player's tank holds its effect,
/// as an escaping AI uses its prop, and the prop is used up; a mine prop then lays its mines one a
/// frame, as the AI's repeated use does.
/// </summary>
public class PropInputSystem : IInitializeSystem, IExecuteSystem
{
    readonly InputContext ctx;
    IGroup<InputEntity> propClicks;
    IGroup<GameEntity> propTanks;
    IGroup<GameEntity> mineTanks;

    int frame;

    public PropInputSystem(Contexts ctx)
    {
        this.ctx = ctx.input;
        propClicks = ctx.input.GetGroup(InputMatcher.PorpInput);
        propTanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.HaveWhichPropType));
        mineTanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MinePropSkill));
    }

    public void Initialize()
    {
        ctx.isBloodInput = true;
        ctx.isExpInput = true;
        ctx.isMExpInput = true;
        ctx.isMagnetInput = true;
        ctx.isHealthPropModleInput = true;
        ctx.isGrassPropModleInput = true;
        ctx.isMinePropModleInput = true;
        ctx.isBramblesPropModleInput = true;
        ctx.isMoreAttackPropModleInput = true;

        ctx.bloodInputEntity.AddPutDownOn(false);
        ctx.expInputEntity.AddPutDownOn(false);
        ctx.mExpInputEntity.AddPutDownOn(false);
        ctx.magnetInputEntity.AddPutDownOn(false);
        ctx.healthPropModleInputEntity.AddPutDownOn(false);
        ctx.grassPropModleInputEntity.AddPutDownOn(false);
        ctx.minePropModleInputEntity.AddPutDownOn(false);
        ctx.bramblesPropModleInputEntity.AddPutDownOn(false);
        ctx.moreAttackPropModleInputEntity.AddPutDownOn(false);
    }

    public void Execute()
    {
        ctx.bloodInputEntity.ReplacePutDownOn(true);
        ctx.expInputEntity.ReplacePutDownOn(true);
        ctx.mExpInputEntity.ReplacePutDownOn(true);
        ctx.magnetInputEntity.ReplacePutDownOn(true);

        GlobalPersistanceData data = GlobalPersistanceData.Instance;
        PropsModleHealth health = MyInfoData.getPropsModleHealth(data.healthPropsModle);
        PropsModleGrass grass = MyInfoData.getPropsModleGrass(data.grassPropsModle);
        PropsModleMine mine = MyInfoData.getPropsModleMine(data.minePropsModle);
        PropsModleBrambles brambles = MyInfoData.getPropsModleBrambles(data.bramblesPropsModle);
        PropsModleMoreAttack moreAttack = MyInfoData.getPropsModleMoreAttack(data.MoreAttackPropsModle);
        refresh(ctx.healthPropModleInputEntity, health.refreshTime, health.refreshCount);
        refresh(ctx.grassPropModleInputEntity, grass.refreshTime, grass.refreshCount);
        refresh(ctx.minePropModleInputEntity, mine.refreshTime, mine.refreshCount);
        refresh(ctx.bramblesPropModleInputEntity, brambles.refreshTime, brambles.refreshCount);
        refresh(ctx.moreAttackPropModleInputEntity, moreAttack.refreshTime, moreAttack.refreshCount);
        frame++;

        foreach (GameEntity tank in mineTanks.GetEntities())
        {
            if (tank.iD.ID == MyInfoData.ID)
            {
                tank.ReplaceMinePropSkill(true, tank.minePropSkill.count, tank.minePropSkill.HoldOnTime, tank.minePropSkill.r, tank.minePropSkill.hurt);
            }
        }
        foreach (InputEntity click in propClicks.GetEntities())
        {
            click.Destroy();
            foreach (GameEntity tank in propTanks.GetEntities())
            {
                if (tank.iD.ID == MyInfoData.ID)
                {
                    AIUpdateSystem.aiUseSkillEscape(tank);
                    tank.RemoveHaveWhichPropType();
                }
            }
        }
    }

    void refresh(InputEntity input, string refreshTime, string refreshCount)
    {
        int period = (int)(float.Parse(refreshTime) * FPSCtrl.FPS);
        if (frame % period < int.Parse(refreshCount))
        {
            input.ReplacePutDownOn(true);
        }
    }
}
