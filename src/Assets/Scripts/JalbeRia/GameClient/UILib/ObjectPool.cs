/*
 * Recycles GameObjects per prefab name: objects created through the pool take the prefab's name,
 * so DestoryObj can find that name's list and park them inactive and unparented, and CreateGameObj
 * hands parked ones back out. A name's list exists only after something was created from that
 * prefab through the pool, and objects whose name has no list are destroyed outright. Delayed
 * destroys run as coroutines tracked per object in corouDic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ObjectPool : MonoSingleton<ObjectPool>
{
    /// <summary>
    /// 物体缓存池
    /// </summary>
    private Dictionary<string, List<GameObject>> dicPool = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// 延迟销毁物体协同集合
    /// </summary>
    private Dictionary<GameObject, IEnumerator> corouDic = new Dictionary<GameObject, IEnumerator>();

    /// <summary>
    /// 创建物体
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="position"></param>
    /// <param name="rotation"></param>
    /// <returns></returns>
    public GameObject CreateGameObj(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject gameObj = CreateGameObj(prefab);
        gameObj.transform.position = position;
        gameObj.transform.rotation = rotation;

        return gameObj;
    }

    /// <summary>
    /// 创建物体
    /// </summary>
    /// <param name="prefab">预制件</param>
    /// <returns></returns>
    public GameObject CreateGameObj(GameObject prefab)
    {
        // The prefab name is the pool key; reuse takes the first parked object and reactivates it,
        // keeping the position and rotation it had when parked.
        string names = prefab.name;
        if (dicPool.ContainsKey(names))
        {
            List<GameObject> listObj = dicPool[names];
            if (listObj.Count > 0)
            {
                GameObject gameObj = listObj[0];
                listObj.Remove(gameObj);
                gameObj.SetActive(true);

                return gameObj;
            }
            else
            {
                GameObject gameObj = Instantiate(prefab) as GameObject;
                // "(Clone)" is stripped so the instance name equals the key DestoryObj looks up;
                // renaming the instance to a name with no list makes DestoryObj destroy it
                // instead.
                gameObj.name = gameObj.name.Replace("(Clone)", string.Empty);
                return gameObj;
            }
        }
        // The first request for this name registers an empty list, which fills only as objects are
        // returned through DestoryObj.
        dicPool.Add(names, new List<GameObject>());

        GameObject gameObject = Instantiate(prefab) as GameObject;
        gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
        return gameObject;
    }

    /// <summary>
    /// 通过预制件创建物体并添加到父物体下面
    /// </summary>
    /// <param name="parent">父物体</param>
    /// <param name="prefab">预制件</param>
    /// <param name="pos">相对位置</param>
    /// <param name="rotation">相对旋转</param>
    public GameObject AddChild(GameObject parent, GameObject prefab, Vector3 pos, Quaternion rotation)
    {
        GameObject obj = AddChild(parent, prefab);
        obj.transform.localPosition = pos;
        obj.transform.localRotation = rotation;

        return obj;
    }

    /// <summary>
    /// 通过预制件创建物体并添加到父物体下面
    /// </summary>
    /// <param name="parent">父物体</param>
    /// <param name="prefab">预制件</param>
    public GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null || parent == null)
        {
            Debug.LogError("预制件未赋值或者父物体为null");
            return null;
        }

        // After parenting, local position, rotation and scale are reset, and the parent's layer is
        // copied to the root object only, not its children.
        GameObject twGo = CreateGameObj(prefab);
        Transform twTr = twGo.transform;
        twTr.parent = parent.transform;
        twTr.localPosition = Vector3.zero;
        twTr.localRotation = Quaternion.identity;
        twTr.localScale = Vector3.one;
        twGo.layer = parent.layer;

        return twGo;
    }

    /// <summary>
    /// 销毁物体
    /// </summary>
    /// <param name="gameObj">游戏物体</param>
    public void DestoryObj(GameObject gameObj)
    {
        if (gameObj == null)
        {
            return;
        }

        if (dicPool.ContainsKey(gameObj.name))
        {
            if (corouDic.ContainsKey(gameObj))
            {
                IEnumerator twCoroutine = corouDic[gameObj];
                twCoroutine.MoveNext();
                corouDic.Remove(gameObj);
            }
            else
            {
                // Unparenting before parking keeps the object from being destroyed along with its
                // former parent.
                gameObj.transform.parent = null;
                gameObj.SetActive(false);
                List<GameObject> listObj = dicPool[gameObj.name];
                listObj.Add(gameObj);
            }
        }
        else
        {
            Destroy(gameObj);
        }
    }

    /// <summary>
    /// 延迟销毁物体
    /// </summary>
    /// <param name="gameObj">游戏物体</param>
    /// <param name="delay">延迟时间</param>
    public void DestoryObj(GameObject gameObj, float delay)
    {
        IEnumerator twCoroutine = DelayDestory(gameObj, delay);
        StartCoroutine(twCoroutine);
        // Dictionary.Add rejects a duplicate key, so only one delayed destroy can be pending per
        // object.
        corouDic.Add(gameObj, twCoroutine);
    }

    private IEnumerator DelayDestory(GameObject gameObj, float delay)
    {
        yield return new WaitForSeconds(delay);
        DestoryObj(gameObj);
    }

    /// <summary>
    /// 清空物体
    /// </summary>
    public bool Clear(GameObject gameObj)
    {
        // Drops the list for that name without destroying the parked objects in it; they remain
        // inactive in the scene.
        if (dicPool.ContainsKey(gameObj.name))
        {
            dicPool.Remove(gameObj.name);
            return true;
        }
        return false;
    }

    public void Clears()
    {
        // Only parked objects are destroyed; active ones made by the pool are untouched and, with
        // no list left, DestoryObj later destroys them outright.
        foreach(List<GameObject> goList in dicPool.Values)
        {
            for(int i = 0; i < goList.Count; i++)
            {
                Destroy(goList[i]);
            }
        }
        dicPool.Clear();
    }
}
