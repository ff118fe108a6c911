/*
 * Handles tank deaths whenever CurrentHealth is added or replaced on a tank. A tank at or below
 * zero health credits its killer with experience and score, shakes the camera and plays a sound if
 * it is on screen, and resets HoldOnTime on magnet entities with its ID. It then gets NoHealth set
 * to true, which NoHealthSystem reacts to. If the dead tank is the local player, a game-over
 * entity is also created with the killer's name, the score and the level.
 */
using System.Collections.Generic;
using DG.Tweening;
using DarkTonic.MasterAudio;
using Entitas;
using UnityEngine;

public class HealthSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext ctx;
    private IGroup<GameEntity> magnetGroup;
    private IGroup<GameEntity> tankGroup;
    private Vector3 screenPosition = Vector3.zero;
    public HealthSystem(Contexts ctx) : base(ctx.game)
    {
        this.ctx = ctx.game;
        magnetGroup = this.ctx.GetGroup(GameMatcher.AllOf(GameMatcher.MagnetGo));
        tankGroup = this.ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
            if (item.currentHealth.currentHealth <= 0)
            {
                // The reward is looked up by the dead tank's level. Its Exp text is parsed with
                // int.Parse at each use and throws if it is not an integer.
                DeathExpConfigure deathExp = MyInfoData.getDeathExpConfigure(item.level.Level);
                foreach (var t in tankGroup.GetEntities())
                {
                    // The killer is found by matching hurtByWho.id against every tank; a death
                    // without HurtByWho credits nobody.
                    if (item.hasHurtByWho && t.iD.ID == item.hurtByWho.id)
                    {
                        // Example: current 80, reward 30 and requirement 100 give 110 >= 100, so
                        // the level rises by one and current exp becomes 10. At level 30 the level
                        // stays and current exp is left unchanged.
                        if (t.currentExp.value + int.Parse(deathExp.Exp) < t.exp.Exp)
                        {
                            t.ReplaceCurrentExp(t.currentExp.value + int.Parse(deathExp.Exp));
                        }
                        else
                        {
                            if (t.level.Level < 30)
                            {
                                t.ReplaceLevel(t.level.Level + 1);
                                t.ReplaceCurrentExp(t.currentExp.value + int.Parse(deathExp.Exp) - t.exp.Exp);
                            }
                        }
                        // Score counts kills and goes up by one whichever experience branch was
                        // taken.
                        int score = t.score.score;
                        score++;
                        t.ReplaceScore(score);

                        if (t.iD.ID == MyInfoData.ID)
                        {
                            MyAchievementData.AddMyKillCount(1);

                            if (AchievementGameCtrl.instance != null)
                            {
                                AchievementGameCtrl.instance.ShowTip("击杀坦克总数");
                            }
                        }
                    }
                }
                // 震动
                if (isInScreen(item.position.position))
                {
                    // Only deaths visible on screen shake the camera and play the Destroy sound at
                    // the death position with the persisted SFX volume.
                    CameraShake();
                    MasterAudio.PlaySound3DAtVector3AndForget("Destroy", item.position.position, GlobalPersistanceData.Instance.SFXVolume, null, 0, null);
                }

                // 得到死亡人的ID，用于恢复磁铁吃币
                foreach (var e in magnetGroup.GetEntities())
                {
                    if (e.iD.ID == item.iD.ID)
                    {
                        e.ReplaceHoldOnTime(0);
                    }
                }

                // 死亡
                if (item.iD.ID == MyInfoData.ID)
                {
                    // The game-over entity carries the killer's name, or "Trap" when there is no
                    // HurtByWho, and a score that defaults to 0.
                    GameEntity gameover = ctx.CreateEntity();
                    gameover.isGameOver = true;
                    if (item.hasHurtByWho)
                    {
                        gameover.AddName(item.hurtByWho.name);
                    }
                    else
                    {
                        gameover.AddName("Trap");
                    }
                    if (item.hasScore)
                    {
                        gameover.AddScore(item.score.score);
                    }
                    else
                    {
                        gameover.AddScore(0);
                    }

                    item.ReplaceNoHealth(true);
                    gameover.AddLevel(item.level.Level);
                }
                else
                {
                    item.ReplaceNoHealth(true);
                }
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // CurrentHealth can be removed between collection and execution, so entities without it
        // are dropped.
        return entity.hasCurrentHealth;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.CurrentHealth));
    }

    private void CameraShake()
    {
        // Shakes for 1 second with strength 0.15 on each axis, vibrato 25 and randomness 90. On
        // completion the camera's local position is set back to zero, so the camera is expected to
        // rest at zero offset from its parent.
        Camera.main.transform.DOShakePosition(1, new Vector3(0.15f, 0.15f, 0.15f), 25, 90, false).OnComplete(CameraShakeComlete);
    }
    private void CameraShakeComlete()
    {
        Camera.main.transform.localPosition = Vector3.zero;
    }

    // 摄像机是否可视
    private bool isInScreen(Vector3 position)
    {
        screenPosition = Camera.main.WorldToScreenPoint(position);
        // The bounds are strict, so a point exactly on the screen edge counts as off screen,
        // unlike the inclusive test in CreatShellExplosionEntitySystem.
        return (screenPosition.x > 0 && screenPosition.x < Screen.width) && (screenPosition.y > 0 && screenPosition.y < Screen.height);
    }
}
