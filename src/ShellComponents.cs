/*
 * Entitas Game-context components for shells: Shell is an empty marker, and each other component
 * holds one or two values (a type, distances and ranges, a level per shell kind, DaoDan attack
 * figures, start and target positions, a velocity) that systems read and replace.
 */
using Entitas;
using UnityEngine;

/// <summary>
/// As an empty component, Shell acts as a flag, so Entitas generates an isShell property for it
/// instead of Add and Replace methods.
/// </summary>
[Game]
public class ShellComponent : IComponent
{
}

[Game]
public class ShellTypeComponent : IComponent
{
    public ShellTypeEnum shelltype;
}

[Game]
public class ShellMaxDistComponent : IComponent
{
    public float dist;
}

[Game]
public class ShellUpShootRangeComponent : IComponent
{
    public float value;
}

[Game]
public class Shell_PaoDanLevelComponent : IComponent
{
    public PaoDanLevel level;
}

[Game]
public class Shell_DaoDanLevelComponent : IComponent
{
    public DaoDanLevel level;
}

[Game]
public class Shell_SanDanLevelComponent : IComponent
{
    public SanDanLevel level;
}

[Game]
public class DaoDanAttackComponent : IComponent
{
    public float value;
}

[Game]
public class DaoDanCritComponent : IComponent
{
    public float value;
}

[Game]
public class DaoDan_AttackRangeComponet : IComponent
{
    public float value;
}

[Game]
public class TargetPosComponent : IComponent
{
    public Vector3 startPos;
    public Vector3 targetPos;
}

[Game]
public class VelocityComponent : IComponent
{
    public Vector3 value;
}
