/*
 * Runs a compact chat panel. On wake it caches its widgets, blanks a template item, wires the
 * button handlers and fills a grid from ChatManager's world chat list. New messages come in
 * through ChatNotify, which filters them by channel membership and passes them to AddItem. AddItem
 * reuses the oldest grid child once the grid holds more than 40 items. The selected channel is an
 * integer (0 world, 1 army, 2 team) shared by SetSelectChannel, SwitchChannel and ToChatOnClick.
 * Voice input runs press, a 0.5 s PerpareRecord, StartRecord, then release, EndRecord and a 0.8 s
 * DeltaRecordEnd, with flags blocking a new recording until the previous one settles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatContentUIScene : UIScene
{
    /// <summary>
    /// Static, so these values outlive any single instance; OnDestroy resets the flags and clears
    /// the list.
    /// </summary>
    public static bool isReceivePlay = false;
    /// <summary>
    /// When true, OnEnable forces channel 1 and ChatNotify keeps only army messages and messages on
    /// the current channel.
    /// </summary>
    public static bool armyBattle = false;
    public static List<MainCityChatItem> listChatItemNoDownEnd = new List<MainCityChatItem>();
    public static bool flag = false;

    //聊天项对象
    public GameObject chatItemGo;
    //当前实例
    public static ChatContentUIScene Instance;


    private GameObject Sprite_Loosen;
    private GameObject Label_SayTimeShort; //录音短
    public static MainCityChatItem lastChatItem = null;
    private GameObject Sprite_RecordVoice; //录音中
    public MainCityChatItem curPlayItem = null;

    //队伍、联盟、世界切换
    private GameObject btn_Army;
    private GameObject btn_Team;
    private GameObject btn_World;
    private UISprite Sprite_SelectApdat;
    private UISprite Sprite_Channel;
    //滚动视图
    private UIScrollView scrollWiew;
    private Vector3 ScrollPos;
    public UIPanel panel;
    private List<string> listFilePath = new List<string>();
    private Dictionary<string, int> dicFileUpTime = new Dictionary<string, int>();
    public Queue<ChatData> voicePlayQueue = new Queue<ChatData>();

    [HideInInspector]
    public ChatMiniGrid chatGrid;              //聊天grid
    private int currentChannel = 0;
    private int speakNeedLv;

    /// <summary>
    /// Holds the pending DragTimeInterval coroutine started by ScrollState.
    /// </summary>
    private IEnumerator dragIenum;//接受滑动结束的协程方法
    private bool dragFlag;
    private bool continuoDrag;
    private bool isSendVoice;

    public bool isDown = false;

    protected override void AwakeInit()
    {
        isShow = true;
        Instance = this;
        // LeadList must contain an entry with ID 206, because Find returns null when none matches
        // and reading LV would then throw.
        speakNeedLv = GameManager.Instance.LocalPBLead.LeadList.Find(p => p.ID == 206).LV;

        scrollWiew = Global.FindChild<UIScrollView>(transform, "Btn_Content/Scroll View");
        ScrollPos = scrollWiew.transform.localPosition;
        panel = scrollWiew.GetComponent<UIPanel>();
        chatGrid = Global.FindChild<ChatMiniGrid>(scrollWiew.transform, "ChatGrid");

        chatItemGo = Global.FindChild(transform, "ChatItem");
        UISprite Sprite_ItemChannel = Global.FindChild<UISprite>(chatItemGo.transform, "Sprite_Chennel");
        UILabel Label_Name = Global.FindChild<UILabel>(chatItemGo.transform, "Label_Name");
        UILabel Label_VIP = Global.FindChild<UILabel>(chatItemGo.transform, "Label_VIP");
        UILabel Label_Context = Global.FindChild<UILabel>(chatItemGo.transform, "Label_Context");
        GameObject Sprite_RedFlag = Global.FindChild(chatItemGo.transform, "Sprite_RedFlag");
        UILabel Label_VoiceTime = Global.FindChild<UILabel>(chatItemGo.transform, "Label_VoiceTime");
        // Hides the voice block on the template, so every clone starts without it until SetItem
        // fills it in.
        Label_VoiceTime.transform.parent.gameObject.SetActive(false);
        UILabel Label_Time = Global.FindChild<UILabel>(chatItemGo.transform, "Label_Time");

        btn_Army = Global.FindChild(transform, "Panel/Sprite_Apdat/Grid_ChannlSelet/Btn_Army");
        btn_Team = Global.FindChild(transform, "Panel/Sprite_Apdat/Grid_ChannlSelet/Btn_Team");
        btn_World = Global.FindChild(transform, "Panel/Sprite_Apdat/Grid_ChannlSelet/Btn_World");
        Sprite_SelectApdat = Global.FindChild<UISprite>(transform, "Panel/Sprite_Apdat");
        Sprite_Channel = Global.FindChild<UISprite>(transform, "Sprite_Channel");

        Sprite_RecordVoice = Global.FindChild(transform, "Sprite_RecordVoice");
        Sprite_RecordVoice.SetActive(false);
        Sprite_Loosen = Global.FindChild(transform, "Sprite_Loosen");
        Sprite_Loosen.SetActive(false);
        Label_SayTimeShort = Global.FindChild(transform, "Label_SayTimeShort");
        Label_SayTimeShort.SetActive(false);

        //聊天项隐藏多余显示项
        Label_Time.gameObject.SetActive(false);
        // The template is blanked here, so each NGUITools.AddChild clone in AddItem starts empty
        // until SetItem fills it.
        Label_VoiceTime.text = string.Empty;
        Sprite_RedFlag.SetActive(false);
        Label_Context.text = string.Empty;
        Label_VIP.text = string.Empty;
        Label_Name.text = string.Empty;
        Sprite_ItemChannel.spriteName = string.Empty;

        // Btn_Content opens the full chat screen, and the record button handles press, drag and
        // click separately.
        GetWidget("Btn_Content").OnMouseClick = ToChatOnClick;
        UISceneWidget Btn_Record = GetWidget("Btn_Record");
        Btn_Record.OnMousePress = VoiceOnPressed;
        Btn_Record.OnMouseDrag = VoiceOnDrag;
        Btn_Record.OnMouseClick = ChannelSelectOnClick;

        GetWidget("Btn_ChannelSelect").OnMouseClick = ChannelSelectOnClick;
        GetWidget("Btn_World").OnMouseClick = ChannelSwitchOnClick;
        GetWidget("Btn_Army").OnMouseClick = ChannelSwitchOnClick;
        GetWidget("Btn_Team").OnMouseClick = ChannelSwitchOnClick;

        //直接生成聊天项
        InstanceChatItem();
    }

    void Start()
    {
        AdaptScreen();
    }

    bool selectTPOpen = false;

    public AudioSource audioSource;
    public float audioVolume = 0f;
    void OnEnable()
    {
        // Stores the background music volume so EndRecord can restore it after StartRecord mutes
        // it.
        var root = GameManager.Instance.AudioManager.BackgroundMusic;
        if (root)
        {
            audioSource = root.GetComponent<AudioSource>();
            audioVolume = audioSource.volume;
        }
        // Army battle takes priority. Failing that, a BattleScreen object with no main city
        // selects the team channel and marks a team as present.
        if (armyBattle == true)
        {
            currentChannel = 1;
        }
        else if (GameObject.Find("BattleScreen") && !MainCityManarge.exist)
        {
            currentChannel = 2;
            ChatManager.isHaveTeam = true;
        }

        SetSelectChannel();

        FlushVoiceRed();

        // The grid is laid out first so ChatContextFixLastPos reads an up-to-date offseY.
        chatGrid.Reposition();

        ChatContextFixLastPos();
    }

    private void SetSelectChannel()
    {
        // Shows only the channels other than the current one, and army or team only when the
        // player belongs to one.
        btn_Army.SetActive(currentChannel != 1 && GameManager.Instance.UserInfo.isHaveArmy);
        btn_Team.SetActive(currentChannel != 2 && ChatManager.isHaveTeam);
        btn_World.SetActive(currentChannel != 0);

        if (currentChannel == 1)
        {
            Sprite_Channel.spriteName = "23138";
        }
        else if (currentChannel == 0)
        {
            Sprite_Channel.spriteName = "23135";
        }
        else if (currentChannel == 2)
        {
            Sprite_Channel.spriteName = "23137";
        }

        Global.FindChild<ActivateSort>(transform, "Panel/Sprite_Apdat/Grid_ChannlSelet").RefreshSort();

        // num counts the army and team memberships. With both, the height is 2*65+70 = 200; with
        // neither it is 70.
        int num = 0;
        if (GameManager.Instance.UserInfo.isHaveArmy)
        {
            num++;
        }
        if (ChatManager.isHaveTeam)
        {
            num++;
        }

        Sprite_SelectApdat.height = num * 65 + 70;

        // The collapsed layout: the toggle button sits 50 above the record button and is flipped
        // vertically. This matches the closed branch of ChannelSelectOnClick.
        var btn1 = GetWidget("Btn_Record").transform.localPosition;
        btn1.y += 50;
        GetWidget("Btn_ChannelSelect").transform.localPosition = btn1;
        GetWidget("Btn_ChannelSelect").transform.localScale = new Vector3(1, -1, 1);
    }

    private void FlushVoiceRed()
    {
        // Sets each item's red flag from its data. This assumes every grid child carries a
        // MainCityChatItem.
        int childCount = chatGrid.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = chatGrid.transform.GetChild(i);
            if (child)
            {
                MainCityChatItem item = child.GetComponent<MainCityChatItem>();
                ChatData chatData = item.chatData;
                item.RedFlag.SetActive(chatData.redFlag);
            }
        }
    }

    /// <summary>
    /// Sets both static flags, then calls OpneArmyBattleChat by name on DataManager with zero
    /// delay.
    /// </summary>
    public static void ShowArmyBattleChat(bool activity)
    {
        armyBattle = activity;

        isReceivePlay = activity;
        DataManager.Instanta.Invoke("OpneArmyBattleChat", 0);
    }

    void OnDisable()
    {
        Label_SayTimeShort.gameObject.SetActive(false);
    }

    /// <summary>
    /// 第一次实例所有聊天项，加入聊天格子
    /// </summary>
    void InstanceChatItem()
    {
        // Builds the items only when the grid is empty, so waking again does not duplicate them.
        if (chatGrid.transform.childCount == 0) //实例数据大于0，则代表已经使用过此项
        {
            for (int i = 0; i < ChatManager.listWorldChatData.Count; i++)
            {
                ChatNotify(ChatManager.listWorldChatData[i]);
            }
            chatGrid.Reposition();
            ChatContextFixLastPos();
        }
    }

    void ScrollState()
    {
        flushGridFlag = false;

        // Flips on each call, so the timer below starts only on every second call (the 2nd, 4th
        // and so on).
        dragFlag = !dragFlag;

        if (!dragFlag)
        {
            continuoDrag = true;
            if (this.dragIenum != null)
            {
                this.dragIenum.MoveNext();
            }
            // After 1.5 s, DragTimeInterval sets flushGridFlag back to true if continuoDrag is
            // false. continuoDrag is cleared right after the coroutine starts.
            this.dragIenum = this.DragTimeInterval();
            StartCoroutine(this.dragIenum);
            continuoDrag = false;
        }
    }

    /// <summary>
    /// 鼠标抬起时间间隔，允许聊天项回位置
    /// </summary>
    /// <returns></returns>
    IEnumerator DragTimeInterval()
    {
        yield return new WaitForSeconds(1.5f);
        if (!continuoDrag)
        {
            flushGridFlag = true;
        }
    }

    void ChannelSwitchOnClick(UISceneWidget widget)
    {
        SwitchChannel(widget.name);
    }

    /// <summary>
    /// An unmatched name leaves the channel unchanged but still resizes the sprite and toggles the
    /// menu.
    /// </summary>
    void SwitchChannel(string channelName)
    {
        switch (channelName)
        {
            case "Btn_Army":
                currentChannel = 1;
                Sprite_Channel.spriteName = "23138";
                break;
            case "Btn_Team":
                currentChannel = 2;
                Sprite_Channel.spriteName = "23137";
                break;
            case "Btn_World":
                currentChannel = 0;
                Sprite_Channel.spriteName = "23135";
                break;

        }
        Sprite_Channel.MakePixelPerfect();
        // Passing null toggles the selection menu, which closes it after a pick made while it was
        // open.
        ChannelSelectOnClick(null);
    }

    /// <summary>
    /// 聊天通知-调用创建聊天项<param name="chatData"></param>
    /// </summary>
    public void ChatNotify(ChatData chatData)
    {
        // Drops army messages when the player has no army, and team messages when there is no
        // team.
        if (chatData.channel == 1)
        {
            if (!GameManager.Instance.UserInfo.isHaveArmy)
            {
                return;
            }
        }
        else if (chatData.channel == 2)
        {
            if (!ChatManager.isHaveTeam)
            {
                return;
            }
        }
        // In army battle mode, with current channel 0, a world (0) or army (1) message is added
        // and a team (2) message is dropped.
        if (armyBattle)
        {
            if (currentChannel == chatData.channel || chatData.channel == 1)
            {
                AddItem(chatData);
            }
        }
        else
        {
            AddItem(chatData);
        }
    }

    /// <summary>
    /// 创建聊天项方法<param name="chatData"></param>
    /// </summary>
    public void AddItem(ChatData chatData)
    {
        // Once there are 41 children, the oldest child (index 0) is moved to the end and refilled,
        // so the grid never grows past 41 items.
        if (chatGrid.transform.childCount > 40)
        {
            Transform go = chatGrid.transform.GetChild(0);
            go.SetAsLastSibling();
            go.GetComponent<MainCityChatItem>().SetItem(chatData);
            return;
        }

        GameObject newItem = NGUITools.AddChild(chatGrid.gameObject, chatItemGo);
        newItem.SetActive(true);

        MainCityChatItem chatItem = newItem.GetComponent<MainCityChatItem>();
        chatItem.SetItem(chatData);
    }

    /// <summary>
    /// 刷新聊天界面修正最下界聊天条可以回堆出现的卡顿现象
    /// </summary>
    public void ChatContextFixLastPos()
    {
        // With fixFlushLimitOffse 115 and offseY -300, richHeight is -185. The clip offset becomes
        // -185 and the scroll view moves up by 185, keeping the newest line in view. Shorter
        // content resets both values.
        if (-chatGrid.offseY > fixFlushLimitOffse)
        {
            float richHeight = chatGrid.offseY + fixFlushLimitOffse;
            panel.clipOffset = new Vector2(0, richHeight);
            scrollWiew.transform.localPosition = new Vector3(ScrollPos.x, ScrollPos.y - richHeight, ScrollPos.z);
        }
        else
        {
            //修正
            scrollWiew.transform.localPosition = ScrollPos;
            panel.clipOffset = Vector2.zero;
        }
    }

    /// <summary>
    /// ScrollState clears this flag, and DragTimeInterval sets it again 1.5 s after a drag ends.
    /// </summary>
    public bool flushGridFlag = true;
    [HideInInspector]
    public int fixFlushLimitOffse = 115;

    void VoiceOnPressed(UISceneWidget widget, bool isDown)//按下放开方式选择事件
    {
        // Presses are ignored until ChatManager.isLogin is set.
        if (!ChatManager.isLogin)
        {
            return;
        }
        this.isDown = isDown;
        // A release before the 0.5 s delay only cancels the pending coroutine, so a short tap
        // never records.
        if (isDown)
        {
            Sprite_Loosen.SetActive(false);
            Label_SayTimeShort.SetActive(false);
            Sprite_RecordVoice.SetActive(false);
            perpareRecordIEnum = PerpareRecord();
            StartCoroutine(perpareRecordIEnum);
        }
        else
        {
            if (startRecord)
            {
                EndRecord();
            }
            if (perpareRecordIEnum != null)
            {
                StopCoroutine(perpareRecordIEnum);
                perpareRecordIEnum = null;
                btn = null;
            }
            startRecord = false;
        }
    }

    bool startRecord = false;
    IEnumerator perpareRecordIEnum;
    GameObject btn;//本次点击的虚拟物件
    IEnumerator PerpareRecord()
    {
        // Keeps the object under the touch at press time. VoiceOnDrag and EndRecord compare names
        // against it.
        btn = UICamera.currentTouch.current;
        yield return new WaitForSeconds(0.5f);
        perpareRecordIEnum = null;
        startRecord = true;
        Sprite_RecordVoice.SetActive(true);
        // A new recording starts only after the previous recording's DeltaRecordEnd has finished.
        // Otherwise the overlay shows but no file path is made.
        if (this.isRecordEnd)
        {
            StartRecord();
        }
    }


    void VoiceOnDrag(UISceneWidget wi, Vector2 go)//滑动发送方式判断
    {
        if (!btn)
        {
            return;
        }
        // If the touch is still on the same-named object, the recording sprite shows; otherwise
        // Sprite_Loosen shows.
        bool param = UICamera.currentTouch.current != null && btn.name == UICamera.currentTouch.current.name;
        Sprite_RecordVoice.SetActive(param);
        Sprite_Loosen.SetActive(!param);
    }

    private float startTime = 0;
    /// <summary>
    /// 结束录音方法
    /// </summary>
    void EndRecord()
    {
        isRecordEnd = false;
        // True only when the release happens over the object that was pressed.
        isSendVoice = UICamera.currentTouch.current != null && btn.name == UICamera.currentTouch.current.name;
        btn = null;
        if (Sprite_Loosen.activeSelf)
        {
            Sprite_Loosen.SetActive(false);
        }
        Sprite_RecordVoice.SetActive(false);

        // DeltaRecordEnd re-enables recording after 0.8 s, and it builds a new tempFilePath if
        // isRecordRespon is still false by then.
        isRecordRespon = false;
        StartCoroutine(DeltaRecordEnd());
        if (audioSource)
        {
            // Restores the volume stored in OnEnable.
            audioSource.volume = audioVolume;
        }
        ChatUIScene.BattleAudio(true);

    }

    bool isRecordRespon = true;
    bool isRecordEnd = true;

    /// <summary>
    /// //防止关闭录音接口无返回值
    /// </summary>
    /// <returns> The record end.</returns>
    IEnumerator DeltaRecordEnd()
    {
        yield return new WaitForSeconds(0.8f);
        isRecordEnd = true;
        if (!isRecordRespon)
        {
            tempFilePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, System.DateTime.Now.ToFileTime());
        }
    }

    string tempFilePath = string.Empty;
    /// <summary>
    /// 开始录音
    /// </summary>
    void StartRecord()
    {
        startTime = Time.realtimeSinceStartup;
        if (audioSource)
        {
            audioSource.volume = 0;
        }
        ChatUIScene.BattleAudio(false);
        // The file name is the current ToFileTime value with an .amr extension, placed under
        // persistentDataPath.
        filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, System.DateTime.Now.ToFileTime());
        Sprite_RecordVoice.SetActive(true);
        isSendVoice = false;
    }

    string filePath = string.Empty;
    /// <summary>
    /// 隐藏录音过短提示
    /// </summary>
    /// <param name="reason">超时或其他类型</param>
    void HideSayTimeShortSprite(string reason = "")
    {
        Label_SayTimeShort.SetActive(false);
    }

    /// <summary>
    /// Any channel other than 1 or 2 falls back to the world channel.
    /// </summary>
    public string GetWildCard(int channel)
    {
        string wildCard = ChatManager.worldChannel;
        if (channel == 2)
        {
            wildCard = ChatManager.teamChannel;
        }
        else if (channel == 1)
        {
            wildCard = ChatManager.armyChannel;
        }
        return wildCard;
    }

    //打开频道选择
    void ChannelSelectOnClick(UISceneWidget widget)
    {
        //0为世界
        //1为联盟
        //2为队伍
        TweenPosition selectTP = Sprite_SelectApdat.GetComponent<TweenPosition>();
        // Opening moves the toggle button to the panel's top edge: y + height - 15, so a height of
        // 200 gives +185. Closing returns it to +50 and flips it.
        if (!selectTPOpen)
        {
            SetSelectChannel();
            selectTP.enabled = true;
            selectTP.PlayForward();

            var btn = GetWidget("Btn_Record").transform.localPosition;
            btn.y += Sprite_SelectApdat.height - 15;
            GetWidget("Btn_ChannelSelect").transform.localPosition = btn;
            GetWidget("Btn_ChannelSelect").transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            var btn = GetWidget("Btn_Record").transform.localPosition;
            btn.y += 50;
            GetWidget("Btn_ChannelSelect").transform.localPosition = btn;

            selectTP.PlayReverse();
            GetWidget("Btn_ChannelSelect").transform.localScale = new Vector3(1, -1, 1);
        }
        selectTPOpen = !selectTPOpen;
    }
    void ToChatOnClick(UISceneWidget widget)
    {
        // Hides this panel and passes currentChannel to ChatUIScene before showing Panel_NewChat.
        SetVisible(false);
        ChatUIScene.channelFlag = currentChannel;
        UIManager.Instance.SetVisible("Panel_NewChat", true, false);
    }

    void OnDestroy()
    {
        base.OnDestroy();
        // Resets the static state so the next instance starts without stale items or battle flags.
        listChatItemNoDownEnd.Clear();
        armyBattle = false;
        isReceivePlay = false;
        chatItemGo = null;
        lastChatItem = null;

        Instance = null;

        Sprite_Loosen = null;
        Label_SayTimeShort = null;
        Sprite_RecordVoice = null;
        curPlayItem = null;

        //队伍、联盟、世界切换
        btn_Army = null;
        btn_Team = null;
        btn_World = null;
        Sprite_SelectApdat = null;
        Sprite_Channel = null;

        scrollWiew = null;
        panel = null;
        chatGrid = null;
        audioSource = null;
        btn = null;
    }

    private string AddSignContent(string conten)
    {
        string context = conten;
        int param = BZListUIScene.nowTime;
        int signcopy = param ^ 19921101;//异或运算
        context = signcopy + ":" + context;
        return context;
    }
}
