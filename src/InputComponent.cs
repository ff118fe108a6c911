/*
 * Declares input-context components: flags for props, blood, experience, magnet and the prop
 * models, plus a count and an enter-new-map bool. The Unique flags each give one entity reachable
 * straight from the context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;


/// <summary>
/// Without Unique, many entities can carry this flag at once.
/// </summary>
[Input] public class PorpInputComponent : IComponent
{
}

[Input, Unique]
public class BloodInputComponent : IComponent
{

}

[Input, Unique]
public class ExpInputComponent : IComponent
{

}

[Input, Unique]
public class MExpInputComponent : IComponent
{

}

[Input, Unique]
public class MagnetInputComponent : IComponent
{

}
/// <summary>
/// InputCount and InputEnterNewMap hold data and are not unique, so any number of entities may
/// carry them.
/// </summary>
[Input]
public class InputCountComponent:IComponent
{
    public int value;
}


[Input]
public class InputEnterNewMapComponent : IComponent
{
    public bool value;
}

[Input, Unique]
public class HealthPropModleInputComponent : IComponent
{

}

[Input, Unique]
public class GrassPropModleInputComponent : IComponent
{

}

[Input, Unique]
public class MinePropModleInputComponent : IComponent
{

}

[Input, Unique]
public class BramblesPropModleInputComponent : IComponent
{

}

[Input, Unique]
public class MoreAttackPropModleInputComponent : IComponent
{

}
