/*
 * Creates and fills PathologicalGames spawn pools from prefabs loaded through Resources.
 * CreateSpawnPool gets or builds a pool by name. The Get*Prefab methods load path/name and wrap
 * the asset in a PrefabPool with preload, culling and instance-limit settings, returning null when
 * the asset is missing. CachePrefabObjectWithPool then registers that PrefabPool with a pool or,
 * if the name is already registered, spawns and despawns one instance. WriteSpwanWhenDestroy hands
 * an object back to the shared CommonCache pool instead of destroying it.
 */
using PathologicalGames;
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Common.CachePool
{
    public class CachePoolHelper : MonoBehaviour
    {
        /// <summary>
        /// Name of the shared pool that WriteSpwanWhenDestroy returns objects to.
        /// </summary>
        public static string PoolName = "CommonCache";

        public static SpawnPool CreateSpawnPool(string name, string gameObjectName)
        {
            SpawnPool spawnPool = null;
            // An existing pool is returned unchanged, so gameObjectName and the settings below
            // apply only when the pool is first created.
            if (!PoolManager.Pools.ContainsKey(name))
            {
                spawnPool = PoolManager.Pools.Create(name);
                spawnPool.name = gameObjectName;
                // Keeps the pool and its cached instances alive across scene loads.
                spawnPool.dontDestroyOnLoad = true;
                spawnPool.group.localPosition = Vector3.zero;
                spawnPool.group.localScale = Vector3.one;
                spawnPool.group.localRotation = Quaternion.identity;
            }
            else
            {
                spawnPool = PoolManager.Pools[name];
            }

            return spawnPool;
        }

        /// <summary>
        /// Parks a model in the shared CommonCache pool: the model is parented under that pool's
        /// transform and then despawned there, so it can be spawned again later.
        /// </summary>
        public static void WriteSpwanWhenDestroy(GameObject heroModel)
        {
            if (PoolManager.Pools[PoolName] != null)
            {
                heroModel.transform.parent = PoolManager.Pools[PoolName].transform;
                PoolManager.Pools[PoolName].Despawn(heroModel.transform);
            }
        }

        public static void CachePrefabObjectWithPool(SpawnPool spawnPool, PrefabPool prefab, string name)
        {
            if (prefab != null)
            {
                // The key is the name argument, which must equal the prefab's own name, because
                // the pool keys its prefabs by that name.
                if (!spawnPool.prefabs.ContainsKey(name))
                {
                    // Registering a PrefabPool preloads preloadAmount instances, which is one for
                    // the pools built by the Get*Prefab methods.
                    spawnPool.CreatePrefabPool(prefab);
                }
                else
                {
                    // The prefab is already registered: spawning and then despawning straight away
                    // leaves at least one idle instance ready.
                    var tempTrans = spawnPool.Spawn(name);
                    spawnPool.Despawn(tempTrans);
                }
            }
        }

        public static void CachePrefabObjectWithPool(SpawnPool spawnPool, PrefabPool prefab)
        {
            {
                if (prefab != null)
                {
                    XTool.XDebug.Log("name:" + prefab.prefab.name);

                    // Works like the overload above, but takes the key from the prefab's own name
                    // and logs that name.
                    if (!spawnPool.prefabs.ContainsKey(prefab.prefab.name))
                    {
                        spawnPool.CreatePrefabPool(prefab);
                    }
                    else
                    {
                        var tempTrans = spawnPool.Spawn(prefab.prefab.name);
                        spawnPool.Despawn(tempTrans);
                    }
                }
            }
        }

        public static PrefabPool GetAudioPrefab(string name, string path)
        {
            Transform trans = null;
            string tempPath = path + "/" + name;
            trans = LoadAssetPrefab<Transform>(tempPath);

            PrefabPool prefab = null;
            if (trans != null)
            {
                // Resets rotation and scale on the loaded asset itself, so every instance spawns
                // unrotated at unit scale.
                trans.localRotation = Quaternion.Euler(Vector3.zero);
                trans.localScale = Vector3.one;
                prefab = new PrefabPool(trans);

                //自动
                //生成
                prefab.preloadAmount = 1; // 初始化数量
                prefab.preloadTime = false;  // 是否充分利用每帧时间生成预载物体。当为true时使用preloadFrames属性。
                prefab.preloadFrames = 1;  // 生成时花费的帧数.
                //删除
                prefab.cullDespawned = true;  // 如果为ture,当没有激活的物体时，删除多余的物体。
                // Cull settings: when more than 1 instance is idle, up to 2 are destroyed every 10
                // seconds. For example, 5 idle instances drop to 3 and then to 1 after two passes.
                prefab.cullAbove = 1;  // 闲置物体的阀值——当缓冲池里的闲置物体超过此数时会开始删除一定数量的物体（下面的物体）
                prefab.cullDelay = 10;  // 删除闲置物体之间的延时，每隔多少秒删除一些物体，单位为秒.
                prefab.cullMaxPerPass = 2;  // 删除的数量
                //限制    
                prefab.limitInstances = true;  // （勾选） 是否限制实例化的数量
                // At most 10 instances exist. With limitFIFO, an 11th spawn reuses the oldest
                // active instance instead of failing.
                prefab.limitAmount = 10;   // 限制的最大数量
                prefab.limitFIFO = true;  // 先进先出的队列。如果勾选，超过最大数量后，将删除最先spawn的那些物体
            }

            return prefab;
        }

        /// <summary> 获取技能预设物体 </summary>
        /// <param name="name"> 技能名字 </param>
        /// <param name="path"> 路径 </param>
        /// <returns> Prefab </returns>
        public static PrefabPool GetSkillPrefab(string name, string path)
        {
            Transform trans = null;
            string tempPath = path + "/" + name;
            trans = LoadAssetPrefab<Transform>(tempPath);
            if (trans != null)
            {
                // Creates a throwaway instance far off at (3000, 3000, 0) and destroys it 0.2
                // seconds later. This instance is separate from the PrefabPool built below.
                var instance = UnityEngine.Object.Instantiate(trans.gameObject, new Vector3(3000, 3000, 0), Quaternion.identity) as GameObject;
                UnityEngine.Object.Destroy(instance,0.2f);
            }
            PrefabPool prefab = null;

            if (trans != null)
            {
                trans.localRotation = Quaternion.Euler(Vector3.zero);
                trans.localScale = Vector3.one;
                prefab = new PrefabPool(trans);

                //自动
                //生成
                prefab.preloadAmount = 1; // 初始化数量
                prefab.preloadTime = false;  // 是否充分利用每帧时间生成预载物体。当为true时使用preloadFrames属性。
                prefab.preloadFrames = 1;  // 生成时花费的帧数.
                //删除
                prefab.cullDespawned = true;  // 如果为ture,当没有激活的物体时，删除多余的物体。
                prefab.cullAbove = 1;  // 闲置物体的阀值——当缓冲池里的闲置物体超过此数时会开始删除一定数量的物体（下面的物体）
                prefab.cullDelay = 10;  // 删除闲置物体之间的延时，每隔多少秒删除一些物体，单位为秒.
                prefab.cullMaxPerPass = 2;  // 删除的数量
                //限制    
                prefab.limitInstances = true;  // （勾选） 是否限制实例化的数量
                // Skills allow 45 instances, against 10 for audio. The other settings match
                // GetAudioPrefab.
                prefab.limitAmount = 45;    // 限制的最大数量
                prefab.limitFIFO = true;   // 先进先出的队列。如果勾选，超过最大数量后，将删除最先spawn的那些物体

            }

            return prefab;
        }

        /// <summary>
        /// 获取武器预设物体
        /// </summary>
        /// <param name="name"> 武器名字 </param>
        /// <param name="path"> 路径 </param>
        public static PrefabPool GetWeaponPrefab(string name, string path)
        {
            Transform trans = null;
            string tempPath = path + "/" + name;

            trans = LoadAssetPrefab<Transform>(tempPath);


            if (trans != null)
            {
                var instance = UnityEngine.Object.Instantiate(trans.gameObject, new Vector3(3000, 3000, 0), Quaternion.identity) as GameObject;
                UnityEngine.Object.Destroy(instance, 0.2f);
            }

            PrefabPool prefab = null;
            if (trans != null)
            {
                trans.localRotation = Quaternion.Euler(Vector3.zero);
                trans.localScale = Vector3.one;
                prefab = new PrefabPool(trans);

                //自动
                //生成
                prefab.preloadAmount = 1; // 初始化数量
                prefab.preloadTime = false;  // 是否充分利用每帧时间生成预载物体。当为true时使用preloadFrames属性。
                prefab.preloadFrames = 1;  // 生成时花费的帧数.
                //删除
                prefab.cullDespawned = true;  // 如果为ture,当没有激活的物体时，删除多余的物体。
                prefab.cullAbove = 1;  // 闲置物体的阀值——当缓冲池里的闲置物体超过此数时会开始删除一定数量的物体（下面的物体）
                prefab.cullDelay = 30;  // 删除闲置物体之间的延时，每隔多少秒删除一些物体，单位为秒.
                prefab.cullMaxPerPass = 2;  // 删除的数量
                //限制    
                prefab.limitInstances = true;  // （勾选） 是否限制实例化的数量
                prefab.limitAmount = 30;   // 限制的最大数量
                prefab.limitFIFO = true;  // 先进先出的队列。如果勾选，超过最大数量后，将删除最先spawn的那些物体
            }
            return prefab;
        }

        /// <summary>
        /// 专门加载Asset
        /// </summary>
        /// <typeparam name="T"> 类型 </typeparam>
        /// <param name="path"> 路径 不包括拓展名 </param>

        public static T LoadAssetPrefab<T>(string path) where T : Object
        {

            // Resources.Load takes paths without an extension, so any extension is stripped first,
            // e.g. Audio/Hit.prefab becomes Audio/Hit. The result is null when nothing is found at
            // that path.
            string ext = Path.GetExtension(path);

            // 如果有拓展名，去除后加载
            if (!string.IsNullOrEmpty(ext))
            {
                path = path.Replace(ext, string.Empty);
            }

            T prefab = Resources.Load<T>(path);
           

            return prefab;
        }

        /// <summary>
        /// Unlike the single-path overload, this joins path and name without stripping any
        /// extension.
        /// </summary>
        public static T LoadAssetPrefab<T>(string path, string name) where T : Object
        {
            string tempPath = path + "/" + name;
            T prefab = Resources.Load<T>(tempPath);
            return prefab;
        }
    }
}
