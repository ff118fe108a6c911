/*
 * Keeps a shell GameObject in step with its entity and turns physics hits into entity data. While
 * the shell is enabled, it listens for updates in the group of Shell, Position and Rotation
 * entities. It copies position and rotation to its transform only when the updated entity is its
 * own. On a collision it can move or turn its entity, then stores the hit object in CreatHit. The
 * trail is cleared on both enable and disable, because shells are reused from a pool.
 */
using UnityEngine;
using Entitas;

public class ShellCtrl : MonoBehaviour {

    /// <summary>
    /// 炮弹的拖尾效果
    /// </summary>
    public TrailRenderer trailRenderer;

    float radius;

    new GameEntity entity;

    #region 炮弹击中坦克的半径范围块

    float hurtValue;

    float daodanHurtValue;

    #endregion

    GameContext ctx;

    IGroup<GameEntity> shells;

    void Awake()
    {
        ctx = Contexts.sharedInstance.game;
    }

    void Start ()
    {
        
	}


    void Update ()
    {

	}

    void OnEnable()
    {
        shells = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.Position, GameMatcher.Rotation));

        // Every shell receives every shell's updates, which is why move filters by entity.
        // OnDisable must remove this handler, or a reused shell would subscribe twice.
        shells.OnEntityUpdated += move;

        //重新初始化拖尾，因为对象池取出来的炮弹拖尾的起始点还是之前对象
        if(trailRenderer != null && !trailRenderer.enabled)
        {
            // Clearing before re-enabling stops the trail from drawing a line from where the shell
            // last was.
            trailRenderer.Clear();
            trailRenderer.enabled = true;
        }
    }

    void OnDisable()
    {
        shells.OnEntityUpdated -= move;

        if (trailRenderer != null && trailRenderer.enabled)
        {
            trailRenderer.enabled = false;
            trailRenderer.Clear();
        }
    }

    void move(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if(entity == gameObject.GetEntity())
        {
            transform.position = gameObject.GetEntity().position.position;
            transform.rotation = gameObject.GetEntity().rotation.rotation;
        }
    }

    /// <summary>
    /// 使用碰撞的方法去做爆炸的坦克碰撞体检测，可以优化为计算爆炸点范围值落在哪些坦克碰撞体的范围内
    /// </summary>
    /// <param name="col"></param>
    void OnCollisionEnter(Collision col)
    {
        entity = gameObject.GetEntity();

        //撞击掉落点
        ContactPoint cPoint = col.contacts[0];
        Vector3 hitPoint = cPoint.point;

        if (col.gameObject.layer == LayerCtrl.instance.TankLayer)//打到坦克
        {
            if (entity.iD.ID == col.gameObject.GetEntity().iD.ID)  //防止打到自己
            {
                // When the shell's ID matches the hit tank's ID, returning here means no CreatHit
                // is recorded for that contact.
                return;
            }

            // The entity is placed 0.1 units back along the shell's forward direction from the
            // contact point.
            entity.ReplacePosition(hitPoint - transform.forward*0.1f);
        }

        if (col.gameObject.layer == LayerCtrl.instance.SceneLayer && entity.elastic.elastic) //打到场景
        {
            //弹性炮弹打到场景

            Vector3 reflectDir = Vector3.Reflect(transform.forward, cPoint.normal);

            // Dropping y keeps the bounce flat. For example, a reflection of (0.6, 0.3, 0.8)
            // becomes (0.6, 0, 0.8), which normalizes to the same vector because its length is
            // already 1.
            Vector3 simpleDir = new Vector3(reflectDir.x, 0, reflectDir.z);

            entity.ReplaceRotation(Quaternion.LookRotation(simpleDir.normalized));
        }

        if (entity == null)
        {
            return;
        }

        // Entitas Add throws when the component already exists, so a second hit uses Replace.
        if (!entity.hasCreatHit) {
            entity.AddCreatHit(col.gameObject);
        } else {
            entity.ReplaceCreatHit(col.gameObject);
        }
    }
}
