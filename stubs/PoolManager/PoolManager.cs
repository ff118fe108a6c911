// Stands in for Path-o-logical's PoolManager: PoolManager.Pools and SpawnPool (working replacement).
// A scene holds a SpawnPool component whose poolName ("p") registers it in PoolManager.Pools when it wakes.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        readonly Dictionary<GameObject, List<Transform>> instances = new Dictionary<GameObject, List<Transform>>();

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            if (PoolManager.Pools.ContainsKey(poolName) && PoolManager.Pools[poolName] == this) PoolManager.Pools.Remove(poolName);
        }

        // Reuses a despawned instance of the prefab if there is one (it wakes again with OnEnable), else makes a new one.
        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            List<Transform> list;
            if (!instances.TryGetValue(prefab, out list)) instances[prefab] = list = new List<Transform>();
            list.RemoveAll(t => t == null);
            foreach (Transform t in list)
            {
                if (t.gameObject.activeSelf) continue;
                t.position = pos;
                t.rotation = rot;
                t.gameObject.SetActive(true);
                return t;
            }
            Transform inst = Instantiate(prefab, pos, rot).transform;
            inst.SetParent(transform);
            list.Add(inst);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
        }
    }
}
