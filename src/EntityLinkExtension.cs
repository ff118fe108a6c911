using UnityEngine;

/// <summary>
/// Ties a GameObject to its GameEntity through the EntityLink component on it.
/// </summary>
public static class EntityLinkExtension
{
    /// <summary>
    /// A pooled object that comes back is linked again: the EntityLink already on it is reused.
    /// </summary>
    public static void LinkEntity(this GameObject go, GameEntity e)
    {
        EntityLink link = go.GetComponent<EntityLink>();
        if (link == null)
        {
            link = go.AddComponent<EntityLink>();
        }
        link.entity = e;
    }

    /// <summary>
    /// Null when the object was never linked.
    /// </summary>
    public static GameEntity GetEntity(this GameObject go)
    {
        EntityLink link = go.GetComponent<EntityLink>();
        return link == null ? null : link.entity;
    }

    public static bool HasEntity(this GameObject go)
    {
        return go.GetEntity() != null;
    }
}
