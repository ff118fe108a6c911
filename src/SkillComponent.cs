/*
 * Skill components: input-side tags for skill kinds and a unique skill button, input data matched
 * to tanks, and game-side skill state and effect tags.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input, Unique]
public class SkillButtonComponent :IComponent
{
}

[Input]
public class InputSkill :IComponent
{

}

[Input]
public class InputSpeedUpSkill : IComponent
{

}

[Input]
public class InputShieldSkill : IComponent
{

}

[Input]
public class InputChargeSkill :IComponent
{

}

[Input]
public class InputxuliFire : IComponent
{

}

[Input]
public class InputID : IComponent
{
    /// <summary>
    /// Compared with a tank's iD.ID to pair the input with its tank.
    /// </summary>
    public int id;
}

[Input]
public class xuliTime : IComponent
{
    /// <summary>
    /// AixuliFireSystem compares this with the AI tank's frame threshold.
    /// </summary>
    public int time;
    public int nextShell;
}


[Game]
public class SkillPutDownComponent : IComponent
{
    public SkillPutDownType skillPutDowntype;
}

[Game]
public class XuliFireEffectComponent : IComponent
{

}

[Game]
public class ChargeEffectComponent : IComponent
{

}

[Game]
public class SpeedUpEffectComponent : IComponent
{

}

[Game]
public class ShielEffectComponent : IComponent
{

}




[Game]
public class SkillTypeComponent : IComponent
{
    public SkillTypeEnum skill;
}
