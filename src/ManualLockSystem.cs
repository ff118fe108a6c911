/*
 * Turns a press on the manual-lock entity into a lock target with a mouse raycast. The collector
 * fires when ManualLock and PutDownOn are added or replaced, and Filter keeps only presses.
 * Execute takes the entity from its group and casts a ray from the main camera through the mouse
 * position, up to 100 units, against the tank and scene masks. A rendered tank other than the
 * player's becomes IsLock; a scene hit becomes IsLockNull with the hit point. Those writes trigger
 * ManualLockCastSystem and ManualLockNullSystem.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class ManualLockSystem : ReactiveSystem<InputEntity>
{
    readonly InputContext inputctx;
    readonly GameContext gamectx;

    private InputEntity manualLockEntity;
    private IGroup<InputEntity> group;
    private IGroup<GameEntity> AIs;
    private RaycastHit hit;
    private Ray ray;


    public ManualLockSystem(Contexts ctx) : base(ctx.input)
    {
        inputctx = ctx.input;
        gamectx = ctx.game;

        AIs = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Name));
        group = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.ManualLock,InputMatcher.PutDownOn));

    }


    protected override void Execute(List<InputEntity> entities)
    {
        // The collected list is only a trigger. The target is the last entity in the group.
        // Because manualLockEntity is a field, it keeps the earlier entity if the group is later
        // empty.
        foreach (InputEntity entity in group.GetEntities())
        {
            manualLockEntity = entity;
        }
        if (manualLockEntity == null)
        {
            return;
        }
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The raycast returns the nearest hit across both masks, so a tank in front of the ground
        // takes precedence over it.
        if (Physics.Raycast(ray, out hit, 100, LayerCtrl.instance.TankMask | LayerCtrl.instance.SceneMask))
        {
            // The check skips the player's own tank and any tank whose render.isRender is false.
            if (hit.collider != null && hit.collider.gameObject.layer == LayerCtrl.instance.TankLayer
                && hit.collider.gameObject.GetEntity().iD.ID != MyInfoData.ID  && hit.collider.gameObject.GetEntity().render.isRender)
            {
                // Add is used only when the component is absent, since Entitas rejects adding a
                // component twice. Replace also re-triggers ManualLockCastSystem, even for the
                // same tank.
                if (!manualLockEntity.hasIsLock)
                {
                    manualLockEntity.AddIsLock(hit.collider.gameObject.GetEntity());
                }
                else
                {
                    manualLockEntity.ReplaceIsLock(hit.collider.gameObject.GetEntity());
                }
            }

            //将射击目标设为点击到的地面位置。
            if (hit.collider != null && hit.collider.gameObject.layer == LayerCtrl.instance.SceneLayer)
            {
                if (!manualLockEntity.hasIsLockNull)
                {
                    manualLockEntity.AddIsLockNull(hit.point);
                }
                else
                {
                    manualLockEntity.ReplaceIsLockNull(hit.point);
                }
            }

        }
    }

    protected override bool Filter(InputEntity entity)
    {
        // Releases, where PutDownOn is replaced with false, are collected but dropped here, so
        // only presses cast a ray.
        return entity.putDownOn.isTrue;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.ManualLock, InputMatcher.PutDownOn));
    }
}
