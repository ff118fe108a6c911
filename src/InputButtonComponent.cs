/*
 * Declares input-context components: unique flag entities for the W, S, A and D keys, a non-unique
 * fire flag, and data for press state, cooldown ticks and level.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public class InputComponent
{
    
}

[Input, Unique] public class InputW : IComponent { }
[Input, Unique] public class InputS : IComponent { }
[Input, Unique] public class InputA : IComponent { }
[Input, Unique] public class InputD : IComponent { }
[Input] public class InputFire : IComponent { }

[Input] public class PutDownOn:IComponent
{
    public bool isTrue;
}

[Input] public class CoolDown:IComponent
{
    public int tick;
}
[Input] public class Level:IComponent
{
    public int level;
}
