/*
 * Links one tank's entity to its CharacterController and A* AIPath. Start subscribes to four
 * shared groups. Scale updates resize the controller, AI action updates set the path target and
 * speed, ChargeEffect being added or removed stops or resumes AI movement, and MoveSpeed being
 * added copies the speed into AIPath. OnDestroy removes each subscription. Each handler sees
 * events for every tank in its group and acts only when the entity's iD equals the ID field.
 * setAIInfo keeps the pathfinding components for AI tanks and destroys them for others.
 */
using UnityEngine;
using Entitas;
using Pathfinding;

public class TankCharacterCtrl : MonoBehaviour
{
    IGroup<GameEntity> tanks;

    IGroup<GameEntity> tankCharge;

    IGroup<GameEntity> tankMoveSpeed;
    /// <summary>
    /// entity的id
    /// </summary>
    public int ID;

    /// <summary>
    /// Base collider radius before scaling; setRadius multiplies it by scale.x.
    /// </summary>
    public float radius;
    /// <summary>
    /// 坦克控制器
    /// </summary>
    public CharacterController characterCtrl;

    /// <summary>
    /// 移动目标
    /// </summary>
    public Transform targetT;

    /// <summary>
    /// A*路径寻找类
    /// </summary>
    public AIPath aiPath;

    /// <summary>
    /// AI坦克
    /// </summary>
    IGroup<GameEntity> aiTanks;

    void Start()
    {
        //监听坦克缩放，去设置坦克碰撞控制器的半径
        tanks = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Scale));

        tanks.OnEntityUpdated += setRadius;

        //AI Tank
        aiTanks = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.AI,
            GameMatcher.AIActionType, GameMatcher.AITarget));

        aiTanks.OnEntityUpdated += aiAction;

        tankCharge = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ChargeEffect));

        tankCharge.OnEntityAdded += tankAddCharge;

        tankCharge.OnEntityRemoved += tankRemoveCharge;

        tankMoveSpeed = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoveSpeed));

        tankMoveSpeed.OnEntityAdded += setMoveSpeed;

        setAIInfo();
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        // The groups belong to the shared context and outlive this object, so each handler added
        // in Start has to be removed here.
        tanks.OnEntityUpdated -= setRadius;

        aiTanks.OnEntityUpdated -= aiAction;

        tankCharge.OnEntityAdded -= tankAddCharge;

        tankCharge.OnEntityRemoved -= tankRemoveCharge;

        tankMoveSpeed.OnEntityAdded -= setMoveSpeed;
    }

    void setRadius(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.ID == ID)
        {
            // For example, radius 0.5 with scale.x 2 gives a controller radius of 1.
            characterCtrl.radius = entity.scale.scale.x * radius;
        }
    }

    /// <summary>
    /// 将Entity中的speed值赋给A*的speed
    /// </summary>
    /// <param name="group"></param>
    /// <param name="entity"></param>
    /// <param name="index"></param>
    /// <param name="component"></param>
    void setMoveSpeed(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        // This only runs when the entity joins the MoveSpeed group. Later Replace calls raise
        // OnEntityUpdated instead, so any later speed change reaches AIPath only through aiAction
        // or tankRemoveCharge.
        if(entity.iD.ID == ID && entity.isAI)
        {
            aiPath.speed = entity.moveSpeed.speed;
        }
    }

    void setAIInfo()
    {
        if (gameObject.GetEntity().isAI)
        {
            aiPath = GetComponent<AIPath>();
        }
        else
        {
            // Non-AI tanks lose both pathfinding components, so their movement does not go through
            // A*.
            Destroy(GetComponent<AIPath>());
            Destroy(GetComponent<Seeker>());
        }
    }

    /// <summary>
    /// Replacing any of the group's components (Tank, AI, AIActionType or AITarget) triggers this.
    /// The current actionType then decides the target and speed.
    /// </summary>
    void aiAction(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.ID == ID)
        {
            // escape, findBlood, findExp and gotoRandomPosition all set the target and speed the
            // same way. useSkill changes nothing and leaves the previous settings in place.
            if (entity.aIActionType.actionType == AIActionType.escape)
            {
                aiPath.target = entity.aITarget.targetT;
                aiPath.speed = entity.moveSpeed.speed;
            }
            else if (entity.aIActionType.actionType == AIActionType.findBlood)
            {
                aiPath.target = entity.aITarget.targetT;
                aiPath.speed = entity.moveSpeed.speed;
            }
            else if (entity.aIActionType.actionType == AIActionType.findExp)
            {
                aiPath.target = entity.aITarget.targetT;
                aiPath.speed = entity.moveSpeed.speed;
            }
            else if (entity.aIActionType.actionType == AIActionType.followAttack)
            {
                //设置了目标对象是一个空的transform所以这里还是要计算可能需要优化
                aiPath.target = entity.aITarget.targetT;

                // Distance is measured on the ground plane with y ignored. Within 4 units the tank
                // stops but keeps its target; for example, a tank at (0,0,0) and a target at
                // (3,5,2) are √13 ≈ 3.6 apart, so it stops.
                if(Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), 
                    new Vector3(entity.aITarget.targetT.position.x,
                    0, entity.aITarget.targetT.position.z)) <= 4)
                {
                    aiPath.speed = 0;
                }
                else
                {
                    aiPath.speed = entity.moveSpeed.speed;
                }
            }
            else if (entity.aIActionType.actionType == AIActionType.useSkill)
            {

            }
            else if (entity.aIActionType.actionType == AIActionType.gotoRandomPosition)
            {
                aiPath.target = entity.aITarget.targetT;
                aiPath.speed = entity.moveSpeed.speed;
            }
        }
    }

    /// <summary>
    /// 当坦克开始蓄力，停止移动
    /// </summary>
    public void tankAddCharge(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if(entity.iD.ID == ID)
        {
            if (entity.isAI)
            {
                //停止A*寻找
                aiPath.target = null;
                // Movement stays stopped until ChargeEffect is removed or a later aiAction event
                // resets the speed.
                aiPath.speed = 0;
            }

        }
    }

    /// <summary>
    /// 当坦克开始停止蓄力，开始移动
    /// </summary>
    public void tankRemoveCharge(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.ID == ID)
        {
            if (entity.isAI)
            {
                // The entity's own target transform is moved to the tank's current spot, so until
                // the next aiAction update sets a new goal, the AI resumes with its target where
                // it already stands.
                entity.aITarget.targetT.position = transform.position;
                //开始A*寻找
                aiPath.target = entity.aITarget.targetT;
                aiPath.speed = entity.moveSpeed.speed;
            }

        }
    }

}
