/*
 * Data-only Entitas components for the Game context: a tag marking an AI tank, its current action
 * type, its tuning values with paired current and limit timers such as currentFollowTime and
 * followTime, and the Transform it targets. Systems read and replace them; none holds logic.
 */
using Entitas;
using UnityEngine;

[Game]
public class AI : IComponent
{
}

[Game]
public class AIActionTypeComponent : IComponent
{
    public AIActionType actionType;
}

[Game]
public class AIConfigureComponent : IComponent
{
    public int tick;
    public int currentTick;
    public string level;
    public float area;
    public float currentFollowTime;
    public float followTime;
    public float bloodValue;
    public float escapeDistance;
    public bool findExp;
    public bool useSkill;
    public float currentDelayedLockTime;
    public float delayedLockTime;
    public int lockTargetID;
    public float currentDEscapeTime;
    public float dEscapeTime;
    public int escapeID;
    public float currentDFollowTime;
    public float dFollowTime;
    public int followID;
    public float hurt;
}

[Game]
public class AITargetComponent : IComponent
{
    public Transform targetT;
}
