/*
 * Flag components that mark prop entities by kind; the creation systems set them and query groups
 * by them to enforce each maximum count. HaveWhichPropType stores a PropsModleType.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]	
public class IsGrassPropSkillComponent:IComponent
{
}

[Game]
public class IsHealthPropSkillComponent:IComponent
{
}

[Game]
public class IsBramblesPropSkillComponent:IComponent
{
}

[Game]
public class IsMoreAttackPropSkillComponent:IComponent
{
}

[Game]
public class IsMinePropSkillComponent:IComponent
{
}

[Game]
public class HaveWhichPropTypeComponent:IComponent
{
	public PropsModleType propsType;
}
