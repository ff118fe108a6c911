/*
 * Runs a pickup prop. When an object on the tank layer that has an entity enters the trigger, the
 * prop writes its propsModleType onto that tank entity and disables its own collider. It then
 * starts a coroutine that pulls the prop toward the tank each frame and finally flags the prop's
 * own entity for destruction. OnEnable turns the collider and renderer back on, so a prop taken
 * from the pool can be picked up again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Entitas;

public class PropModleBaseCtrl : MonoBehaviour {

    public Collider mCollider;

    public Renderer mRenderer;

    public PropsModleType propsModleType;

    IGroup<GameEntity> tankGroup;

    Vector3 targetPos = Vector3.zero;

    Vector3 screenPosition = Vector3.zero;

    void Start ()
    {
	}

	void Update ()
    {
	}

    /// <summary>
    /// 可能会从对象池中获取的道具,所以需要重新初始化
    /// </summary>
    void OnEnable()
    {
        tankGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.Tank);

        //碰撞器需要初始化
        if (!mCollider.enabled)
        {
            // moveTank turns this off on pickup, so without this a reused prop would never fire
            // OnTriggerEnter again.
            mCollider.enabled = true;
        }
        //renderer需要初始化
        if (!mRenderer.enabled)
        {
            mRenderer.enabled = true;
        }
    }

    void OnDisable()
    {
        tankGroup = null;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.HasEntity() && other.gameObject.layer == LayerCtrl.instance.TankLayer)
        {
            //自动拾取
            other.gameObject.GetEntity().ReplaceHaveWhichPropType(propsModleType);
            // Replace sets or overwrites the tank's prop type, so a second pickup just replaces
            // the first.
            moveTank(other.gameObject.GetEntity());
        }
    }

    void moveTank(GameEntity tank)
    {
        //暂时屏蔽碰撞体,防止递归检测碰撞,造成性能消耗
        mCollider.enabled = false;

        StartCoroutine(moveRotine(tank));
    }

    /// <summary>
    /// 每一帧逼近坦克
    /// </summary>
    /// <param name="tank"></param>
    /// <returns></returns>
    IEnumerator moveRotine(GameEntity tank)
    {
        yield return null;

        yield return null;//必须等到下一帧去获取，否则最新的坦克位置是获取不到的

        if (tank.hasPosition)//需要保证tank一定有这个组件
        {
            targetPos = tank.position.position;

            targetPos.y = transform.position.y;

            // If the prop is off screen, it skips the flight and is flagged destroyed straight
            // away.
            if (isInScreen(transform.position))
            {
                // targetPos.y is pinned to the prop's height, so this is in effect a horizontal
                // distance. The loop ends once that distance is no more than the tank's x scale;
                // for example, scale 1.5 stops it within 1.5 units.
                while (Vector3.Distance(transform.position, targetPos) > tank.scale.scale.x)
                {
                    targetPos.x = tank.position.position.x;  //实时改变道具的目标位置
                    targetPos.z = tank.position.position.z;

                    // Each frame this covers 0.15 × lerpValue of the remaining gap, which is 15%
                    // when lerpValue is 1. The gap only shrinks toward zero and never reaches it,
                    // so the loop needs the scale threshold to end.
                    transform.position = Vector3.Lerp(transform.position, targetPos, 0.15f * FPSCtrl.lerpValue);
                    yield return null;

                }
            }

            //表示正在被消耗掉
            
            gameObject.GetEntity().isDestroy = true;
        }
    }

    /// <summary>
    /// 判断游戏物体是否在屏幕内，以保证靠近坦克的时候一定是可见的
    /// </summary>
    /// <param name="position">游戏物体的世界坐标</param>
    /// <returns></returns>
    bool isInScreen(Vector3 position)
    {
        screenPosition = Camera.main.WorldToScreenPoint(position);

        // The bounds are strict, so a point exactly on a screen edge counts as outside.
        return screenPosition.x > 0 && screenPosition.x < Screen.width && screenPosition.y > 0 && screenPosition.y < Screen.height;
    }
}
