/*
 * Base MonoBehaviour for UI pages: it instantiates page prefabs under the UI camera, swaps one
 * page for another, and manages one network request per page. A page calls a LoadNetWork overload
 * to register itself on GameManager's NetworkHandle and to show the shared loading animation and
 * touch blocker. The network side then calls a ReceiveMessageSuccess or ReceiveMessageFail
 * overload, which restores colliders, hides the loading UI, drops the handler's reference and
 * forwards to an overridable onMessage callback. The isCollider flag links the two halves by
 * recording whether this page disabled its own colliders. Static helpers convert text to
 * full-width characters and seconds to a local DateTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JalbeRex;

public class GameBehaviour : MonoBehaviour
{
    private bool openAnimation = true;
    private string loadingPath = "Prefabs/NetLoading/NetLoading";

    /// <summary>
    /// LoadNetWork(show, disTouch) sets this to true when it disables the page's colliders, and the
    /// parameterless LoadNetWork sets it to false. Every reply handler except
    /// ReceiveMessageFail(int) re-enables colliders only while it is true, then clears it so a
    /// later reply does not do so again. It starts true, so a reply that arrives without any
    /// LoadNetWork call still re-enables them.
    /// </summary>
    private bool isCollider = true;

    public GameBehaviour()
    {

    }

    private void Start()
    {

    }

    // 重复执行的函数
    private void Update()
    {

    }

    public virtual void initWithPage() { }

    public bool SetCollider
    {
        get
        {
            return this.isCollider;
        }
        set
        {
            this.isCollider = value;
        }

    }
    public bool OpenAnimation
    {
        get { return openAnimation; }
        set { openAnimation = value; }
    }

    public string LoadingPath
    {
        get { return loadingPath; }
        set { loadingPath = value; }
    }

    /// <summary>
    /// 设置所有的碰撞体的状态操作
    /// </summary>
    /// <param name="_page"></param>
    /// <param name="_isActive"></param>
    protected virtual void SetBoxColliderActive(string _page, bool _isActive)
    {
        // The page is found by GameObject name, which works for pages from the enum LoadPrefab
        // overloads because they are named after their enum value. A missing page is ignored, and
        // GetComponentsInChildren without arguments skips inactive children, so colliders under
        // hidden objects keep their state.
        if (GameObject.Find(_page) != null)
        {
            BoxCollider[] cds = GameObject.Find(_page).GetComponentsInChildren<BoxCollider>();

            for (int i = 0; i < cds.Length; i++)
            {
                cds[i].enabled = _isActive;
            }
        }
    }

    /// <summary>
    /// 加载UI界面
    /// </summary>
    protected virtual GameObject LoadPrefab(RESOURCES_LOAD_PREFABS UIPrefabName)
    {
        GameObject srcObject = ResourcesManager.instance.GetResourcesLoad(UIPrefabName);
        GameObject loadObject = Instantiate(srcObject) as GameObject;

        // Naming the instance after the enum value lets GameObject.Find and SetBoxColliderActive
        // locate it by name later.
        loadObject.name = UIPrefabName.ToString();

        // Assigning transform.parent keeps the world pose, so the local values are overwritten
        // afterwards; the position copies the parent's own local position rather than zero.
        loadObject.transform.parent = GameObject.Find("UI Root/Camera").transform;
        loadObject.transform.localPosition = loadObject.transform.parent.localPosition;
        loadObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
        loadObject.transform.localScale = Vector3.one;

        return loadObject;
    }

    /// <summary>
    /// 删除老界面，打开新的界面
    /// 这里创建新的界面的时候，同时关闭旧的界面
    /// </summary>
    protected virtual GameObject LoadPrefab(RESOURCES_LOAD_PREFABS OpenUIPrefabName, GameObject CloseGameObject)
    {

        // A ShopManager request returns null at once and leaves CloseGameObject open.
        if (OpenUIPrefabName == RESOURCES_LOAD_PREFABS.ShopManager)
        {
            return null;
        }

        //检测是否需要打开主场景。
        if (OpenUIPrefabName == RESOURCES_LOAD_PREFABS.MainCityManarge && transform.root.Find("Camera/MainCityManarge") == null)
        {
            // The main city is looked up under this object's root, and Transform.Find also sees
            // inactive children, so a hidden main city counts as present. Only when none exists is
            // the old page destroyed and a fresh main city built by the single-argument overload.
            Destroy(CloseGameObject);
            return LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
        }

        GameObject loadObject = null;

        //先安装临时的方法处理如果关闭的界面是主城界面 就对处理加载保持主城界面
        if (CloseGameObject.name == "MainCityManarge")
        {
            // Leaving the main city hides it instead of destroying it, so a later request for
            // MainCityManarge finds it and reactivates it in the branch below instead of
            // instantiating a second copy.
            GameObject LoadObject = ResourcesManager.instance.GetResourcesLoad(OpenUIPrefabName);
            loadObject = Instantiate(LoadObject) as GameObject;

            loadObject.name = OpenUIPrefabName.ToString();
            loadObject.transform.parent = GameObject.Find("UI Root/Camera").transform;
            loadObject.transform.localPosition = loadObject.transform.parent.localPosition;
            loadObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            loadObject.transform.localScale = Vector3.one;
            loadObject.SetActive(true);

            CloseGameObject.SetActive(false);

            return loadObject;
        }

        // Reaching here with MainCityManarge means the earlier check found it, so the Find below
        // succeeds. The existing page is reactivated, loadObject stays null, and the caller gets
        // null.
        if (OpenUIPrefabName == RESOURCES_LOAD_PREFABS.MainCityManarge)
        {
            //检测如下当前的主场景是否存在于存在是不能有实例化的，不存在的则加载
            GameObject s = transform.root.Find("Camera/MainCityManarge").gameObject;
            if (s != null)
            {
                s.SetActive(true);
            }
        }
        else
        {
            GameObject LoadObject = ResourcesManager.instance.GetResourcesLoad(OpenUIPrefabName);
            loadObject = Instantiate(LoadObject) as GameObject;

            loadObject.name = OpenUIPrefabName.ToString();
            loadObject.transform.parent = GameObject.Find("UI Root/Camera").transform;
            loadObject.transform.localPosition = loadObject.transform.parent.localPosition;
            loadObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            loadObject.transform.localScale = Vector3.one;
            loadObject.SetActive(true);
        }

        // Destroy takes effect at the end of the frame, so the old page still exists until then.
        Destroy(CloseGameObject);

        return loadObject;
    }

    /// <summary>
    /// 根据名称和父节点加载预制体
    /// 可以用于动态加载子节点
    /// 特殊的是可以弹窗属性
    /// </summary>
    protected virtual GameObject LoadPrefab(string name, Transform parent)
    {
        // Loads by Resources path and places the object at the parent's origin; unlike the enum
        // overloads it keeps Unity's default instance name ending in (Clone).
        GameObject src_object = Resources.Load(name) as GameObject;
        GameObject loadObject = Instantiate(src_object) as GameObject;

        loadObject.transform.parent = parent;
        loadObject.transform.localPosition = Vector3.zero;
        loadObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
        loadObject.transform.localScale = Vector3.one;

        return loadObject;
    }

    ///<summary>
    ///给当前所在的Game挂个接收网络数据的接口
    /// 传入一个GameBehaviour作为回调，并且模态显示进行交互限制
    ///</summary>
    public virtual void LoadNetWork()
    {
        // This overload never disables colliders, so clearing the flag stops the reply handlers
        // from re-enabling them; the touch-blocking panel alone stops input.
        this.isCollider = false;

        // The chained assignment registers this page as both the handler's current target and its
        // queue entry; the reply handlers later clear only _gameBehaviour.
        GameManager.Instance.NetworkHandle._gameBehaviour_queue = GameManager.Instance.NetworkHandle._gameBehaviour = this;

        LoadingComponent loadin = GameManager.Instance.LoadingComponent;
        loadin.ActiveAnimation = true;
        loadin.SetActiveDisableTouchPanel(true);
    }

    public virtual void LoadNetWork(bool show, bool disTouch = true)
    {
        GameManager.Instance.NetworkHandle._gameBehaviour_queue = GameManager.Instance.NetworkHandle._gameBehaviour = this;

        // With show false no loading UI appears, but the page is still registered for the reply.
        if (show)
        {
            LoadingComponent loadin = GameManager.Instance.LoadingComponent;
            loadin.ActiveAnimation = true;
            loadin.SetActiveDisableTouchPanel(true);
        }

        // disTouch switches off this page's own box colliders and sets the flag so the reply
        // handler turns them back on; with disTouch false nothing is disabled and the flag is
        // cleared.
        if (disTouch)
        {
            this.SetCollider = true;
            SetBoxColliderActive(this.gameObject.name, false);
        }
        else
        {
            this.SetCollider = false;
        }
    }


    /// <summary>
    /// 开始网络加载的时候触发这个方法。默认调取的显示加载动画的方法和屏蔽触屏的方法
    /// </summary>
    public virtual void StartLoad()
    {
        // StartLoad and EndLoad are a paired on/off switch. Every reply handler except
        // ReceiveMessageSuccess(NET_MSG_NAME) closes the loading UI through EndLoad, so overriding
        // it changes all of those.
        LoadingComponent loadin = GameManager.Instance.LoadingComponent;
        loadin.ActiveAnimation = true;
        loadin.SetActiveDisableTouchPanel(true);
    }

    /// <summary>
    /// 结束网络加载的时候触发这个方法。默认关闭加载现在和触屏
    /// </summary>
    public virtual void EndLoad()
    {
        LoadingComponent loadin = GameManager.Instance.LoadingComponent;
        loadin.ActiveAnimation = false;
        loadin.SetActiveDisableTouchPanel(false);
    }

    /// <summary>
    /// 调取GameBehaviour回调，清楚当前当前的_gameBehaviour，因为已经使用完毕，不再被引用。
    /// </summary>
    public virtual void ReceiveMessageSuccess(NET_MSG_NAME name)
    {
        // The handler reference is dropped before the callback runs, and the queue reference set
        // by LoadNetWork is left in place. This overload closes the loading UI inline rather than
        // through EndLoad.
        GameManager.Instance.NetworkHandle._gameBehaviour = null;

        //然后处理回掉
        onMessageSuccessCallback(name);

        if (isCollider)
        {
            SetBoxColliderActive(this.gameObject.name, true);
            isCollider = false;
        }

        //关闭loading事件
        LoadingComponent loadin = GameManager.Instance.LoadingComponent;
        loadin.ActiveAnimation = false;
        loadin.SetActiveDisableTouchPanel(false);

    }

    public virtual void ReceiveMessageSuccess(NET_MSG_NAME name, warprotocol.SCPackage packet)
    {
        GameManager.Instance.NetworkHandle._gameBehaviour = null;


        //然后处理回掉
        onMessageSuccessCallback(name, packet);

        if (isCollider)
        {
            SetBoxColliderActive(this.gameObject.name, true);
            isCollider = false;
        }


        //关闭loading事件
        EndLoad();
    }

    /// <summary>
    /// /调取GameBehaviour回调，清楚当前当前的_gameBehaviour，因为已经使用完毕，不再被引用。
    /// 进入该方法的表示网路回掉已经完成，启用碰撞
    /// </summary>
    public virtual void ReceiveMessageSuccess(warprotocol.SCPackage packet)
    {
        // Here colliders are restored before the handler reference is cleared and the callback
        // runs, the reverse of the other two success overloads.
        if (isCollider)
        {
            SetBoxColliderActive(this.gameObject.name, true);
            isCollider = false;
        }

        GameManager.Instance.NetworkHandle._gameBehaviour = null;

        //然后处理回掉
        onMessageSuccessCallback(packet);

        //关闭loading事件
        EndLoad();
    }

    /// <summary>
    /// 调取GameBehaviour回调，清楚当前当前的_gameBehaviour，因为已经使用完毕，不再被引用。
    /// 同时显示错误提示框
    /// </summary>
    public virtual void ReceiveMessageFail(warprotocol.CS_CMD CS_CMD, int errno)
    {
        //关闭loading事件
        EndLoad();

        // After EndLoad the colliders are restored, then the error prompt is shown and the
        // callback runs; the handler reference is cleared only at the end.
        if (isCollider)
        {
            SetBoxColliderActive(this.gameObject.name, true);
            isCollider = false;
        }

        GameObject parentObect = this.gameObject;
        //构建显示框
        UIRoot u = parentObect.transform.root.GetComponent<UIRoot>();
        // When this page's root has no UIRoot component, the prompt is parented under UI
        // Root/Camera instead of this page.
        if (u == null)
        {
            parentObect = GameObject.Find("UI Root/Camera");
        }

        ErrorPromptControl ex = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", parentObect.transform).GetComponent<ErrorPromptControl>();
        // errno is cast straight to the ERRNO enum for the prompt.
        ex.initErrorControl(parentObect, ErrorType.warning, (ERRNO)errno);

        //然后处理回掉
        onMessageFailCallback(CS_CMD);

        GameManager.Instance.NetworkHandle._gameBehaviour = null;
    }

    public virtual void ReceiveMessageFail(NET_MSG_NAME name, int errno)
    {
        //关闭loading事件
        EndLoad();

        if (isCollider)
        {
            SetBoxColliderActive(this.gameObject.name, true);
            isCollider = false;
        }

        // This is the same prompt flow as the CS_CMD overload; only the callback argument differs.
        GameObject parentObect = this.gameObject;

        //构建显示框
        UIRoot u = parentObect.transform.root.GetComponent<UIRoot>();
        if (u == null)
        {
            parentObect = GameObject.Find("UI Root/Camera");
        }

        ErrorPromptControl ex = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", parentObect.transform).GetComponent<ErrorPromptControl>();
        ex.initErrorControl(parentObect, ErrorType.warning, (ERRNO)errno);

        //然后处理回掉
        onMessageFailCallback(name);

        GameManager.Instance.NetworkHandle._gameBehaviour = null;
    }

    public virtual void ReceiveMessageFail(int errno)
    {
        //关闭loading事件
        EndLoad();

        // This overload leaves colliders untouched, always parents the prompt to this page, and
        // runs no callback.
        GameObject parentObect = this.gameObject;

        ErrorPromptControl ex = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", parentObect.transform).GetComponent<ErrorPromptControl>();
        ex.initErrorControl(parentObect, ErrorType.warning, (ERRNO)errno);

        GameManager.Instance.NetworkHandle._gameBehaviour = null;
    }

    protected GameObject getLoadingObject()
    {
        LoadingComponent loadin = GameManager.Instance.LoadingComponent;
        return loadin.DisableTouchPanel;
    }


    /// <summary>
    /// 接收到消息时候的回掉
    /// </summary>
    protected virtual void onMessageSuccessCallback(NET_MSG_NAME name)
    {

    }

    /// <summary>
    /// These are empty hooks. Each ReceiveMessage overload forwards to the one with matching
    /// arguments, so a subclass overrides those its requests use.
    /// </summary>
    protected virtual void onMessageSuccessCallback(NET_MSG_NAME name, warprotocol.SCPackage packet)
    {

    }

    protected virtual void onMessageSuccessCallback(warprotocol.SCPackage packet)
    {

    }

    /// <summary>
    /// 请求消息失败返回回来的错误码
    /// </summary>
    protected virtual void onMessageFailCallback(warprotocol.CS_CMD CS_CMD)
    {

    }

    protected virtual void onMessageFailCallback(NET_MSG_NAME name)
    {

    }

    private void OnDestroy()
    {
    }


    public static string ToSBC(string input)     //这个是转换全角
    {
        // Space (32) becomes 12288. Every other code below 127 is shifted by 65248 into the
        // full-width forms, e.g. 'A' (65) becomes 65313 and '1' (49) becomes 65297. Codes of 127
        // and up, such as Chinese text, pass through unchanged.
        char[] c = input.ToCharArray();
        for (int i = 0; i < c.Length; i++)
        {
            if (c[i] == 32)
            {
                c[i] = (char)12288;     //(char)12288  （）大的空格
                continue;
            }
            if (c[i] < 127)
                c[i] += (char)65248;
        }
        return new string(c);
    }

    public static DateTime ConvertIntDateTime(double d)
    {
        DateTime time = DateTime.MinValue;
        // d is seconds since the Unix epoch. The epoch is passed through the current time zone's
        // ToLocalTime and then d*1000 milliseconds are added, so d = 90 adds 90,000 ms, a minute
        // and a half.
        time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(d * 1000);
        return time;
    }

    public void LoadNetworkAnimation()
    {
        // Only the animation is turned on; the touch blocker and colliders stay as they are.
        LoadingComponent loadin = GameManager.Instance.LoadingComponent;
        loadin.ActiveAnimation = true;
	}

    /// <summary>
    /// 等待一段时间设置布尔类型
    /// </summary>
    /// <param name="currBool"></param>
    /// <param name="waitTime"></param>
    /// <param name="setBool">sets the caller's flag (a coroutine can't take it by ref)</param>
    public virtual IEnumerator WaitTimeSetBool(bool currBool, float waitTime, System.Action<bool> setBool)
    {
        // This must run through StartCoroutine, and WaitForSeconds follows scaled game time.
        // currBool is captured at the start, so true with waitTime 0.5 calls setBool(false) half a
        // second later, whatever the flag holds by then.
        yield return new WaitForSeconds(waitTime);
        setBool(!currBool);
    }

}
