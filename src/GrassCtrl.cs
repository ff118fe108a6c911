/*
 * Marks tanks inside this grass patch by writing its id into their InGrass component, and 0 when
 * they leave. Stay rewrites the id, so a tank that leaves one overlapping patch while still inside
 * another keeps the right id. In grass-model mode the box collider is enabled on enable, reset on
 * disable, and moved to targetPos when a matching grass entity updates.
 */
using UnityEngine;
using Entitas;
using Entitas.Unity;

public class GrassCtrl : MonoBehaviour
{
	IGroup<GameEntity> grassGroup;
	public int id;
    public Vector3 colliderCenter = Vector3.zero;
    public Vector3 targetPos = Vector3.zero;
    public BoxCollider boxCollider;

    public bool isGrassModle;

    public void SetId (int id)
    {
        this.id = id;

    }

	void updateCollider(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
	{
		// Acts only when the updated entity's inGrass id is this patch's id and its holdOnTime is
		// under 5.
		if (isGrassModle && gameObject.HasEntity () && entity.inGrass.id == id && entity.holdOnTime.value < 5) 
		{
			boxCollider.center = targetPos;
		}
	}

	void OnEnable()
	{
        if (isGrassModle) 
        {
            boxCollider.enabled = true;
            if (boxCollider.center != colliderCenter) 
            {
                boxCollider.center = colliderCenter;
            }
        }
        
        grassGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.GrassP, GameMatcher.GameObject, GameMatcher.HoldOnTime));
        grassGroup.OnEntityUpdated += updateCollider;
		
	}

	void OnDisable()
	{
		// Removes the handler added in OnEnable, so a disabled patch stops moving its collider.
		grassGroup.OnEntityUpdated -= updateCollider;
        if (isGrassModle) 
        {
            boxCollider.enabled = false;
            boxCollider.center = colliderCenter;
        }
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.layer == LayerCtrl.instance.TankLayer) 
		{
			if (col.gameObject.GetEntity () != null) 
			{
				if (col.gameObject.GetEntity ().hasInGrass) 
				{
					col.gameObject.GetEntity ().ReplaceInGrass (id);
				}
			}
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.layer == LayerCtrl.instance.TankLayer) 
		{
			if (col.gameObject.GetEntity () != null) 
			{
				if (col.gameObject.GetEntity ().hasInGrass) 
				{
					col.gameObject.GetEntity ().ReplaceInGrass (0);
				}
			}
		}
	}

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.layer == LayerCtrl.instance.TankLayer) 
		{
			if (col.gameObject.GetEntity () != null)
			{
				if (col.gameObject.GetEntity ().hasInGrass) 
				{
					if (col.gameObject.GetEntity ().inGrass.id != id) {
						col.gameObject.GetEntity ().ReplaceInGrass (id);
					}
				}
			}
		}
	}
}
