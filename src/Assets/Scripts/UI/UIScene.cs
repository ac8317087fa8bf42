/*
 * Base for UI screens. Awake strips the clone suffix, registers with UIManager, runs the
 * subclass's AwakeInit, and can bind buttons that have no handler to ButtonOnClick1. SendRequest
 * marks the screen as waiting, shows the loading view and starts an eight-second timer. Response
 * stops the timer, then either passes the package to ResponseHandler or shows the error text and
 * calls ErrorCodeHandler. CloseOnClick either destroys the screen or loads the superior screen set
 * by SetRetrueSuperior, and then invokes both callbacks.
 */
using System;
using System.Collections;
using UnityEngine;
using warprotocol;

/// <summary>
/// 界面基类：注册到 UIManager，处理按钮、网络请求与返回上级界面
/// </summary>
public class UIScene : MonoBehaviour
{
    /// <summary>
    /// The callers in this class always pass null for the string.
    /// </summary>
    public delegate void Handler(string s);

    /// <summary>
    /// 屏幕适配方式
    /// </summary>
    public enum AdaptScreenMode
    {
        Scale,
        TriggerPull,
    }

    /// <summary>
    /// 界面挂在哪个锚点下
    /// </summary>
    public UIAnchor.Side side = UIAnchor.Side.Center;

    /// <summary>
    /// 关闭界面时的回调
    /// </summary>
    public Handler closeHandler;

    /// <summary>
    /// 是否已收到请求的响应
    /// </summary>
    public bool isResponse = true;

    protected bool isShow;
    protected bool isAutoButtonEvent;
    protected AdaptScreenMode adaptMode = AdaptScreenMode.Scale;

    /// <summary>
    /// 错误提示关闭后执行
    /// </summary>
    protected Action ErrorCodeAction;

    RESOURCES_LOAD_PREFABS superior = RESOURCES_LOAD_PREFABS.None;
    string superiorPath;
    Handler superiorHandler;
    GameObject[] closeObjects;
    IEnumerator timerIEnum;
    PromptBox errorPrompt;

    void Awake()
    {
        // Instantiated copies carry a "(Clone)" suffix. Removing it keeps the name equal to the
        // prefab name, which OnDestroy later passes to UIManager.GetUI.
        gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
        UIManager.Instance.AddUIScene(this);
        // AwakeInit runs before the button scan, so a subclass can set isAutoButtonEvent there.
        AwakeInit();
        if (isAutoButtonEvent)
        {
            foreach (UIButton button in GetComponentsInChildren<UIButton>(true))
            {
                // Inactive children are included. Only buttons with no onClick handler and no
                // UISceneWidget are bound, so buttons that are already handled do not get a second
                // handler.
                if (button.onClick.Count == 0 && button.GetComponents<UISceneWidget>().Length == 0)
                {
                    button.onClick.Add(new EventDelegate(ButtonOnClick1));
                }
            }
        }
    }

    protected virtual void AwakeInit()
    {
    }

    /// <summary>
    /// 自动绑定的按钮点击（UIButton.current 为所点按钮）
    /// </summary>
    protected virtual void ButtonOnClick1()
    {
    }

    protected virtual void OnDestroy()
    {
        // The screen is removed only while the manager still maps this name to this instance, so a
        // newer screen with the same name stays registered.
        if (UIManager.Instance.GetUI(name) == this)
        {
            UIManager.Instance.RemoveUIScene(this);
        }
    }

    protected UISceneWidget GetWidget(string name)
    {
        return Global.FindChild<UISceneWidget>(transform, name);
    }

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    public bool IsVisible()
    {
        return gameObject.activeSelf;
    }

    /// <summary>
    /// 界面打开后，下一帧调用 EnableLast（调用方先设置好数据）
    /// </summary>
    public void DelayEnalbleLast()
    {
        // Even with zero seconds, the coroutine waits before it calls EnableLast, so callers can
        // set data right after opening the screen.
        StartCoroutine(TimerHandler(0, s => EnableLast()));
    }

    /// <summary>
    /// 每次打开界面时调用
    /// </summary>
    public virtual void EnableLast()
    {
    }

    /// <summary>
    /// 设置关闭时返回的上级界面
    /// </summary>
    public void SetRetrueSuperior(RESOURCES_LOAD_PREFABS superior, string path = null, Handler handler = null, params GameObject[] closeObjects)
    {
        this.superior = superior;
        this.superiorPath = path;
        this.superiorHandler = handler;
        this.closeObjects = closeObjects;
    }

