/*
 * Plays a recoil tilt on a tank's model when it fires. Tanks gaining Fire are collected, Filter
 * keeps only those still flagged as firing with shells left in the bag, and Execute starts a
 * DOTween rotation on each tank's GameObject.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using DG.Tweening;


public class TankShootAnimSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext gamectx;

    public TankShootAnimSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
            Debug.LogError(4234);
            Transform bagPos = item.gameObject.gameObject.GetComponent<TankCtrl>().ShellTransform;
            // Rotates to the ShellTransform angles tilted by -20 degrees on X over 0.2 seconds, then back.
            item.gameObject.gameObject.transform.DOLocalRotate(bagPos.eulerAngles + new Vector3(-20f, 0f, 0f), 0.2f,RotateMode.Fast).SetLoops(2, LoopType.Yoyo);
           
        }
    }
    protected override bool Filter(GameEntity entity)
    {
        // A tank with an empty bag gets no recoil.
        return entity.isFire && entity.bagCount.bagCount > 0;
    }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Fire));
    }
}
