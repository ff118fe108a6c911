using Entitas;

/// <summary>
/// Flags the input entity UpSkillCtrl sends when the player picks an upgrade.
/// </summary>
[Input]
public class UpSkillComponent : IComponent
{
}

/// <summary>
/// The upgrade picked: the player's level, the tank's ID and the skill type.
/// </summary>
[Input]
public class SkillComponent : IComponent
{
    public int level;
    public int id;
    public SkillType skillType;
}