    /// <summary>
    /// Both handlers are called after either branch, each with null.
    /// </summary>
    protected virtual void CloseOnClick(UISceneWidget widget)
    {
        if (superior == RESOURCES_LOAD_PREFABS.None)
        {
            Destroy(gameObject);
        }
        else
        {
            if (superiorPath != null)
            {
                UIManager.Instance.LoadPrefab(superior, gameObject, superiorPath);
            }
            else
            {
                UIManager.Instance.LoadPrefab(superior, gameObject);
            }
            // closeObjects is null only if SetRetrueSuperior was never called or was given null
            // explicitly; calling it with no objects gives an empty array.
            if (closeObjects != null)
            {
                foreach (GameObject go in closeObjects)
                {
                    Destroy(go);
                }
            }
        }
        if (closeHandler != null)
        {
            closeHandler(null);
        }
        if (superiorHandler != null)
        {
            superiorHandler(null);
        }
    }

    /// <summary>
    /// 按屏幕实际宽度（设计宽度1280）缩放节点，默认整个界面
    /// </summary>
    protected void AdaptScreen(Transform trans = null, int type = 0)
    {
        if (trans == null)
        {
            trans = transform;
        }
        // Example: a real width of 1600 gives a ratio of 1.25. In Scale mode with type 0 the node
        // grows by 1.25 on every axis; otherwise only x grows. Widths of 1280 or less leave the
        // node unchanged.
        float ratio = UIManager.Instance.ScreenRealWidth / 1280f;
        if (ratio <= 1)
        {
            return;
        }
        Vector3 scale = trans.localScale;
        if (type == 0 && adaptMode == AdaptScreenMode.Scale)
        {
            trans.localScale = scale * ratio;
        }
        else
        {
            trans.localScale = new Vector3(scale.x * ratio, scale.y, scale.z);
        }
    }

    /// <summary>
    /// 设置界面面板的排序层与深度
    /// </summary>
    public void SetPanelValue(int sortingOrder, int depth)
    {
        UIPanel panel = GetComponent<UIPanel>();
        panel.sortingOrder = sortingOrder;
        panel.depth = depth;
    }

    public void SetRenderQ(UIPanel.RenderQueue renderQueue)
    {
        GetComponent<UIPanel>().renderQueue = renderQueue;
    }

    /// <summary>
    /// 从指定渲染队列起排列
    /// </summary>
    public void SetRenderQStarting(int startingRenderQueue)
    {
        UIPanel panel = GetComponent<UIPanel>();
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = startingRenderQueue;
    }

    protected GameObject FindParent(Transform trans, string name)
    {
        return UIManager.Instance.FindParent(trans, name);
    }

    protected IEnumerator TimerHandler(float delta, Handler handler)
    {
        yield return new WaitForSeconds(delta);
        if (handler != null)
        {
            handler(null);
        }
    }

    /// <summary>
    /// 发送请求：显示加载并屏蔽触屏，超时后解除
    /// </summary>
    public virtual void SendRequest()
    {
        isResponse = false;
        UnityNetwork.NetworkHandle.waitingScene = this;
        UnityNetwork.NetworkHandle.waitingSeq = 0;
        UIManager.Instance.LoadNetwork(true);
        // After eight seconds without a response only the loading view is hidden; isResponse stays
        // false.
        timerIEnum = TimerHandler(8f, s => UIManager.Instance.LoadNetwork(false));
        StartCoroutine(timerIEnum);
    }

    /// <summary>
    /// 收到服务器响应：无错误码交给 ResponseHandler，否则提示错误码文本并交给 ErrorCodeHandler
    /// </summary>
    public void Response(SCPackage package)
    {
        isResponse = true;
        // A timer is only present between SendRequest and the first Response, so only that path
        // stops it and hides the loading view.
        if (timerIEnum != null)
        {
            StopCoroutine(timerIEnum);
            timerIEnum = null;
            UIManager.Instance.LoadNetwork(false);
        }
        if (package.head.errno == 0)
        {
            ResponseHandler(package);
            return;
        }
        int errno = package.head.errno;
        // When the code is missing from the error table, the text falls back to the raw number,
        // for example "错误码:1005".
        string text = "错误码:" + errno;
        if (GameManager.Instance.LocalPBErrorCode.ContainsKey(errno))
        {
            text = GameManager.Instance.LocalPBErrorCode[errno].text;
        }
        errorPrompt = ExtraHelper.PromptBox(text);
        // ErrorCodeAction is read when the prompt closes, not now, so a value set later in
        // ErrorCodeHandler still takes effect.
        errorPrompt.handler = () =>
        {
            if (ErrorCodeAction != null)
            {
                ErrorCodeAction();
            }
        };
        ErrorCodeHandler(package.head);
    }

    protected virtual void ResponseHandler(SCPackage package)
    {
    }

    protected virtual void ErrorCodeHandler(SCPackageHead head)
    {
    }

    /// <summary>
    /// 关闭错误提示框
    /// </summary>
    protected void CloseErrorPrompt()
    {
        if (errorPrompt != null)
        {
            Destroy(errorPrompt.gameObject);
            errorPrompt = null;
        }
    }
}
