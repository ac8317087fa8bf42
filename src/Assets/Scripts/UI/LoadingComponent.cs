/*
 * Creates on demand, under the first UIRoot, a network-loading animation and a full-screen object
 * that blocks touches, and then switches them on or off.
 */
using UnityEngine;

/// <summary>
/// 网络请求时的加载动画与屏蔽触屏面板
/// </summary>
public class LoadingComponent : MonoBehaviour
{
    GameObject netLoading;
    GameObject disableTouchPanel;

    /// <summary>
    /// 显示或隐藏加载动画
    /// </summary>
    public bool ActiveAnimation
    {
        get { return netLoading != null && netLoading.activeSelf; }
        set
        {
            // The prefab is only instantiated the first time it is shown; hiding it before it
            // exists does nothing.
            if (value && netLoading == null)
            {
                netLoading = NGUITools.AddChild(UIRoot.list[0].gameObject, Resources.Load<GameObject>("Prefabs/NetLoading/NetLoading"));
            }
            if (netLoading != null)
            {
                netLoading.SetActive(value);
            }
        }
    }

    /// <summary>
    /// 挡住整个屏幕触摸的面板
    /// </summary>
    public GameObject DisableTouchPanel
    {
        get
        {
            if (disableTouchPanel == null)
            {
                // The BoxCollider is what takes the touches while the object is active. The object
                // is created inactive, so simply reading the property does not block the screen.
                disableTouchPanel = NGUITools.AddChild(UIRoot.list[0].gameObject);
                disableTouchPanel.name = "DisableTouchPanel";
                disableTouchPanel.AddComponent<BoxCollider>();
                disableTouchPanel.SetActive(false);
            }
            return disableTouchPanel;
        }
    }

    /// <summary>
    /// This goes through the property, so the first call also creates the panel.
    /// </summary>
    public void SetActiveDisableTouchPanel(bool active)
    {
        DisableTouchPanel.SetActive(active);
    }
}
