/*
 * Lets a scene object carry a reference to its GameEntity.
 */
using UnityEngine;

public class EntityLink : MonoBehaviour {
    public GameEntity entity;
}
