/*
 * Keeps prefabs loaded from Resources in a dictionary keyed by name, so later lookups skip
 * loading. Start publishes the component as the static instance. Init must run before
 * CachePrefabs, which adds to the map. CachePrefabs runs as a coroutine, loading one entry per
 * frame and advancing a progress slider. LoadCachePrefabs returns the stored prefab, or null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 保留角色 降低加载时 丢帧以及卡顿等问题。projecter number 10000
/// </summary>
public class ActorCacheManager : MonoBehaviour
{
    public static ActorCacheManager _instance;
    Dictionary<string, GameObject> ActorMap;
    void Start()
    {
        _instance = this;
    }
    void OnDestroy()
    {
        _instance = null;
        if (ActorMap != null)
        {
            ActorMap.Clear();
        }
        ActorMap = null;
    }
    public void Init()
    {
        if (ActorMap == null)
        {
            ActorMap = new Dictionary<string, GameObject>();
        }
        else
        {
            ActorMap.Clear();
        }
    }
    public void Dispose()
    {
        if (ActorMap != null)
        {
            ActorMap.Clear();
        }
        ActorMap = null;
    }
    /// <summary>
    /// 预判预加载
    /// </summary>
    /// <returns></returns>
    public IEnumerator CachePrefabs(UISlider slider, int addValue, int total, BetterList<CacheObjectData> cacheList)
    {
        float properss = 0;
        for (int i = 0; i < cacheList.size; i++)
        {
            string names = cacheList[i].name;

            // Names already cached are skipped without moving the slider or yielding.
            if (ActorMap.ContainsKey(names))
                continue;

            string path = string.Format("{0}/{1}", cacheList[i].path, cacheList[i].name);
            GameObject obj = Resources.Load<GameObject>(path);
            // A failed load still stores null under the name, so it isn't retried and
            // LoadCachePrefabs returns null for it.
            ActorMap.Add(names, obj);

            if (obj != null)
            {
                // A throwaway instance at (10000, 10000, 0) is destroyed 0.1 seconds later.
                GameObject go = GameObject.Instantiate(obj, new Vector3(10000, 10000, 0), Quaternion.identity) as GameObject;
                GameObject.Destroy(go, 0.1f);
                go = null;
            }
            obj = null;
            if (slider != null)
            {
                // Each new entry adds 1/total; with total 4, the slider rises by 0.25 per entry.
                properss = 1.0f / total;
                slider.value += properss;
            }
            yield return 0;
        }
    }

    public GameObject LoadCachePrefabs(string names)
    {
        if (ActorMap == null || !ActorMap.ContainsKey(names))
        {
            return null;
        }
        return ActorMap[names];
    }
}
