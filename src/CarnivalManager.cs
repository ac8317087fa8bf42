/*
 * Drives the carnival event panel. It tracks the time left, the carnival activity progress bar,
 * one tab for each unlocked event day, and the quest rows for the chosen day and sub-tab. Awake
 * and Start fill the labels, set the red points, build the first list and start a one-second
 * timer. Clicks are routed through OnClickButton, which picks the day or sub-tab and sends reward
 * requests. Server replies come in through onMessageSuccessCallback, which calls RewardSort and
 * then SetItemReward or SetHeroReward, and rebuilds the list. The shared state is refreshListStr,
 * the dayN flags, missionId, FreeActivityRewards and FreeActivityRewardHeroId, which connect a
 * click to the reply that follows it.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Audio;
using GameData;
using UnityEngine;
using warprotocol;

public class CarnivalManager : GameBehaviour {

    /// <summary>
    /// Indexed by day, from 0 for Day1Btn to 4 for Day5Btn; LoadFreeActivityList and
    /// RedPointPromptJudge use those five slots.
    /// </summary>
    public GameObject[] FreeActivitys;                     //免费活动1到6倍率活动的tab切换面板    
    /// <summary>
    /// Row templates. Index 1 serves most lists, index 0 serves only quest type 11 and index 2
    /// serves types 18 and 19.
    /// </summary>
    public GameObject[] FreeActivitysItem;                 //免费活动1到6倍率活动的成就描述项  
    public GameObject   FreeActivityRewardItme;            //免费活动的成就描述的奖励预制体    
	/// <summary>
	/// Set when a GetBtn is clicked and read again when the quest reward reply arrives, so it links
	/// each request to its reply.
	/// </summary>
	private int missionId;                                 //免费活动的成就id
    /// <summary>
    /// Rebuilt by RewardSort for each reply; it holds only the non-hero rewards in server order.
    /// </summary>
    List<OneItem> FreeActivityRewards          = null;     //免费活动的奖励
    /// <summary>
    /// Nonzero while a hero reward popup is waiting to be closed; SetItemReward and the
    /// GetRewardHeroBtn case reset it to 0.
    /// </summary>
    private int FreeActivityRewardHeroId       = 0;        //免费活动的奖励英雄id
    /// <summary>
    /// Holds the quest rows built by SetRewardItemInfo, so DestroyGameObject can remove them before
    /// the next rebuild.
    /// </summary>
    private List<GameObject> goList            = new List<GameObject>();                  //重新获取物体集合，并添加到集合中
    /// <summary>
    /// The open description tooltip, or null when none is shown; the FreeActivityRewardItme click
    /// case uses it as a toggle.
    /// </summary>
    Transform ContentDescribe;                             //内容文字描述
    /// <summary>
    /// Name of the selected left tab; LoadFreeActivityList switches on it to choose the day.
    /// </summary>
    private string refreshListStr              = "Day1Btn"; //刷新列表的字符串
    /// <summary>
    /// For each day, true selects the first sub-tab and false selects the second; the sub-tab cases
    /// in OnClickButton set these flags.
    /// </summary>
    private bool day1Flag = true;
    private bool day2Flag = true;
    private bool day3Flag = true;
    private bool day4Flag = true;
    private bool day5Flag = true;
    #region Life Cycle
    /// <summary>
    /// Whole days left, recorded once here; the timer compares the live value against it.
    /// </summary>
    int currRemainingDay = 0;
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake() {
        // Integer division by 86400 gives whole days. For example, 200000 seconds left gives 2,
        // and the remaining 27200 seconds go to the Time label. This assumes activitytime contains
        // an entry with the carnival id.
        currRemainingDay = (GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).endtime -
                     GameManager.Instance.NowTime) / (24*60*60);
        transform.Find("FramePanel/FramePanel/Content/RemainingTimeText").GetComponent<UILabel>().text = currRemainingDay.ToString();
        transform.Find("FramePanel/FramePanel/Content/Time").GetComponent<UILabel>().text =
            MainCityManarge.TimeFormat((GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).endtime -
                     GameManager.Instance.NowTime) % (24 * 60 * 60), true);
        // The activity item's RewardID is a '|' list of "id:count" pairs, and the id from the
        // first pair chooses the top icon.
        PBItemProperty itemProperty = GameManager.Instance.LocalPBItemDictionary[(int)Item.AWARD_COIN_1];//获取代表狂欢活跃度的道具
        string[] itemId = itemProperty.RewardID.Split('|');
        int csv_itemId = int.Parse(itemId[0].Split(':')[0]);
        transform.Find("FramePanel/FramePanel/Content/TopBase/ItemIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[csv_itemId].Icon;   //显示当前活跃度    
        RefreshCarnivalActivenum();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Start() {
        // Counts whole days since the event began. Red points are set only during days 0 to 4, the
        // same window in which quest rewards can still be claimed.
        if ((GameManager.Instance.NowTime - GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).begintime) /
             (24 * 60 * 60) < 5) {
            RedPointPromptJudge();                         //红点提示判断
        }
        //右侧滚动条内容的刷新
        LoadFreeActivityList();
        // Calls CarnivalRemainingTimeTimer at once and then every second until CancelInvoke runs
        // in ClearAll.
        InvokeRepeating("CarnivalRemainingTimeTimer", 0, 1);
        LeftRedPointPromptJudge();                        //左侧红点提示判断
    }
    #endregion

    #region private function
    /// <summary>
    /// 刷新当前狂欢活跃度
    /// </summary>
    private void RefreshCarnivalActivenum() {
        // The bar's total is the number of missions whose type is 10 to 19, which are the quest
        // types the day lists use.
        int missionCount = 0;
        foreach (OneQuest item in GameManager.Instance.MissionList) {
            if (item.type >= 10 && item.type <= 19) {
                missionCount++;
            }
        }
        // Clearing tweenTarget keeps the button tween from overriding the sprite set below.
        transform.Find("FramePanel/FramePanel/Content/TopBase/CarnivalGetBtn").GetComponent<UIButton>().tweenTarget = null;
        // Float division makes the bar a fraction. For example, an activity value of 7 with 20
        // missions gives 0.35 and the label "7/20".
        transform.Find("FramePanel/FramePanel/Content/TopBase/PremiumsBar").GetComponent<UISlider>().value =
            (float)GameManager.Instance.UserInfo.carnivalActivenum / missionCount;
        transform.Find("FramePanel/FramePanel/Content/TopBase/PremiumsBar/Value").GetComponent<UILabel>().text =
            string.Format("{0}/{1}", GameManager.Instance.UserInfo.carnivalActivenum, missionCount);
        // The claim button becomes active only when the activity value is positive and at least 5
        // whole days have passed; otherwise it gets the other sprite and its collider is off.
        if (GameManager.Instance.UserInfo.carnivalActivenum > 0) {
            if ((GameManager.Instance.NowTime - GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).begintime) /
                (24 * 60 * 60) >= 5) {
                transform.Find("FramePanel/FramePanel/Content/TopBase/CarnivalGetBtn").GetComponent<UISprite>().spriteName = "200764";
                transform.Find("FramePanel/FramePanel/Content/TopBase/CarnivalGetBtn").GetComponent<BoxCollider>().enabled = true;
            } else {
                transform.Find("FramePanel/FramePanel/Content/TopBase/CarnivalGetBtn").GetComponent<UISprite>().spriteName = "200305";
                transform.Find("FramePanel/FramePanel/Content/TopBase/CarnivalGetBtn").GetComponent<BoxCollider>().enabled = false;
            }
        } else {
            transform.Find("FramePanel/FramePanel/Content/TopBase/CarnivalGetBtn").GetComponent<UISprite>().spriteName = "200305";
            transform.Find("FramePanel/FramePanel/Content/TopBase/CarnivalGetBtn").GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// 左侧红点提示判断
    /// </summary>
    public void LeftRedPointPromptJudge() {
        // Tabs are counted in child order. Tab index i unlocks once i whole days have passed, so
        // 2.5 days elapsed unlocks indexes 0, 1 and 2.
        int _index = 0;
        foreach (Transform item in transform.Find("FramePanel/FramePanel/Content/LeftTab")) {
            if (_index <=(GameManager.Instance.NowTime - GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).begintime) /
                (24 * 60 * 60)) {
                item.Find("Mask").gameObject.SetActive(false);
                item.GetComponent<BoxCollider>().enabled = true;
            } else {
                item.Find("Mask").gameObject.SetActive(true);
                item.GetComponent<BoxCollider>().enabled = false;
                // Locked tabs also lose their red point, which undoes anything RedPointPromptJudge
                // set on them.
                item.Find("isCanUpgradeHandle").gameObject.SetActive(false);
            }
            _index++;
        }
    }
    /// <summary>
    /// 红点提示判断
    /// </summary>
    private void RedPointPromptJudge() {
        // Each day uses two slots in the returned array, one for each sub-tab (day d uses 2d and
        // 2d+1). The left tab shows a red point if either of its sub-tabs has one.
        bool[] RedPointJudgeArray = MainCityManarge.Instance.RedPointJudge();
        transform.Find("FramePanel/FramePanel/Content/LeftTab/Day1Btn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[0] || RedPointJudgeArray[1]);
        FreeActivitys[0].transform.Find("RankGrowthBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[0]);   //排行变强按钮   
		FreeActivitys[0].transform.Find("UnifyWholeCountryBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[1]);//统一全国按钮     
        transform.Find("FramePanel/FramePanel/Content/LeftTab/Day2Btn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[2] || RedPointJudgeArray[3]);
        FreeActivitys[1].transform.Find("BlowUpgradeBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[2]);  //吹爆升级按钮   
        FreeActivitys[1].transform.Find("BlowUpStarBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[3]);    //吹爆升星按钮   
        transform.Find("FramePanel/FramePanel/Content/LeftTab/Day3Btn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[4] || RedPointJudgeArray[5]);
        FreeActivitys[2].transform.Find("RefiningEquipmentBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[4]);   //装备精炼按钮        
        FreeActivitys[2].transform.Find("RisingStarBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[5]);        	   //上升之星按钮
        transform.Find("FramePanel/FramePanel/Content/LeftTab/Day4Btn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[6] || RedPointJudgeArray[7]);
        FreeActivitys[3].transform.Find("ArenaPointsBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[6]);     //竞技场积分按钮 
        FreeActivitys[3].transform.Find("ArenaRankingBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[7]);       //竞技场排名按钮 
        transform.Find("FramePanel/FramePanel/Content/LeftTab/Day5Btn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[8] || RedPointJudgeArray[9]);
        FreeActivitys[4].transform.Find("CopyPlotBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[8]);            //副本剧情按钮  
        FreeActivitys[4].transform.Find("EarthlyParadiseBtn/isCanUpgradeHandle").gameObject.SetActive(RedPointJudgeArray[9]);      //人间天堂按钮

    }
    /// <summary>
    /// 狂欢活动剩余时间计时器
    /// </summary>
    private void CarnivalRemainingTimeTimer() {
        // Recomputes the day count and the remainder each tick, in the same way as Awake.
        transform.Find("FramePanel/FramePanel/Content/RemainingTimeText").GetComponent<UILabel>().text =
             ((GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).endtime - GameManager.Instance.NowTime) /
             (24 * 60 * 60)).ToString();
        transform.Find("FramePanel/FramePanel/Content/Time").GetComponent<UILabel>().text =
            MainCityManarge.TimeFormat((GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).endtime -
                     GameManager.Instance.NowTime) % (24 * 60*60), true);
        // currRemainingDay is set only in Awake, so once the day count moves, this block reapplies
        // the tab masks on every tick. Unlike LeftRedPointPromptJudge, it does not touch the red
        // points.
        if (currRemainingDay != (GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).endtime - GameManager.Instance.NowTime) / (24 * 60 * 60)) {
            int _index = 0;
            foreach (Transform item in transform.Find("FramePanel/FramePanel/Content/LeftTab")) {
                if (_index <=(GameManager.Instance.NowTime -
                    GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).begintime) / (24 * 60 * 60)) {
                    item.Find("Mask").gameObject.SetActive(false);
                    item.GetComponent<BoxCollider>().enabled = true;
                } else {
                    item.Find("Mask").gameObject.SetActive(true);
                    item.GetComponent<BoxCollider>().enabled = false;
                }
                _index++;
            }
        }
    }
    /// <summary>
    /// 初始化tab
    /// </summary>
    /// <param name="go"></param>
    private void InitializeTAB(GameObject go) {
        // Only sub-tab buttons under a Right_Day parent are restyled; any other object passed in
        // is left unchanged.
        if (go.transform.parent.name.Contains("Right_Day")) {
            // Every sibling button first gets the unselected look at depth 4, and then the chosen
            // one is raised to depth 5 with its highlight colours, so exactly one sub-tab appears
            // selected.
            foreach (UIButton item in go.transform.parent.GetComponentsInChildren<UIButton>()) {
                item.GetComponent<UISprite>().depth = 4;
                item.GetComponent<UISprite>().spriteName = "200806";
                item.transform.Find("Label").GetComponent<UILabel>().gradientTop = new Color(160 / 255f, 150 / 255f, 144 / 255f, 255 / 255f);
                item.transform.Find("Label").GetComponent<UILabel>().gradientBottom = new Color(160 / 255f, 136 / 255f, 100 / 255f, 255 / 255f);
                item.transform.Find("Label").GetComponent<UILabel>().effectColor = new Color(100 / 255f, 46 / 255f, 17 / 255f, 255 / 255f);
                item.tweenTarget = null;
            }
            go.transform.Find("Label").GetComponent<UILabel>().gradientTop = new Color(255 / 255f, 238 / 255f, 168 / 255f, 255 / 255f);
            go.transform.Find("Label").GetComponent<UILabel>().gradientBottom = new Color(240 / 255f, 174 / 255f, 68 / 255f, 255 / 255f);
            go.transform.Find("Label").GetComponent<UILabel>().effectColor = new Color(147 / 255f, 90 / 255f, 33 / 255f, 200 / 255f);
            go.transform.GetComponent<UISprite>().depth = 5;
            go.transform.GetComponent<UISprite>().spriteName = "200805";
        }
    }
    /// <summary>
    /// 按钮功能点击
    /// </summary>
    /// <param name="go"></param>
    public void OnClickButton(GameObject go) {
        // These four buttons either play their own close sound or none at all.
        if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.name != "ReduceNum" && go.name != "FreeActivityRewardItme"){
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }
        // A click on an already selected left tab (Border active) falls to the else branch. It
        // matches no case there, so the list is not rebuilt.
        if (go.transform.parent.name == "LeftTab" && !go.transform.Find("Border").gameObject.activeSelf) {
            foreach (Transform item in transform.Find("FramePanel/FramePanel/Content/LeftTab")) {
                item.Find("Border").gameObject.SetActive(false);
            }
            go.transform.Find("Border").gameObject.SetActive(true);
            
            // All day panels are hidden first; SetRewardItemInfo then shows only the panel for the
            // new day.
            for (int i = 0; i < FreeActivitys.Length; i++) {
                FreeActivitys[i].SetActive(false);
            }
            refreshListStr = go.name;
            LoadFreeActivityList();//右侧滚动条内容的刷新
            
        } else {
            // Runs for every non-tab click; InitializeTAB does nothing unless the button sits
            // under a Right_Day parent.
            InitializeTAB(go);
            switch (go.name) {
                case "CarnivalGetBtn":
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendGetCarnivalRewardReq();
                    break;
                case "RankGrowthBtn"://排行变强按钮
                    // The sub-tab cases only set a flag. The Right_Day check after the switch
                    // rebuilds the list using that flag.
                    day1Flag = true;
                    break;
                case "UnifyWholeCountryBtn"://统一全国按钮
                    day1Flag = false;
                    break;
                case "BlowUpgradeBtn"://吹爆升级按钮
                    day2Flag = true;
                    break;
                case "BlowUpStarBtn"://吹爆升星按钮
                    day2Flag = false;
                    break;
                case "RefiningEquipmentBtn"://装备精炼按钮
                    day3Flag = true;
                    break;
                case "RisingStarBtn"://上升之星按钮
                    day3Flag = false;
                    break;
                case "ArenaPointsBtn"://竞技场积分按钮
                    day4Flag = true;
                    break;
                case "ArenaRankingBtn"://竞技场排名按钮
                    day4Flag = false;
                    break;
                case "CopyPlotBtn"://副本剧情按钮
                    day5Flag = true;
                    break;
                case "EarthlyParadiseBtn"://人间天堂按钮
                    day5Flag = false;
                    break;
                case "GetBtn":
                    // Claims are refused from day 6 on: an error prompt is shown and no request is
                    // sent.
                    if ((GameManager.Instance.NowTime - GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).begintime) /
                        (24 * 60 * 60) >= 6) {
                        GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        errorPrompt.GetComponent<ErrorPromptControl>().SetErrorPromptContent("活动已结束");
                        return;
                    }
                    List<int> missionIds = new List<int>();
                    // The quest id is read from the row's hidden Id label, which SetRewardItemInfo
                    // filled in, and kept in missionId for the reply.
                    missionId = int.Parse(go.transform.parent.Find("Id").GetComponent<UILabel>().text);
                    missionIds.Add(missionId);
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendGetMissionRewardReq(missionIds);
                    break;
                case "FreeActivityRewardItme"://免费的活动成就描述获得奖励物品
                    // Rewards with an empty description show no tooltip.
                    int currDescribelength = go.transform.Find("DescribeText").GetComponent<UILabel>().text.Length;
                    if (currDescribelength == 0) {
                        return;
                    }
                    // A first click creates the tooltip and the next click destroys it. Unity's
                    // overloaded == then treats the destroyed object as null, so the click after
                    // that creates it again.
                    if (ContentDescribe == null) {
                        ContentDescribe = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.ContentDescribe], GameObject.FindGameObjectWithTag("CarnivalManager").transform.Find("FramePanel/FramePanel")).transform;
                        ContentDescribe.name = "ContentDescribe";
                        // Positioned 100 units above the row, combining the row's local y with its
                        // list container's y.
                        ContentDescribe.localPosition = new Vector2(go.transform.localPosition.x, go.transform.parent.localPosition.y + (go.transform.parent.parent.localPosition.y+100));
                        ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().text = go.transform.Find("DescribeText").GetComponent<UILabel>().text;
                        // Short texts are resized to fit: 30 + 25 per character, so 4 characters
                        // give a width of 130 for both the label and its base sprite.
                        if (currDescribelength < 12) {
                            ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().width = currDescribelength * 25;
                            UISprite descriptionBase = ContentDescribe.Find("ContentDescribeText/Base").GetComponent<UISprite>();
                            int fontSize = 30 + currDescribelength * 25;
                            ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().width = fontSize;
                            descriptionBase.width = fontSize;
                        }
                    } else {
                        Destroy(ContentDescribe.gameObject);
                    }
                    break;
                case "CloseBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    // Destroys the popup that contains this button, such as the reward window that
                    // SetItemReward sets up.
                    Destroy(go.transform.parent.gameObject);
                    break;
                //回到主城
                case "ReturnBtn":
	                LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
	                break;
                case "GetRewardHeroBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    Destroy (go.transform.parent.gameObject);
                    // The hero popup has closed. If the same reply also carried item rewards, they
                    // are shown now, because the reply handler skipped them while a hero was
                    // pending.
                    if(FreeActivityRewards.Count == 0) {
                        FreeActivityRewardHeroId = 0;
                    }else {
                        SetItemReward(FreeActivityRewards, LanguageMgr.Get(R.Strings.txtItemJLi));   //处理奖励道具
                    }
                    break;
            }
        }
        
        // Any sub-tab click rebuilds the list so the new flag takes effect.
        if (go.transform.parent.name.Contains("Right_Day")) {
            LoadFreeActivityList();//右侧滚动条内容的刷新
        }
    }
    /// <summary>
    /// 销毁存储的游戏物体
    /// </summary>
    private void DestroyGameObject() {
        // Rows are destroyed and the list is cleared, so the next build starts with no rows.
        foreach (GameObject item in goList) {
            Destroy(item);
        }
        goList.Clear();
		}

    /// <summary>
    /// 设置右侧滚动条内容的道具提示
    /// </summary>
    /// <param name="FreeActivityObj"></param>
    /// <param name="type"></param>
    public void SetRewardItemInfo(GameObject FreeActivityObj,int type, GameObject FreeActivitysItem_) {
        // Quest rows are added under the panel's ScrollView. They start at y 135 and step down 120
        // each, so they sit at 135, 15, -105 and so on.
        FreeActivityObj.SetActive(true);
        int _index = 0;
        int beginPosition = 135;
        foreach (OneQuest v in GameManager.Instance.MissionList) {
            if (v.type == type) {
                // A quest missing from the local table is skipped and takes up no row position.
                if(!GameManager.Instance.LocalPBMissionDictionary.ContainsKey(v.questid)) {
                    continue;
                }
                PBQuestProperty propertys = GameManager.Instance.LocalPBMissionDictionary[v.questid];
                GameObject freeActivitysItem = NGUITools.AddChild(FreeActivityObj.transform.Find("ScrollView").gameObject, FreeActivitysItem_);
                freeActivitysItem.transform.Find("Id").GetComponent<UILabel>().text = propertys.id.ToString();
                freeActivitysItem.transform.Find("NameText").GetComponent<UILabel>().text = propertys.Description;
                if (freeActivitysItem.transform.Find("ProgressText")!=null) {
                    // For type 17, only the absolute target value is shown; every other type shows
                    // "val/needval".
                    if (v.type == 17) {
                        freeActivitysItem.transform.Find("ProgressText").GetComponent<UILabel>().text = string.Format("{0}", System.Math.Abs(v.needval));
                    } else {
                        freeActivitysItem.transform.Find("ProgressText").GetComponent<UILabel>().text = string.Format("{0}/{1}", v.val, v.needval);
                    }
                }
				// Rewards are '|'-separated "id:count" pairs. Empty entries, such as one after a
				// trailing '|', are skipped.
				string[] rewards = propertys.reward.Split('|');
				int reward_position = -160;//成就奖励位置
                for (int j = 0; j < rewards.Length; j++) {
                    if (rewards[j].Length > 0) {
                        int csv_itemId = int.Parse(rewards[j].Substring(0, rewards[j].IndexOf(':')));
                        // The activity item is never drawn in a row.
                        if(csv_itemId == (int)Item.AWARD_COIN_1) {
                            continue;
                        }
                        string itemNum = rewards[j].Substring(rewards[j].IndexOf(':') + 1);
                        GameObject go = Instantiate(FreeActivityRewardItme);
                        go.name = "FreeActivityRewardItme";
                        go.transform.parent = freeActivitysItem.transform;
                        go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                        // Ids between 110000 and 120000 use the generals table and atlas; all
                        // other ids use the item table.
                        if (csv_itemId > 110000 && csv_itemId < 120000) {
                            PBGeneralsProperty generalsPropertys = GameManager.Instance.LocalPBGeneralsDictionary[csv_itemId];
                            go.GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/GeneralsAtlas/GeneralsAtlas", typeof(UIAtlas)) as UIAtlas;
                            go.GetComponent<UISprite>().spriteName = generalsPropertys.Resources.ToString();
                            go.transform.Find("DescribeText").GetComponent<UILabel>().text = generalsPropertys.Description;
                        } else {
                            PBItemProperty propertys_ = GameManager.Instance.LocalPBItemDictionary[csv_itemId];
                            go.GetComponent<UISprite>().spriteName = propertys_.Icon;
                            go.transform.Find("DescribeText").GetComponent<UILabel>().text = propertys_.Description;
                        }
                        go.transform.Find("NumText").GetComponent<UILabel>().text = itemNum;
                        // Icons start at x -160 and step right by 100, so three rewards sit at
                        // -160, -60 and 40.
                        go.transform.localPosition = new Vector2(reward_position, 0);
                        reward_position += 100;
                    }
                }
                // A claimable quest is enabled only before day 5. From day 5 on, it looks and acts
                // like an unfinished one, matching the day-6 check on click.
                if (v.finish == 1 && v.val >= v.needval && v.flag == 0) {  //活动成就完成 且 玩家的值大于等于成就需要的值 且 改成就还没被领取过 按钮才显示可领取
                    if ((GameManager.Instance.NowTime - GameManager.Instance.UserInfo.activitytime.Find(t => t.id == (int)ActivityType.AT_CARNIVAL).begintime) /
                        (24*60*60) >= 5) {
                        freeActivitysItem.transform.Find("GetBtn").GetComponent<BoxCollider>().enabled = false;
                        freeActivitysItem.transform.Find("GetBtn").GetComponent<UISprite>().spriteName = "200602";
                        freeActivitysItem.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(38 / 255f, 38 / 255f, 38 / 255f, 128 / 255f);
                        freeActivitysItem.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().color = new Color(216 / 255f, 216 / 255f, 216 / 255f, 255 / 255f);
                    } else {
                        freeActivitysItem.transform.Find("GetBtn").GetComponent<UISprite>().spriteName = "200601";
                        freeActivitysItem.transform.Find("GetBtn").GetComponent<BoxCollider>().enabled = true;
                        // The click listener is attached only here, so only enabled, claimable
                        // buttons reach the GetBtn case.
                        UIEventListener.Get(freeActivitysItem.transform.Find("GetBtn").gameObject).onClick = OnClickButton;
                        freeActivitysItem.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(196 / 255f, 92 / 255f, 20 / 255f, 128 / 255f);
                        freeActivitysItem.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().color = new Color(250 / 255f, 232 / 255f, 196 / 255f, 255 / 255f);
                    }
                } else if (v.flag == 1) {  //活动成就完成 且 改成就领取过 按钮不显示 已领取标记出现
                    freeActivitysItem.transform.Find("GetBtn").gameObject.SetActive(false);
                    freeActivitysItem.transform.Find("Geted").gameObject.SetActive(true);
                } else { //活动成就未完成 按钮显示不可领取
                    freeActivitysItem.transform.Find("GetBtn").GetComponent<BoxCollider>().enabled = false;
                    freeActivitysItem.transform.Find("GetBtn").GetComponent<UISprite>().spriteName = "200602";//按钮（灰色）
                    freeActivitysItem.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().text = "未完成"; 
                    freeActivitysItem.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(38 / 255f, 38 / 255f, 38 / 255f, 128 / 255f);
                    freeActivitysItem.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().color = new Color(216 / 255f, 216 / 255f, 216 / 255f, 255 / 255f);
                }
                freeActivitysItem.transform.localPosition = new Vector3(0, beginPosition, 0);
                goList.Add(freeActivitysItem);
                _index++;
                beginPosition -= 120;
            }
        }
        // With fewer than three rows, scrolling is turned off.
        if (_index < 3) {
            FreeActivityObj.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
        } else {
            FreeActivityObj.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
        }   
    }

    protected override void onMessageSuccessCallback(SCPackage packet) {
	    switch (packet.head.cmd) {
		    case CS_CMD.CS_REQ_CMD_COIN_1_REQ: {
				    // For the carnival reply, the rewards come from the activity item's RewardID
				    // list rather than from a quest.
				    PBItemProperty itemProperty_ = GameManager.Instance.LocalPBItemDictionary[(int)Item.AWARD_COIN_1];//获取代表狂欢活跃度的道具
				    string[] itemIds = itemProperty_.RewardID.Split('|');
				    RewardSort(itemIds);
					// When a hero was found, SetHeroReward has already opened its popup, and the
					// items wait for the GetRewardHeroBtn click.
					if(FreeActivityRewardHeroId == 0) {
						SetItemReward(FreeActivityRewards, LanguageMgr.Get(R.Strings.txtJiaNHuaGive));   //处理奖励道具//处理好了成就物品数组，去弹出奖励物品提示
					}
				    // On the no-hero path, SetItemReward has already scaled the rewards by the
				    // activity value, so this reset has to come after it.
				    GameManager.Instance.UserInfo.carnivalActivenum = 0;
				    RefreshCarnivalActivenum();	
			    }
			    break;
		    case CS_CMD.CS_REQ_CMD_QUEST_GET_REWARD_REQ: {
				    // Replies for quests missing from the local table are dropped without any
				    // change.
				    if(!GameManager.Instance.LocalPBMissionDictionary.ContainsKey(missionId)) {
						return;
				    }
				    PBQuestProperty itemProperty_ = GameManager.Instance.LocalPBMissionDictionary[missionId];
				    string[] itemIds = itemProperty_.reward.Split('|');
				    // Marking the quest as claimed here lets the sort and the row states below
				    // show it as taken.
				    GameManager.Instance.MissionList.Find(x => x.questid == missionId).flag = 1;
				    RewardSort(itemIds);
                    if (FreeActivityRewardHeroId == 0) {
		                  SetItemReward(FreeActivityRewards, LanguageMgr.Get(R.Strings.txtQuestGive));   //处理奖励道具//处理好了成就物品数组，去弹出奖励物品提示
	                }
                    RefreshCarnivalActivenum();
                    RedPointPromptJudge();//红点提示判断
                    LeftRedPointPromptJudge();//左侧红点提示判断
                    LoadFreeActivityList();
                }
			    break;
	    }
    }
    /// <summary>
    /// Splits each "id:count" entry. An id found in the generals table is treated as a hero: its
    /// popup opens at once and the id is stored. Every other entry becomes an OneItem in
    /// FreeActivityRewards. If several heroes appear, the last one's id is kept.
    /// </summary>
    private void RewardSort(string[] rewards) {
        FreeActivityRewards = new List<OneItem>();
        for (int i = 0; i < rewards.Length; i++) {//奖励排序
            if (rewards[i].Length > 0) {
                int csv_itemId = int.Parse(rewards[i].Substring(0, rewards[i].IndexOf(':')));
                string itemNum = rewards[i].Substring(rewards[i].IndexOf(':') + 1);
                if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(csv_itemId)) {
                    FreeActivityRewardHeroId = csv_itemId;
                    SetHeroReward(csv_itemId);
                }else {
                    OneItem rewardItme = new OneItem();
                    rewardItme.id = csv_itemId;
                    rewardItme.num = int.Parse(itemNum);
                    FreeActivityRewards.Add(rewardItme);
                }
            }
        }
    } 
    /// <summary>
    /// RewardSort always uses the default false, so the close button is renamed GetRewardHeroBtn
    /// and closing it leads on to the pending item rewards.
    /// </summary>
    private void SetHeroReward(int heroItemId,bool isWinningIndex = false) {
            GameObject Hero = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardHero], transform);
        if (isWinningIndex) {
            UIEventListener.Get(Hero.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
        } else {
            Hero.transform.Find("CloseBtn").name = "GetRewardHeroBtn";
            UIEventListener.Get(Hero.transform.Find("GetRewardHeroBtn").gameObject).onClick = OnClickButton;
        }
        // Integer arithmetic picks the atlas. For example, id 110123 % 11000 is 123, and 123 / 10
        // is 12, giving "HeroActionAtlas12".
        Hero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + heroItemId % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
        Hero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().spriteName = heroItemId + "_U_Pose_00_0001";
        Hero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().enabled = true;
        Hero.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = heroItemId.ToString();
        Hero.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
        // If the hero is already owned, it is converted into soul items using the "id:count" in
        // GeneralsSoul, and that count is shown; otherwise the hero is granted.
        if (GameManager.Instance.HeroDictionary.ContainsKey(heroItemId)) {
	        Hero.transform.Find("SoulNumText").gameObject.SetActive(true);
	        string[] itemInfo = GameManager.Instance.LocalPBGeneralsDictionary[heroItemId].GeneralsSoul.Split(':');
	        Hero.transform.Find("SoulNumText").GetComponent<UILabel>().text = string.Format("該武將已獲得,轉換為{0}個", itemInfo[1]);
	        Hero.transform.Find("SoulNumText/SoulIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[int.Parse(itemInfo[0])].Icon;
			GameManager.Instance.InstantaItem(int.Parse(itemInfo[0]), int.Parse(itemInfo[1]));
			ChannelManager.Instance.profilerTool.GiveItemBonus(int.Parse(itemInfo[0]), int.Parse(itemInfo[1]));
		}else {
			GameManager.Instance.InstantaHero(heroItemId);
		}
	}
    /// <summary>
    /// 处理奖励道具
    /// </summary>
    private void SetItemReward(List<OneItem> OnlineGiftRewards,string reason = "") {
        // The reward popup's close button routes to OnClickButton's CloseBtn case, which destroys
        // the popup.
        GameObject Rewards = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Reward], this.transform.Find("FramePanel/FramePanel"));
        UIEventListener.Get(Rewards.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
        int _beginPosition = 0;
        // The activity item is not drawn, so the row is centred on one fewer icon. For three drawn
        // icons spaced 140 apart, the start is -140, giving -140, 0 and 140.
        if (OnlineGiftRewards.Find(x => x.id == (int)Item.AWARD_COIN_1) != null) {
            _beginPosition = (OnlineGiftRewards.Count - 2) * (-70);
        } else {
            _beginPosition = (OnlineGiftRewards.Count - 1) * (-70);
        }
        foreach (OneItem v in OnlineGiftRewards) {
            int csv_itemId = v.id;
            int csv_itemNum = v.num;
            if (csv_itemId == (int)Item.AWARD_COIN_1) {  //获取的道具是代表狂欢活跃度 则直接把数量相加后，设置活跃度
                // The activity item only raises carnivalActivenum and gets no row.
                GameManager.Instance.UserInfo.carnivalActivenum += csv_itemNum;//增加当前活跃度
                continue;
            }
            // When the list has no activity item, every amount is multiplied by the current
            // activity value. For example, 50 of an item with an activity value of 3 becomes 150,
            // and with a value of 0 it becomes 0.
            if(OnlineGiftRewards.Find(x => x.id == (int)Item.AWARD_COIN_1) == null ) {//获取的道具不是代表狂欢活跃度 且 数组中不含有 
                csv_itemNum *= GameManager.Instance.UserInfo.carnivalActivenum;       //玩家存储终能点的数量乘以 活动的倍率
            }
            GameObject rewardsItem = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], Rewards.transform);
            PBItemProperty itemPropertys = GameManager.Instance.LocalPBItemDictionary[csv_itemId];
            rewardsItem.name = "RewardItem";
            rewardsItem.transform.Find("NameText").GetComponent<UILabel>().text = itemPropertys.Name;
            rewardsItem.transform.Find("NumText").GetComponent<UILabel>().text = csv_itemNum.ToString();
            rewardsItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = itemPropertys.Icon;
            // Gold, diamonds, food and PVP honours go straight into the user data. A range of item
            // ids goes through ExtraHelper.PutItem, and everything else goes to InstantaItem.
            if (csv_itemId == (int)Item.AWARD_COIN_0) {//游戏币
                GameManager.Instance.UserInfo.gold += csv_itemNum;
				ChannelManager.Instance.profilerTool.GiveCoinBonus(csv_itemNum);
			} else if(csv_itemId == (int)Item.AWARD_COIN_10) {//钻石
				GameManager.Instance.UserInfo.diamond += csv_itemNum;
				ChannelManager.Instance.profilerTool.GiveDiamonBonus(csv_itemNum, reason);
			} else if(csv_itemId == (int) Item.AWARD_COIN_2) {	//经验
                GameManager.Instance.UserInfo.exp += csv_itemNum;
                PBUser userInfo = GameManager.Instance.UserInfo;
                int nextexp = 0;
                // LvByExp returns the level for the new total and gives the next threshold back
                // through nextexp.
                userInfo.lv = GameManager.Instance.LvByExp(userInfo.exp, ref nextexp, "UserExp");
                userInfo.nextExp = nextexp;
            } else if(csv_itemId == (int) Item.AWARD_COIN_3) {  //粮食
                GameManager.Instance.UserInfo.food += csv_itemNum;
				ChannelManager.Instance.profilerTool.GiveFoodBonus(csv_itemNum);
			} else if (csv_itemId == (int) Item.AWARD_COIN_4) {	//PVP荣誉值
				// The PVP data object is created on first use so the honours can be added.
				if (GameManager.Instance.PVPBaseData == null) {
					GameManager.Instance.PVPBaseData = new PVPSystem.UIPVPBaseData();
				}
				GameManager.Instance.PVPBaseData.PvpHonors += csv_itemNum;
			} else if (csv_itemId >= (int) Item.ITEM_SHENGRI_JILIAO && csv_itemId <= (int) Item.ITEM_XINYUE_HUAQIAN) {
				int[] item = new int[2] {csv_itemId, csv_itemNum};
				ExtraHelper.PutItem(item, false, string.Empty);
			} else {
                GameManager.Instance.InstantaItem(csv_itemId, csv_itemNum);
	            ChannelManager.Instance.profilerTool.GiveItemBonus(csv_itemId, csv_itemNum);
			} 
            rewardsItem.transform.localPosition = new Vector2(_beginPosition, 0);
            _beginPosition += 140;
        }
        // After the grant, the list is rebuilt and the pending hero id is cleared.
        LoadFreeActivityList();
        FreeActivityRewardHeroId = 0;
    }
    /// <summary>
    /// 重新加载活动列表
    /// </summary>
    private void LoadFreeActivityList() {
        // Unclaimed quests (flag 0) come first, and within each flag group finished quests come
        // before unfinished ones. The sorted list replaces the shared MissionList.
        GameManager.Instance.MissionList = GameManager.Instance.MissionList.OrderBy(p => p.flag).ThenByDescending(p => p.finish).ToList(); //成就数据List排序
        // The previous rows are removed before the new ones are added, so rows never pile up.
        DestroyGameObject();//每次刷新列表前 把上次存储的列表物体释放 并清空列表
        // The selected day and its flag decide the mission type. Day N's first sub-tab uses type
        // 8+2N and its second uses 9+2N, covering types 10 to 19.
        switch (refreshListStr) {
            case "Day1Btn":
                if (day1Flag) {
                    InitializeTAB(FreeActivitys[0].transform.Find("RankGrowthBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[0], 10, FreeActivitysItem[1]);
                } else {
                    InitializeTAB(FreeActivitys[0].transform.Find("UnifyWholeCountryBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[0], 11, FreeActivitysItem[0]);
                }
                break;
            case "Day2Btn":
                if (day2Flag) {
                    InitializeTAB(FreeActivitys[1].transform.Find("BlowUpgradeBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[1], 12, FreeActivitysItem[1]);
                } else {
                    InitializeTAB(FreeActivitys[1].transform.Find("BlowUpStarBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[1], 13, FreeActivitysItem[1]);
                }
                 break;
            case "Day3Btn":
                if (day3Flag) {
                    InitializeTAB(FreeActivitys[2].transform.Find("RefiningEquipmentBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[2], 14, FreeActivitysItem[1]);
                } else {
                    InitializeTAB(FreeActivitys[2].transform.Find("RisingStarBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[2], 15, FreeActivitysItem[1]);
                }
                  break;
            case "Day4Btn":
                if (day4Flag) {
                    InitializeTAB(FreeActivitys[3].transform.Find("ArenaPointsBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[3], 16, FreeActivitysItem[1]);
                } else {
                    InitializeTAB(FreeActivitys[3].transform.Find("ArenaRankingBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[3], 17, FreeActivitysItem[1]);
                }
                  break;
            case "Day5Btn":
                if (day5Flag) {
                    InitializeTAB(FreeActivitys[4].transform.Find("CopyPlotBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[4], 18, FreeActivitysItem[2]);
                } else {
                    InitializeTAB(FreeActivitys[4].transform.Find("EarthlyParadiseBtn").gameObject);
                    SetRewardItemInfo(FreeActivitys[4], 19, FreeActivitysItem[2]);
                }
                  break;
        }
    }
    #endregion

    #region garbage collection
    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy() {
        // Releases references and stops the timer, then unloads assets that nothing references any
        // more.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// 清理内存数据
    /// </summary>
    void ClearAll() {
        FreeActivitys = null;
        FreeActivitysItem = null;
        FreeActivityRewardItme = null;
        goList = null;
        // Stops the InvokeRepeating timer started in Start.
        CancelInvoke();
    }
    #endregion
}
