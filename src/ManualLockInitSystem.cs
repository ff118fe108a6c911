/*
 * Creates the unique manual-lock input entity at startup with PutDownOn false. ManualLockSystem's
 * group and collector need it to exist.
 */
using Entitas;
using UnityEngine;

public class ManualLockInitSystem : IInitializeSystem
{
    readonly InputContext inputctx;
    InputEntity manualLockEntity;
    public ManualLockInitSystem(Contexts ctx)
    {
        inputctx = ctx.input;
    }


    public void Initialize()
    {
        inputctx.isManualLock = true;
        manualLockEntity = inputctx.manualLockEntity;
        manualLockEntity.AddPutDownOn(false);
    }
}
