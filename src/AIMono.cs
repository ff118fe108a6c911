/*
 * Drives the Entitas entity tied to this GameObject by writing its speed, rotation and fire
 * components rather than moving the transform itself. Start caches the shared contexts and starts
 * shooting, which flips the entity's isFire flag every 3 to 5 seconds. newPoint is a wander loop:
 * it heads for targetPoint and, within 0.75 units of it, stops the entity, waits, then picks a
 * random point on the ground plane that a raycast shows is unobstructed. newPoint finds its entity
 * only by the ID given to setID, while shooting uses the entity linked to the GameObject.
 */
using System;
using UnityEngine;
using Entitas;
using System.Collections;
using System.Collections.Generic;

public class AIMono:MonoBehaviour {
    /// <summary>
    /// With isMoving true and targetPoint at the origin, the first leg heads toward the world
    /// origin.
    /// </summary>
    private bool isMoving = true;
    private bool hasNextPoint = false;
    private Vector3 targetPoint = Vector3.zero;
    private Contexts ctx;
    private IGroup<GameEntity> group;

    /// <summary>
    /// Compared with e.iD.ID in newPoint; it stays 0 until setID is called.
    /// </summary>
    private int id;
    private RaycastHit hit;
    private void Start()
    {
        ctx = Contexts.sharedInstance;
        group = ctx.game.GetGroup(GameMatcher.AI);
        StartCoroutine(shooting());
    }

    private void Update()
    {
       
    }

    public void setID(int id)
    {
        this.id = id;
    }

 
    private IEnumerator newPoint()
    {
        yield return null;
        while (true)
        {
            yield return null;
            if (isMoving)
            {
                if (Vector3.Distance(targetPoint, transform.position) < 0.75f)
                {
                    hasNextPoint = false;
                    isMoving = false;

                    foreach (var e in ctx.game.GetGroup(GameMatcher.AI).GetEntities())
                    {
                        if(e.iD.ID == id)
                        {
                            e.ReplaceCurrentSpeed(0f);
                        }
                    }
                    yield return new WaitForSeconds(UnityEngine.Random.Range(2, 3));
                    // Draws integer x and z coordinates from -30 to 29 until a ray from the
                    // current position toward the target, cut off at the distance between them,
                    // hits nothing, so the new leg has a clear straight path. Each attempt first
                    // yields one frame.
                    do
                    {
                        yield return null;
                        Vector2 vec2 = UnityEngine.Random.insideUnitCircle;
                        targetPoint = new Vector3(UnityEngine.Random.Range(-30, 30), 0, UnityEngine.Random.Range(-30, 30));
                    } while (Physics.Raycast(transform.position, targetPoint - transform.position, out hit, Vector3.Distance(targetPoint, transform.position)));

                    hasNextPoint = true;
                    isMoving = true;
                    
                }
                else if (isMoving)
                {
                    // While still travelling, speed 1 and a facing toward the target are rewritten
                    // every frame, so the heading keeps tracking the target as the entity moves.
                    foreach (var e in ctx.game.GetGroup(GameMatcher.AI).GetEntities())
                    {
                        if (e.iD.ID == id)
                        {
                            e.ReplaceCurrentSpeed(1.0f);
                            e.ReplaceRotation(Quaternion.LookRotation((targetPoint - transform.position).normalized));
                        }
                    }

                }
            }
        }
    }

    private IEnumerator shooting()
    {
        while (true)
        {
            yield return null;
            // The float overload of Random.Range is used, so each wait can be any length from 3 to
            // 5 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(3f,5f));
            // Skips the toggle when no entity is linked to this GameObject.
            if (gameObject.HasEntity())
            {
                if (gameObject.GetEntity().isFire)
                {
                    gameObject.GetEntity().isFire = false;
                }
                else
                {
                    gameObject.GetEntity().isFire = true;
                }
            }
            
        }
    }
}
