/*
 * On first read, Instance reuses any T already in the scene; failing that, it creates a GameObject
 * named after T, keeps it across scene loads and adds T to it.
 */
using UnityEngine;

/// <summary>
/// 挂在常驻物体上的单例组件，首次访问时创建
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
