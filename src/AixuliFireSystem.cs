/*
 * Releases a held xuliFire skill for AI tanks after a random hold time. Each collected input
 * entity is matched by InputID to an AI tank whose SkillType is xuliFire and whose SkillPutDown is
 * Down. The tank keeps a frame threshold in aixuliFireRandomTime until the input's xuliTime
 * counter reaches it. Then the skill flips to Up and the threshold is removed, so the next hold
 * draws a new one.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
public class AixuliFireSystem : ReactiveSystem<InputEntity>
{
    private readonly InputContext inputctx;
    private readonly GameContext gamectx;
    private IGroup<GameEntity> tanks;
    private XuliFireConfigure xuliFireConfig;
    int time;
    public AixuliFireSystem(Contexts ctx) : base(ctx.input)
    {
        inputctx = ctx.input;
        gamectx = ctx.game;
        tanks = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.SkillType, GameMatcher.SkillPutDown));
    }

    protected override void Execute(List<InputEntity> entities)
    {
      
        foreach (var item in entities)
        {
            foreach (var tank in tanks.GetEntities())
            {
                if (item.inputID.id == tank.iD.ID)
                {
                    if (tank.skillType.skill == SkillTypeEnum.xuliFire)
                    {
                        if (tank.skillPutDown.skillPutDowntype == SkillPutDownType.Down)
                        {
                            xuliFireConfig = MyInfoData.getXuliFireConfigure(item.level.level);
                            // Random.Range with ints excludes the upper bound, so with config time
                            // "1.5" and FPS 30 the base is 45 and the draw lies in 90..179. It is
                            // drawn on every pass but stored only when the tank has none.
                            time = Random.Range((int)(FPSCtrl.FPS * float.Parse(xuliFireConfig.time)) * 2, (int)(FPSCtrl.FPS * float.Parse(xuliFireConfig.time)) * 4);
                            if (!tank.hasaixuliFireRandomTime)
                            {
                                tank.AddaixuliFireRandomTime(time);
                            }

                            if (item.xuliTime.time >= tank.aixuliFireRandomTime.value)
                            {
                                tank.ReplaceSkillPutDown(SkillPutDownType.Up);
                                tank.RemoveaixuliFireRandomTime();
                                // This break only leaves the tank loop; the remaining input
                                // entities are still processed.
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasxuliTime;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.InputSkill, InputMatcher.xuliTime, InputMatcher.InputxuliFire, InputMatcher.InputID));
    }
}
