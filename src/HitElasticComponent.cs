/*
 * Collider pairing with damage, plus the flag set on elastic scene-layer hits.
 */
using Entitas;
using UnityEngine;

[Game]
public class HitColliderComponent : IComponent
{
    public GameEntity myentity;
    public GameEntity otherentity;
    public float hurtValue;
}

[Game]
public class HitElasticComponent : IComponent
{

}
