using Entitas;

/// <summary>
/// Makes the nine spawn requests the pickup and prop systems listen to (unique input entities with
/// PutDownOn) and raises them: health, exp, gradual exp and magnet pickups every frame, so the
/// Create*EntitySystems keep them topped up to maxCount; each prop item (health, grass, mine,
/// brambles, more-attack) on refreshCount frames at the start of every refreshTime seconds of its
/// PropsModle row.
/// </summary>
public class PropInputSystem : IInitializeSystem, IExecuteSystem
{
    readonly InputContext ctx;

    int frame;

    public PropInputSystem(Contexts ctx)
    {
        this.ctx = ctx.input;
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
