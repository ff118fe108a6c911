/*
 * Marks the unique input entity that holds the fire button's state.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using UnityEngine.UI;
[Input, Unique]
public class FireButtonComponent : IComponent
{

}
