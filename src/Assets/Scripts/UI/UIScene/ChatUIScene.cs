/*
 * Runs the chat panel: it slides in, finds one scrolling grid per channel (world, army, team,
 * system, private) and shows one at a time, filling a grid from ChatManager's stored history the
 * first time it is shown. Outgoing text goes through a level gate, a channel-membership check, a
 * world-channel rate limit, emoticon-key replacement and ChatManager's filter. It is then stored
 * in the history lists, echoed locally and sent through NetworkManager. Static fields (Instance,
 * currentChannel, channelFlag, the history helpers) are shared with other scenes, so channelFlag
 * must be set before the panel opens to choose its starting channel. Voice recording mutes
 * background and battle audio while the record button is held.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;

public class ChatUIScene : UIScene
{
    /// <summary>
    /// Keys for the per-channel on/off settings in _channelToggleArr; these numbers are separate
    /// from the currentChannel numbering used elsewhere in this class.
    /// </summary>
    public enum ChannelShield : int
    {
        world = 0,
        team = 1,
        army = 2,
        privateChat = 3,
        voice = 4
    }
    /// <summary>
    /// Shared across instances and read with the indexer, so every ChannelShield key must already
    /// be present before the settings panel is used, or the lookup throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<ChannelShield, bool> _channelToggleArr = new Dictionary<ChannelShield, bool>();

    /// <summary>
    /// When false, SendOnClick refuses to send and shows a prompt instead.
    /// </summary>
    public static bool textMsgToggle = true;

    public GameObject chatItemPrefab;
    private UIScrollView scrollWiew;
    private UIPanel panel;
    [HideInInspector]
    public ChatGrid chatWorldGrid;
    [HideInInspector]
    public ChatGrid chatArmyGrid;
    [HideInInspector]
    public ChatGrid chatTeamGrid;
    [HideInInspector]
    public ChatGrid chatSystemGrid;
    [HideInInspector]
    public ChatGrid privateChatGrid;
    [HideInInspector]
    public ChatGrid curretnGrid;

    /// <summary>
    /// 需要发送消息的item（当断线重连立刻发送消息）
    /// </summary>
    public static List<ChatItem> listChatItemNoDownEnd = new List<ChatItem>();
    public UIInput ChatInput;
    private GameObject prompt;

    public static ChatUIScene Instance;
    /// <summary>
    /// Channel of the visible grid: 0 world, 1 army, 2 team, -1 system, 3 private. SendOnClick uses
    /// it to stamp outgoing messages and pick the send type.
    /// </summary>
    public static int currentChannel;
    /// <summary>
    /// Read by InitWildCardChat as the channel to open with, using the same numbering as
    /// currentChannel; OnDestroy resets it to 0 so the next open defaults to world.
    /// </summary>
    public static int channelFlag = 0;// 正常点击1，取得信息点击2,组队0

    private GameObject playerHeadOperation;
    private GameObject Plane_Set;
    private GameObject Sprite_Loosen;
    private GameObject Label_SayTimeShort;
    private GameObject Sprite_RecordVoice;

    private Vector3 ScrollPos;
    private GameObject mainChatBtnGo;


    //方式切换时初始化
    private bool isWorldInit;
    private bool isArmyInit;
    private bool isSystemInit;
    private bool isPrivateChatInit;

    public static ChatItem lastChatItem;

    //实例出来的tggle
    private UIToggle toggle1;
    private UIToggle toggle2;
    private UIToggle toggle3;
    private UIToggle toggle4;
    private UIToggle toggle5;

    //需要的等级
    private int speakNeedLv;
    //播放没
    public static bool playFlag = false;

    private TweenPosition tp;
    private IEnumerator dragIenum;
    /// <summary>
    /// Toggled by every ScrollState call; drag start and drag finish both call it, so it is true
    /// while dragging and false after release.
    /// </summary>
    private bool dragFlag;
    /// <summary>
    /// Held true only while a pending DragTimeInterval is being run to its end, so that older wait
    /// cannot re-enable refresh.
    /// </summary>
    private bool continuoDrag;
    //是否打开界面
    public static bool isActivate = false;
    private bool isSendVoice;
    //是否继续按住
    public bool isDown;
    //发送者
    private GameObject btn;

    //音频原始音量
    public float audioVolume;
    //音频播放器
    public AudioSource audioSource;

    //录音开始时间
    private float startTime;
    //关闭标志位
    private bool closeFlag;
    //录音响应标志位
    private bool isRecordRespon = true;
    //录音是否关闭
    private bool isRecordEnd = true;

    private string tempFilePath = string.Empty;
    private string filePath = string.Empty;
    //普通点击发送间隔
    private float lastSendInterval = 0f;

    //当前item
    private ChatItem operationItem;

    private List<string> listFilePath = new List<string>();
    private Dictionary<string, int> dicFileUpTime = new Dictionary<string, int>();
    //是否转换显示，当拖动期间不刷新
    public bool flushGridFlag = true;

    //文字发送拦截间隔时间
    private float textLastSendTime = 0f;

    private string playerName;
    private string privateUID;

    //头像icon
    private string headIcon;

    /// <summary>
    /// Reused by ReplaceFaceKeyToValue so each send does not allocate a new builder.
    /// </summary>
    private StringBuilder sb = new StringBuilder();

    /// <summary>
    /// Name of the last channel button handled; ButtonOnClick1 ignores a click on this same button.
    /// </summary>
    private string currentBtn = string.Empty;

    /// <summary>
    /// Builds the panel once: starts the slide-in tween, caches the scroll view and its start
    /// position, finds the grids, toggles and widgets, hides all grids except world and wires every
    /// click, press and drag handler.
    /// </summary>
    protected override void AwakeInit()
    {
        // Slides from x=-543 to x=0 (50 on iPhone X) in 0.3 s; BackGroundOnClick plays it in
        // reverse and destroys after the same 0.3 s.
        tp = this.gameObject.AddComponent<TweenPosition>();
        tp.from = new Vector3(-543, 0);
        tp.to = new Vector3((Config.IsIphoneX ? 50 : 0), 0);
        tp.duration = 0.3f;
        tp.PlayForward();

        Instance = this;
        ChatUIScene.currentChannel = 0;
        isShow = true;
        isAutoButtonEvent = true;
        chatItemPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/NewChat/NewChatItem");
        scrollWiew = Global.FindChild<UIScrollView>(transform, "View_Chat");

        // Kept so ChatContextFixLastPos can shift the view relative to its original place and
        // restore it exactly.
        ScrollPos = scrollWiew.transform.localPosition;
        panel = scrollWiew.GetComponent<UIPanel>();

        chatWorldGrid = Global.FindChild<ChatGrid>(scrollWiew.transform, "Grid_World");
        chatArmyGrid = Global.FindChild<ChatGrid>(scrollWiew.transform, "Grid_Army");
        chatTeamGrid = Global.FindChild<ChatGrid>(scrollWiew.transform, "Grid_Team");
        chatSystemGrid = Global.FindChild<ChatGrid>(scrollWiew.transform, "Grid_System");
        privateChatGrid = Global.FindChild<ChatGrid>(scrollWiew.transform, "Grid_PrivateChat");
        curretnGrid = chatWorldGrid;
        toggle1 = Global.FindChild<UIToggle>(transform, "Btn_Any");
        toggle2 = Global.FindChild<UIToggle>(transform, "Btn_Army");
        toggle3 = Global.FindChild<UIToggle>(transform, "Btn_Team");
        toggle4 = Global.FindChild<UIToggle>(transform, "Btn_System");
        toggle5 = Global.FindChild<UIToggle>(transform, "Btn_SingleChat");
        // All grids start hidden; only world is reactivated further down, and InitWildCardChat
        // then picks the real starting grid.
        chatWorldGrid.gameObject.SetActive(false);
        chatArmyGrid.gameObject.SetActive(false);
        chatTeamGrid.gameObject.SetActive(false);
        chatSystemGrid.gameObject.SetActive(false);
        privateChatGrid.gameObject.SetActive(false);

        playerHeadOperation = Global.FindChild(transform, "Operation");

        Plane_Set = Global.FindChild(transform, "Plane_Set");

        Global.FindChild<UIButton>(playerHeadOperation.transform, "Btn_PrivateChat").onClick.Add(new EventDelegate(PrivateChatOnClick));
        Global.FindChild<UIButton>(playerHeadOperation.transform, "Btn_AddFriend").onClick.Add(new EventDelegate(AddFriendOnClick));

        ChatInput = Global.FindChild<UIInput>(transform, "ChatInput");


        Sprite_Loosen = Global.FindChild(transform, "Sprite_Loosen");
        Label_SayTimeShort = Global.FindChild(transform, "Label_SayTimeShort");
        Sprite_RecordVoice = Global.FindChild(transform, "Sprite_RecordVoice");

        Sprite_RecordVoice.SetActive(false);
        Label_SayTimeShort.SetActive(false);
        prompt = Global.FindChild(transform, "Sprite_Prompt");
        Sprite_Loosen.SetActive(false);
        prompt.SetActive(false);
        GetWidget("Btn_Send").OnMouseClick = SendOnClick;
        GetWidget("Btn_Close").OnMouseClick = BackGroundOnClick;
        GetWidget("Btn_Set").OnMouseClick = SetOnClick;
        GetWidget("Btn_SetClose").OnMouseClick = SetPanelCloseOnClick;
        GetWidget("ViewCollider").OnMouseClick = ViewOnClick;
        GetWidget("Btn_Emoticon").OnMouseClick = FaceOnClick;
        Transform _transTemp = Global.FindChild<Transform>(Plane_Set.transform, "Btns");
        // Every child of Plane_Set/Btns routes to SetBtnOnClick, which tells the channels apart by
        // the button's object name.
        for (int i = 0; i < _transTemp.childCount; i++)
        {
            UIButton _uiTemp = _transTemp.GetChild(i).GetComponent<UIButton>();
            _uiTemp.onClick.Add(new EventDelegate(SetBtnOnClick));
            // With no tween target the buttons keep their sprites, which SetBtnSetState swaps by
            // hand to show on/off.
            _uiTemp.tweenTarget = null;
        }
        UISceneWidget btn_RecordVoice = GetWidget("Btn_RecordVoice");
        btn_RecordVoice.OnMousePress = VoiceOnPressed;
        btn_RecordVoice.OnMouseDrag = VoiceOnDrag;
        chatWorldGrid.gameObject.SetActive(true);

        // Same handler for start and finish; ScrollState relies on the two calls alternating.
        scrollWiew.onDragStarted = ScrollState;
        scrollWiew.onDragFinished = ScrollState;

        // List.Find returns null when no entry has ID 206, so this line requires that entry in
        // LeadList or Awake throws.
        speakNeedLv = GameManager.Instance.LocalPBLead.LeadList.Find(p => p.ID == 206).LV;

        //关闭播放讲话中的声音
        if (ChatContentUIScene.Instance)
        {
            if (ChatContentUIScene.Instance.curPlayItem)
            {
                ChatContentUIScene.Instance.curPlayItem.StopVoicePlay();
            }
            ChatContentUIScene.Instance.voicePlayQueue.Clear();
        }
    }

    void Start()
    {
        AdaptScreen();
    }

    /// <summary>
    /// On drag start, freezes grid refresh and hides the head menu; on drag finish, starts a 1.5 s
    /// wait that turns refresh back on. If an earlier wait is still pending, it is stepped past its
    /// yield while continuoDrag is true, so it ends without touching flushGridFlag and only the
    /// newest wait can re-enable it.
    /// </summary>
    private void ScrollState()
    {
        playerHeadOperation.SetActive(false);
        flushGridFlag = false;
        dragFlag = !dragFlag;
        if (!dragFlag)
        {
            continuoDrag = true;
            if (dragIenum != null)
            {
                dragIenum.MoveNext();
            }
            dragIenum = DragTimeInterval();
            StartCoroutine(dragIenum);
            continuoDrag = false;
        }

    }

    /// <summary>
    /// Waits 1.5 s of scaled time, then re-enables grid refresh unless it was cut short by a newer
    /// drag.
    /// </summary>
    private IEnumerator DragTimeInterval()
    {
        yield return new WaitForSeconds(1.5f);
        if (!continuoDrag)
        {
            flushGridFlag = true;
        }
    }

    /// <summary>
    /// 点击底色关闭头上的玩家操作板
    /// </summary>
    /// <param name="widget"></param>
    private void ViewOnClick(UISceneWidget widget)
    {
        playerHeadOperation.SetActive(false);
    }

    /// <summary>
    /// 表情面板打开
    /// </summary>
    /// <param name="widget"></param>
    private void FaceOnClick(UISceneWidget widget)
    {
        UIManager.Instance.SetVisible("Panel_ChatFace", true, false);
    }

    /// <summary>
    /// 语音拖拽事件
    /// </summary>
    /// <param name="wi"></param>
    /// <param name="go"></param>
    private void VoiceOnDrag(UISceneWidget wi, Vector2 go)
    {
        if (!btn) return;
        if (UICamera.currentTouch.current != null && btn.name == UICamera.currentTouch.current.name)
        {
            if (Sprite_Loosen.activeSelf)
            {
                Sprite_Loosen.SetActive(false);
            }
        }
        else if (!Sprite_Loosen.activeSelf)
        {
            Sprite_Loosen.SetActive(true);
        }
    }

    /// <summary>
    /// 按频道设置名字颜色
    /// </summary>
    /// <param name="channel"></param>
    /// <param name="labelName"></param>
    public static void SetNameColorByChannel(int channel, UILabel labelName)
    {
        Color outLine;
        Color plyName;
        switch (channel)
        {
            case 0:
                outLine = new Color(0x6E / 255f, 0x3E / 255f, 0x0E / 255f, 204 / 255f);
                plyName = new Color(1, 0xAB / 255f, 0x3D / 255f);
                break;
            case 1:
                outLine = new Color(0x4D / 255f, 0x06 / 255f, 0x5C / 255f, 204 / 255f);
                plyName = new Color(0xBC / 255f, 0x8A / 255f, 0xD8 / 255f);
                break;
            case 2:
                outLine = new Color(65 / 255f, 90 / 255f, 45 / 255f, 204 / 255f);
                plyName = new Color(162 / 255f, 1, 0);
                break;
            default:
                outLine = new Color(77 / 255f, 71 / 255f, 47 / 255f, 204 / 255f);
                plyName = new Color(1, 231 / 255f, 134 / 255f);
                break;
        }
        labelName.color = plyName;
        labelName.effectColor = outLine;
    }

    /// <summary>
    /// Captures the background music volume so recording can mute it and EndRecord or OnDestroy can
    /// restore it, then opens the channel chosen by channelFlag.
    /// </summary>
    void OnEnable()
    {
        Transform tran = GameManager.Instance.AudioManager.BackgroundMusic;
        if (tran)
        {
            audioSource = tran.GetComponent<AudioSource>();
            audioVolume = audioSource.volume;
        }
        isActivate = true;
        InitWildCardChat();
    }

    /// <summary>
    /// Only records the team state in ChatManager; the panel is not opened.
    /// </summary>
    public static void InitTeamChat(string wildCard)
    {
        ChatManager.isHaveTeam = true;
        ChatManager.teamChannel = wildCard;
    }

    /// <summary>
    /// Sets channelFlag to 2 so the panel opens on the team grid.
    /// </summary>
    public static void CopyTeamOpenChat(string wildCard)
    {
        ChatUIScene.channelFlag = 2;
        ChatManager.isHaveTeam = true;
        ChatManager.teamChannel = wildCard;
        UIManager.Instance.SetVisible("Panel_NewChat", true, false);
    }

    public static void PrivateChat(string playName)
    {
        ChatUIScene.channelFlag = 3;
        ChatUIScene ui = UIManager.Instance.SetVisible<ChatUIScene>("Panel_NewChat", true, false);
        ui.ChatInput.value = "@"+playName + "@";
    }


    /// <summary>
    /// 初始化聊天栏目
    /// </summary>
    public void InitWildCardChat()
    {
        currentChannel = channelFlag;
        if (curretnGrid != null)
        {
            curretnGrid.gameObject.SetActive(false);
        }
        //显示频道聊天记录
        switch (channelFlag)
        {
            case 0:
                curretnGrid = chatWorldGrid;
                toggle1.value = true;
                toggle2.value = false;
                toggle3.value = false;
                toggle4.value = false;
                isWorldInit = true;
                InstanceChatItem(chatWorldGrid, ChatManager.listWorldChatData, channelFlag);
                break;
            case 1:
                curretnGrid = chatArmyGrid;
                toggle1.value = false;
                toggle2.value = true;
                toggle3.value = false;
                toggle4.value = false;
                isArmyInit = true;

                InstanceChatItem(chatArmyGrid, ChatManager.listArmyChatData, channelFlag);
                break;
            case 2:
                curretnGrid = chatTeamGrid;

                // Only logs; the team grid has no init flag and relies on InstanceChatItem's
                // empty-grid check instead.
                if (ChatManager.isHaveTeam)
                {
                    Debug.Log("初始化组队");
                }
                toggle1.value = false;
                toggle2.value = false;
                toggle3.value = true;
                toggle4.value = false;
                InstanceChatItem(chatTeamGrid, ChatManager.listTeamChatData, channelFlag);
                break;
            case -1:
                curretnGrid = chatSystemGrid;
                toggle1.value = false;
                toggle2.value = false;
                toggle3.value = false;
                toggle4.value = true;
                isSystemInit = true;

                InstanceChatItem(chatSystemGrid, ChatManager.listSystemChatData, channelFlag);
                break;
            case 3:
                curretnGrid = privateChatGrid;
                toggle1.value = false;
                toggle2.value = false;
                toggle3.value = false;
                toggle4.value = false;
                toggle5.value = true;
                isPrivateChatInit = true;

                InstanceChatItem(privateChatGrid, ChatManager.listPrivateChatData, channelFlag);
                break;
        }
        curretnGrid.gameObject.SetActive(true);
        curretnGrid.Reposition();
        ChatContextFixLastPos();
    }
    /// <summary>
    /// 没初始化过就实例化相应频道 的ChatItem
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="listChatData"></param>
    /// <param name="channelFlag1"></param>
    private void InstanceChatItem(ChatGrid grid, List<ChatData> listChatData, int channelFlag1)
    {
        if (grid.transform.childCount == 0)
        {
            for (int i = 0; i < listChatData.Count; i++)
            {
                ChatManager.Instance.NotifyChat(listChatData[i], channelFlag1);
            }
        }
    }

    /// <summary>
    /// 语音按键事件
    /// </summary>
    /// <param name="widget"></param>
    /// <param name="isDown"></param>
    private void VoiceOnPressed(UISceneWidget widget, bool isDown)
    {
        if (!ChatManager.isLogin)
            return;
        this.isDown = isDown;
        if (isDown)
        {
            // Remembered so drag and release can tell whether the finger is still over this same
            // button.
            btn = UICamera.currentTouch.current;
            if (isRecordEnd)
            {
                StartRecord();
            }
        }
        else
        {
            EndRecord();
        }
    }

    /// <summary>
    /// 结束录音
    /// </summary>
    private void EndRecord()
    {
        isRecordEnd = true;
        // btn is non-null here only if a press was recorded; it is cleared right after so the drag
        // handler stops reacting.
        isSendVoice = UICamera.currentTouch.current != null && btn.name == UICamera.currentTouch.current.name;
        btn = null;
        if (Sprite_Loosen.activeSelf)
        {
            Sprite_Loosen.SetActive(false);
        }
        Sprite_RecordVoice.SetActive(false);
        isRecordRespon = false;
        StartCoroutine(DeltaRecordEnd());
        if (audioSource)
        {
            audioSource.volume = audioVolume;
        }
        BattleAudio(true);
    }

    /// <summary>
    /// After 0.8 s, if isRecordRespon is still false, tempFilePath gets a fresh .amr path named
    /// after the current file time.
    /// </summary>
    IEnumerator DeltaRecordEnd()
    {
        yield return new WaitForSeconds(0.8f);
        if (!isRecordRespon)
        {
            tempFilePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, System.DateTime.Now.ToFileTime());
        }
    }

    /// <summary>
    /// 开始录音
    /// </summary>
    private void StartRecord()
    {
        isRecordEnd = false;
        startTime = Time.realtimeSinceStartup;
        if (audioSource)
        {
            audioSource.volume = 0;
        }
        BattleAudio(false);
        filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, System.DateTime.Now.ToFileTime());
        Sprite_RecordVoice.SetActive(true);
        isSendVoice = false;
    }

    /// <summary>
    /// 退出聊天 背景点击事件
    /// </summary>
    /// <param name="widget"></param>
    private void BackGroundOnClick(UISceneWidget widget) {
        if (closeFlag)
            return;
        tp.PlayReverse();

        StartCoroutine(TimerHandler(0.3f, Destroy));

    }
    private void Destroy(string s = null)
    {
        GameObject.Destroy(gameObject);
    }

    private void HideSayTimeShortSprite(string s = null) {
        Label_SayTimeShort.SetActive(false);
    }

    /// <summary>
    /// 通知添加的聊天元素ChatItem
    /// </summary>
    /// <param name="chatData"></param>
    private void AddChatItem(ChatData chatData)
    {
        //往所有频道都添加上这个聊天数据
        AddChatDataToList(chatData);

        if (ChatContentUIScene.Instance)
        {
            ChatContentUIScene.Instance.AddItem(chatData);
        }

        ChatManager.Instance.NotifyChat(chatData, -2);
        //更换，重新换布局刷新数据
        FlushGrid();

        ChatContextFixLastPos();
    }

    /// <summary>
    /// 往所有聊天记录中加入聊天记录
    /// </summary>
    /// <param name="chatData"></param>
    public static void AddChatDataToList(ChatData chatData)
    {
        //收到的频道是世界频道
        if (chatData.channel == 0)
        {
            AddChatData(ChatManager.listWorldChatData, chatData);
        }
        //收到的频道是组队频道 
        else if (chatData.channel == 2)
        {
            if (ChatManager.isHaveTeam)
            {
                AddChatData(ChatManager.listWorldChatData, chatData);
                AddChatData(ChatManager.listTeamChatData, chatData);
            }
        }
        //收到的频道是军队
        else if (chatData.channel == 1)
        {
            if (GameManager.Instance.UserInfo.isHaveArmy)
            {
                AddChatData(ChatManager.listWorldChatData, chatData);
                AddChatData(ChatManager.listArmyChatData, chatData);
            }
        }
        //系统
        else if (chatData.channel == -1)
        {
            AddChatData(ChatManager.listWorldChatData, chatData);
            AddChatData(ChatManager.listSystemChatData, chatData);
        }
        //私聊
        else if (chatData.channel == 3)
        {
            AddChatData(ChatManager.listWorldChatData, chatData);
            AddChatData(ChatManager.listPrivateChatData, chatData);
        }
    }

    /// <summary>
    /// Keeps each history list at 40 entries at most: the 41st add drops the oldest one.
    /// </summary>
    private static void AddChatData(List<ChatData> listChatData, ChatData chatData) {
        listChatData.Add(chatData);
        if (listChatData.Count > 40) {
            listChatData.RemoveAt(0);
        }
    }

    /// <summary>
    /// 把聊天Grid修正到最后一条聊天 合适的位置上
    /// </summary>
    public void ChatContextFixLastPos() {
        //排除那些系统聊天导致grid大于窗口的
        if (-curretnGrid.offseY > 542f) {
            float offset = curretnGrid.offseY + 542f;
            panel.clipOffset = new Vector2(0f, offset);
            scrollWiew.transform.localPosition = new Vector3(ScrollPos.x, ScrollPos.y - offset, ScrollPos.z);
        }
        //偏移量初始化
        else {
            panel.clipOffset = Vector2.zero;
            scrollWiew.transform.localPosition = ScrollPos;

        }
    }

    /// <summary>
    /// 文本发送拦截
    /// </summary>
    /// <param name="textContent"></param>
    /// <returns></returns>
    private bool IsInterceptTextSendChat(string textContent) {
        //达不到拦截标准
        if (textContent.Length <= 6) {
            textLastSendTime = Time.realtimeSinceStartup;
            return false;
        }
        else {
            float currentTimeInterval = Time.realtimeSinceStartup - textLastSendTime;
            textLastSendTime = Time.realtimeSinceStartup;
            if (currentTimeInterval < 1f) {
                //发送太快
                UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false).msg = "發送速度太快";
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 私聊按钮
    /// </summary>
    private void PrivateChatOnClick() {
        toggle1.value = false;
        toggle2.value = false;
        toggle3.value = false;
        toggle4.value = false;
        toggle5.value = true;
        // SwithChannl does not read UIButton.current, but later handlers in the same click may.
        UIButton.current = toggle5.transform.GetComponent<UIButton>();
        currentBtn = UIButton.current.transform.name;
        Debug.Log(currentBtn);
        this.SwithChannl("Btn_SingleChat");

        SetPrivateName(operationItem.chatData);
        playerHeadOperation.SetActive(false);
    }

    /// <summary>
    /// 添加好友按钮
    /// </summary>
    private void AddFriendOnClick() {
        int id = 0;
        if (int.TryParse(operationItem.chatData.uid, out id)) {
            //是否是好友
            bool flag = FriendUIScene.listFriend.FindIndex(delegate(warprotocol.OneFriend p) { return p.uid == id; }) != -1;

            if (!flag) {
                SendRequest();
                GameManager.Instance.NetworkManager.SendReqAddFriend(id);
            }
            else {
                UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false).msg = "對方已在好友列表";
            }
        }
        playerHeadOperation.SetActive(false);
    }

    /// <summary>
    /// 设置自己发送消息时需要的输入对方名字
    /// </summary>
    /// <param name="chatData"></param>
    public void SetPrivateName(ChatData chatData) {
        string value = ChatInput.value;
        int first = -1;
        int index = value.IndexOf('@', 0);
        //按backspace会造成length=0
        if (value.Length > 0) {
            first = value.IndexOf('@', 1);
        }

        if (index != -1 && first != -1) {
            value = value.Substring(first + 1);
        }
        value = "@" + chatData.name + "@" + value;
        ChatInput.value = value;
        ChatInput.cursorPosition = value.Length;
    }

    /// <summary>
    /// 处理 玩家头像上的操作框
    /// </summary>
    public void PlayerHeadOperation(ChatItem item, bool isFriend) {
        //设置添加好友按钮
        Global.FindChild(playerHeadOperation.transform, "Btn_AddFriend").SetActive(!isFriend);

        if (operationItem) {
            playerHeadOperation.transform.position = item.player_Icon.transform.position;
            if (operationItem == item) {
                playerHeadOperation.SetActive(!playerHeadOperation.activeSelf);
            }
            else {
                playerHeadOperation.SetActive(true);
            }
        }
        else {
            playerHeadOperation.transform.position = item.player_Icon.transform.position;
            playerHeadOperation.SetActive(true);
        }
        operationItem = item;
    }

    /// <summary>
    /// 聊天信道开关
    /// </summary>
    private void SetBtnOnClick()
    {
        var btnGo = UIButton.current.transform;
        bool isOpen=false;
        switch (btnGo.name)
        {
            case "Btn_SetWorld":
                isOpen = _channelToggleArr[ChannelShield.world];
                _channelToggleArr[ChannelShield.world] = !isOpen;
                break;
            case "Btn_SetTeam":
                isOpen = _channelToggleArr[ChannelShield.team];
                _channelToggleArr[ChannelShield.team] = !isOpen;
                break;
            case "Btn_SetArmy":
                isOpen = _channelToggleArr[ChannelShield.army];
                _channelToggleArr[ChannelShield.army] = !isOpen;
                break;
            case "Btn_SetSingleChat":
                isOpen = _channelToggleArr[ChannelShield.privateChat];
                _channelToggleArr[ChannelShield.privateChat] = !isOpen;
                break;
            case "Btn_SetVoice":
                isOpen = _channelToggleArr[ChannelShield.voice];
                _channelToggleArr[ChannelShield.voice] = !isOpen;
                break;
            // An unknown button name leaves isOpen false, so its sprite is set to the "on" look
            // without a stored change.
            default: break;
        }
        
        SetBtnSetState(btnGo.name, !isOpen);
        string isOpenStr = string.Empty;
        foreach (bool b in _channelToggleArr.Values)
        {
            isOpenStr += (b == true ? 1 : 0);
            isOpenStr += ",";
        }
        // Removes the trailing comma; an empty dictionary would make this Remove(-1) throw.
        isOpenStr = isOpenStr.Remove(isOpenStr.Length - 1);
        PlayerPrefs.SetString("ChatChannelSet" + GameManager.Instance.UserInfo.uid, isOpenStr);
    }
    /// <summary>
    /// 返回设置界面
    /// </summary>
    private void SetPanelCloseOnClick(UISceneWidget widget)
    {
        Plane_Set.SetActive(false);
    }
    /// <summary>
    /// 聊天设置
    /// </summary>
    private void SetOnClick(UISceneWidget widget)
    {
        Plane_Set.SetActive(true);

        //屏蔽聊天接口_
        SetBtnSetState("Btn_SetWorld", _channelToggleArr[ChannelShield.world]);
        SetBtnSetState("Btn_SetTeam", _channelToggleArr[ChannelShield.team]);
        SetBtnSetState("Btn_SetArmy", _channelToggleArr[ChannelShield.army]);
        SetBtnSetState("Btn_SetSingleChat", _channelToggleArr[ChannelShield.privateChat]);
        SetBtnSetState("Btn_SetVoice", _channelToggleArr[ChannelShield.voice]);
    }

    /// <summary>
    /// 设置设置按钮对于状态
    /// </summary>
    /// <param name="name"></param>
    /// <param name="isOpen"></param>
    private void SetBtnSetState(string name, bool isOpen)
    {
        // "23132" shows on and "23133" shows off; the child named name must exist under Plane_Set.
        string bgName = isOpen ? "23132" : "23133";
        Global.FindChild<UISprite>(Plane_Set.transform, name).spriteName = bgName;
    }

    /// <summary>
    /// 聊天发送
    /// </summary>
    private void SendOnClick(UISceneWidget widget) {
        if (!textMsgToggle) {
            UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false).msg = "文本消息功能已關閉";
            return;
        }
        if (!ChatManager.isLogin)
            return;
        //大于等级当前等级
        if (GameManager.Instance.UserInfo.lv < speakNeedLv) {
            prompt.SetActive(true);
            Global.FindChild<UILabel>(prompt.transform, "Label_Prompt").text = "需要" + speakNeedLv + "等級才能發言";
            // Hides the level prompt after 1 s.
            StartCoroutine(TimerHandler(1, HidePrompt));
            return;
        }


        //方便扩展隐含了向某个人发送数据
        string conten = ChatInput.value;
        string uid = string.Empty;

        string inputPlayName = string.Empty;
        // Fallback avatar id, used when the target cannot be resolved.
        string headIcon = "200001";
        if (ChatUIScene.currentChannel == 3) {
            //判断@新数据
            uid = GetUIDByName(ref conten, out inputPlayName, out headIcon);
        }

        // World and private are always allowed; army needs an army and team needs a team,
        // otherwise the "not in this channel" prompt shows for 1 s.
        if ((ChatUIScene.currentChannel == 1 && GameManager.Instance.UserInfo.isHaveArmy) ||
        ChatUIScene.currentChannel == 0 ||
        (ChatUIScene.currentChannel == 2 && ChatManager.isHaveTeam) ||
        ChatUIScene.currentChannel == 3) {
            if (!string.IsNullOrEmpty(conten)) {
                //世界频道才拦截文本发送
                if (ChatUIScene.currentChannel == 0 && IsInterceptTextSendChat(conten)) {
                    return;
                }
                conten = ReplaceFaceKeyToValue(conten);
                //过滤敏感词
                ChatManager.Instance.IsIntercept(ref conten, uid + string.Empty);

                //私聊处理
                if (ChatUIScene.currentChannel == 3) {
                    // Refuses an empty uid and messages addressed to the player's own uid.
                    if (!string.IsNullOrEmpty(uid) && uid != GameManager.Instance.UserInfo.uid.ToString()) {
                        // NewMyChatData also stores the message in the history lists, so the local
                        // copy exists before the network send.
                        ChatData chatData = NewMyChatData(conten);
                        chatData.privateReply = true;//私聊特有

                        // The local copy carries the target's name, uid and avatar so the private
                        // grid shows who it was sent to.
                        chatData.name = inputPlayName;
                        chatData.uid = uid;
                        chatData.headIcon = headIcon;
                        if (ChatContentUIScene.Instance) {
                            ChatContentUIScene.Instance.AddItem(chatData);
                        }

                        ChatManager.Instance.NotifyChat(chatData, -2);
                        //更换，重新换布局刷新数据
                        FlushGrid();
                        ChatContextFixLastPos();

                        string txt = AddSignContent(conten);
                        // uid came from a chat record, a friend or an army member; int.Parse
                        // throws if that uid is not numeric.
                        int targetId = int.Parse(uid);
                        GameManager.Instance.NetworkManager.SendChatMessageCmd(1, targetId, txt);

                        // Leaves "@name@" in the input so the next private message goes to the
                        // same player.
                        string atName = "@" + inputPlayName + "@";
                        ChatInput.value = atName;
                        ChatInput.cursorPosition = atName.Length;

                    }
                    else {
                        UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false).msg = "沒有可私聊的玩家";
                    }
                }
                //普通处理
                else {
                    ChatData chatData = NewMyChatData(conten);
                    if (ChatContentUIScene.Instance) {
                        ChatContentUIScene.Instance.AddItem(chatData);
                    }

                    ChatManager.Instance.NotifyChat(chatData, -2);
                    //更换，重新换布局刷新数据
                    FlushGrid();
                    ChatContextFixLastPos();

                    string txt = AddSignContent(conten);
                    int type = 0;
                    int targetId = 0;
                    switch (ChatUIScene.currentChannel) {
                        case 1:
                            type = 2;
                            targetId = GameManager.Instance.UserInfo.armyInfo.id;
                            break;
                        case 2:
                            type = 3;
                            // Throws if teamChannel is not numeric; the team branch is reached
                            // only while isHaveTeam is true.
                            targetId = int.Parse(ChatManager.teamChannel);
                            break;
                    }
                    GameManager.Instance.NetworkManager.SendChatMessageCmd(type, targetId, txt);
                    ChatInput.value = string.Empty;
                }
            }
        }
        else {
            prompt.SetActive(true);
            Global.FindChild<UILabel>(prompt.transform, "Label_Prompt").text = "沒有加入此頻道";
            StartCoroutine(TimerHandler(1, HidePrompt));
        }
    }

    /// <summary>
    /// 把文本中的表情key替换为value
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    private string ReplaceFaceKeyToValue(string content) {
        sb.Remove(0, sb.Length);
        sb.Append(content);
        int sIndex = 0;
        while (true) {
            string str = sb.ToString();
            int startIndex = str.IndexOf("[/", sIndex);
            if (startIndex == -1) {
                break;
            }
            int endIndex = str.IndexOf(']', startIndex + 2);
            if (endIndex == -1) {
                break;
            }
            string key = str.Substring(startIndex, endIndex - startIndex + 1);
            if (GameManager.Instance.LocalPBChatFaceDictionary.ContainsKey(key)) {
                string value = GameManager.Instance.LocalPBChatFaceDictionary[key];
                sb.Replace(key, "〄" + value);
                // Tracks how much the text shrank so scanning resumes right after the inserted
                // text. Example: key "[/smile]" at 2..9 (8 chars) and a 2-char value give
                // addLength 8-2-1=5, so sIndex = 9-5+1 = 5, the spot after the 3 inserted
                // characters.
                int addLength = key.Length - value.Length - 1;
                sIndex = endIndex - addLength + 1;
            }
            else {
                sIndex = endIndex + 1;
            }
            if (sb.Length <= sIndex) {
                break;
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Builds the player's own outgoing record, stamped with currentChannel and ChatManager's
    /// current time, and adds it to the history lists at once. Callers must set currentChannel
    /// first; the private branch overwrites name, uid and avatar afterwards.
    /// </summary>
    private static ChatData NewMyChatData(string conten) {
        ChatData chatData = new ChatData();
        chatData.uid = GameManager.Instance.UserInfo.uid.ToString();
        chatData.name = GameManager.Instance.UserInfo.name;
        chatData.vip = GameManager.Instance.UserInfo.vipLv.ToString();
        chatData.type = 2;
        chatData.headIcon = GameManager.Instance.UserInfo.iconId.ToString();
        chatData.data = conten;
        chatData.myMsg = true;
        chatData.isDownLoad = true;
        //设置频道
        chatData.channel = currentChannel;
        //设置聊天时间
        chatData.chatTime = ChatManager.GetCurrentTime();

        AddChatDataToList(chatData);
        return chatData;
    }

    /// <summary>
    /// 检测输入框是否有@名字
    /// </summary>
    /// <param name="conten">要检测的内容</param>
    /// <param name="returnName">对方名字</param>
    /// <param name="headIcon">对方头像</param>
    /// <returns>UID</returns>
    private string GetUIDByName(ref string conten, out string returnName, out string headIcon) {
        returnName = string.Empty;
        headIcon = "200001";
        if (conten.Length == 0) return string.Empty;
        int index = conten.IndexOf('@', 0);
        int first = conten.IndexOf('@', 1);

        if (index != -1 && first != -1) {
            string playerName = conten.Substring(1, first - 1);
            returnName = playerName;
            ChatData chatData = ChatManager.listPrivateChatData.Find(p => p.name == playerName);
            if (chatData != null) {
                if (chatData.uid != GameManager.Instance.UserInfo.uid.ToString()) {
                    headIcon = chatData.headIcon;
                    conten = conten.Substring(first + 1);
                    return chatData.uid;
                }
            }
            chatData = ChatManager.listArmyChatData.Find(p => p.name == playerName);
            if (chatData != null) {
                if (chatData.uid != GameManager.Instance.UserInfo.uid.ToString()) {
                    headIcon = chatData.headIcon;
                    conten = conten.Substring(first + 1);
                    return chatData.uid;
                }
            }
            chatData = ChatManager.listTeamChatData.Find(p => p.name == playerName);
            if (chatData != null) {
                if (chatData.uid != GameManager.Instance.UserInfo.uid.ToString()) {
                    headIcon = chatData.headIcon;
                    conten = conten.Substring(first + 1);
                    return chatData.uid;
                }
            }
            chatData = ChatManager.listWorldChatData.Find(p => p.name == playerName);
            if (chatData != null) {
                if (chatData.uid != GameManager.Instance.UserInfo.uid.ToString()) {
                    headIcon = chatData.headIcon;
                    conten = conten.Substring(first + 1);
                    return chatData.uid;
                }
            }
            warprotocol.OneFriend friend = FriendUIScene.listFriend.Find(p => p.name == playerName);
            if (friend != null && friend.uid != GameManager.Instance.UserInfo.uid) {
                headIcon = friend.res.ToString();
                conten = conten.Substring(first + 1);
                return friend.uid.ToString();
            }
            warprotocol.OneMember member = ArmyMemberListUIScene.listMenber.Find(p => p.name == playerName);
            if (member != null && member.id != GameManager.Instance.UserInfo.uid) {
                headIcon = member.res.ToString();
                conten = conten.Substring(first + 1);
                return member.id.ToString();
            }
        }
        headIcon = "200001";
        returnName = string.Empty;
        return string.Empty;
    }

    /// <summary>
    /// 添加签名
    /// </summary>
    /// <returns></returns>
    private string AddSignContent(string conten) {
        string source = conten;
        int serverTime = BZListUIScene.nowTime;
        int sign = serverTime ^ 19921101;
        source = sign + ":" + source;
        return source;
    }

    /// <summary>
    /// 隐藏提示框
    /// </summary>
    private void HidePrompt(string s = "")
    {
        prompt.SetActive(false);
    }

    /// <summary>
    /// 获得响应的频道
    /// </summary>
    /// <returns></returns>
    public string GetWildCard(int channel) {
        string wildCard = ChatManager.worldChannel;
        if (channel == 2) {
            wildCard = ChatManager.teamChannel;
        }
        else if (channel == 1) {
            wildCard = ChatManager.armyChannel;
        }
        return wildCard;
    }

    /// <summary>
    /// 通道开关
    /// </summary>
    protected override void ButtonOnClick1()
    {
        Transform trans = UIButton.current.transform;
        Debug.Log(currentBtn + "," + trans.name);
        if (currentBtn == trans.name)
            return;
        currentBtn = trans.name;
        string name = trans.name;
        SwithChannl(name);
    }

    private void SwithChannl(string btnName)
    {
        // Leaving the private tab strips the first "@name@" from the input. Example: "@Bob@hi"
        // gives index 0 and first 4, so Remove(0, 5) leaves "hi".
        if (btnName != "Btn_SingleChat")
        {
            string value = ChatInput.value;
            if (!string.IsNullOrEmpty(value))
            {
                int index = value.IndexOf('@', 0);
                if (index != -1)
                {
                    int first = value.IndexOf('@', 1);
                    if (first != -1)
                    {

                        ChatInput.value = value.Remove(index, first - index + 1);
                    }
                }
            }
        }

        if (curretnGrid != null)
        {
            curretnGrid.gameObject.SetActive(false);
        }

        // Grids not filled yet are filled from history; grids already filled only refresh their
        // red dots. Team is always refreshed, and system never is. Unknown names keep the old
        // grid, which is shown again.
        switch (btnName)
        {
            case "Btn_Any":
                ChatUIScene.currentChannel = 0;
                curretnGrid = chatWorldGrid;
                if (!isWorldInit)
                {
                    isWorldInit = true;
                    InstanceChatItem(chatWorldGrid, ChatManager.listWorldChatData, 0);
                }
                else {
                    FlushRed(chatWorldGrid.transform);
                }
                break;
            case "Btn_Army":
                ChatUIScene.currentChannel = 1;
                curretnGrid = chatArmyGrid;
                if (!isArmyInit)
                {
                    isArmyInit = true;
                    InstanceChatItem(chatArmyGrid, ChatManager.listArmyChatData, 1);
                }
                else {
                    FlushRed(chatArmyGrid.transform);
                }
                break;
            case "Btn_Team":
                ChatUIScene.currentChannel = 2;
                curretnGrid = chatTeamGrid;

                if (ChatManager.isHaveTeam)
                {
                    Debug.Log("已加入了队伍");
                }
                FlushRed(chatTeamGrid.transform);
                break;
            case "Btn_System":
                curretnGrid = chatSystemGrid;
                ChatUIScene.currentChannel = -1;
                if (!isSystemInit)
                {
                    isSystemInit = true;
                    InstanceChatItem(chatSystemGrid, ChatManager.listSystemChatData, -1);
                }
                break;
            case "Btn_SingleChat":
                curretnGrid = privateChatGrid;
                ChatUIScene.currentChannel = 3;
                if (!isPrivateChatInit)
                {
                    isPrivateChatInit = true;
                    InstanceChatItem(privateChatGrid, ChatManager.listPrivateChatData, 3);
                }
                else {
                    FlushRed(privateChatGrid.transform);
                }
                break;
        }
        curretnGrid.gameObject.SetActive(true);
        curretnGrid.Reposition();
        ChatContextFixLastPos();

    }

    /// <summary>
    /// 控制显示未读红点
    /// </summary>
    /// <param name="chatGridTrans"></param>
    private void FlushRed(Transform chatGridTrans) {
        int count = chatGridTrans.childCount;
        for (int i = 0; i < count; i++) {
            Transform trans = chatGridTrans.GetChild(i);
            if (trans) {
                ChatItem item = trans.GetComponent<ChatItem>();
                if (item.chatData.type != 1) {
                    continue;
                }
                item.RedFlag.SetActive(item.chatData.redFlag);
            }
        }
    }

    /// <summary>
    /// Re-lays out only the first active grid in the order world, army, team, system, private.
    /// </summary>
    public void FlushGrid()
    {
        if (chatWorldGrid.gameObject.activeSelf)
        {
            chatWorldGrid.Reposition();
        }
        else if (chatArmyGrid.gameObject.activeSelf)
        {
            chatArmyGrid.Reposition();
        }
        else if (chatTeamGrid.gameObject.activeSelf)
        {
            chatTeamGrid.Reposition();
        }
        else if (chatSystemGrid.gameObject.activeSelf)
        {
            chatSystemGrid.Reposition();
        }
        else if (privateChatGrid.gameObject.activeSelf)
        {
            privateChatGrid.Reposition();
        }
    }

    /// <summary>
    /// Handles replies to requests sent from this panel: battle data for a linked replay, and the
    /// friend-request acknowledgement.
    /// </summary>
    protected override void ResponseHandler(warprotocol.SCPackage package)
    {
        switch (package.head.cmd)
        {
            case warprotocol.CS_CMD.CS_REQ_CMD_POINT_LOOK_COMBAT_REQ://战斗数据缓存
                warprotocol.SCPointLookCombat combat = package.body.pointrsq.lookcombat;
                BattleSystemHelper.Instance.InitReportRecordBattle(combat, PlaybackJumpSystem.Chat);
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_FRIEND_ADD_REQ://加好友
                UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false).msg = "已發送請求好友...";
                break;
        }
    }
    /// <summary>
    /// On close, shows the chat content panel again when a city, stronghold, campaign or battle
    /// screen is present, unless the army panel is open.
    /// </summary>
    void OnDisable()
    {
        isActivate = false;

        Transform staticTrans = UIRoot.list[0].transform.Find("Camera/MainCityManarge");
        GameObject strongholdManager = Global.FindChild(UIRoot.list[0].transform, "StrongholdManager");
        GameObject CampaignPrefab = Global.FindChild(UIRoot.list[0].transform, "CampaignManager");
        if (CampaignPrefab || ((staticTrans && staticTrans.gameObject.activeSelf) || strongholdManager || GameObject.Find("BattleScreen")))
        {
            ChatContentUIScene channelUI = UIManager.Instance.GetUI<ChatContentUIScene>("Panel_NewContent");
            //获取军队UI
            UIScene _armyUI = UIManager.Instance.GetUI("Panel_ArmyMain");
            //聊天界面消息没有打开，军队界面也没有打开
            if (channelUI != null && !_armyUI)
            {
                channelUI.SetVisible(true);
            }
        }
    }
    #region 聊天音效相关逻辑
    /// <summary>
    /// Pauses (false) or resumes (true) battle audio and sets the sound-effect flag to match;
    /// nothing happens when no battle audio cache exists.
    /// </summary>
    public static void BattleAudio(bool b)
    {
        if (GameManager.Instance.BattleAudioCache)
        {
            GameManager.Instance.BattleAudioCache.IsPlay = b;
            Config.Audio_IsOpen_SoundEff = b == true ? 1 : 0;
        }
    }
    #endregion
    /// <summary>
    /// 是否开启了历史纪录
    /// </summary>
    public static bool isAutoPlay = false;

    /// <summary>
    /// Resets the shared statics so the next open starts clean on the world channel, restores
    /// background and battle audio in case recording was still active, and drops cached references
    /// before the base cleanup.
    /// </summary>
    void OnDestroy()
    {
        listChatItemNoDownEnd.Clear();
        channelFlag = 0;
        if (audioSource)
        {
            audioSource.volume = audioVolume;
        }
        BattleAudio(true);
        isAutoPlayFinish = true;
        playFlag = false;
        chatItemPrefab = null;
        scrollWiew = null;
        panel = null;
        chatWorldGrid = null;
        chatArmyGrid = null;
        chatTeamGrid = null;
        chatSystemGrid = null;
        privateChatGrid = null;
        curretnGrid = null;
        ChatInput = null;
        prompt = null;
        Instance = null;
        playerHeadOperation = null;
        Plane_Set = null;
        Sprite_Loosen = null;
        Label_SayTimeShort = null;
        Sprite_RecordVoice = null;
        mainChatBtnGo = null;
        lastChatItem = null;
        toggle1 = null;
        toggle2 = null;
        toggle3 = null;
        toggle4 = null;
        toggle5 = null;
        audioSource = null;
        btn= null;
        operationItem = null;
        base.OnDestroy();
    }
    //播放是否完成
    public static bool isAutoPlayFinish = true;
}
