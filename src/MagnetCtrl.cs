/*
 * Sizes a magnet's trigger sphere and keeps it on its tank: both group listeners act only on
 * entities whose ID matches this object's ID, one taking the range from PropValue, the other
 * copying the tank's position on each update.
 */
using UnityEngine;
using System.Collections;
using Entitas;
using Entitas.Unity;

public class MagnetCtrl : MonoBehaviour 
{

	public SphereCollider sphereCollider;
	public int ID;
	public float range;

	void Start () 
	{
	
	}
	
	void Update () {
	
	}

	void OnEnable()
	{
		Contexts.sharedInstance.game.GetGroup (GameMatcher.AllOf(GameMatcher.MagnetGo,GameMatcher.PropValue)).OnEntityAdded += setRange;
		Contexts.sharedInstance.game.GetGroup (GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.Position)).OnEntityUpdated += move;
        Show();
	}

	void OnDisable()
    {
        Hide();
		Contexts.sharedInstance.game.GetGroup (GameMatcher.AllOf(GameMatcher.MagnetGo,GameMatcher.PropValue)).OnEntityAdded -= setRange;
		Contexts.sharedInstance.game.GetGroup (GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.Position)).OnEntityUpdated -= move;
	}

	void OnDestroy()
	{
	}

	private void Show()
	{
		StartCoroutine("ShowRotine");
	}

	/// <summary>
	/// Waits until a range has arrived, then eases the radius toward it each frame; radius 0 to
	/// range 10 with lerpValue 1 gives 1, 1.9, 2.71.
	/// </summary>
	IEnumerator ShowRotine()
	{
		yield return null;
        while (range == 0)
        {
            yield return null;
        }
        while (sphereCollider.radius < range)
        {
            sphereCollider.radius = Mathf.Lerp(sphereCollider.radius, range, 0.1f*FPSCtrl.lerpValue);
            yield return null;
        }
	}

    

	private void Hide()
	{
        // Collapsing to 0 makes the next enable grow the sphere from nothing.
        sphereCollider.radius = 0;
	}


	void setRange(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
	{
		if (entity.iD.ID == ID)
		{
			range = entity.propValue.value;
		}
	}

	void move(IGroup<GameEntity> group,GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
	{
		if (entity.iD.ID == ID) 
		{
            transform.position = entity.position.position;
        }
	}
}
