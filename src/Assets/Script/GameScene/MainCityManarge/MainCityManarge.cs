/*
 * Holds the main city controller's scene references, feature unlock levels and timer state, and
 * handles its Unity lifecycle. Awake publishes the instance through the static Instance property
 * and loads unlock levels from the lead tables. Start works out each building's upgrade time from
 * the city table, opens the story guide for a new character, and makes the first JudgeUpgradeState
 * call. The lifecycle callbacks keep the isUpgrade flags and Invoke timers in step: leaving clears
 * the flags and cancels every Invoke, and returning rebuilds them through JudgeUpgradeState.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameData;
using Common;
using Common.Audio;
using GameTool;
using MailSystem;
using NewerGuider;
using RechargeSystem;
using warprotocol;

public partial class MainCityManarge : GameBehaviour
{
    /// <summary>
    /// 主城升级
    /// </summary>
    GameObject MainCityUpgradeUI;
    /// <summary>
    /// 城防升级
    /// </summary>
    GameObject CityDefenceUpgradeUI;
    /// <summary>
    /// 兵营升级
    /// </summary>
    GameObject BarracksUpgradeUI;
    /// <summary>
    /// 金矿升级
    /// </summary>
    GameObject GoldOreUpgradeUI;
    /// <summary>
    /// 粮仓升级
    /// </summary>
    GameObject GranaryUpgradeUI;

    /// <summary>
    /// 主城信息
    /// </summary>
    GameObject MainCityInfoUI;
    /// <summary>
    /// 城防信息
    /// </summary>
    GameObject CityDefenceInfoUI;
    /// <summary>
    /// 兵营信息
    /// </summary>
    GameObject BarracksInfoUI;
    /// <summary>
    /// 金矿信息
    /// </summary>
    GameObject GoldOreInfoUI;
    /// <summary>
    /// 粮仓信息
    /// </summary>
    GameObject GranaryInfoUI;
    /// <summary>
    /// 设置界面预设
    /// </summary>
    GameObject OptionsUI;
    /// <summary>
    /// 限时礼包预设
    /// </summary>
    GameObject CashGiftBagUI;
    /// <summary>
    /// 改名界面预设
    /// </summary>
    GameObject RandomNameUI;
    /// <summary>
    /// 剧情界面预设
    /// </summary>
    GameObject PlotGuideUI;
    /// <summary>
    /// 据点争夺预览
    /// </summary>
    GameObject StrongholdBattleUI;
    /// <summary>
    /// 全服奖励预览
    /// </summary>
    GameObject AllServiceAwardUI;

    /// <summary>
    /// 主城
    /// </summary>
    public GameObject MainCity;
    /// <summary>
    /// 粮仓
    /// </summary>
    public GameObject Granary;
    /// <summary>
    /// 兵营
    /// </summary>
    public GameObject Barracks;
    /// <summary>
    /// 金矿
    /// </summary>
    public GameObject GoldOre;
    /// <summary>
    /// 城防
    /// </summary>
    public GameObject CityDefence;
    /// <summary>
    /// 酒馆
    /// </summary>
    public GameObject Pub;
    /// <summary>
    /// 商店
    /// </summary>
    public GameObject Shop;
    /// <summary>
    /// 奇门八卦
    /// </summary>
    public GameObject WillPlatform;
    /// <summary>
    /// 武将
    /// </summary>
    public GameObject ArmyGroup;
    /// <summary>
    /// 回城按钮
    /// </summary>
    public GameObject TurnBack;
    /// <summary>
    /// 圣兽按钮
    /// </summary>
    public GameObject HolyBeastIcon;
    /// <summary>
    /// 神驼按钮
    /// </summary>
    public GameObject ThroneBeastIcon;
    /// <summary>
    /// 建筑集合
    /// </summary>
    public GameObject[] Handle;

    /// <summary>
    /// 是否是金币进行建筑升级
    /// </summary>
    bool isCoinUpgrade = true;
    /// <summary>
    /// 升级消耗
    /// </summary>
    string Consume = string.Empty;

    //以下为三国特有字段信息
    /// <summary>
    /// 邀请者房间Id
    /// </summary>
    int inviterRoomid = 0;
    /// <summary>
    /// 邀请者玩家Id
    /// </summary>
    int inviterUid = 0;
    /// <summary>
    /// 双倍返利活动预设
    /// </summary>
    GameObject DoubleRebateUI;
    /// <summary>
    /// 微信分享预设
    /// </summary>
    GameObject WeChatShareUI;
    /// <summary>
    /// 公告窗口预设
    /// </summary>
    GameObject NoticePanelUI;
    /// <summary>
    /// 拍卖窗口预设
    /// </summary>
    GameObject BidUI;
    /// <summary>
    /// 发送广播窗口预设
    /// </summary>
    GameObject SendBroadcastUI;
    UILabel mailRedPoint;

    #region 建筑解锁条件
    ///<summary>
    ///兵营开放等级
    ///<summary>
    public static int BarracksOpenLevle;
    ///<summary>
    ///奇门八卦开放等级
    ///<summary>
    public static int WillPlatformOpenLevle;
    ///<summary>
    ///商店开放等级
    ///<summary>
    public static int ShopOpenLevle;
    ///<summary>
    ///武将开放等级
    ///<summary>
    public static int ArmyGroupOpenLevle;
    ///<summary>
    ///背包开放等级
    ///<summary>
    public static int BackpackOpenLevle;
    ///<summary>
    ///副本组队开放等级
    ///<summary>
    public static int CopyTeamOpenLevle;
    ///<summary>
    ///好友开放等级
    ///<summary>
    public static int FriendOpenLevle;
    ///<summary>
    ///掠夺开放等级
    ///<summary>
    public static int PlunderOpenLevle;
    ///<summary>
    ///竞技场开放等级
    ///<summary>
    public static int ArenaOpenLevle;
    ///<summary>
    ///神技能开放等级
    ///<summary>
    public static int BeastSkillBtnOpenLevle;
    ///<summary>
    ///据点争夺开放等级
    ///<summary>
    public static int StrongholdOpenLevle;
    ///<summary>
    ///律条升级开放等级
    ///<summary>
    public static int LawUpgradeOpenLevle;
    ///<summary>
    /// 巡游开放等级
    ///<summary>
    public static int TravelOpenLevle;
    ///<summary>
    /// 世界Boss开放等级
    ///<summary>
    public static int WorldBossOpenLevle;
    ///<summary>
    ///回城按钮开放等级
    ///<summary>
    public static int TurnBackOpenLevle;

    /// <summary>
    /// 活动开启状态
    /// </summary>
    private bool isShowCampaign = false;
    #endregion

    List<GameObject> goList = new List<GameObject>();

    Transform BottomGroup;
    Transform FootGroup;

    /// <summary>
    /// True while FixedUpdate should count down that building's upgrade. JudgeUpgradeState sets it;
    /// it is cleared on finish, disable, destroy or focus loss.
    /// </summary>
    bool isUpgradeMainCity;
    bool isUpgradeCityDefence;
    bool isUpgradeBarracks;
    bool isUpgradeGoldOre;
    bool isUpgradeGranary;
    /// <summary>
    /// Upgrade durations in seconds after the CD reduction applied in Start. Elapsed time since
    /// Uptime is compared against these.
    /// </summary>
    float MainCityUpgradeNeedTime;
    float CityDefenceUpgradeNeedTime;
    float BarracksUpgradeNeedTime;
    float GoldOreUpgradeNeedTime;
    float GranaryUpgradeNeedTime;
    bool isConsume;
    int upgradeConsume;
    /// <summary>
    /// Table row reused in Start for each building's lookup in turn.
    /// </summary>
    PBCityProperty PBCityProperty;
    static MainCityManarge m_Instance;
    /// <summary>
    /// Building type of the current upgrade action. The confirm callbacks copy their pending type
    /// into it before acting.
    /// </summary>
    int buildingTypeText;
    int ImmediatelyUpgrade_buildingTypeText;
    int DiamondUpgrade_buildingTypeText;
    bool isCancelUpgradeFlags;
    /// <summary>
    /// Diamond cost of the remaining time. CityUpgradeNeedGems writes it, and the ConsumeNum
    /// conversions read it as their base.
    /// </summary>
    int Gems;
    int ConsumeNum;
    Building Building;
    /// <summary>
    /// Cursor into UpgradeFinishQueue, reset to 0 together with the queue in JudgeUpgradeState.
    /// </summary>
    int UpgradeFinishQueueIndex;
    List<OneItem> OnlineGiftRewards;
    int openTime;
    int edtime;
    Transform ContentDescribe;
    /// <summary>
    /// True from Awake until OnDestroy.
    /// </summary>
    public static bool exist;
    UILabel CoinsNumLabel;
    UILabel GemsNumLabel;
    UILabel FoodsNumLabel;
    int playerid;
    float CityUpgradeCurtailCD;
    int emperorAwardId;
    int residueAwardCount;
    int residueTourCount;
    GameObject beforObj;
    /// <summary>
    /// True until Start has made the first JudgeUpgradeState call, and true again after OnDestroy.
    /// Unity calls OnEnable before Start, so OnEnable skips its own call while this is true.
    /// </summary>
    bool isOnDestroy = true;
    /// <summary>
    /// Building types whose finish requests JudgeUpgradeState sent immediately.
    /// </summary>
    List<int> UpgradeFinishQueue = new List<int>();
    int[] OnlineGiftRewardHeroIds = new int[2];
    List<string> MarqueeContentQueue = new List<string>();

    System.Action actionL = () => { };

    /// <summary>
    /// Opens the recharge panel under the first UIRoot and sets the main city panel as the one to
    /// return to.
    /// </summary>
    System.Action actionR = () =>
    {
        RechargeUIControl rechargeControl = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeUIControl>();
        GameObject returnPanel = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
        rechargeControl.SetReturnPanel(returnPanel);
    };

    /// <summary>
    /// 取消主城升级
    /// </summary>
    System.Action actionR_CancelCityUpgrade = () =>
    {
        // Works through the static Instance, so it acts on the most recently awakened manager. The
        // cancel flag is set before the upgrade call.
        Instance.isCancelUpgradeFlags = true;
        Instance.BuildingUpgrade(1, 0);
    };

    /// <summary>
    /// 确认立即升级
    /// </summary>
    System.Action actionR_ImmediatelyUpgradeAffirm = () =>
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_jzsjwc);
        // Copies the building type stored when the confirmation was shown into buildingTypeText,
        // then upgrades.
        Instance.buildingTypeText = Instance.ImmediatelyUpgrade_buildingTypeText;
        Instance.ImmediatelyUpgrade();
        ProfilerToolHelp.Instance.UpByDiamon(Instance.buildingTypeText, Instance.upgradeConsume);
    };

    /// <summary>
    /// 确认钻石升级
    /// </summary>
    System.Action actionR_DiamondUpgradeAffirm = () =>
    {
        Instance.buildingTypeText = Instance.DiamondUpgrade_buildingTypeText;
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_jzsjwc);
        int buildingType = Instance.buildingTypeText;
        // Keys 1 to 5 are the building entries. Zeroing the local Uptime makes JudgeUpgradeState
        // read the building as having no running upgrade.
        if (buildingType >= 1 && buildingType <= 5)
        {
            GameManager.Instance.BuildingDictionary[buildingType].Uptime = 0;
        }
        Instance.isCoinUpgrade = false;
        Instance.isCancelUpgradeFlags = false;
        Instance.BuildingUpgrade(0, 0);
        ProfilerToolHelp.Instance.UpByDiamon(Instance.buildingTypeText, Instance.upgradeConsume);
    };

    /// <summary>
    /// Set in Awake. The static-style callbacks above depend on it having run.
    /// </summary>
    public static MainCityManarge Instance
    {
        get { return m_Instance; }
    }

    void Awake()
    {
        m_Instance = this;
        GameManager.Instance.AudioManager.PlayBackgroundMusic(Common.Audio.AudioName.MainViewBJ);
        // Unlock levels come from fixed LeadList positions and LocalPBLeadProperty keys. A missing
        // index or key throws, except key 16, which falls back to 10000.
        CityDefenceOpenLevle = GameManager.Instance.LocalPBLead.LeadList[3].LV;
        BarracksOpenLevle = GameManager.Instance.LocalPBLead.LeadList[2].LV;
        WillPlatformOpenLevle = GameManager.Instance.LocalPBLead.LeadList[1].LV;
        ShopOpenLevle = GameManager.Instance.LocalPBLead.LeadList[4].LV;
        ArmyGroupOpenLevle = GameManager.Instance.LocalPBLead.LeadList[8].LV;
        BackpackOpenLevle = GameManager.Instance.LocalPBLead.LeadList[0].LV;
        CopyTeamOpenLevle = GameManager.Instance.LocalPBLead.LeadList[6].LV;
        FriendOpenLevle = GameManager.Instance.LocalPBLead.LeadList[7].LV;
        PlunderOpenLevle = GameManager.Instance.LocalPBLead.LeadList[5].LV;
        ArenaOpenLevle = GameManager.Instance.LocalPBLead.LeadList[9].LV;
        BeastSkillBtnOpenLevle = GameManager.Instance.LocalPBLeadProperty[207].LV;
        StrongholdOpenLevle = GameManager.Instance.LocalPBLeadProperty[208].LV;
        LawUpgradeOpenLevle = GameManager.Instance.LocalPBLeadProperty[15].LV;
        TravelOpenLevle = GameManager.Instance.LocalPBLeadProperty[12].LV;
        WorldBossOpenLevle = GameManager.Instance.LocalPBLeadProperty[13].LV;
        TurnBackOpenLevle = GameManager.Instance.LocalPBLeadProperty.ContainsKey(16) ? GameManager.Instance.LocalPBLeadProperty[16].LV : 10000;
        // Found here so that FootGroup exists before the first JudgeUpgradeState looks up the gift
        // button under it.
        FootGroup = transform.Find("BottomGroup/FootGroup");
        BottomGroup = transform.Find("BottomGroup");
        InitRedPointUI();
        exist = true;
    }

    Transform rightBtn;

    void Start()
    {
        rightBtn = transform.Find("BottomGroup/FootGroup/rightBtn");
        // The CD percentage is read once from the main city record (key 1) and applied to all five
        // buildings. For example, Time 600 with CD 10 gives 600 - 60 = 540 s.
        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[1].Id);
        CityUpgradeCurtailCD = PBCityProperty.CD;
        MainCityUpgradeNeedTime = PBCityProperty.Time - PBCityProperty.Time * CityUpgradeCurtailCD / 100;

        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[2].Id);
        CityDefenceUpgradeNeedTime = PBCityProperty.Time - PBCityProperty.Time * CityUpgradeCurtailCD / 100;

        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[3].Id);
        BarracksUpgradeNeedTime = PBCityProperty.Time - PBCityProperty.Time * CityUpgradeCurtailCD / 100;

        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[4].Id);
        GoldOreUpgradeNeedTime = PBCityProperty.Time - PBCityProperty.Time * CityUpgradeCurtailCD / 100;

        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[5].Id);
        GranaryUpgradeNeedTime = PBCityProperty.Time - PBCityProperty.Time * CityUpgradeCurtailCD / 100;
        // An updateNameNum of 0 marks a character that has never been renamed. It gets the story
        // guide with music stopped, instead of the model guider.
        if (GameManager.Instance.UserInfo.updateNameNum == 0) //是否创建角色
        {
            PlayerPrefs.SetInt(GameManager.Instance.UserInfo.uid + "BJSound", 0);
            GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
            
            PlotGuideUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.PlotGuideUI], transform);
            // Stretches the story UI horizontally by the screen's aspect ratio relative to
            // 1280×720. 1920×1080 gives 1.5/1.5 = 1 (no change), while 2340×1080 gives about
            // 1.83/1.5 ≈ 1.22. The tween's start scale is set to match, so it starts from the
            // stretched scale.
            float wfloat = 1280;
            float hfloat = 720;
            float wScale = Screen.width / wfloat;
            float hScale = Screen.height / hfloat;
            float wScaleTohScale = wScale / hScale;
            TweenScale tween = PlotGuideUI.GetComponent<TweenScale>();
            var nodeScale = wScaleTohScale*PlotGuideUI.transform.localScale.x;
            PlotGuideUI.transform.localScale = new Vector3(nodeScale, 1, 1);
            tween.from = new Vector3(nodeScale,1,1);
            // PlotPicture1 to PlotPicture4 all route their clicks to ClickButton.
            for (int i = 1; i <= 4; i++)
            {
                UIEventListener.Get(PlotGuideUI.transform.Find("PlotPicture" + i).gameObject).onClick = ClickButton; //给图片绑定事件                
            }
        }
        else
        {
            PlayerOpenModelGuideHelp.mInstance.InitModelGuider();
        }
        // Runs only on the first Start or after a destroy; OnEnable handles later activations.
        if (isOnDestroy)
        {
            isOnDestroy = false;
            JudgeUpgradeState();
        }
        if (ChatManager.isSwitch)
        {
            ChatManager.isSwitch = false;
            StartCoroutine(DataManager.Instanta.Init());
        }

        // Cached labels for FixedUpdate's throttled currency refresh.
        CoinsNumLabel = transform.Find("TopPanel/Coins/NumLabel").GetComponent<UILabel>();
        GemsNumLabel = transform.Find("TopPanel/Gems/NumLabel").GetComponent<UILabel>();
        FoodsNumLabel = transform.Find("TopPanel/Foods/NumLabel").GetComponent<UILabel>();
        DeityAnimalUIScene.eventHandler += ShowHolyBeast;
    }
    /// <summary>
    /// Finds the scene object by name rather than through Instance. The icon is shown only for a
    /// monster with hp above zero and a positive attack count that belongs to the current user.
    /// </summary>
    private static void ShowHolyBeast(SCMonsterInfo info)
    {
        GameObject cityObj = GameObject.Find("MainCityManarge");
        if (cityObj != null)
        {
            MainCityManarge mainCity = cityObj.GetComponent<MainCityManarge>();
            if (info != null && info.hp > 0 && info.attnum > 0 && info.playerid == GameManager.Instance.UserInfo.uid)
            {
                mainCity.HolyBeastIcon.SetActive(true);
            }
            else
            {
                mainCity.HolyBeastIcon.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Picks one of five name columns at random and a row key from 1 to RandNameList.Count
    /// inclusive; the int overload of Random.Range excludes its upper bound, hence the + 1.
    /// </summary>
    private string CreateRandomName()
    {
        string name = string.Empty;
        switch (UnityEngine.Random.Range(0, 5))
        {
            case 0:
                name = GameManager.Instance.LocalPBRandNameProperty[UnityEngine.Random.Range(1, GameManager.Instance.LocalPBRandName.RandNameList.Count + 1)].Name;
                break;
            case 1:
                name = GameManager.Instance.LocalPBRandNameProperty[UnityEngine.Random.Range(1, GameManager.Instance.LocalPBRandName.RandNameList.Count + 1)].Name1;
                break;
            case 2:
                name = GameManager.Instance.LocalPBRandNameProperty[UnityEngine.Random.Range(1, GameManager.Instance.LocalPBRandName.RandNameList.Count + 1)].Name2;
                break;
            case 3:
                name = GameManager.Instance.LocalPBRandNameProperty[UnityEngine.Random.Range(1, GameManager.Instance.LocalPBRandName.RandNameList.Count + 1)].Name3;
                break;
            case 4:
                name = GameManager.Instance.LocalPBRandNameProperty[UnityEngine.Random.Range(1, GameManager.Instance.LocalPBRandName.RandNameList.Count + 1)].Name4;
                break;
        }
        return name;
    }

    void OnEnable()
    {
        // Refreshes buildings, user info and feature states on every activation, then rebuilds
        // timers unless Start has yet to do so.
        LoadBuildingInfo();
        SetUserInfo();
        SystemOpen();
        SystemPromptJudge();

        if (!isOnDestroy)
        {
            JudgeUpgradeState();
        }

        // Paired with the removal in OnDisable, so each activation holds one subscription.
        MailPageHelper.MailUIEventCallBack += UpdateRedPointInfo;
        UpdateRedPointInfo();

        DeityAnimalUIScene.destroyFlag = true;
        UIManager.Instance.SetVisible("Panel_NewContent", true, false);
        ChatContentUIScene.flag = true;
        var monsterInfo = DeityAnimalUIScene.eventInfo;
        // Same ownership test as ShowHolyBeast, applied to the last cached event.
        if (monsterInfo != null && monsterInfo.hp > 0 && monsterInfo.attnum > 0 && monsterInfo.playerid == GameManager.Instance.UserInfo.uid)
        {
            HolyBeastIcon.SetActive(true);
        }
        else
        {
            HolyBeastIcon.SetActive(false);
        }
    }

    public void SetUserInfo()
    {
        // The name label keeps its prefab text until the character has been renamed at least once.
        if (GameManager.Instance.UserInfo.updateNameNum > 0)
        {
            transform.Find("TopPanel/UserInfo/UserName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
        }
        transform.Find("TopPanel/UserInfo/LV").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.lv.ToString();
        transform.Find("TopPanel/UserInfo/VipBtn/CurrVIPText").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.vipLv.ToString();
        transform.Find("TopPanel/UserInfo/UserHead").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
        transform.Find("TopPanel/UserInfo/UserHead").GetComponent<UIButton>().tweenTarget = null;
        // The float casts keep the bar fractional: 30 exp out of 120 gives 0.25.
        transform.Find("TopPanel/UserInfo/EXP").GetComponent<UISlider>().value = (float)GameManager.Instance.UserInfo.exp / (float)GameManager.Instance.UserInfo.nextExp;
        transform.Find("TopPanel/UserInfo/EXP/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", GameManager.Instance.UserInfo.exp, GameManager.Instance.UserInfo.nextExp);
    }

    /// <summary>
    /// 限时礼包计时器
    /// </summary>
    private void OnlineGiftTimer()
    {
        // Seconds until the gift unlocks. While this is positive, only the countdown text changes.
        var Time = GameManager.Instance.OnlineGiftTime - GameManager.Instance.NowTime;

        if (Time > 0)
        {
            FootGroup.Find("rightBtn/OnlineGiftBtn/Countdown").GetComponent<UILabel>().text = OnlineGiftTimeFormat(Time);
        }
        else if (FootGroup.Find("rightBtn/OnlineGiftBtn") != null && FootGroup.Find("rightBtn/OnlineGiftBtn/OnlineGiftEffect") == null)
        {
            // Entered once: the spawned effect is named OnlineGiftEffect, and its presence fails
            // the check above on later ticks. The timer is also cancelled here.
            CancelInvoke("OnlineGiftTimer");
            FootGroup.Find("rightBtn/OnlineGiftBtn").GetComponent<UIButton>().enabled = true;
            FootGroup.Find("rightBtn/OnlineGiftBtn").GetComponent<UIButtonColor>().enabled = true;
            FootGroup.Find("rightBtn/OnlineGiftBtn").GetComponent<UIButtonScale>().enabled = true;
            FootGroup.Find("rightBtn/OnlineGiftBtn/Countdown").GetComponent<UILabel>().text = "00:00";
            GameObject temp = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.OnlineGiftEffect], FootGroup.Find("rightBtn/OnlineGiftBtn"));
            temp.name = "OnlineGiftEffect";
            temp.transform.localPosition = Vector3.zero;
            FootGroup.Find("rightBtn/OnlineGiftBtn/Icon").GetComponent<TweenRotation>().enabled = true;
            FootGroup.Find("rightBtn/OnlineGiftBtn/Icon").GetComponent<TweenRotation>().ResetToBeginning();
        }
    }


    /// <summary>
    /// Seconds left on each resource boost. JudgeUpgradeState loads them, and
    /// ResourceIncrementTimer counts them down locally.
    /// </summary>
    float FoodendIncrementTime;
    float MoneyIncrementTime;
    float ArmsIncrementTime;
    /// <summary>
    /// Badges shown during the current tick, in layout order.
    /// </summary>
    List<GameObject> tempOBJ = new List<GameObject>();
    /// <summary>
    /// 增产计时器
    /// </summary>
    private void ResourceIncrementTimer()
    {
        // Each boost countdown drops by one per call, relying on the one-second InvokeRepeating
        // period set in JudgeUpgradeState.
        tempOBJ.Clear();

        if (FoodendIncrementTime > 0)
        {
            FoodendIncrementTime--;
            transform.Find("TopPanel/UserInfo/FoodState/TimeText").GetComponent<UILabel>().text = TimeFormat(FoodendIncrementTime, false);
            transform.Find("TopPanel/UserInfo/FoodState/DescribeText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[15].Description;
            transform.Find("TopPanel/UserInfo/FoodState").gameObject.SetActive(true);
            tempOBJ.Add(transform.Find("TopPanel/UserInfo/FoodState").gameObject);
        }
        else if (transform.Find("TopPanel/UserInfo/FoodState").gameObject.activeSelf)
        {
            transform.Find("TopPanel/UserInfo/FoodState").gameObject.SetActive(false);
        }

        if (MoneyIncrementTime > 0)
        {
            MoneyIncrementTime--;
            transform.Find("TopPanel/UserInfo/MoneyState/TimeText").GetComponent<UILabel>().text = TimeFormat(MoneyIncrementTime, false);
            transform.Find("TopPanel/UserInfo/MoneyState/DescribeText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[16].Description;
            transform.Find("TopPanel/UserInfo/MoneyState").gameObject.SetActive(true);
            tempOBJ.Add(transform.Find("TopPanel/UserInfo/MoneyState").gameObject);
        }
        else if (transform.Find("TopPanel/UserInfo/MoneyState").gameObject.activeSelf)
        {
            transform.Find("TopPanel/UserInfo/MoneyState").gameObject.SetActive(false);
        }

        if (ArmsIncrementTime > 0)
        {
            ArmsIncrementTime--;
            transform.Find("TopPanel/UserInfo/ArmsState/TimeText").GetComponent<UILabel>().text = TimeFormat(ArmsIncrementTime, false);
            transform.Find("TopPanel/UserInfo/ArmsState/DescribeText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[17].Description;
            transform.Find("TopPanel/UserInfo/ArmsState").gameObject.SetActive(true);
            tempOBJ.Add(transform.Find("TopPanel/UserInfo/ArmsState").gameObject);
        }
        else if (transform.Find("TopPanel/UserInfo/ArmsState").gameObject.activeSelf)
        {
            transform.Find("TopPanel/UserInfo/ArmsState").gameObject.SetActive(false);
        }

        // Must run after the boost badges are added and before the layout below, since it appends
        // the card badges to tempOBJ.
        RefreshVIPState();

        // Lays out the visible badges left to right, starting at x 85 in steps of 55 at y -40:
        // food, money and arms, then the lifelong and month card badges. Three badges sit at 85,
        // 140 and 195.
        if (tempOBJ.Count > 0)
        {
            int offsetX = 85;
            foreach (GameObject o in tempOBJ)
            {
                o.transform.localPosition = new Vector2(offsetX, -40f);
                offsetX += 55;
            }
        }
    }

    void RefreshVIPState()
    {
        if (GameManager.Instance.UserInfo.isBuyLongCard)
        {
            transform.Find("TopPanel/UserInfo/LifelongCardState").gameObject.SetActive(true);
            tempOBJ.Add(transform.Find("TopPanel/UserInfo/LifelongCardState").gameObject);
        }
        else
        {
            transform.Find("TopPanel/UserInfo/LifelongCardState").gameObject.SetActive(false);
        }
        if (GameManager.Instance.UserInfo.monthCard > 0)
        {
            transform.Find("TopPanel/UserInfo/CardState").gameObject.SetActive(true);
            tempOBJ.Add(transform.Find("TopPanel/UserInfo/CardState").gameObject);
        }
        else
        {
            transform.Find("TopPanel/UserInfo/CardState").gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        // Clearing the flags stops FixedUpdate from counting. CancelInvoke stops the gift and
        // boost timers, which JudgeUpgradeState restarts on the next activation.
        isUpgradeGranary = isUpgradeGoldOre = isUpgradeBarracks = isUpgradeCityDefence = isUpgradeCityDefence = isUpgradeMainCity = false;
        CancelInvoke();
        UIManager.Instance.SetVisible("Panel_NewContent", false, false);
        ChatContentUIScene.flag = false;
        MailPageHelper.MailUIEventCallBack -= UpdateRedPointInfo;
    }
    /// <summary>
    /// Seconds of fixed time left until FixedUpdate's next label refresh.
    /// </summary>
    float waitTime = 0.5f;
    void OnDestroy()
    {
        // A cached holy-beast event is dropped only if it belongs to another player and
        // DeityAnimalUIScene.destroyFlag is set.
        if (DeityAnimalUIScene.eventInfo != null && DeityAnimalUIScene.eventInfo.playerid != GameManager.Instance.UserInfo.uid)
        {
            if (DeityAnimalUIScene.destroyFlag)
            {
                DeityAnimalUIScene.eventInfo = null;
            }
        }
        exist = false;
        // Makes the next Start call JudgeUpgradeState again.
        isOnDestroy = true;
        UIManager.Instance.SetVisible("Panel_NewContent", false, true);
        ChatContentUIScene.flag = false;
        ClearAll();
        isUpgradeGranary = isUpgradeGoldOre = isUpgradeBarracks = isUpgradeCityDefence = isUpgradeCityDefence = isUpgradeMainCity = false;
        CancelInvoke();
        Resources.UnloadUnusedAssets();
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Regaining focus recomputes elapsed times from NowTime, so upgrades that ended in the
        // background are finished at once. Losing focus only clears the flags.
        if (focusStatus)
        {
            JudgeUpgradeState();
        }
        else
        {
            isUpgradeGranary = isUpgradeGoldOre = isUpgradeBarracks = isUpgradeCityDefence = isUpgradeCityDefence = isUpgradeMainCity = false;
        }
    }
}
