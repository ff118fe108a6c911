/*
 * Charging holds a dash speed and remaining distance; ChargingSkill is a bare tag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class ChargingComponent : IComponent
{
    public float speed;
    public float dist;
}


[Game]
public class ChargingSkillComponent : IComponent
{
   
}
