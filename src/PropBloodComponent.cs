/*
 * Field-less game component; Entitas turns it into the isPropBlood flag that marks blood pickups.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class PropBloodComponent : IComponent { }
