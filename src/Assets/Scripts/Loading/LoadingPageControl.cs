/*
 * Drives the first-login loading screen. initGameData reads a long fixed sequence of protobuf
 * table files, deserializes each into a field on GameManager.Instance or DataManager.Instanta, and
 * advances a progress slider after each one. GetStreamWithPath fills the shared stream field that
 * the following Deserialize call reads, so every load is awaited before its table is deserialized.
 * After the tables it seeds default notice preferences and hands over to loadResourceFinishEvent,
 * which sends a user-info request. Server replies are handled in onMessageSuccessCallback, whose
 * cases send further requests and finally request the FirstLoadLoginEnd scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

/// <summary>
/// Derives from GameBehaviour so that network replies reach this loader through the two message
/// callbacks overridden at the end of the class.
/// </summary>
public class LoadingPageControl : GameBehaviour
{

    /// <summary>
    /// Hierarchy paths under the instantiated loading panel; the lazy LoadSlider and LoadLabel
    /// getters pass them to GameObject.Find whenever the cached reference is null.
    /// </summary>
    private string sliderPath = "LoadingPanel(Clone)/FramePanel/Slider";
    private string loadLabelPath = "LoadingPanel(Clone)/FramePanel/loading";
    private string bgImg = "LoadingPanel(Clone)/BGPanel/LogInBG";

    /// <summary>
    /// Holds the operation started by LoadingNextScene while that coroutine waits on it.
    /// </summary>
    AsyncOperation async = null;

    public UISlider _loadSlider;
    public UILabel _loadLabel;

    /// <summary>
    /// Static, so it is shared by every instance and outlives this component; ClearAll resets it to
    /// null on destroy.
    /// </summary>
    public static string loadName = null;

    /// <summary>
    /// Shared buffer. Each GetStreamWithPath call replaces it with a new MemoryStream over
    /// protoBytes, and the caller must deserialize from it before the next load overwrites it.
    /// </summary>
    private MemoryStream stream;
    /// <summary>
    /// Raw bytes of the most recently read .pbd file; set to null when the Android read fails.
    /// </summary>
    private byte[] protoBytes;

    private GameManager _gameManager;

    private warprotocol.OneSvr _oneSvr;

    void Awake()
    {

    }

    void Start()
    {
        // Going through the property triggers the lazy Find, so the slider object must already
        // exist at that path when Start runs, or GetComponent is called on null and throws.
        LoadSlider.value = 0.0f;
        _gameManager = GameManager.Instance;
    }

    void OnDestroy()
    {
        // References are dropped before Resources.UnloadUnusedAssets so that assets held only by
        // this loader no longer count as used.
        XTool.XDebug.Log(this.name + "Clear unused asset", true); ;
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll ()
    {
        LoadSlider = null;
        loadName = null;
        _loadSlider = null;
        _loadLabel = null;
        protoBytes = null;
        _gameManager = null;
        _oneSvr = null;
    }
    /// <summary>
    /// Resolves the slider by hierarchy path on first access and caches it; after ClearAll nulls
    /// the field, the next access searches the scene again.
    /// </summary>
    UISlider LoadSlider
    {
        get
        {
            if (_loadSlider == null)
            {
                _loadSlider = GameObject.Find(this.sliderPath).GetComponent<UISlider>();
            }
            return _loadSlider;
        }
        set { _loadSlider = value; }
    }

    /// <summary>
    /// Same lazy lookup and caching as LoadSlider, for the status label.
    /// </summary>
    UILabel LoadLabel
    {
        get
        {
            if (_loadLabel == null)
            {
                _loadLabel = GameObject.Find(this.loadLabelPath).GetComponent<UILabel>();
            }
            return _loadLabel;
        }
        set { _loadLabel = value; }
    }
    /// <summary>
    /// Called once, at the end of initGameData, after every table and preference is in place, to
    /// start the server-data phase.
    /// </summary>
    void endReceiveData()
    {
        loadResourceFinishEvent();
    }


    /// <summary>
    /// Starts an asynchronous level load and suspends the calling coroutine until Unity reports the
    /// operation done.
    /// </summary>
    public IEnumerator LoadingNextScene(string scenename)
    {
        async = Application.LoadLevelAsync(scenename);

        yield return async;
    }

    /// <summary>
    /// Entry point of the load. It sets OpenAnimation and SetCollider to false, then runs
    /// initGameData with a step of 0.01 per table; across the 75 loads below the bar reaches about
    /// 0.75.
    /// </summary>
    public void loginGame()
    {
        OpenAnimation = false;
        SetCollider = false;

        StartCoroutine(this.initGameData(0.01f));
      
    }
    /// <summary>
    /// Starts GetStreamWithPath for fileName, deserializes T from the stream field, builds the same
    /// keyed dictionary as SetPBFile, and advances the slider by addValue.
    /// </summary>
    private Dictionary<S,U> LoadPBFile<T,U,S>(string fileName,float addValue,string fieldName)
    {

        StartCoroutine(this.GetStreamWithPath(fileName));


        T tableData = ProtoBuf.Serializer.Deserialize<T>(stream);

        System.Type tt = tableData.GetType();

        // The list property name comes from the type name minus its first two characters, plus
        // "List". For example, PBWorldBoss gives "WorldBoss" + "List" = "WorldBossList".
        System.Reflection.PropertyInfo property = tt.GetProperty(tt.Name.Substring(2, tt.Name.Length - 2) + "List");

        Dictionary<S, U> data = new Dictionary<S, U>();
        // Dictionary.Add throws ArgumentException on a repeated key, so fieldName must be unique
        // across rows. The unboxing cast to S must match the property's runtime type exactly, such
        // as int for an int ID.
        foreach (U pbproperty in (List<U>)property.GetValue(tableData, null))
        {
            data.Add((S)typeof(U).GetProperty(fieldName).GetValue(pbproperty, null), pbproperty);
        }
        addSliderValue(addValue);
        return data;
    }

    /// <summary>
    /// Turns an already deserialized table into a dictionary keyed by each row's fieldName
    /// property, without touching the stream or the slider.
    /// </summary>
    private Dictionary<S, U> SetPBFile<T, U, S>(T pb, string fieldName)
    {
        System.Type tt = pb.GetType();

        // Same name rule as LoadPBFile: drop the two-character prefix of the table type name and
        // append "List".
        System.Reflection.PropertyInfo property = tt.GetProperty(tt.Name.Substring(2, tt.Name.Length - 2) + "List");

        Dictionary<S, U> data = new Dictionary<S, U>();
        // A repeated key value throws on Add, and S must equal the key property's exact type for
        // the unboxing cast to succeed.
        foreach (U pbproperty in (List<U>)property.GetValue(pb, null))
        {
            data.Add((S)typeof(U).GetProperty(fieldName).GetValue(pbproperty, null), pbproperty);
        }
        return data;
    }
   
    /// <summary>
    /// Every step has the same shape. It waits for GetStreamWithPath, deserializes the fresh stream
    /// into a manager field, advances the slider by addValue, and yields one frame so the bar can
    /// redraw. Steps must stay in this order because they all share the stream field.
    /// </summary>
    public IEnumerator initGameData(float addValue)
    {
        XTool.XDebug.Log("Read PBD", true);
        updateLabel(LanguageMgr.Get(R.Strings.txtLoadLocalData));
        //读取配置文件到GameManager.Instance里
        yield return StartCoroutine(this.GetStreamWithPath("PBGenerals"));

        // On non-Android platforms the file is read inside StartCoroutine, because that branch
        // never yields. On Android the read waits for a WWW request, which is why every load is
        // awaited with yield return before deserializing.
        GameManager.Instance.LocalPBGenerals = ProtoBuf.Serializer.Deserialize<GameData.PBGenerals>(stream);

        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBCity"));

        GameManager.Instance.LocalPBCity = ProtoBuf.Serializer.Deserialize<GameData.PBCity>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBEquip"));

        GameManager.Instance.LocalPBEquip = ProtoBuf.Serializer.Deserialize<GameData.PBEquip>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBStargrowth"));
        GameManager.Instance.LocalPBStargrowth = ProtoBuf.Serializer.Deserialize<GameData.PBStargrowth>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBThetitle"));
        GameManager.Instance.LocalPBThetitle = ProtoBuf.Serializer.Deserialize<GameData.PBThetitle>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBArms"));
        // The arms and copy tables go to DataManager.Instanta; the other tables go to
        // GameManager.Instance.
        DataManager.Instanta.LocalArmsList = ProtoBuf.Serializer.Deserialize<GameData.PBArms>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBCopy"));

        DataManager.Instanta.LocalCopyList = ProtoBuf.Serializer.Deserialize<GameData.PBCopy>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBItem"));
        GameManager.Instance.LocalPBItem = ProtoBuf.Serializer.Deserialize<GameData.PBItem>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBshop"));
        GameManager.Instance.LocalPBshop = ProtoBuf.Serializer.Deserialize<GameData.PBshop>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBQuest"));
        // The quest table file is stored in the LocalPBMission field.
        GameManager.Instance.LocalPBMission = ProtoBuf.Serializer.Deserialize<GameData.PBQuest>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBGiftActivity"));

        GameManager.Instance.LocalPBGiftActivity = ProtoBuf.Serializer.Deserialize<GameData.PBGiftActivity>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBWeekReward"));

        GameManager.Instance.LocalPBWeekReward = ProtoBuf.Serializer.Deserialize<GameData.PBWeekReward>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBActivityTable"));

        GameManager.Instance.LocalPBActivityTable = ProtoBuf.Serializer.Deserialize<GameData.PBActivityTable>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBSignin"));

        GameManager.Instance.LocalPBSignin = ProtoBuf.Serializer.Deserialize<GameData.PBSignin>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBSigninaddup"));

        GameManager.Instance.LocalPBSigninaddup = ProtoBuf.Serializer.Deserialize<GameData.PBSigninaddup>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBOnlineGift"));

        GameManager.Instance.LocalPBOnlineGift = ProtoBuf.Serializer.Deserialize<GameData.PBOnlineGift>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBActive"));
        GameManager.Instance.LocalPBActive = ProtoBuf.Serializer.Deserialize<GameData.PBActive>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBplunder"));
        GameManager.Instance.LocalPBPlunder = ProtoBuf.Serializer.Deserialize<GameData.PBplunder>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBRobot"));
        GameManager.Instance.LocalPBRobot = ProtoBuf.Serializer.Deserialize<GameData.PBRobot>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBplunderreward"));
        GameManager.Instance.LocalPBplunderreward = ProtoBuf.Serializer.Deserialize<GameData.PBplunderreward>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBtowerPass"));
        GameManager.Instance.LocalPBtowerPass = ProtoBuf.Serializer.Deserialize<GameData.PBtowerPass>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBtowerRank"));
        GameManager.Instance.LocalPBtowerRank = ProtoBuf.Serializer.Deserialize<GameData.PBtowerRank>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBAuction"));
        GameManager.Instance.LocalPBAuction = ProtoBuf.Serializer.Deserialize<GameData.PBAuction>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBZhoulihd"));
        GameManager.Instance.LocalPBZhoulihd = ProtoBuf.Serializer.Deserialize<GameData.PBZhoulihd>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBkingpr"));
        GameManager.Instance.LocalPBkingpr = ProtoBuf.Serializer.Deserialize<GameData.PBkingpr>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBkingran"));
        GameManager.Instance.LocalPBkingran = ProtoBuf.Serializer.Deserialize<GameData.PBkingran>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBkingrew"));
        GameManager.Instance.LocalPBkingrew = ProtoBuf.Serializer.Deserialize<GameData.PBkingrew>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBfestival"));
        GameManager.Instance.LocalPBfestival = ProtoBuf.Serializer.Deserialize<GameData.PBfestival>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBStrongPoint"));
        GameManager.Instance.LocalPBStrongPoint = ProtoBuf.Serializer.Deserialize<GameData.PBStrongPoint>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBStrongOpen"));
        GameManager.Instance.LocalPBStrongOpen = ProtoBuf.Serializer.Deserialize<GameData.PBStrongOpen>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBStrongReward"));
        GameManager.Instance.LocalPBStrongReward = ProtoBuf.Serializer.Deserialize<GameData.PBStrongReward>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBNPCTell"));
        GameManager.Instance.LocalPBNPCTell = ProtoBuf.Serializer.Deserialize<GameData.PBNPCTell>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBshield"));
        GameManager.Instance.LocalPBshield = ProtoBuf.Serializer.Deserialize<GameData.PBshield>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBchatSpecial1"));
        GameManager.Instance.LocalPBchatSpecial1 = ProtoBuf.Serializer.Deserialize<GameData.PBchatSpecial1>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBchatSpecial2"));
        GameManager.Instance.LocalPBchatSpecial2 = ProtoBuf.Serializer.Deserialize<GameData.PBchatSpecial2>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBChatFace"));
        GameManager.Instance.LocalPBChatFace = ProtoBuf.Serializer.Deserialize<GameData.PBChatFace>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBVipGift"));
        GameManager.Instance.LocalPBVipGift = ProtoBuf.Serializer.Deserialize<GameData.PBVipGift>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBTeamFB"));
        GameManager.Instance.LocalPBTeamFB = ProtoBuf.Serializer.Deserialize<GameData.PBTeamFB>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBTeam"));
        GameManager.Instance.LocalPBTeam = ProtoBuf.Serializer.Deserialize<GameData.PBTeam>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBRandName"));
        GameManager.Instance.LocalPBRandName = ProtoBuf.Serializer.Deserialize<GameData.PBRandName>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBSkill"));
        GameManager.Instance.LocalPBSkill = ProtoBuf.Serializer.Deserialize<GameData.PBSkill>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBUpgrade"));
        GameManager.Instance.LocalPBUpgrade = ProtoBuf.Serializer.Deserialize<GameData.PBUpgrade>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBMonster"));
        GameManager.Instance.LocalPBMonster = ProtoBuf.Serializer.Deserialize<GameData.PBMonster>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBLittle"));
        GameManager.Instance.LocalPBLittle = ProtoBuf.Serializer.Deserialize<GameData.PBLittle>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBChapter"));
        GameManager.Instance.LocalPBChapter = ProtoBuf.Serializer.Deserialize<GameData.PBChapter>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBPlot"));
        GameManager.Instance.LocalPBPlot = ProtoBuf.Serializer.Deserialize<GameData.PBPlot>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBBubblePlot"));
        GameManager.Instance.LocalPBBubblePlot = ProtoBuf.Serializer.Deserialize<GameData.PBBubblePlot>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBPubDraw"));
        GameManager.Instance.LocalPBPubDraw = ProtoBuf.Serializer.Deserialize<GameData.PBPubDraw>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBLead"));
        GameManager.Instance.LocalPBLead = ProtoBuf.Serializer.Deserialize<GameData.PBLead>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBConsumption"));
        GameManager.Instance.LocalPBConsumption = ProtoBuf.Serializer.Deserialize<GameData.PBConsumption>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBArenastore"));
        GameManager.Instance.LocalPBArenastore = ProtoBuf.Serializer.Deserialize<GameData.PBArenastore>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBArenapoints"));
        GameManager.Instance.LocalPBArenapoints = ProtoBuf.Serializer.Deserialize<GameData.PBArenapoints>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBArenarank"));
        GameManager.Instance.LocalPBArenarank = ProtoBuf.Serializer.Deserialize<GameData.PBArenarank>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBArmyactive"));
        GameManager.Instance.LocalPBArmyactive = ProtoBuf.Serializer.Deserialize<GameData.PBArmyactive>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBArmystore"));
        GameManager.Instance.LocalPBArmyStore = ProtoBuf.Serializer.Deserialize<GameData.PBArmystore>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBRai"));
        // The PBRai file is stored in LocalPBRaiders.
        GameManager.Instance.LocalPBRaiders = ProtoBuf.Serializer.Deserialize<GameData.PBRai>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBRecharge"));
        GameManager.Instance.LocalPBRecharge = ProtoBuf.Serializer.Deserialize<GameData.PBRecharge>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBguide"));
        GameManager.Instance.LocalPBguide = ProtoBuf.Serializer.Deserialize<GameData.PBguide>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBMail"));
        GameManager.Instance.LocalPBMail = ProtoBuf.Serializer.Deserialize<GameData.PBMail>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBVip"));
        GameManager.Instance.LocalPBVip = ProtoBuf.Serializer.Deserialize<GameData.PBVip>(stream);
        addSliderValue(addValue); yield return 0;


        yield return StartCoroutine(this.GetStreamWithPath("PBCoinstore"));
        GameManager.Instance.LocalPBCoinstore = ProtoBuf.Serializer.Deserialize<GameData.PBCoinstore>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBConstPara"));
        GameManager.Instance.LocalPBConstPara = ProtoBuf.Serializer.Deserialize<GameData.PBConstPara>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBTravel"));
        GameManager.Instance.LocalPBTravel = ProtoBuf.Serializer.Deserialize<GameData.PBTravel>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBTravelcon"));
        GameManager.Instance.LocalPBTravelcon = ProtoBuf.Serializer.Deserialize<GameData.PBTravelcon>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBMethodb"));
        GameManager.Instance.LocalPBMethodb = ProtoBuf.Serializer.Deserialize<GameData.PBMethodb>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBMethods"));
        GameManager.Instance.LocalPBMethods = ProtoBuf.Serializer.Deserialize<GameData.PBMethods>(stream);
        addSliderValue(addValue); yield return 0;

        //很特殊的读取方式
        yield return StartCoroutine(this.GetStreamWithPath("PBWorldBoss"));
        // Only this table is stored as a dictionary, keyed by each row's int ID through SetPBFile,
        // rather than as the deserialized table object.
        GameManager.Instance.LocalPBWorldBoss = SetPBFile<GameData.PBWorldBoss, GameData.PBWorldBossProperty, int>
            (ProtoBuf.Serializer.Deserialize<GameData.PBWorldBoss>(stream), "ID");
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBBossSystem"));
        GameManager.Instance.VarPBBossSystem =ProtoBuf.Serializer.Deserialize<GameData.PBBossSystem>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBWorldReward"));
        GameManager.Instance.VarWorldReward = ProtoBuf.Serializer.Deserialize<GameData.PBWorldReward>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBArmylog"));
        GameManager.Instance.LocalArmylog = ProtoBuf.Serializer.Deserialize<GameData.PBArmylog>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBTherion"));
        GameManager.Instance.LocalTherion = ProtoBuf.Serializer.Deserialize<GameData.PBTherion>(stream);
        addSliderValue(addValue); yield return 0;

        // Reads the PBZhoulihd file again and deserializes a separate object into LocalZhoulihd.
        yield return StartCoroutine(this.GetStreamWithPath("PBZhoulihd"));
        GameManager.Instance.LocalZhoulihd = ProtoBuf.Serializer.Deserialize<GameData.PBZhoulihd>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBAnswer"));
        GameManager.Instance.LocalAnswer = ProtoBuf.Serializer.Deserialize<GameData.PBAnswer>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBAnswerRd"));
        GameManager.Instance.LocalAnswerRd = ProtoBuf.Serializer.Deserialize<GameData.PBAnswerRd>(stream);
        addSliderValue(addValue); yield return 0;

        yield return StartCoroutine(this.GetStreamWithPath("PBPush"));
        GameManager.Instance.LocalPBPush = ProtoBuf.Serializer.Deserialize<GameData.PBPush>(stream);
        addSliderValue(addValue); yield return 0;

        GameManager.Instance.AudioManager.GetSoundAndWordConfig(); //加载金币抽卡对应的音频

        // Each notice preference is written as 1 only when its key is absent, so a value already
        // saved by the player survives later logins.
        if (!PlayerPrefs.HasKey("VoiceChatNotice"))
        {
            PlayerPrefs.SetInt("VoiceChatNotice", 1);      //Voice聊天黏贴提供双开关
        }

        if (!PlayerPrefs.HasKey("DefenseNotice"))
        {
            PlayerPrefs.SetInt("DefenseNotice", 1);
        }
        if (!PlayerPrefs.HasKey("ResourceNotice"))
        {
            PlayerPrefs.SetInt("ResourceNotice", 1);
        }

        if (!PlayerPrefs.HasKey("ActivityNotice"))
        {
            PlayerPrefs.SetInt("ActivityNotice", 1);
        }

        XTool.XDebug.Log("Read PBD", true);

        // Closes the stream of the last table read, PBPush; the table data now lives in the
        // deserialized objects.
        if (stream != null)
        {
            stream.Close();
        }

        // Runs only after the tables and default preferences are ready, so the server phase can
        // rely on them.
        endReceiveData();
    }

    /// <summary>
    /// Calls LoadNetWork(false, true) before sending the request, as each reply case below also
    /// does. The request carries the current user's uid together with fixed numeric arguments.
    /// </summary>
    void loadResourceFinishEvent()
    {
        updateLabel(LanguageMgr.Get(R.Strings.txtLoadUserData));
        LoadNetWork(false, true);

        int showItemUIInfo = 16383;
        GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 287, 0, 1, showItemUIInfo);
    }

    /// <summary>
    /// 获取数据库流
    /// </summary>
    /// <param name="fileName"></param>
    private IEnumerator GetStreamWithPath(string fileName)
    {
        // Builds the path as root + "/PBData/" + name + ".pbd". For example, PBCity on iOS without
        // hot update becomes Application.dataPath + "/Raw/PBData/PBCity.pbd".
        string tempPath = getRealPath() + "/PBData/" + fileName + ".pbd";
        XTool.XDebug.Log(tempPath, true);

        if (Application.platform != RuntimePlatform.Android)
        {

            // The buffer is sized to the file length and filled by one Read call; the using block
            // closes the file before the bytes are wrapped.
            using (System.IO.Stream fileStream = System.IO.File.OpenRead(tempPath))
            {
                protoBytes = new byte[fileStream.Length];
                fileStream.Read(protoBytes, 0, (int)fileStream.Length);
            }

        }
        else
        {

            WWW data = new WWW(tempPath);
            yield return data;
            // On failure protoBytes becomes null, so the MemoryStream construction below throws a
            // NullReferenceException on protoBytes.Length. Both log messages carry this
            // component's GameObject name, not the file name.
            if (data.error == null)
            {
                this.protoBytes = data.bytes;
                Debug.Log("File Read OK:" + this.name);
            }
            else
            {
                this.protoBytes = null;
                Debug.LogError("File Read Fail:" + this.name);
            }
        }
        // Replaces the shared stream field with a new stream over the whole byte array, starting
        // at position 0.
        stream = new MemoryStream(protoBytes, 0, protoBytes.Length);
    }

    /// <summary>
    /// 获取真实路径
    /// </summary>
    /// <returns>The real path.</returns>
    public string getRealPath()
    {
        // Without hot update, data comes from the shipped package: on Android a jar: URL into the
        // APK's assets, on iOS the Raw folder, and on every other platform the StreamingAssets
        // folder.
        if (HotUpdata.HotUpdataTool.isAddHotUpdata == false)
        {
            string path = null;
            switch (UnityEngine.Application.platform)
            {
                case RuntimePlatform.Android:      // android平台下
                    path = "jar:file://" + Application.dataPath + "!/assets";         //android
                    break;
                case RuntimePlatform.IPhonePlayer:       // iphone平台下
                    path = Application.dataPath + "/Raw";
                    break;
                default:                    //   如果打包是在Unity端或不再ifPhone和Android下时,以此为准侧下载
                    path = Application.dataPath + "/StreamingAssets";
                    break;
            }
            return path;
        }

        string mResName = "LoL";                 //暂时写死
        string language = string.Empty;
        string mResNameNoned = mResName.ToLower();

        // language is "iphone" on the macOS editor and on iOS, and "android" on every other
        // platform, including the Windows editor.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            language = "iphone";
        }
        else
        {
            language = "android";
        }


        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return Application.persistentDataPath + "/" + mResNameNoned + "/" + language;
        }

        else if (Application.platform == RuntimePlatform.Android)
        {
            return "file:///" + Application.persistentDataPath + "/" + mResNameNoned + "/" + language;
        }

        else
        {
            return "c:/" + mResNameNoned;
        }

    }

    /// <summary>
    /// Clamps only the upper end. For example, 0.995 + 0.01 = 1.005 is stored as 1, while a
    /// negative num lowers the bar with no lower bound.
    /// </summary>
    public void addSliderValue(float num)
    {
        float sliderValue = LoadSlider.value + num;
        LoadSlider.value = sliderValue > 1f ? 1f : sliderValue;
    }

    /// <summary>
    /// Gives the same clamped advance as addSliderValue, and also replaces the label text when msg
    /// is not null; a null msg keeps the current text.
    /// </summary>
    void updateUI(float addValue, string msg)
    {
        float sliderValue = LoadSlider.value + addValue;
        LoadSlider.value = sliderValue > 1f ? 1f : sliderValue;

        if (msg != null)
        {
            LoadLabel.text = msg;
        }

    }

    public void updateLabel(string str)
    {
    }

    GameData.PBMonsterProperty CopyMonsterItem(GameData.PBMonsterProperty origilMonster)
    {
        GameData.PBMonsterProperty nowMonster = new GameData.PBMonsterProperty();

        return nowMonster;
    }

    /// <summary>
    /// Requests the FirstLoadLoginEnd scene through the scene loading manager, the same call the
    /// mail-list reply makes directly.
    /// </summary>
    private void enterGame()
    {
        SceneManager.SceneLoadingManager.Instance.LoadingSceneManager(SceneManager.SceneLoadName.FirstLoadLoginEnd);
    }

    #region GameBehaviour 实现

    /// <summary>
    /// Dispatches on packet.head.cmd; the name argument is ignored. The actor-list reply sends the
    /// quest-property and army requests. The quest-table reply sends the mission-list request. The
    /// quest-list reply sends the mail-list request, and the mail-list reply changes scene. Each
    /// handled case adds 0.02, so all four take the bar from about 0.75 to about 0.83. Other
    /// commands fall through to the default branch and do nothing.
    /// </summary>
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, warprotocol.SCPackage packet)
    {

        switch (packet.head.cmd)
        {
            case warprotocol.CS_CMD.CS_REQ_CMD_ACTORLIST:
                {
                    Debug.Log("拉取数据完成，进入主城 head UID:" + packet.head.uid);
                    // TavernUIScene receives the whole reply packet and reads the house data from
                    // it.
                    TavernUIScene.ReceiveHouse(packet);
                    LoadNetWork(false, true);
                    GameManager.Instance.NetworkManager.SendSCQuestProperty();
                    GameManager.Instance.NetworkManager.SendReqArmyInfo();
                    addSliderValue(0.02f);
                } break;
            case warprotocol.CS_CMD.CS_REQ_CMD_QUEST_TABLE_REQ:
                {
                    Debug.Log("CS_REQ_CMD_QUEST_TABLE_REQ");
                    // Stores both the quest property list and the gift activity property list from
                    // the quest table reply.
                    GameManager.Instance.listSCQuestProperty = packet.body.questtable.questproperty;
                    GameManager.Instance.listSCGiftActiProperty = packet.body.questtable.giftactivityproperty;
                    LoadNetWork(false, true);
                    GameManager.Instance.NetworkManager.SendMissionListReq();
                    addSliderValue(0.02f);
                } break;

            case warprotocol.CS_CMD.CS_REQ_CMD_QUEST_LIST_REQ:
                {
                    Debug.Log("CS_REQ_CMD_QUEST_LIST_REQ");
                    // The quest list reply replaces GameManager.Instance.MissionList with the
                    // quests from the reply.
                    GameManager.Instance.MissionList = packet.body.questoprsq.onequest;
                    LoadNetWork(false, true);
                    GameManager.Instance.NetworkManager.SendMailListReq();
                    addSliderValue(0.02f);
                } break;

            case warprotocol.CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ:
                {
                    Debug.Log("===>>> Enter Main City");

                    // Sends the player profile to the channel as one comma-joined string in this
                    // order: create time, uid, name, level, server id, server name, diamonds, VIP
                    // level, and the guild name or fixed placeholder text when isHaveArmy is
                    // false. If serverInfos has no entry with this serverID, Find returns null and
                    // reading .name throws.
                    ChannelManager.Instance.mChannel.SendUserData(System.String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                        GameManager.Instance.UserInfo.CreateTime,
                        GameManager.Instance.UserInfo.uid.ToString(),
                        GameManager.Instance.UserInfo.name,
                        GameManager.Instance.UserInfo.lv, GameManager.Instance.UserInfo.serverID,
                        LaunchManager.Instance.serverInfos.Find(a => a.id == GameManager.Instance.UserInfo.serverID).name,
                        GameManager.Instance.UserInfo.diamond, GameManager.Instance.UserInfo.vipLv,
                        GameManager.Instance.UserInfo.isHaveArmy ? GameManager.Instance.UserInfo.armyInfo.name : "无帮派"));

                    // Sends a shorter profile to the profiler tool: uid, server id and level,
                    // comma-joined.
                    ChannelManager.Instance.profilerTool.SendUserData(System.String.Format("{0},{1},{2}",
                        GameManager.Instance.UserInfo.uid,
                        GameManager.Instance.UserInfo.serverID,
                        GameManager.Instance.UserInfo.lv));

                    addSliderValue(0.02f);
                    // The first-time bubble plot setup runs before the scene change is requested.
                    if (BubblePlotUIScene.CheckFirstLoading())
                    {
                        BubblePlotUIScene.FirstLoading();
                    }
                    SceneManager.SceneLoadingManager.Instance.LoadingSceneManager(SceneManager.SceneLoadName.FirstLoadLoginEnd);
                } break;
            default: break;
        }
    }

    /// <summary>
    /// Every failure, whatever its name, falls to the default branch and is only logged as an
    /// error.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            default:
                Debug.LogError("消息回调失败: 没有对应消息名"); break;
        }
    }

    #endregion
}
