/*
 * Game component holding one float value for a pickup, such as its amount or magnet range.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class PropValueComponent :IComponent
{
	public float value;
}
