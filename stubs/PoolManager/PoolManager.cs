// Stand-in for PoolManager (PathologicalGames): named pools that spawn, despawn and reuse copies of prefabs.
using System.Collections.Generic;
using StandIn;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();

        static PoolManager()
        {
            Host.Cleared += Pools.pools.Clear;
        }
    }

    public sealed class SpawnPoolsDict
    {
        internal readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        internal SpawnPoolsDict()
        {
        }

        public SpawnPool this[string key]
        {
            get { return pools[key]; }
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;

        private readonly List<KeyValuePair<Transform, Transform>> copies = new List<KeyValuePair<Transform, Transform>>();
        private readonly HashSet<Transform> spawned = new HashSet<Transform>();

        private void Awake()
        {
            PoolManager.Pools.pools[string.IsNullOrEmpty(poolName) ? gameObject.name : poolName] = this;
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Transform instance = copies.Find(c => ReferenceEquals(c.Key, prefab) && c.Value != null && !spawned.Contains(c.Value)).Value;
            if (instance == null)
            {
                instance = Instantiate(prefab, pos, rot);
                instance.parent = transform;
                copies.Add(new KeyValuePair<Transform, Transform>(prefab, instance));
            }
            instance.position = pos;
            instance.rotation = rot;
            spawned.Add(instance);
            instance.gameObject.SetActive(true);
            return instance;
        }

        public bool IsSpawned(Transform instance)
        {
            return spawned.Contains(instance);
        }

        public void Despawn(Transform instance)
        {
            if (spawned.Remove(instance))
            {
                instance.gameObject.SetActive(false);
            }
        }
    }
}
