/*
 * Steers every tank entity that has both AI and Tank components, one at a time on each Execute
 * call, as far as the TestCtrl.instance flags ai移动 and ai攻击 allow. While a tank is alive, a think
 * pass runs every tick+1 calls. It scans a sphere of radius aIConfigure.area for rival tanks and
 * props and scores each rival with ThinkAttack into an escape, attack or follow bucket. It then
 * picks a blood prop, an experience prop or a random point near the player's tank, and after that
 * lets escape beat follow and follow beat attack. Lock-on, escape and follow each wait out a
 * per-target countdown kept in the AIConfigure component, which lasts between passes, while the
 * scratch dictionaries and fields here are shared by all AI tanks. Between passes,
 * EscapeAIAreaExecute drops locks that are no longer valid and tankFireExecute toggles the fire
 * input of locked tanks.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

/// <summary>
/// Initialize must run before the first Execute, because the groups and every dictionary are
/// created there and not in the constructor.
/// </summary>
public class AIUpdateSystem : IInitializeSystem, IExecuteSystem
{
    /// <summary>
    /// Game context taken from the Contexts given to the constructor; both groups come from it.
    /// </summary>
    readonly GameContext ctx;
    /// <summary>
    /// Entities with both AI and Tank components; these are the tanks this system steers.
    /// </summary>
    IGroup<GameEntity> ais;
    /// <summary>
    /// Every tank, AI or not; used only to find the player's tank by ID.
    /// </summary>
    IGroup<GameEntity> tanksGroup;
    /// <summary>
    /// The player's tank, looked up lazily in Execute. While it is null, experience props are not
    /// filtered by direction and no random roaming point is chosen.
    /// </summary>
    GameEntity myTankEntity;
    /// <summary>
    /// Result of the think pass's sphere query, overwritten on each pass.
    /// </summary>
    Collider[] colls;
    Dictionary<GameEntity, float> tankDic;
    /// <summary>
    /// Rivals whose ThinkAttack score is below -0.1 and that are within escapeDistance, keyed by
    /// entity with the score as the value.
    /// </summary>
    Dictionary<GameEntity, float> tankEscape;
    /// <summary>
    /// Rivals scoring from -0.1 to 1 inclusive.
    /// </summary>
    Dictionary<GameEntity, float> tankAttack;
    /// <summary>
    /// Rivals scoring above 1.
    /// </summary>
    Dictionary<GameEntity, float> tankFollow;
    /// <summary>
    /// Blood props in range, valued by distance; filled only when the health rule in the prop
    /// branch passes.
    /// </summary>
    Dictionary<GameEntity, float> bloodDic;
    /// <summary>
    /// Experience props in range, valued by distance.
    /// </summary>
    Dictionary<GameEntity, float> expDic;
    /// <summary>
    /// Shell colliders found by the shield check.
    /// </summary>
    Collider[] shellColls;
    /// <summary>
    /// Shells from other IDs, valued by distance.
    /// </summary>
    Dictionary<GameEntity, float> shellDic;

    /// <summary>
    /// Reusable ordered copies of the buckets above: each is refilled from a LINQ ordering and its
    /// first enumerated entry becomes the choice. These dictionaries belong to the system, not to
    /// one AI, so every pass must clear them before use, or Add would throw on keys left from
    /// another tank.
    /// </summary>
    Dictionary<GameEntity, float> sortedTanks;
    Dictionary<GameEntity, float> sortedExp;
    Dictionary<GameEntity, float> sortedBlood;
    Dictionary<GameEntity, float> sortedShells;
    /// <summary>
    /// Scratch values reused across calls; they carry nothing from one pass to the next.
    /// </summary>
    float distance;
    float thinkValue;
    /// <summary>
    /// X scale of the locked target, read in EscapeAIAreaExecute to widen the unlock range.
    /// </summary>
    float lockTankScale;
    /// <summary>
    /// Scratch state for getRandomPosition.
    /// </summary>
    Vector2 randomVector2;
    float randomValue;
    Vector3 randomVector3;
    int tick = 5;
    /// <summary>
    /// Only stores the game context.
    /// </summary>
    public AIUpdateSystem(Contexts ctx)
    {
        this.ctx = ctx.game;
    }

    /// <summary>
    /// Clears the cached player tank so the next Execute searches for it again, and builds fresh
    /// collections. Entitas groups stay current as entities gain or lose the matched components, so
    /// fetching them once here is enough.
    /// </summary>
    public void Initialize()
    {
        myTankEntity = null;
        ais = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Tank));
        tanksGroup = ctx.GetGroup(GameMatcher.Tank);
        tankDic = new Dictionary<GameEntity, float>();
        bloodDic = new Dictionary<GameEntity, float>();
        expDic = new Dictionary<GameEntity, float>();
        shellDic = new Dictionary<GameEntity, float>();
        tankEscape = new Dictionary<GameEntity, float>();
        tankAttack = new Dictionary<GameEntity, float>();
        tankFollow = new Dictionary<GameEntity, float>();
        sortedTanks = new Dictionary<GameEntity, float>();
        sortedExp = new Dictionary<GameEntity, float>();
        sortedBlood = new Dictionary<GameEntity, float>();
        sortedShells = new Dictionary<GameEntity, float>();
    }

    public void Execute()
    {
        // The search runs only while the tank is unknown; once found, nothing in this class clears
        // it except Initialize.
        if (myTankEntity == null)
        {
            foreach (var item in tanksGroup.GetEntities())
            {
                // If several tanks match, the last one wins; if none matches, the search repeats
                // on the next call.
                if (item.iD.ID == MyInfoData.ID)
                {
                    myTankEntity = item;
                }
            }
        }
        foreach (var item in ais.GetEntities())
        {
            // Movement and decisions run only while this flag is set. With it off, currentTick is
            // never lowered, so tankFireExecute sees the same value on every call.
            if (TestCtrl.instance.ai移动)
            {
                // Order matters: executeEntity may reset currentTick and replace the lock target
                // before EscapeAIAreaExecute and tankFireExecute test the tick and the lock.
                executeEntity(item);
                EscapeAIAreaExecute(item);
            }
            if (TestCtrl.instance.ai攻击)
            {
                tankFireExecute(item);
            }
        }
    }

    /// <summary>
    /// Runs the think pass for one AI when it is alive and its countdown has reached zero;
    /// otherwise it lowers currentTick by one. A tank without the NoHealth component is handled
    /// like a dead one and only counts down. Example: with aIConfigure.tick 5, the pass sets
    /// currentTick to 5, the next five calls bring it to 0, and the sixth call thinks again.
    /// </summary>
    void executeEntity(GameEntity ai)
    {
        if (ai.hasNoHealth)
        {
            if (!ai.noHealth.noHealth)
            {
                if (ai.aIConfigure.currentTick <= 0)
                {
                    // The dictionaries are shared by all AI tanks, so each pass starts from empty.
                    tankDic.Clear();
                    bloodDic.Clear();
                    expDic.Clear();
                    tankEscape.Clear();
                    tankAttack.Clear();
                    tankFollow.Clear();
                    shellDic.Clear();
                    sortedTanks.Clear();
                    sortedExp.Clear();
                    sortedBlood.Clear();
                    sortedShells.Clear();
                    ai.aIConfigure.currentTick = ai.aIConfigure.tick;
                    // Any collider touching the sphere is returned, so a tank whose centre lies
                    // slightly beyond area can still be scored.
                    colls = Physics.OverlapSphere(ai.position.position, ai.aIConfigure.area, LayerCtrl.instance.TankMask | LayerCtrl.instance.PropMask);
                    // OrderBy on a bool puts false first, so tank-layer colliders come before prop
                    // colliders; the blood rule below depends on this order.
                    foreach (var item in colls.OrderBy(c => c.gameObject.layer != LayerCtrl.instance.TankLayer))
                    {
                        // Only tank colliders with an entity other than this AI are scored.
                        if (item.gameObject.layer == LayerCtrl.instance.TankLayer && item.gameObject.HasEntity() && item.gameObject.GetEntity().iD.ID != ai.iD.ID)
                        {
                            // Dead rivals are skipped; a rival without NoHealth is scored.
                            if (item.gameObject.GetEntity().hasNoHealth)
                            {
                                if (item.gameObject.GetEntity().noHealth.noHealth)
                                {
                                    continue;
                                }
                            }
                            //在草里的
                            if (ai.inGrass.id == 0)
                            {
                                // When the AI's inGrass id is 0 and the rival's is not, the rival
                                // counts only if the AI's renderTime names that rival's ID with
                                // isRenderer set; in every other case it is skipped.
                                if (item.gameObject.GetEntity().inGrass.id != 0)
                                {
                                    if (ai.hasRenderTime)
                                    {
                                        if (ai.renderTime.renderers.id == item.gameObject.GetEntity().iD.ID)
                                        {
                                            if (ai.renderTime.renderers.isRenderer)
                                            {

                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }
                            else if (item.gameObject.GetEntity().inGrass.id != 0)
                            {
                                // When both inGrass ids are non-zero but differ, the same
                                // renderTime rule applies. Equal ids, or a rival with id 0, pass
                                // straight through.
                                if (ai.inGrass.id != item.gameObject.GetEntity().inGrass.id)
                                {
                                    if (ai.hasRenderTime)
                                    {
                                        if (ai.renderTime.renderers.id == item.gameObject.GetEntity().iD.ID)
                                        {
                                            if (ai.renderTime.renderers.isRenderer)
                                            {

                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }
                            // Example for the bands below: a score of -0.75 goes under escape only
                            // within escapeDistance and is dropped otherwise, 0.4 goes under
                            // attack, and 1.3 under follow.
                            distance = Vector3.Distance(ai.position.position, item.gameObject.GetEntity().position.position);
                            thinkValue = ThinkAttack(ai, item.gameObject.GetEntity());
                            if (thinkValue < -0.1f)
                            {
                                // Outmatched rivals beyond escapeDistance are ignored entirely, so
                                // they also don't block the blood or experience rules.
                                if (distance <= ai.aIConfigure.escapeDistance)
                                {
                                    tankEscape.Add(item.gameObject.GetEntity(), thinkValue);
                                }
                            }
                            else if (thinkValue >= -0.1f && thinkValue <= 1f)
                            {
                                tankAttack.Add(item.gameObject.GetEntity(), thinkValue);
                            }
                            else if (thinkValue > 1f)
                            {
                                tankFollow.Add(item.gameObject.GetEntity(), thinkValue);
                            }
                        }
                        else if (item.gameObject.layer == LayerCtrl.instance.PropLayer)
                        {
                            // Blood is wanted when health is at or below bloodValue, or when no
                            // rival was filed and health is at most 80% of the maximum. Example:
                            // at 70 of 100 with every bucket empty, the prop is listed.
                            if (item.gameObject.GetEntity().isPropBlood)
                            {
                                // Tanks come first in the collider loop, so every rival in range
                                // is counted before the 80% rule is applied.
                                if (ai.currentHealth.currentHealth <= ai.aIConfigure.bloodValue || ((tankEscape.Count + tankFollow.Count + tankAttack.Count) <= 0 && ai.currentHealth.currentHealth / ai.health.Health <= 0.8f))
                                {
                                    distance = Vector3.Distance(ai.position.position, item.gameObject.GetEntity().position.position);
                                    bloodDic.Add(item.gameObject.GetEntity(), distance);
                                }
                            }
                            else if (item.gameObject.GetEntity().isPropExp || item.gameObject.GetEntity().isPropMExp)
                            {
                                // With the player's tank known, only experience props within 90
                                // degrees of the direction towards it are kept, which means props
                                // on the player's side of the AI.
                                if (myTankEntity != null)
                                {
                                    Vector3 a = item.gameObject.GetEntity().position.position - ai.position.position;
                                    Vector3 b = myTankEntity.position.position - ai.position.position;
                                    if (Vector3.Angle(a.normalized, b.normalized) < 90)
                                    {
                                        distance = Vector3.Distance(ai.position.position, item.gameObject.GetEntity().position.position);
                                        expDic.Add(item.gameObject.GetEntity(), distance);
                                    }
                                }
                                else
                                {
                                    distance = Vector3.Distance(ai.position.position, item.gameObject.GetEntity().position.position);
                                    expDic.Add(item.gameObject.GetEntity(), distance);
                                }
                            }
                        }
                    }
                    // With nothing found and the player's tank known, the AI heads for a random
                    // point near that tank. The else branch further down then also resets the lock
                    // and follow/escape IDs.
                    if (bloodDic.Count == 0 && expDic.Count == 0 && tankAttack.Count == 0 && tankEscape.Count == 0 && tankFollow.Count == 0 && myTankEntity != null)
                    {
                        ai.aITarget.targetT.position = getRandomPosition(myTankEntity);
                        ai.ReplaceAIActionType(AIActionType.gotoRandomPosition);
                    }

                    // The nearest blood prop wins. Escape and follow further down can still
                    // replace the action type, but the target position stays on the prop until
                    // their timers write a new one.
                    if (bloodDic.Count > 0)
                    {
                        sortedBlood.Clear();
                        foreach (KeyValuePair<GameEntity, float> p in from p in bloodDic orderby p.Value ascending select p)
                        {
                            sortedBlood.Add(p.Key, p.Value);
                        }
                        foreach (var item in sortedBlood)
                        {
                            ai.ReplaceAIActionType(AIActionType.findBlood);
                            ai.aITarget.targetT.position = item.Key.gameObject.gameObject.transform.position;
                            break;
                        }
                        // A held Health prop is switched on at once whenever blood is sought.
                        if (ai.hasHaveWhichPropType && ai.haveWhichPropType.propsType == PropsModleType.Health)
                        {
                            PropsModleHealth p = MyInfoData.getPropsModleHealth(GlobalPersistanceData.Instance.healthPropsModle);
                            if (p != null)
                            {
                                ai.ReplaceHealthPropSkill(true, float.Parse(p.AddHealth));
                            }
                        }
                    }
                    // Experience is sought only when there is no blood, findExp is enabled, and
                    // all three rival buckets are empty.
                    if (bloodDic.Count <= 0)
                    {
                        if (expDic.Count > 0)
                        {
                            if (ai.aIConfigure.findExp)
                            {
                                if (tankEscape.Count == 0)
                                {
                                    if (tankFollow.Count == 0)
                                    {
                                        if (tankAttack.Count == 0)
                                        {
                                            sortedExp.Clear();
                                            foreach (KeyValuePair<GameEntity, float> item in from item in expDic orderby item.Value ascending select item)
                                            {
                                                sortedExp.Add(item.Key, item.Value);
                                            }
                                            foreach (var item in sortedExp)
                                            {
                                                ai.ReplaceAIActionType(AIActionType.findExp);
                                                ai.aITarget.targetT.position = item.Key.gameObject.gameObject.transform.position;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Escape beats follow, which beats attack; only one of these branches runs per
                    // pass.
                    if (tankEscape.Count > 0)
                    {
                        sortedTanks.Clear();
                        // Ascending order puts the lowest score first, which is the rival this AI
                        // is most outmatched by.
                        foreach (KeyValuePair<GameEntity, float> p in from p in tankEscape orderby p.Value ascending select p)
                        {
                            sortedTanks.Add(p.Key, p.Value);
                        }
                        foreach (var item in sortedTanks)
                        {
                            ai.ReplaceAIActionType(AIActionType.escape);
                            delayedLockTargetTime(ai, item.Key);
                            delayedEscapeTime(ai, item.Key);
                            break;
                        }
                        aiUseSkillEscape(ai);
                    }
                    else if (tankFollow.Count > 0)
                    {
                        sortedTanks.Clear();
                        // Descending order puts the highest score first, which is the rival this
                        // AI most outclasses.
                        foreach (KeyValuePair<GameEntity, float> p in from p in tankFollow orderby p.Value descending select p)
                        {
                            sortedTanks.Add(p.Key, p.Value);
                        }
                        foreach (var item in sortedTanks)
                        {
                            ai.ReplaceAIActionType(AIActionType.followAttack);
                            delayedLockTargetTime(ai, item.Key);
                            delayedFollowTime(ai, item.Key);
                            break;
                        }
                        aiUseSkillFollow(ai);
                    }
                    else if (tankAttack.Count > 0)
                    {
                        // Attack only works towards a lock and uses props; it leaves the action
                        // type and the target position as they were.
                        sortedTanks.Clear();
                        foreach (KeyValuePair<GameEntity, float> p in from p in tankAttack orderby p.Value descending select p)
                        {
                            sortedTanks.Add(p.Key, p.Value);
                        }
                        foreach (var item in sortedTanks)
                        {
                            delayedLockTargetTime(ai, item.Key);
                            break;
                        }
                        aiUseSkillAttack(ai);
                    }
                    else
                    {
                        // No rival was scored, so the lock and follow/escape IDs are forgotten and
                        // the next rival starts its delays from scratch. An existing LockTarget
                        // component is left for EscapeAIAreaExecute to remove.
                        resetDelayedLockTarget(ai);
                    }
                    // Shield users check incoming shells on every pass, after the movement
                    // decision.
                    if (ai.skillType.skill == SkillTypeEnum.Shield && ai.aIConfigure.useSkill)
                    {
                        // 1 << ShellLayer turns the layer index into a mask, unlike the ready-made
                        // masks used elsewhere.
                        shellColls = Physics.OverlapSphere(ai.position.position, ai.aIConfigure.area, 1 << LayerCtrl.instance.ShellLayer);
                        foreach (var item in shellColls)
                        {
                            // Shells carrying this AI's own ID are skipped.
                            if (item.gameObject.GetEntity().iD.ID != ai.iD.ID)
                            {
                                distance = Vector3.Distance(ai.position.position, item.gameObject.GetEntity().position.position);
                                shellDic.Add(item.gameObject.GetEntity(), distance);
                            }
                        }
                        sortedShells.Clear();
                        foreach (KeyValuePair<GameEntity, float> p in from p in shellDic orderby p.Value ascending select p)
                        {
                            sortedShells.Add(p.Key, p.Value);
                        }
                        foreach (var item in sortedShells)
                        {

                            // Only the nearest shell is judged, whatever the outcome. Example:
                            // speed 30 at FPS 30 with tick 5 covers 5 units. A shell 8 units away
                            // that points within 10 degrees of the AI raises the shield, while one
                            // 3 units away does not.
                            if ((item.Key.currentSpeed.currentSpeed / FPSCtrl.FPS * ai.aIConfigure.tick) < item.Value)
                            {
                                Vector3 a = item.Key.rotation.rotation * Vector3.forward;
                                Vector3 b = (ai.position.position - item.Key.position.position).normalized;
                                if (Vector3.Angle(a, b) < 10)
                                {
                                    ai.ReplaceSkillPutDown(SkillPutDownType.Up);
                                }

                            }
                            break;
                        }
                    }
                }
                else
                {
                    ai.aIConfigure.currentTick--;
                }
            }
            else
            {
                ai.aIConfigure.currentTick--;
            }
        }
        else
        {
            ai.aIConfigure.currentTick--;
        }
    }

    /// <summary>
    /// While a lock is held, toggles the fire input between Down and Up on calls where currentTick
    /// is a multiple of 3. With tick 5 and movement on, currentTick runs 5, 4, 3, 2, 1, 0; only 3
    /// and 0 match, so each cycle gives one Down and one Up.
    /// </summary>
    void tankFireExecute(GameEntity ai)
    {
        if (ai.aIConfigure.currentTick % 3 == 0)
        {
            if (ai.hasLockTarget)
            {
                if (ai.firePutDown.putdown != FirePutDownEnum.Down)
                {
                    ai.ReplaceFirePutDown(FirePutDownEnum.Down);
                }
                else
                {
                    ai.ReplaceFirePutDown(FirePutDownEnum.Up);
                }
            }

        }
    }


    /// <summary>
    /// Uses a held prop while chasing. For Health, Brambles or MoreAttack it loads that prop's
    /// settings through MyInfoData and switches its skill component on; other prop types are not
    /// used here. Durations are seconds multiplied by FPSCtrl.FPS to give frames, e.g. HoldOnTime
    /// "3" at 30 FPS gives 90. float.Parse uses the current culture and throws on text it cannot
    /// read.
    /// </summary>
    void aiUseSkillFollow(GameEntity ai)
    {
        if (ai.hasHaveWhichPropType)
        {
            switch (ai.haveWhichPropType.propsType)
            {
                case PropsModleType.Health:
                    {
                        PropsModleHealth p = MyInfoData.getPropsModleHealth(GlobalPersistanceData.Instance.healthPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceHealthPropSkill(true, float.Parse(p.AddHealth));
                        }
                        break;
                    }
                case PropsModleType.Brambles:
                    {
                        PropsModleBrambles p = MyInfoData.getPropsModleBrambles(GlobalPersistanceData.Instance.bramblesPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceBramblesPropSkill(true, float.Parse(p.HoldOnTime) * FPSCtrl.FPS, float.Parse(p.X), float.Parse(p.Z));
                        }
                        break;
                    }
                case PropsModleType.MoreAttack:
                    {
                        PropsModleMoreAttack p = MyInfoData.getPropsModleMoreAttack(GlobalPersistanceData.Instance.MoreAttackPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceMoreAttackPropSkill(true, float.Parse(p.HoldOnTime) * FPSCtrl.FPS, float.Parse(p.AttackSpeed));
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Same pattern as aiUseSkillFollow, but Grass props are also used while attacking.
    /// </summary>
    void aiUseSkillAttack(GameEntity ai)
    {
        if (ai.hasHaveWhichPropType)
        {
            switch (ai.haveWhichPropType.propsType)
            {
                case PropsModleType.Health:
                    {
                        PropsModleHealth p = MyInfoData.getPropsModleHealth(GlobalPersistanceData.Instance.healthPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceHealthPropSkill(true, float.Parse(p.AddHealth));
                        }
                        break;
                    }
                case PropsModleType.Brambles:
                    {
                        PropsModleBrambles p = MyInfoData.getPropsModleBrambles(GlobalPersistanceData.Instance.bramblesPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceBramblesPropSkill(true, float.Parse(p.HoldOnTime) * FPSCtrl.FPS, float.Parse(p.X), float.Parse(p.Z));
                        }
                        break;
                    }
                case PropsModleType.Grass:
                    {
                        PropsModleGrass p = MyInfoData.getPropsModleGrass(GlobalPersistanceData.Instance.grassPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceGrassPropSkill(true, float.Parse(p.HoldOnTime) * FPSCtrl.FPS);
                        }
                        break;
                    }
                case PropsModleType.MoreAttack:
                    {
                        PropsModleMoreAttack p = MyInfoData.getPropsModleMoreAttack(GlobalPersistanceData.Instance.MoreAttackPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceMoreAttackPropSkill(true, float.Parse(p.HoldOnTime) * FPSCtrl.FPS, float.Parse(p.AttackSpeed));
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// The widest prop use, run when escaping: it adds Mine to the attack set. It is static and
    /// touches no instance state.
    /// </summary>
    public static void aiUseSkillEscape(GameEntity ai)
    {
        if (ai.hasHaveWhichPropType)
        {
            switch (ai.haveWhichPropType.propsType)
            {
                case PropsModleType.Health:
                    {
                        PropsModleHealth p = MyInfoData.getPropsModleHealth(GlobalPersistanceData.Instance.healthPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceHealthPropSkill(true, float.Parse(p.AddHealth));
                        }
                        break;
                    }
                case PropsModleType.Brambles:
                    {
                        PropsModleBrambles p = MyInfoData.getPropsModleBrambles(GlobalPersistanceData.Instance.bramblesPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceBramblesPropSkill(true, float.Parse(p.HoldOnTime) * FPSCtrl.FPS, float.Parse(p.X), float.Parse(p.Z));
                        }
                        break;
                    }
                case PropsModleType.Grass:
                    {
                        PropsModleGrass p = MyInfoData.getPropsModleGrass(GlobalPersistanceData.Instance.grassPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceGrassPropSkill(true, float.Parse(p.HoldOnTime) * FPSCtrl.FPS);
                        }
                        break;
                    }
                case PropsModleType.Mine:
                    {
                        // The first use loads the mine settings. Later uses re-send the
                        // component's own values with the active flag set, so count and timers are
                        // kept rather than reloaded.
                        if (!ai.hasMinePropSkill)
                        {
                            PropsModleMine p = MyInfoData.getPropsModleMine(GlobalPersistanceData.Instance.minePropsModle);
                            if (p != null)
                            {
                                ai.ReplaceMinePropSkill(true, int.Parse(p.Count), float.Parse(p.HoldOnTime) * FPSCtrl.FPS, float.Parse(p.r), float.Parse(p.hurt));
                            }
                        }
                        else
                        {
                            ai.ReplaceMinePropSkill(true, ai.minePropSkill.count, ai.minePropSkill.HoldOnTime, ai.minePropSkill.r, ai.minePropSkill.hurt);
                        }

                        break;
                    }
                case PropsModleType.MoreAttack:
                    {
                        PropsModleMoreAttack p = MyInfoData.getPropsModleMoreAttack(GlobalPersistanceData.Instance.MoreAttackPropsModle);
                        if (p != null)
                        {
                            ai.ReplaceMoreAttackPropSkill(true, float.Parse(p.HoldOnTime) * FPSCtrl.FPS, float.Parse(p.AttackSpeed));
                        }
                        break;
                    }
            }
        }
    }
    #region 逃离AI区域方法

    /// <summary>
    /// Runs when currentTick is a multiple of 4, which with tick 5 means the calls at 4 and 0. It
    /// stops a chase that left the scan area, then drops the lock when the target is dead, behind
    /// scene geometry, out of range, or unseen in grass. Each check re-tests hasLockTarget because
    /// an earlier check may have removed it.
    /// </summary>
    void EscapeAIAreaExecute(GameEntity ai)
    {
        if (ai.aIConfigure.currentTick % 4 == 0)
        {
            if (ai.hasAITarget)
            {
                if (ai.aITarget.targetT != null)
                {
                    if (ai.hasAIActionType)
                    {
                        // A followAttack target farther away than area is replaced by the AI's own
                        // position, which stops the chase.
                        if (ai.aIActionType.actionType == AIActionType.followAttack)
                        {
                            if (Vector3.Distance(ai.aITarget.targetT.position, ai.position.position) > ai.aIConfigure.area)
                            {
                                ai.aITarget.targetT.position = ai.position.position;
                            }
                        }
                    }
                }
            }
            //判断锁住的目标是否死亡
            if (ai.hasLockTarget)
            {
                if (ai.lockTarget.now.noHealth.noHealth)
                {
                    ai.RemoveLockTarget();
                }
            }
            //判断目标和敌人之间发射线有没有障碍物
            if (ai.hasLockTarget)
            {
                if (hasObstacle(ai.position.position, ai.lockTarget.now.position.position))
                {
                    ai.RemoveLockTarget();
                }
            }
            //逃离范围内的坦克如果离开范围则无法获得锁住目标
            if (ai.hasLockTarget)
            {
                if (ai.lockTarget.now.hasPosition)
                {
                    lockTankScale = ai.lockTarget.now.hasScale ? ai.lockTarget.now.scale.scale.x : 0;
                    // The range grows by twice the target's x scale. Example: area 20 with scale
                    // 1.5 unlocks beyond 23 units. A target without Scale adds nothing.
                    if (Vector3.Distance(ai.lockTarget.now.position.position, ai.position.position) > (ai.aIConfigure.area + lockTankScale * 2))
                    {
                        ai.RemoveLockTarget();
                    }
                }
            }
            //ai草地解锁
            if (ai.hasLockTarget)
            {
                // Same grass rule as the think pass, applied to the locked target.
                if (ai.inGrass.id != 0)
                {
                    if (ai.lockTarget.now.inGrass.id != 0)
                    {
                        if (ai.inGrass.id != ai.lockTarget.now.inGrass.id)
                        {
                            if (ai.hasRenderTime)
                            {
                                if (ai.renderTime.renderers.id == ai.lockTarget.now.iD.ID)
                                {
                                    if (ai.renderTime.renderers.isRenderer)
                                    {

                                    }
                                    else
                                    {
                                        ai.RemoveLockTarget();
                                    }
                                }
                                else
                                {
                                    ai.RemoveLockTarget();
                                }
                            }
                            else
                            {
                                ai.RemoveLockTarget();
                            }
                        }
                    }
                }
                else
                {
                    if (ai.lockTarget.now.inGrass.id != 0)
                    {
                        if (ai.hasRenderTime)
                        {
                            if (ai.renderTime.renderers.id == ai.lockTarget.now.iD.ID)
                            {
                                if (ai.renderTime.renderers.isRenderer)
                                {

                                }
                                else
                                {
                                    ai.RemoveLockTarget();
                                }
                            }
                            else
                            {
                                ai.RemoveLockTarget();
                            }
                        }
                        else
                        {
                            ai.RemoveLockTarget();
                        }
                    }
                }
            }
        }
    }
    #endregion
    #region 想执行逃跑ai方法
    /// <summary>
    /// Returns a point on the far side of the AI from the threat, pushed farther when the two are
    /// close. Example: a gap of 1.5 units is scaled by 3, giving a point 4.5 units beyond the AI.
    /// Gaps of 3 or more are used as they are, and identical positions return the AI's own
    /// position.
    /// </summary>
    Vector3 getEscapePosition(Vector3 targetT, Vector3 myT)
    {
        Vector3 re = myT - targetT;
        if (re.magnitude < 1f)
        {
            re *= 5;
        }
        else if (re.magnitude < 2)
        {
            re *= 3;
        }
        else if (re.magnitude < 3)
        {
            re *= 2;
        }
        return myT + re;
    }
    #endregion
    #region 想执行思考ai方法
    /// <summary>
    /// Scores a fight as the sum of closeness, health lead relative to this AI's health, and level
    /// difference. Example: distance 5 in area 20 gives 0.75, health 100 against 150 adds -0.5, and
    /// level 2 against 3 adds -1, for a total of -0.75, which falls in the escape band.
    /// </summary>
    float ThinkAttack(GameEntity ai, GameEntity other)
    {
        float re = 0;
        //距离方面
        re = 1 - Vector3.Distance(ai.position.position, other.position.position) / ai.aIConfigure.area;
        //自己血量>敌人血量 正数 反之负数
        re += (ai.currentHealth.currentHealth - other.currentHealth.currentHealth) / ai.currentHealth.currentHealth;
        //等级
        re += (ai.level.Level - other.level.Level);
        return re;
    }
    #endregion

    #region 逻辑方法
    /// <summary>
    /// Both points are moved to height 0.1, so the ray runs flat just above the ground. It reports
    /// any SceneMask collider between them; other layers are not tested.
    /// </summary>
    bool hasObstacle(Vector3 myPoint, Vector3 targetPoint)
    {
        myPoint.y = 0.1f;
        targetPoint.y = 0.1f;
        return (Physics.Raycast(myPoint, (targetPoint - myPoint), Vector3.Distance(myPoint, targetPoint), LayerCtrl.instance.SceneMask));
    }
    /// <summary>
    /// Locks a rival only after it stays the chosen rival over several passes while in shoot range
    /// and unobstructed, or with through set. Example: with delayedLockTime 10 and tick 5, the
    /// first pass records the ID and sets 10, the next two bring it to 5 and 0, and the fourth
    /// locks. Passes where the rival is out of range or blocked neither advance nor reset the
    /// countdown; a different rival restarts it.
    /// </summary>
    void delayedLockTargetTime(GameEntity ai, GameEntity item)
    {
        if (ai.shootRange.shootRange >= Vector3.Distance(ai.position.position, item.position.position))
        {
            if (ai.through.through || !hasObstacle(ai.position.position, item.position.position))
            {
                if (ai.aIConfigure.lockTargetID == item.iD.ID)
                {
                    if (ai.aIConfigure.currentDelayedLockTime <= 0)
                    {
                        // Once the countdown has run out, the lock is replaced again on every
                        // later pass for the same rival.
                        ai.ReplaceLockTarget(item, item);
                    }
                    else
                    {
                        ai.aIConfigure.currentDelayedLockTime -= ai.aIConfigure.tick;
                    }
                }
                else
                {
                    ai.aIConfigure.lockTargetID = item.iD.ID;
                    ai.aIConfigure.currentDelayedLockTime = ai.aIConfigure.delayedLockTime;
                }

            }
        }
    }
    /// <summary>
    /// Same countdown pattern for fleeing: after dEscapeTime has run out for one rival, every pass
    /// aims the AI at getEscapePosition, computed from the two transforms. The countdown restarts
    /// only when a different ID, or the reset ID -1, is seen.
    /// </summary>
    void delayedEscapeTime(GameEntity ai, GameEntity item)
    {
        if (ai.aIConfigure.escapeID == item.iD.ID)
        {
            if (ai.aIConfigure.currentDEscapeTime <= 0)
            {
                ai.aITarget.targetT.position = getEscapePosition(item.gameObject.gameObject.transform.position, ai.gameObject.gameObject.transform.position);
            }
            else
            {
                ai.aIConfigure.currentDEscapeTime -= ai.aIConfigure.tick;
            }
        }
        else
        {
            ai.aIConfigure.escapeID = item.iD.ID;
            ai.aIConfigure.currentDEscapeTime = ai.aIConfigure.dEscapeTime;
        }
    }
    /// <summary>
    /// After dFollowTime runs out for one rival, the AI chases it while currentFollowTime stays
    /// within followTime, adding tick per pass; after that, the target stays where it was last set.
    /// Example: with followTime 20 and tick 5, the chase covers five passes (0, 5, 10, 15, 20).
    /// currentFollowTime is zeroed only while the delay is still counting, so a new chase needs a
    /// new follow ID, and with dFollowTime 0 or less the zeroing never happens.
    /// </summary>
    void delayedFollowTime(GameEntity ai, GameEntity item)
    {
        if (ai.aIConfigure.followID == item.iD.ID)
        {
            if (ai.aIConfigure.currentDFollowTime <= 0)
            {
                if (ai.aIConfigure.currentFollowTime <= ai.aIConfigure.followTime)
                {
                    ai.aIConfigure.currentFollowTime += ai.aIConfigure.tick;
                    ai.aITarget.targetT.position = item.position.position;
                    if (ai.aIConfigure.useSkill)
                    {
                        // While chasing, skills fire by type; SpeedUp fires at once.
                        if (ai.skillType.skill == SkillTypeEnum.SpeedUp)
                        {
                            ai.ReplaceSkillPutDown(SkillPutDownType.Up);
                        }
                        else if (ai.skillType.skill == SkillTypeEnum.Charge)
                        {
                            // Charge fires only when the first tank or scene collider on the line
                            // to the rival belongs to the rival, so nothing stands between them.
                            RaycastHit a;
                            if (Physics.Raycast(ai.position.position, item.position.position - ai.position.position, out a, Vector3.Distance(ai.position.position, item.position.position), LayerCtrl.instance.TankMask | LayerCtrl.instance.SceneMask))
                            {
                                if (a.collider.gameObject.HasEntity())
                                {
                                    if (a.collider.gameObject.GetEntity().iD == item.iD)
                                    {
                                        ai.ReplaceSkillPutDown(SkillPutDownType.Up);
                                    }
                                }
                            }
                        }
                        else if (ai.skillType.skill == SkillTypeEnum.xuliFire)
                        {
                            // xuliFire waits until the rival's speed is 1 or less; a rival without
                            // CurrentSpeed ends the call here.
                            if (!item.hasCurrentSpeed)
                            {
                                return;
                            }
                            if (item.currentSpeed.currentSpeed <= 1)
                            {
                                ai.ReplaceSkillPutDown(SkillPutDownType.Up);
                            }
                        }
                    }
                }
            }
            else
            {
                ai.aIConfigure.currentDFollowTime -= ai.aIConfigure.tick;
                ai.aIConfigure.currentFollowTime = 0;
            }
        }
        else
        {
            ai.aIConfigure.followID = item.iD.ID;
            ai.aIConfigure.currentDFollowTime = ai.aIConfigure.dFollowTime;
        }
    }
    /// <summary>
    /// Escape and follow countdowns are not touched here; they restart when the next new ID is
    /// recorded.
    /// </summary>
    void resetDelayedLockTarget(GameEntity ai)
    {
        ai.aIConfigure.lockTargetID = -1;
        ai.aIConfigure.currentDelayedLockTime = ai.aIConfigure.delayedLockTime;
        ai.aIConfigure.followID = -1;
        ai.aIConfigure.escapeID = -1;
    }
    /// <summary>
    /// Picks a point in a disc of radius up to 35 around the player's tank, at the tank's height,
    /// by scaling a random unit-disc vector by a random 12 to 35. Because the disc vector can be
    /// short, the point may lie closer than 12. Example: vector (0.5, -0.2) with scale 20 gives
    /// offsets x +10 and z -4.
    /// </summary>
    Vector3 getRandomPosition(GameEntity myTank)
    {
        randomVector3 = Vector3.zero;
        randomVector2 = UnityEngine.Random.insideUnitCircle;
        randomValue = UnityEngine.Random.Range(12f, 35f);
        randomVector3.x = myTank.position.position.x + randomValue * randomVector2.x;
        randomVector3.y = myTank.position.position.y;
        randomVector3.z = myTank.position.position.z + randomValue * randomVector2.y;
        return randomVector3;
    }
    #endregion
}
