/*
 * SetOrderLayer writes one sortingOrder to every Renderer under this object, inactive children
 * included.
 */
using UnityEngine;

/// <summary>
/// 把子物体的粒子渲染排到指定层序，显示在界面之上
/// </summary>
public class ParticleSortLayer : MonoBehaviour
{
    public void SetOrderLayer(int order)
    {
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
        {
            renderer.sortingOrder = order;
        }
    }
}
