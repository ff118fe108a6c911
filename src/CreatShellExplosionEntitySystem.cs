/*
 * Spawns an explosion entity for each destroyed shell that is visible on screen. Entities with
 * Shell, ID and Destroy are collected, and Execute projects each shell's position through the main
 * camera. A shell inside the screen rectangle gets a new entity flagged ShellExplosion, carrying
 * its position, damage and attack range plus an effect prefab name and loaded GameObject chosen by
 * shell type and level. The name properties pick a resource name from the VFX quality setting and
 * cache it, and the GameObject properties load that name with Resources.Load and cache the result.
 * CreatShellExplosionPrefabSystem then plays the entities that received a Prefab.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
public class CreatShellExplosionEntitySystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;
    /// <summary>
    /// Scratch values for the shell being processed (screen point, screen size, new entity,
    /// adjusted position), overwritten on each iteration.
    /// </summary>
    private Vector3 v;
    private float width;
    private float height;
    private GameEntity shellExplosionEntity;
    private Vector3 pos;

    /// <summary>
    /// Each effect has a resource name that stays empty until first resolved and a cached prefab.
    /// There is a normal and a Beter pair for each of PaoDan, DaoDan and SanDan.
    /// </summary>
    private string _paodanNormal = string.Empty;
    private GameObject _paodanNormalGo;
    private string _paodanBeter = string.Empty;
    private GameObject _paodanBeterGo;

    private string _daodanNormal = string.Empty;
    private GameObject _daodanNormalGo;
    private string _daodanBeter = string.Empty;
    private GameObject _daodanBeterGo;

    private string _sandanNormal = string.Empty;
    private GameObject _sandanNormalGo;
    private string _sandanBeter = string.Empty;
    private GameObject _sandanBeterGo;
    public CreatShellExplosionEntitySystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
        // Reading the six properties loads every prefab now instead of on the first explosion. It
        // also fixes the quality names, since they are cached from the VFX setting at this moment.
        GameObject a = paodanNormalGo;
        GameObject b = paodanBeterGo;

        GameObject c = daodanNormalGo;
        GameObject d = daodanBeterGo;

        GameObject e = sandanNormalGo;
        GameObject f = sandanBeterGo;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
            // Replacing Position with its own value leaves it unchanged but raises the Entitas
            // replaced event, so systems reacting to Position see the shell once more.
            item.ReplacePosition(item.position.position);
            v = Camera.main.WorldToScreenPoint(item.position.position);
            width = Screen.width;
            height = Screen.height;
            // The bounds are inclusive, so a point exactly on the screen edge still gets an
            // explosion; off-screen shells get none.
            if(v.x >= 0 && v.x <= width && v.y >= 0 && v.y <= height)
            {
                    shellExplosionEntity  = gamectx.CreateEntity();
                    shellExplosionEntity.isShellExplosion = true;
                    pos = item.position.position;
                    // Shells without CreatHit, and elastic or through shells, explode at y = 0. A
                    // non-elastic, non-through shell that hit something keeps its height. The
                    // CreatHit branch needs the Elastic and Through components.
                    if(item.hasCreatHit)
                    {
                        if(item.elastic.elastic || item.through.through)
                        {
                            pos.y = 0;
                            shellExplosionEntity.AddPosition(pos);
                        }
                        else
                        {
                            shellExplosionEntity.AddPosition(pos);
                        }
                    }
                    else
                    {
                        pos.y = 0;
                        shellExplosionEntity.AddPosition(pos);
                    }
                    // The shell must also have HurtValue, AttackRange, ShellType and the level
                    // component matching its type.
                    shellExplosionEntity.AddHurtValue(item.hurtValue.hurtValue);
                    shellExplosionEntity.AddAttackRange(item.attackRange.attackRange);
                    // A type or level without a case gets no Prefab or GameObject, so
                    // CreatShellExplosionPrefabSystem, which requires Prefab, plays no effect for
                    // it.
                    switch (item.shellType.shelltype)
                    {
                        case ShellTypeEnum.none:
                            break;
                        case ShellTypeEnum.DaoDan:
                            switch (item.shell_DaoDanLevel.level)
                            {
                                case DaoDanLevel.level1:
                                    shellExplosionEntity.AddPrefab(daodanNormal);
                                    shellExplosionEntity.AddGameObject(daodanNormalGo);
                                    break;
                                case DaoDanLevel.level2:
                                    shellExplosionEntity.AddPrefab(daodanBeter);
                                    shellExplosionEntity.AddGameObject(daodanBeterGo);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case ShellTypeEnum.PaoDan:
                            switch (item.shell_PaoDanLevel.level)
                            {
                                case PaoDanLevel.level1:
                                    shellExplosionEntity.AddPrefab(paodanNormal);
                                    shellExplosionEntity.AddGameObject(paodanNormalGo);
                                    break;
                                case PaoDanLevel.level2:
                                    shellExplosionEntity.AddPrefab(paodanBeter);
                                    shellExplosionEntity.AddGameObject(paodanBeterGo);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case ShellTypeEnum.SanDan:
                            switch (item.shell_SanDanLevel.level)
                            {
                                case SanDanLevel.level1:
                                    // A SanDan shell without isIsPlayEffect produces no effect.
                                    // Its explosion entity is flagged isDestroy at once with
                                    // isPoolManager cleared, after Position, HurtValue and
                                    // AttackRange were already added.
                                    if(item.isIsPlayEffect)
                                    {
                                        shellExplosionEntity.AddPrefab(sandanNormal);
                                        shellExplosionEntity.AddGameObject(sandanNormalGo);
                                    }
                                    else
                                    {
                                        shellExplosionEntity.isPoolManager = false;
                                        shellExplosionEntity.isDestroy = true;
                                    }
                                    break;
                                case SanDanLevel.level2:
                                    if(item.isIsPlayEffect)
                                    {
                                        shellExplosionEntity.AddPrefab(sandanBeter);
                                        shellExplosionEntity.AddGameObject(sandanBeterGo);
                                    }
                                    else
                                    {
                                        shellExplosionEntity.isPoolManager = false;
                                        shellExplosionEntity.isDestroy = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
            }
        }
    }

    /// <summary>
    /// Resource name for the normal PaoDan effect, chosen on first read from
    /// MyInfoData.gameDataSet.vfxEnum (hight, low or medium) and then cached. If the setting is
    /// none of the three, the name stays empty and is re-evaluated on every read. Once a name is
    /// cached, later changes to the setting are ignored.
    /// </summary>
    private string paodanNormal
    {
        get
        {
            if(_paodanNormal == string.Empty)
            {
                if(MyInfoData.gameDataSet.vfxEnum == VFXEnum.hight)
                {
                    _paodanNormal = "PaoDanEffect_normal_hight";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.low)
                {
                    _paodanNormal = "PaoDanEffect_normal_low";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.medium)
                {
                    _paodanNormal = "PaoDanEffect_normal_medium";
                }
            }
            return _paodanNormal;
        }
    }
    /// <summary>
    /// Loads the prefab by the current name and caches it. A null result is not cached, so the load
    /// is retried on the next read.
    /// </summary>
    private GameObject paodanNormalGo
    {
        get
        {
            if(_paodanNormalGo == null)
            {
                _paodanNormalGo = Resources.Load<GameObject>(paodanNormal);
            }
            return _paodanNormalGo;
        }
    }

    /// <summary>
    /// Same lookup and caching as paodanNormal, for the Beter PaoDan effect.
    /// </summary>
    private string paodanBeter
    {
        get
        {
            if (_paodanBeter == string.Empty)
            {
                if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.hight)
                {
                    _paodanBeter = "PaoDanEffect_Beter_hight";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.low)
                {
                    _paodanBeter = "PaoDanEffect_Beter_low";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.medium)
                {
                    _paodanBeter = "PaoDanEffect_Beter_medium";
                }
            }
            return _paodanBeter;
        }
    }
    /// <summary>
    /// Same load-and-cache as paodanNormalGo, using paodanBeter.
    /// </summary>
    private GameObject paodanBeterGo
    {
        get
        {
            if (_paodanBeterGo == null)
            {
                _paodanBeterGo = Resources.Load<GameObject>(paodanBeter);
            }
            return _paodanBeterGo;
        }
    }

    /// <summary>
    /// Same lookup and caching as paodanNormal, for the normal DaoDan effect.
    /// </summary>
    private string daodanNormal
    {
        get
        {
            if(_daodanNormal == string.Empty)
            {
                if(MyInfoData.gameDataSet.vfxEnum == VFXEnum.hight)
                {
                    _daodanNormal = "DaoDanEffect_normal_hight";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.low)
                {
                    _daodanNormal = "DaoDanEffect_normal_low";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.medium)
                {
                    _daodanNormal = "DaoDanEffect_normal_medium";
                }
            }
            return _daodanNormal;
        }
    }
    /// <summary>
    /// Same load-and-cache as paodanNormalGo, using daodanNormal.
    /// </summary>
    private GameObject daodanNormalGo
    {
        get
        {
            if(_daodanNormalGo == null)
            {
                _daodanNormalGo = Resources.Load<GameObject>(daodanNormal);
            }
            return _daodanNormalGo;
        }
    }
    /// <summary>
    /// Same lookup and caching as paodanNormal, for the Beter DaoDan effect.
    /// </summary>
    private string daodanBeter
    {
        get
        {
            if (_daodanBeter == string.Empty)
            {
                if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.hight)
                {
                    _daodanBeter = "DaoDanEffect_Beter_hight";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.low)
                {
                    _daodanBeter = "DaoDanEffect_Beter_low";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.medium)
                {
                    _daodanBeter = "DaoDanEffect_Beter_medium";
                }
            }
            return _daodanBeter;
        }
    }
    /// <summary>
    /// Same load-and-cache as paodanNormalGo, using daodanBeter.
    /// </summary>
    private GameObject daodanBeterGo
    {
        get
        {
            if (_daodanBeterGo == null)
            {
                _daodanBeterGo = Resources.Load<GameObject>(daodanBeter);
            }
            return _daodanBeterGo;
        }
    }

    /// <summary>
    /// Same lookup and caching as paodanNormal, for the normal SanDan effect.
    /// </summary>
    private string sandanNormal
    {
        get
        {
            if(_sandanNormal == string.Empty)
            {
                if(MyInfoData.gameDataSet.vfxEnum == VFXEnum.hight)
                {
                    _sandanNormal = "SanDanEffect_normal_hight";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.low)
                {
                    _sandanNormal = "SanDanEffect_normal_low";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.medium)
                {
                    _sandanNormal = "SanDanEffect_normal_medium";
                }
            }
            return _sandanNormal;
        }
    }
    /// <summary>
    /// Same load-and-cache as paodanNormalGo, using sandanNormal.
    /// </summary>
    private GameObject sandanNormalGo
    {
        get
        {
            if(_sandanNormalGo == null)
            {
                _sandanNormalGo = Resources.Load<GameObject>(sandanNormal);
            }
            return _sandanNormalGo;
        }
    }
    /// <summary>
    /// Same lookup and caching as paodanNormal, for the Beter SanDan effect.
    /// </summary>
    private string sandanBeter
    {
        get
        {
            if (_sandanBeter == string.Empty)
            {
                if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.hight)
                {
                    _sandanBeter = "SanDanEffect_Beter_hight";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.low)
                {
                    _sandanBeter = "SanDanEffect_Beter_low";
                }
                else if (MyInfoData.gameDataSet.vfxEnum == VFXEnum.medium)
                {
                    _sandanBeter = "SanDanEffect_Beter_medium";
                }
            }
            return _sandanBeter;
        }
    }
    /// <summary>
    /// Same load-and-cache as paodanNormalGo, using sandanBeter.
    /// </summary>
    private GameObject sandanBeterGo
    {
        get
        {
            if (_sandanBeterGo == null)
            {
                _sandanBeterGo = Resources.Load<GameObject>(sandanBeter);
            }
            return _sandanBeterGo;
        }
    }


    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // A shell is collected when it enters the group of Shell, ID and Destroy, so the isDestroy
        // set by CreatHitEntitySystem is what leads here.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Shell,GameMatcher.ID, GameMatcher.Destroy));
    }

}
