/*
 * Declares the unique joystick-move flag and a 2D direction component.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using UnityEngine.UI;
[Input,Unique]
public class JoystickInputMoveComponent:IComponent
{
}

[Input]
public class JoyStickDirection : IComponent
{
    public Vector2 direction;
}
