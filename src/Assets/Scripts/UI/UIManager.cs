/*
 * Lazily created singleton that tracks open UIScene panels by GameObject name and creates or
 * reuses panel prefabs under the UI root's "Camera" node. The constructor works out the screen
 * size in UIRoot units. SetVisible is the main entry point: it reuses a registered live scene, or
 * maps the name through dicPrefabResource or the RESOURCES_LOAD_PREFABS enum and calls LoadPrefab.
 * LoadPrefab destroys the object being closed, but only hides the main city, and parents new
 * panels under anchor nodes, one per side. Entries whose object has been destroyed test false, so
 * they count as not loaded.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// UI管理类
/// </summary>
public class UIManager
{
    /// <summary>
    /// Needs at least one UIRoot on first access. Scale is activeHeight / Screen.height; for
    /// example, 640 / 1080 on a 1920×1080 screen gives width ceil(1137.8) = 1138 and height 640. If
    /// the root is null, width is the raw screen width and height stays 0.
    /// </summary>
    private UIManager()
    {
        UIRoot rootUI = UIRoot.list[0];
        width = Screen.width;
        if (rootUI != null)
        {
            float val = (float)rootUI.activeHeight / (float)Screen.height;
            width = Mathf.CeilToInt(Screen.width * val);
            height = Mathf.CeilToInt(Screen.height  * val);
        }
    }

    // 提供一个静态的实例获取
    public static UIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIManager();
            }
            return _instance;
        }
    }

    private static UIManager _instance = null;
    private int width;
    private int height;

    // 存储所有UI
    private Dictionary<string, UIScene> uIScene = new Dictionary<string, UIScene>();
    public Dictionary<string, RESOURCES_LOAD_PREFABS> dicUpResource = new Dictionary<string, RESOURCES_LOAD_PREFABS>();
    /// <summary>
    /// Panel name to prefab enum. SetVisible checks this table before parsing the name as an enum
    /// member.
    /// </summary>
    public Dictionary<string, RESOURCES_LOAD_PREFABS> dicPrefabResource = new Dictionary<string, RESOURCES_LOAD_PREFABS>();
    private Transform uiRoot;

    public GameObject GetPrefab(RESOURCES_LOAD_PREFABS resourceName)
    {
        return ResourcesManager.instance.GetResourcesLoad(resourceName);
    }

    public bool ReleasePrefab(RESOURCES_LOAD_PREFABS resourceName)
    {
        return false;
    }

    // 将UI加入管理器
    public void AddUIScene(UIScene uiScene)
    {
        // Keyed by GameObject name, so registering a second scene with the same name replaces the
        // first.
        if (!uIScene.ContainsKey(uiScene.name))
        {
            uIScene.Add(uiScene.name, uiScene);
        }
        else
        {
            uIScene[uiScene.name] = uiScene;
        }
    }

    public void RemoveUIScene(UIScene uiScene)
    {
        if (uIScene.ContainsKey(uiScene.name))
        {
            uIScene.Remove(uiScene.name);
        }
    }

    public int ScreenRealWidth
    {
        get { return width; }
    }

    public int ScreenRealHeight
    {
        get { return height; }
    }

    // 加载资源 
    public GameObject LoadPrefab(RESOURCES_LOAD_PREFABS OpenUIPrefabName, GameObject CloseGameObject, string goPath)
    {
        uiRoot = UIRoot.list[0].transform;

        // If an object already exists at goPath, it is reused: the closing object is hidden if it
        // is the main city and destroyed otherwise. If not, the overload below loads the prefab.
        GameObject go = Global.FindChild(uiRoot, goPath);
        if (go)
        {
            if (CloseGameObject)
            {
                if (CloseGameObject.name == RESOURCES_LOAD_PREFABS.MainCityManarge.ToString())
                {
                    CloseGameObject.SetActive(false);
                }
                else
                {
                    Object.Destroy(CloseGameObject);
                }
            }
            go.SetActive(true);
            return go;
        }
        else
        {
            return LoadPrefab(OpenUIPrefabName, CloseGameObject);
        }
    }

    // 加载资源PrefabName资源名称
    public GameObject LoadPrefab(RESOURCES_LOAD_PREFABS OpenUIPrefabName, GameObject CloseGameObject = null)
    {
        GameObject OpenGameObject = null;
        GameObject MainCity = null;
        uiRoot = UIRoot.list[0].transform;
        // Opening the main city reuses the existing MainCityManarge child or instantiates it under
        // "Camera". "(Clone)" is stripped from the name so later name lookups find it.
        if (OpenUIPrefabName == RESOURCES_LOAD_PREFABS.MainCityManarge)
        {
            // 打开主城
            if (CloseGameObject != null)
            {
                Object.Destroy(CloseGameObject);
            }
            Transform isHaveTrans = Global.FindChild<Transform>(uiRoot, RESOURCES_LOAD_PREFABS.MainCityManarge.ToString());
            if (isHaveTrans == null)
            {
                GameObject my3dMainCity = Resources.Load("Prefabs/MainCityUI/MainCityManarge") as GameObject;
                GameObject tmpMainCity = NGUITools.AddChild(Global.FindChild(uiRoot, "Camera"), my3dMainCity) as GameObject;
                tmpMainCity.name = tmpMainCity.name.Replace("(Clone)", string.Empty);
                MainCity = tmpMainCity;
            }
            else
            {
                MainCity = isHaveTrans.gameObject;
            }
            OpenGameObject = MainCity;
        }

        // When the main city is the object being closed, a new panel is always instantiated from
        // the prefab, and the main city is hidden rather than destroyed.
        if (CloseGameObject && CloseGameObject.name == RESOURCES_LOAD_PREFABS.MainCityManarge.ToString())
        {
            if (OpenUIPrefabName != RESOURCES_LOAD_PREFABS.NoLoading)
            {
                GameObject t = GetPrefab(OpenUIPrefabName);
                OpenGameObject = NGUITools.AddChild(Global.FindChild(uiRoot, "Camera"), t);
                OpenGameObject.name = OpenUIPrefabName.ToString();
                OpenGameObject.SetActive(true);
                if (MainCity == null)
                {
                    MainCity = CloseGameObject;
                }
                MainCity.SetActive(false);
                return OpenGameObject;
            }
        }
        else
        {
            // 关闭传入的对象
            if (CloseGameObject != null)
            {
                Object.Destroy(CloseGameObject);
            }

            if (OpenUIPrefabName == RESOURCES_LOAD_PREFABS.MainCityManarge && MainCity != null)
            {
                MainCity.SetActive(true);
            }
            else
            {
                string openUIName = OpenUIPrefabName.ToString();
                // 判断是否已加载
                if (uIScene.ContainsKey(openUIName) && uIScene[openUIName])
                {
                    OpenGameObject = uIScene[OpenUIPrefabName.ToString()].gameObject;
                    OpenGameObject.SetActive(true);
                }
                else
                {
                    // 反向查找上次的预设名称
                    string keyResourceName = ResourcesManager.instance.LocalResourcesPathDictionary[OpenUIPrefabName];
                    // Keeps the last path segment; for example, "Prefabs/UI/Panel_X" becomes
                    // "Panel_X". A path without '/' gives index -1, so the whole string is kept.
                    int lastPos = keyResourceName.LastIndexOf('/');
                    keyResourceName = keyResourceName.Substring(lastPos + 1);

                    OpenGameObject = Global.FindChild(uiRoot, keyResourceName);
                    if (OpenGameObject == null)
                    {
                        GameObject ty = GetPrefab(OpenUIPrefabName);
                        GameObject cam = Global.FindChild(uiRoot, "Camera");
                        OpenGameObject = NGUITools.AddChild(cam, ty);
                        OpenGameObject.name = OpenUIPrefabName.ToString();
                        OpenGameObject.SetActive(true);

                        UIScene uiSceneTmp = OpenGameObject.GetComponent<UIScene>();
                        if (uiSceneTmp)
                        {
                            UIAnchor.Side side = OpenGameObject.GetComponent<UIScene>().side;
                            // One anchor per side is created on first use and then shared by later
                            // panels on that side.
                            string anchorName = "Anchor_" + side.ToString();
                            Transform anchor = cam.transform.Find(anchorName);
                            if (anchor == null)
                            {
                                anchor = new GameObject(anchorName).transform;
                                anchor.parent = cam.transform;
                                anchor.transform.localScale = Vector3.one;


                                UIAnchor nguiAnchor = anchor.gameObject.AddComponent<UIAnchor>();
                                nguiAnchor.uiCamera = cam.GetComponent<Camera>();
                                nguiAnchor.side = side;
                            }
                            OpenGameObject.transform.parent = anchor.transform;
                            OpenGameObject.transform.localPosition = Vector3.zero;
                        }
                    }
                    else
                    {
                        OpenGameObject.SetActive(true);
                    }
                }
            }
        }
        return OpenGameObject;
    }

    /// <summary>
    /// 控制UI显示隐藏
    /// </summary>
    /// <param name="name"></param>
    /// <param name="visible"></param>
    /// <returns></returns>
    public T SetVisible<T>(string name, bool visible = true, bool destroy = false) where T : UIScene
    {
        return SetVisible(name, visible, destroy) as T;
    }

    public UIScene SetVisible(string name, bool visible = true, bool destroy = false)
    {
        // 如果传入值为true则打开此UI 否则隐藏此UI
        if (visible)
        {
            // 如果此UI未创建则实例化新UI 否则打开已存在的UI
            if (!uIScene.ContainsKey(name) || !uIScene[name])
            {
                // Drops an entry whose scene was destroyed, so it can be loaded again.
                if (uIScene.ContainsKey(name))
                {
                    uIScene.Remove(name);
                }

                if (dicPrefabResource.ContainsKey(name))
                {
                    var uiPanel = LoadPrefab(dicPrefabResource[name], null).GetComponent<UIScene>();

                    uiPanel.DelayEnalbleLast();

                    return uiPanel;
                }

                bool isHave = System.Enum.IsDefined(typeof(RESOURCES_LOAD_PREFABS), name);
                if (isHave)
                {
                    // 按名称解析预设枚举并加载
                    RESOURCES_LOAD_PREFABS resourcePrefab = (RESOURCES_LOAD_PREFABS)System.Enum.Parse(typeof(RESOURCES_LOAD_PREFABS), name);
                    var uiPanel = LoadPrefab(resourcePrefab, null).GetComponent<UIScene>();

                    uiPanel.DelayEnalbleLast();

                    return uiPanel;
                }
                else
                {
                    // Unknown names log a warning, and the method returns null.
                    Debug.LogWarning("没有定义RESOURCES_LOAD_PREFABS." + name + "枚举值！！！");
                }
            }
            else
            {
                uIScene[name].SetVisible(true);

                uIScene[name].DelayEnalbleLast();

                return uIScene[name];
            }

        }
        else if (uIScene.ContainsKey(name) && uIScene[name])
        {
            // destroy 销毁还是只是隐藏
            if (destroy)
            {
                UIScene s = uIScene[name];
                RemoveUIScene(s);
                Object.Destroy(s.gameObject);
            }
            else
            {
                HideScene(name);
                return uIScene[name];
            }
        }

        return null;
    }

    /// <summary>
    /// 检测是否可见
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool IsVisible(string name)
    {
        var ui = GetUI(name);
        // False when the name is not registered.
        return ui != null ? ui.IsVisible() : false;
    }

    /// <summary>
    /// 获取预设名称获取UI实例
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public UIScene GetUI(string name)
    {
        UIScene uiObject;
        return uIScene.TryGetValue(name, out uiObject) ? uiObject : null;
    }

    /// <summary>
    /// 获取预设UI实例
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public T GetUI<T>(string name) where T : UIScene
    {
        return GetUI(name) as T;
    }

    /// <summary>
    /// 是否已经加载名称
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private bool isLoaded(string name)
    {
        if (uIScene.ContainsKey(name) && uIScene[name])
        {
            return true;
        }
        return false;
    }

    private bool OpenScene(string name)
    {
        if (isLoaded(name))
        {
            uIScene[name].SetVisible(true);
            return true;
        }

        return false;
    }

    private void HideScene(string name)
    {
        uIScene[name].SetVisible(false);
    }

    /// <summary>
    /// 公共的方法获取父节点
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject FindParent(Transform trans, string name)
    {
        // Checks the start node itself first, then walks up through its parents, matching the name
        // with or without "(Clone)". Returns null past the root.
        if (trans == null) return null;

        if (trans.name == name || trans.name == name + "(Clone)")
        {
            return trans.gameObject;
        }

        return FindParent(trans.parent, name);
    }

    public void DestoryActiveScene()
    {
        // Destroys only scenes whose own object is active. Their entries stay in the dictionary
        // but test false afterwards.
        foreach(UIScene w in uIScene.Values)
        {
            if (w && w.gameObject.activeSelf)
            {
                Object.Destroy(w.gameObject);
            }
        }
    }

    /// <summary>
    /// 网络请求加载显示
    /// </summary>
    /// <param name="show"></param>
    public void LoadNetwork(bool show)
    {
        // Shows or hides the loading animation and the touch-blocking panel together.
        LoadingComponent lc = GameManager.Instance.LoadingComponent;
        lc.ActiveAnimation = show;
        lc.SetActiveDisableTouchPanel(show);
    }
}
