/*
 * Data-free tag component for game entities, used only as a flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class ForceShootSkillComponent : IComponent
{
   
}
