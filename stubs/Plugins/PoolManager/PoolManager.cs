// Stand-in for Path-o-logical Games' PoolManager (PoolManager.Pools, SpawnPool, PrefabPool): pools of instances
// of a prefab that are spawned (made active, reusing a despawned one first) and despawned (made inactive and
// kept under the pool's group), with the preload, limit and cull settings that the callers set.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public bool ContainsKey(string poolName) { return pools.ContainsKey(poolName); }

        // A missing pool answers null.
        public SpawnPool this[string poolName]
        {
            get { SpawnPool p; return pools.TryGetValue(poolName, out p) ? p : null; }
        }

        public SpawnPool Create(string poolName)
        {
            GameObject go = new GameObject(poolName + "Pool");
            SpawnPool pool = go.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            pools[poolName] = pool;
            return pool;
        }

        internal void Remove(SpawnPool pool)
        {
            if (pool.poolName != null && pools.TryGetValue(pool.poolName, out SpawnPool p) && p == (object)pool) pools.Remove(pool.poolName);
        }
    }

    public class PrefabsDict
    {
        internal readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

        public bool ContainsKey(string prefabName) { return prefabs.ContainsKey(prefabName); }
    }

    public class SpawnPool : MonoBehaviour
    {
        internal string poolName;
        public bool dontDestroyOnLoad
        {
            get { return keep; }
            set { keep = value; if (value) DontDestroyOnLoad(gameObject); }
        }
        public readonly PrefabsDict prefabs = new PrefabsDict();

        bool keep;
        readonly List<PrefabPool> prefabPools = new List<PrefabPool>();

        public Transform group { get { return transform; } }

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (prefabPool == null || prefabs.ContainsKey(prefabPool.prefab.name)) return;
            prefabPool.spawnPool = this;
            prefabPools.Add(prefabPool);
            prefabs.prefabs[prefabPool.prefab.name] = prefabPool.prefab;
            // Preloading makes all preloadAmount instances at once, and preloadTime and
            // preloadFrames are never read here, unlike PoolManager, which spreads the preload
            // over preloadFrames frames when preloadTime is set.
            for (int i = 0; i < prefabPool.preloadAmount; i++) prefabPool.Despawn(prefabPool.Make());
        }

        public Transform Spawn(string prefabName)
        {
            foreach (PrefabPool pool in prefabPools)
                if (pool.prefab.name == prefabName) return pool.Spawn();
            Debug.LogError("SpawnPool " + poolName + ": no prefab named " + prefabName);
            return null;
        }

        public void Despawn(Transform instance)
        {
            foreach (PrefabPool pool in prefabPools)
                if (pool.spawned.Contains(instance))
                {
                    pool.Despawn(instance);
                    return;
                }
            Debug.LogWarning("SpawnPool " + poolName + ": " + (instance ? instance.name : "null") + " was not spawned here");
        }

        void Update()
        {
            foreach (PrefabPool pool in prefabPools) pool.Cull(Time.deltaTime);
        }

        void OnDestroy() { PoolManager.Pools.Remove(this); }
    }

    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool preloadTime;
        public int preloadFrames = 2;
        public bool cullDespawned;
        public int cullAbove = 50;
        public int cullDelay = 60;
        public int cullMaxPerPass = 5;
        public bool limitInstances;
        public int limitAmount = 100;
        public bool limitFIFO;

        internal SpawnPool spawnPool;
        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();
        float sinceCull;

        public PrefabPool(Transform prefab) { this.prefab = prefab; }

        internal Transform Make()
        {
            Transform inst = Object.Instantiate(prefab.gameObject, spawnPool.group).transform;
            inst.name = prefab.name;
            return inst;
        }

        internal Transform Spawn()
        {
            despawned.RemoveAll(t => !t);
            spawned.RemoveAll(t => !t);
            Transform inst;
            if (despawned.Count > 0)
            {
                inst = despawned[0];
                despawned.RemoveAt(0);
            }
            else if (limitInstances && spawned.Count >= limitAmount)
            {
                if (!limitFIFO || spawned.Count == 0) return null;
                inst = spawned[0];
                spawned.RemoveAt(0);
            }
            else inst = Make();
            spawned.Add(inst);
            // No OnSpawned message reaches the instance here, unlike PoolManager, which calls
            // OnSpawned on the instance's scripts when it spawns.
            inst.gameObject.SetActive(true);
            return inst;
        }

        internal void Despawn(Transform inst)
        {
            spawned.Remove(inst);
            if (!despawned.Contains(inst)) despawned.Add(inst);
            inst.SetParent(spawnPool.group, false);
            // Likewise no OnDespawned message is sent here, unlike PoolManager, which calls
            // OnDespawned on the instance's scripts.
            inst.gameObject.SetActive(false);
            sinceCull = 0f;
        }

        // Destroys despawned instances beyond cullAbove, at most cullMaxPerPass each cullDelay seconds.
        internal void Cull(float dt)
        {
            if (!cullDespawned || despawned.Count <= cullAbove) return;
            sinceCull += dt;
            if (sinceCull < cullDelay) return;
            sinceCull = 0f;
            for (int i = 0; i < cullMaxPerPass && despawned.Count > cullAbove; i++)
            {
                Transform t = despawned[despawned.Count - 1];
                despawned.RemoveAt(despawned.Count - 1);
                if (t) Object.Destroy(t.gameObject);
            }
        }
    }
}
