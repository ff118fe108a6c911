/*
 * Moves every shell entity one step per frame. Plain shells, and shells with xuliFireShell whose
 * slot selects it, fly straight along the object's forward direction. Other such shells curve
 * toward TargetPos with a yaw offset that shrinks as they close in. The distance per frame is
 * CurrentSpeed divided by FPSCtrl.FPS, so speed is in units per second.
 */
using Entitas;
using UnityEngine;


public class VelocitySystem : IExecuteSystem
{
    private readonly GameContext gamectx;
    IGroup<GameEntity> group;

    public VelocitySystem(Contexts ctx)
    {
        this.gamectx = ctx.game;
        group = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.CurrentSpeed, GameMatcher.Position,
            GameMatcher.GameObject, GameMatcher.Shell, GameMatcher.TargetPos));
    }

    public void Execute()
    {
        foreach (GameEntity item in group.GetEntities())
        {
            if (item.hasxuliFireShell)
            {
                // count picks the pattern and nowValue the shell's slot in it. With 2, slot 1
                // curves left and slot 2 right. With 3, slot 1 flies straight, slot 2 left and
                // slot 3 right. A count of 0 or an unlisted slot leaves the shell unmoved this
                // frame.
                switch (item.xuliFireShell.count) //enemy or player
                {
                    case 0:
                        break;
                    case 1:
                        ShellLinePath(item);
                        break;
                    case 2:
                        switch (item.xuliFireShell.nowValue)
                        {
                            case 1:
                                ShellCirclePath(item, false, 50);
                                break;
                            case 2:
                                ShellCirclePath(item, true, 50);
                                break;
                        }

                        break;
                    case 3:
                        switch (item.xuliFireShell.nowValue)
                        {
                            case 1:
                                ShellLinePath(item);
                                break;
                            case 2:
                                ShellCirclePath(item, false, 50);
                                break;
                            case 3:
                                ShellCirclePath(item, true, 50);
                                break;
                        }

                        break;
                }
            }
            else
            {
                ShellLinePath(item);
            }
        }
    }

    private void ShellLinePath(GameEntity item)
    {
        // For example, speed 20 at 50 FPS moves the shell 0.4 units along the GameObject's forward
        // direction, not along the Rotation component.
        Vector3 selfPos = item.position.position;
        item.ReplacePosition(
            selfPos + item.gameObject.gameObject.transform.forward *
            (item.currentSpeed.currentSpeed * (1f / FPSCtrl.FPS)));
    }

    private void ShellCirclePath(GameEntity item, bool right, float angle)
    {
        // On the first curved frame only, the shell gains ShellUpShootRange 3. Its ShootRange, and
        // its TankLockDist too when isTankLock is set, grow by 3. The has-check stops later frames
        // from adding again.
        if (item.isTankLock)
        {
            if (!item.hasShellUpShootRange)
            {
                item.AddShellUpShootRange(3);
                item.ReplaceTankLockDist(item.tankLockDist.dist + item.shellUpShootRange.value);
                item.ReplaceShootRange(item.shootRange.shootRange + item.shellUpShootRange.value);
            }
        }
        else
        {
            if (!item.hasShellUpShootRange)
            {
                item.AddShellUpShootRange(3);
              
                item.ReplaceShootRange(item.shootRange.shootRange + item.shellUpShootRange.value);
            }
        }
        Vector3 selfPos = item.position.position;
        Vector3 target = item.targetPos.targetPos;
        // Facing the target and then zeroing pitch and roll gives a level heading that points
        // straight at it.
        item.gameObject.gameObject.transform.LookAt(target);
        Vector3 now = item.gameObject.gameObject.transform.rotation.eulerAngles;
        now = new Vector3(0, now.y, 0);
        item.ReplaceRotation(Quaternion.Euler(now));
        float value;
        if (right)
        {
            // The offset scales with the remaining distance over shellMaxDist, capped at 1. With
            // 10 left of a 20 maximum and an angle of 50, it is 25 degrees: positive to the right,
            // negative to the left, and 0 at the target.
            value = (Mathf.Min(1, Vector3.Distance(selfPos, target) / item.shellMaxDist.dist)) * angle;
        }
        else
        {
            value = -(Mathf.Min(1, Vector3.Distance(selfPos, target) / item.shellMaxDist.dist)) * angle;
           
        }
        item.ReplaceRotation(item.rotation.rotation *
                              Quaternion.Euler(0f, Mathf.Clamp(value, -angle, angle), 0f));
        // ShellCtrl copies each Rotation onto the shell's transform as it is replaced, so the step
        // along transform.forward carries the yaw offset.
        item.ReplacePosition(
            selfPos + item.gameObject.gameObject.transform.forward *
            (item.currentSpeed.currentSpeed * (1f / FPSCtrl.FPS)));
    }
}
