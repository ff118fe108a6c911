/*
 * Game-context Entitas components that hold one tank's identity, progress and combat stats, each
 * as a single field that generated code reads and writes through Replace calls. Level-ups change
 * Level, Exp, Health and Attack through UpLevelSystem, and picked upgrades scale or switch most of
 * the rest through UpSkillSystem.upSkill.
 */
using Entitas;

[Game]
public class IDComponent : IComponent
{
    /// <summary>
    /// UpSkillSystem matches this against a picked upgrade's id, and TankNameCtrl matches it
    /// against its label's id.
    /// </summary>
    public int ID;
}

[Game]
public class NameComponent : IComponent
{
    public string name;
}

[Game]
public class TankSkinIDComponent : IComponent
{
    public string tankSkinID;
}

[Game]
public class LevelComponent : IComponent
{
    public int Level;
}

[Game]
public class ExpComponent : IComponent
{
    /// <summary>
    /// UpLevelSystem stores the current level's threshold here: at level 2, with LogicData Exp rows
    /// of 50 and 80, it becomes 100 + 50 + 80 = 230.
    /// </summary>
    public int Exp;
}

[Game]
public class CurrentExpComponent : IComponent
{
    public int value;
}

[Game]
public class HealthComponent : IComponent
{
    public float Health;
}

[Game]
public class CurrentHealthComponent : IComponent
{
    public float currentHealth;
}

[Game]
public class CurrentHealthToFullComponent : IComponent
{
    public bool value;
}

[Game]
public class AttackComponent : IComponent
{
    public float attack;
}

[Game]
public class AttackRangeComponent : IComponent
{
    public float attackRange;
}

[Game]
public class AttackSpeedComponent : IComponent
{
    public float attackSpeed;
}

[Game]
public class AttenuationCoefficientComponent : IComponent
{
    public float attenuationCoefficient;
}

[Game]
public class BagCountComponent : IComponent
{
    /// <summary>
    /// A BagCount upgrade raises this by one each time it is picked.
    /// </summary>
    public int bagCount;
}

[Game]
public class CritComponent : IComponent
{
    public float crit;
}

[Game]
public class ElasticComponent : IComponent
{
    public bool elastic;
}

[Game]
public class ThroughComponent : IComponent
{
    /// <summary>
    /// UpSkillSystem only ever switches this and elastic on.
    /// </summary>
    public bool through;
}

[Game]
public class MoveSpeedComponent : IComponent
{
    public float speed;
}

[Game]
public class ShellSpeedComponent : IComponent
{
    public float shellSpeed;
}

[Game]
public class ShootRangeComponent : IComponent
{
    public float shootRange;
}
