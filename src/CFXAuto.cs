/*
 * On each enable it plays every particle system in the hierarchy, then every 0.5 s checks whether
 * this object's system, children included, is still alive; once it is not, it despawns the object
 * to pool "p", or marks its linked entity destroyed, and stops checking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFXAuto : MonoBehaviour {

    // Use this for initialization

    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    void OnEnable()
    {
        StartCoroutine(waitCheckAlive());

        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem particle in particles)
        {
            particle.Play();
        }
    }

    IEnumerator waitCheckAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (!GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (!gameObject.HasEntity())
                {
                    PathologicalGames.PoolManager.Pools["p"].Despawn(transform);
                }
                else if (gameObject.HasEntity())
                {
                    GameEntity entity = gameObject.GetEntity();
                    entity.isDestroy = true;
                }
                break;
            }
        }
    }
}
