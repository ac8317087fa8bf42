/*
 * Spawns skill effects, weapons and floating HP numbers from one PathologicalGames SpawnPool,
 * registering each prefab by name the first time it is requested. InitCachePool must run before
 * any spawn, and ClearCachePool destroys the pool's GameObject. Skill effects return to the pool
 * after a timed coroutine, weapons when the caller passes them to Stop, and HP numbers through
 * StopHP. CachePrefabs warms a given pool ahead of time, one entry per frame.
 */
using System.Collections;
using Common.CachePool;
using PathologicalGames;
using UnityEngine;
using HPType = BattleSystemMachine.HPType;

/// <summary>
/// 战斗技能特效与武器的缓存池
/// </summary>
public class CacheObjectManager : MonoBehaviour
{
    public static string PoolName = "BattleCache";
    private static string Skill_Path = "SkillPrefabs";
    /// <summary>
    /// Paths are matched by string equality against this value to choose the weapon loader; every
    /// other path, HP_Path included, goes through the skill loader.
    /// </summary>
    private static string Weapon_Path = "Prefabs/BattleSystem/Weapon";
    private static string HP_Path = "Prefabs/BattleSystem";
    private SpawnPool _pool;

    public void InitCachePool()
    {
        _pool = CachePoolHelper.CreateSpawnPool(PoolName, PoolName + "Pool");
    }

    /// <summary> 预先缓存技能特效、武器 </summary>
    public static IEnumerator CachePrefabs(SpawnPool pool, UISlider slider, int addValue, int total, BetterList<CacheObjectData> cacheList)
    {
        for (int i = 0; i < cacheList.size; i++)
        {
            string name = cacheList[i].name;
            PrefabPool prefab = cacheList[i].path == Weapon_Path
                ? CachePoolHelper.GetWeaponPrefab(name, cacheList[i].path)
                : CachePoolHelper.GetSkillPrefab(name, cacheList[i].path);
            CachePoolHelper.CachePrefabObjectWithPool(pool, prefab, name);
            if (slider != null)
            {
                // Each entry adds 1/total, so with total 40 a list of 10 entries moves the slider
                // by 0.25.
                slider.value += 1f / total;
            }
            yield return 0;
        }
    }

    Transform Spawn(string name, string path)
    {
        // When the loader returns null nothing is registered, so the next request for that name
        // tries loading again.
        if (!_pool.prefabs.ContainsKey(name))
        {
            PrefabPool prefab = path == Weapon_Path ? CachePoolHelper.GetWeaponPrefab(name, path) : CachePoolHelper.GetSkillPrefab(name, path);
            if (prefab == null)
            {
                return null;
            }
            _pool.CreatePrefabPool(prefab);
        }
        return _pool.Spawn(name);
    }

    /// <summary> 在指定位置播放技能特效，time 秒后回收 </summary>
    public Transform PlaySkillEffect(string name, float time, Vector3 pos)
    {
        Transform effect = Spawn(name, Skill_Path);
        if (effect != null)
        {
            effect.position = pos;
            StartCoroutine(DespawnLater(effect, time));
        }
        return effect;
    }

    /// <summary> 在目标身上播放技能特效（跟随目标），time 秒后回收 </summary>
    public Transform PlaySkillEffect(string name, float time, Transform target)
    {
        Transform effect = Spawn(name, Skill_Path);
        if (effect != null)
        {
            effect.parent = target;
            effect.localPosition = Vector3.zero;
            StartCoroutine(DespawnLater(effect, time));
        }
        return effect;
    }

    /// <summary> 取出一个武器（箭、弹药等），用完 Stop </summary>
    public Transform PlayWeapon(string name)
    {
        return Spawn(name, Weapon_Path);
    }

    public void Stop(Transform trans)
    {
        // The activeSelf check skips inactive objects; reparenting first detaches the object from
        // any target set by the Transform overload of PlaySkillEffect.
        if (trans != null && trans.gameObject.activeSelf)
        {
            trans.parent = _pool.transform;
            _pool.Despawn(trans);
        }
    }

    /// <summary> 在指定位置飘出血量变化数字，播放完由 ActorHPControl 调 StopHP 回收 </summary>
    public void PlayHPEffect(object value, Vector3 pos, HPType type, float stayDuration, bool isPlayer)
    {
        Transform hp = Spawn("ActorHPControl", HP_Path);
        if (hp != null)
        {
            hp.position = pos;
            hp.GetComponent<ActorHPControl>().Add(value, type, pos, stayDuration, isPlayer);
        }
    }

    /// <summary> 血量飘字播放完毕 </summary>
    public void StopHP(Transform trans)
    {
        Stop(trans);
    }

    /// <summary> 战斗结束清空缓存池 </summary>
    public void ClearCachePool()
    {
        // Unity's bool check is false for a destroyed pool, so a second call does nothing; Spawn
        // needs InitCachePool to run again afterwards.
        if (_pool)
        {
            DestroyImmediate(_pool.gameObject);
        }
    }

    IEnumerator DespawnLater(Transform trans, float time)
    {
        yield return new WaitForSeconds(time);
        Stop(trans);
    }
}
