// Stands in for EasyTouch Controls' ETCJoystick and ETCInput (plain stand-in: an on-screen joystick fed by the host
// through ETCInput.SetJoystick; a scene's ETCJoystick registers under its object's name when it wakes).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
    public enum JoystickArea { Left, Right }

    public class OnMoveHandler : UnityEvent<Vector2> { }
    public class OnMoveEndHandler : UnityEvent { }

    public JoystickArea joystickArea;
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();

    internal Vector2 axis;
    bool moving;

    void Awake()
    {
        ETCInput.joysticks[gameObject.name] = this;
    }

    void OnDestroy()
    {
        ETCJoystick j;
        if (ETCInput.joysticks.TryGetValue(gameObject.name, out j) && j == this) ETCInput.joysticks.Remove(gameObject.name);
    }

    // Held away from the centre: onMove every frame; back at the centre: onMoveEnd once.
    void Update()
    {
        if (axis != Vector2.zero)
        {
            moving = true;
            onMove.Invoke(axis);
        }
        else if (moving)
        {
            moving = false;
            onMoveEnd.Invoke();
        }
    }
}

public class ETCInput
{
    internal static readonly Dictionary<string, ETCJoystick> joysticks = new Dictionary<string, ETCJoystick>();

    public static ETCJoystick GetControlJoystick(string ctrlName)
    {
        ETCJoystick j;
        return joysticks.TryGetValue(ctrlName, out j) ? j : null;
    }

    // Host hook (the example's "stick X Y"): holds the named joystick at axis (each -1..1); Vector2.zero releases it.
    // Without such a joystick on screen nothing happens.
    public static void SetJoystick(string ctrlName, Vector2 axis)
    {
        ETCJoystick j = GetControlJoystick(ctrlName);
        if (j != null) j.axis = axis;
    }
}
