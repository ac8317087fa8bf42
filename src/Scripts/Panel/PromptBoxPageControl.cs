/*
 * Runs a confirm/cancel prompt box. Awake caches the game manager and content label. Start hooks
 * the Return and Ok buttons and switches off the colliders of the page behind it. Return, or a
 * successful REST_WISH reply, switches those colliders back on and destroys the box. A successful
 * SET_NAME_REQ reply destroys it without restoring them.
 */
using UnityEngine;

/// <summary>
/// 提示框确认取消的控制器
/// </summary>
public class PromptBoxPageControl : GameBehaviour
{

    /// <summary>
    /// Page under the prompt. Start reads it, so it must be assigned before then for its colliders
    /// to be turned off.
    /// </summary>
    public GameObject lastPage;

    public int needGemNum=0;

    public int questID = 0;

    public string changeName;

    public string changetxt = string.Empty;

    GameManager myGameManager;

    UILabel contentLabel;

    GameObject upPage = null;

	string return_btn_path="FramePanel/Frame/Return";
	string ok_btn_path="FramePanel/Frame/Ok";
	string content_path="FramePanel/Frame/Content";
    
    void Awake()
    {
        InitGameManager(GameManager.Instance);
        // This path is searched across the whole scene, so an active FramePanel object must exist
        // when Awake runs; SetPromptBoxContent writes to this label.
        contentLabel = GameObject.Find(content_path).GetComponent<UILabel>();
    }

    void Start ()
    {
        AddAllButton();
        if(lastPage!=null)
        {
            SetBoxColliderActive(lastPage.name,false);
        }
	}

    void Update () {     

	}

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {

        XTool.XDebug.Log("Clear unused asset");
        // The fields are cleared before the unload so they no longer hold these objects.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        lastPage = null;
        myGameManager = null;
        contentLabel = null;
    }

    void ClickButtonEffect(GameObject Button) {

        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);

        switch (Button.name)
        {

            case "Return":
                if (lastPage != null)
                {
                    SetBoxColliderActive(lastPage.name, true);
                }
                Destroy(gameObject);
                break;

            
            
            case "Ok":
                OnClickOk();
                break;
            default:

                break;
        }
    }

    void OnClickOk()
    {
        string name = this.gameObject.name;
        switch (name)
        {
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, warprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.SET_NAME_REQ:
                Destroy(gameObject);
                break;
            case NET_MSG_NAME.ACHIEVECHANGE_MESSAGE:
                break;

            case NET_MSG_NAME.REST_WISH:
                if (lastPage != null)
                {
                    SetBoxColliderActive(lastPage.name,true);
                }
                Destroy(this.gameObject);
                break;
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                starTreeEvent_commonMethod();
                break;
            default:
                // Any message name without a case here is logged as an error.
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    void starTreeEvent_commonMethod()
    {
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
    }

    void AddButton(string path)
    {
        // Buttons are looked up under this object's own name. A button that is not found is
        // skipped and gets no click handler.
        if (GameObject.Find(this.gameObject.name + "/" + path) != null)
        {
            GameObject return_btn = GameObject.Find(name + "/" + path);
            UIEventListener.Get(return_btn).onClick = this.ClickButtonEffect;
        }
    }

    void AddAllButton()
    {
        AddButton(return_btn_path);
        AddButton(ok_btn_path); 
    }

    public void SetPromptBoxContent(string _content)
    {
        contentLabel.text = _content;
        // Only the box named GemsNotEnough changes its label to automatic alignment; other boxes
        // keep the label's existing alignment.
        if(this.gameObject.name=="GemsNotEnough")
        {
            contentLabel.alignment = NGUIText.Alignment.Automatic;
        }
    }
}
