/*
 * Game-context components: a camera tag, its distance, and a position change value.
 */
using Entitas;

[Game]
public class CameraComponent : IComponent
{
}

[Game]
public class CameraDistance : IComponent
{
    public float value;
}

[Game]
public class CameraPositionChangeValue : IComponent
{
    public float changeValue;
}
