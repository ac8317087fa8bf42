/*
 * Shows the travel screen: the player's travel level and progress, the remaining daily and free
 * refresh counts, and one grid item per travel event. The server's travel state lives in the
 * static travelInfo. Its setter also rebuilds a static map from hero id to soldier id. AwakeInit
 * counts the free refreshes, then Init finds the widgets and fills the level data and the event
 * grid; openTaskNum, set from the level, decides how many grid slots are open. ResponseHandler
 * handles two server replies. A refresh reply charges diamonds unless an automatic refresh is
 * pending, and replaces one event. A reward reply adds up and scales the rewards, shows them, and
 * starts that automatic refresh through AutoFlush.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using warprotocol;

public class TravelOuterUIScene : UIScene
{
    /// <summary>
    /// Read by the reward branch and by AutoFlush. Its sibling index in the grid picks the matching
    /// travelInfo.oneevent entry, so it must point at the claimed item before a reward reply
    /// arrives.
    /// </summary>
    public EventItem eventItem;

    private static SCTravelInfo _travelInfo;

    public static SCTravelInfo travelInfo
    {
        get { return _travelInfo; }
        // Clears and refills dispaGenerasSodlider from every hero of every event, then stores the
        // value. The first mapping seen for a hero id is kept. For example, event 0 {5→101} and
        // event 1 {5→202, 7→303} give {5:101, 7:303}.
        set
        {
            dispaGenerasSodlider.Clear();
            for (int i = 0; i < value.oneevent.Count; i++)
            {
                OneEvent item = value.oneevent[i];
                foreach (OneHeroId heroItem in item.oneheroid)
                {
                    if (dispaGenerasSodlider.ContainsKey(heroItem.id))
                    {
                        continue;
                    }
                    dispaGenerasSodlider.Add(heroItem.id, heroItem.soldierid);
                }
            }
            _travelInfo = value;
        }
    }

    // 今日剩餘次数
    public UILabel label_toDaySurpNum;
    // 历练等级名
    private UILabel label_TravelLevelName;
    // 历练提升进度
    private UISlider slider_Trave;
    // 历练当前经验
    private UILabel label_TraveExp;
    // 剩余免费刷新
    private UILabel label_SurpFreeNum;
    // 等级开启任务位置
    private UIGrid grid;
    // 刷新当前免费次数
    public int freeNum;
    // 开启的事件数
    private int openTaskNum;
    // 自动刷新事件
    private bool isAutoFlush;

	// 事件英雄上阵将领队列
	public static Dictionary<int, int> dispaGenerasSodlider = new Dictionary<int, int>();

    /// <summary>
    /// -1 means not yet computed. GetTaskSurpNum fills it once and then reuses the sum, even if its
    /// inputs change later.
    /// </summary>
    public static int finalTaskNum = -1;

    /// <summary>
    /// freeNum counts the consumption rows that cost 0. For example, costs [0,0,10,20] give 2. It
    /// must be set before Init, because Init ends in SetSurpFreeFlushNum, which reads it.
    /// </summary>
    protected override void AwakeInit()
    {
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        GetWidget("Btn_EventRule").OnMouseClick = EventRuleOnClick;
        GetWidget("CloseEventBtn").OnMouseClick = CloseEventOnClick;

        // 计算免费次数
        freeNum = GameManager.Instance.LocalPBConsumption.ConsumptionList.FindAll(p => p.Tracost == 0).Count;

        Init();
    }

    void Start()
    {
        Transform bg = Global.FindChild<Transform>(transform, "Bg");
        AdaptScreen(bg, 1);

        // Starts the guide setup 0.1 seconds later, not during Start.
        LeanTween.delayedCall(0.1f, () =>
        {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
        });

    }

    void OnEnable()
    {
        // Recomputed each time the panel is enabled, so the count stays current when the panel is
        // shown again.
        label_toDaySurpNum.text = "今日剩餘次數 " + GetTaskSurpNum();
    }

    void Init()
    {
        Transform travelBasicInfo = Global.FindChild<Transform>(transform, "TravelBasicInfo");
        UISprite iconPlayer = Global.FindChild<UISprite>(travelBasicInfo, "Sprite_PlayerIcon");
        UILabel playerName = Global.FindChild<UILabel>(travelBasicInfo, "Label_PlayerName");
        label_toDaySurpNum = Global.FindChild<UILabel>(travelBasicInfo, "Label_SurpNum");
        label_TravelLevelName = Global.FindChild<UILabel>(travelBasicInfo, "Label_TravelLevel");
        slider_Trave = Global.FindChild<UISlider>(travelBasicInfo, "Slider_TravelBar");
        label_TraveExp = Global.FindChild<UILabel>(travelBasicInfo, "Slider_TravelBar/Label_F");
        label_SurpFreeNum = Global.FindChild<UILabel>(travelBasicInfo, "Label_SurpFreeNum");
        grid = Global.FindChild<UIGrid>(transform, "Scroll View/Grid");

        iconPlayer.spriteName = GameManager.Instance.UserInfo.iconId.ToString();
        playerName.text = GameManager.Instance.UserInfo.name;

        SetTravelBasicInfo();
        LoadTaskItem();
    }

    /// <summary>
    /// 剩餘任务数量
    /// </summary>
    /// <returns></returns>
    public static int GetTaskSurpNum()
    {
        // The total is const parameter 20 plus the VIP value, and it is cached in finalTaskNum.
        // The result is the total minus travelInfo.leftnum, floored at 0. For example, 10 + 3 =
        // 13, and leftnum 5 gives 8, while leftnum 15 gives 0.
        PBVipProperty vip = ExtraHelper.GetVipForLvProper(17); //历练最多次数
        if (finalTaskNum == -1)
        {
            finalTaskNum = (int)GameManager.Instance.LocalPBConstPara.ConstParaList.Find(p => p.id == 20).num + (int)vip.Num;
        }

        int taskNum = finalTaskNum - (int)travelInfo.leftnum;

        if (taskNum < 0)
        {
            taskNum = 0;
        }
        return taskNum;
    }

    /// <summary>
    /// 历练等级相关信息
    /// </summary>
    void SetTravelBasicInfo()
    {
        // 计算历练等级相关信息
        bool isMaxLevel;
        // ComputeLvByExp gives a 1-based level, so 1 is subtracted to index PBUpgradeList. That
        // row's Tranum becomes openTaskNum, the number of open event slots that LoadTaskItem and
        // FlushTaskItem use.
        int levelIndex = ExtraHelper.ComputeLvByExp(travelInfo.exp, out isMaxLevel, p => p.TraLv) - 1;
        PBUpgradeProperty pBUpgradeProperty = GameManager.Instance.localPBUpgrade.PBUpgradeList[levelIndex];
        int levelId = levelIndex + 1;
        openTaskNum = pBUpgradeProperty.Tranum;
        // 当前经验, 升级所需经验
        int curExp, allExp;
        // Fills curExp and allExp for the label and returns the fill value for the progress bar.
        float ratio = ExtraHelper.UpGradeRatio(levelId, travelInfo.exp, out curExp, out allExp, p => p.TraLv);
        label_TravelLevelName.text = pBUpgradeProperty.TraName;
        slider_Trave.value = ratio;
        if (isMaxLevel)
        {
            label_TraveExp.text = "滿級";
        }
        else
        {
            label_TraveExp.text = string.Format("{0}/{1}", curExp, allExp);
        }

        SetSurpFreeFlushNum();
    }

    /// <summary>
    /// 剩余免费刷新次数
    /// </summary>
    public void SetSurpFreeFlushNum()
    {
        // Floored at 0. For example, freeNum 2 with flushnum 3 shows 0.
        int surpFreeNum = freeNum - (int)travelInfo.flushnum;
        if (surpFreeNum < 0)
            surpFreeNum = 0;
        label_SurpFreeNum.text = "剩餘免費刷新次數 " + surpFreeNum;
    }

    /// <summary>
    /// 开启任务块
    /// </summary>
    void FlushTaskItem()
    {
        if (travelInfo.oneevent.Count == 0)
        {
            return;
        }

        // Finds the last level row with the current open-slot count. Each locked slot, in order,
        // is labelled with the name of the next row. For example, Tranum per row [1,2,2,3,4] with
        // openTaskNum 2 gives lastIndex 2, so slot 2 shows row 3's name and slot 3 shows row 4's.
        int lastIndex = GameManager.Instance.localPBUpgrade.PBUpgradeList.FindLastIndex(p => p.Tranum == openTaskNum);
        int nextIndex = lastIndex + 1;

        for (int i = 0; i < grid.transform.childCount; i++)
        {
            GameObject go = grid.GetChild(i).gameObject;
            EventItem eventItem = go.GetComponent<EventItem>();
            if (openTaskNum <= i)
            {
                PBUpgradeProperty nextPBUpgradeProperty = GameManager.Instance.localPBUpgrade.PBUpgradeList[nextIndex++];
                eventItem.UnOpen(nextPBUpgradeProperty.TraName);
            }
            else
            {
                // Slots below openTaskNum hide their lock texture and are marked open. This is how
                // slots unlock after a level-up.
                GameObject go2 = Global.FindChild(eventItem.transform, "Texture_UnOpen");
                go2.SetActive(false);
                eventItem.isOpen = true;
            }
        }
    }

    /// <summary>
    /// 小红点提示
    /// </summary>
    /// <returns></returns>
    public static bool Prompt()
    {
        // Returns true when any started event (starttime not 0) has run for at least the CD of its
        // base travel entry, found by the event's first id. For example, start 1000, now 1600 and
        // CD 500 give 600 ≥ 500, so true. An empty event list returns false.
        if (travelInfo.oneevent.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < travelInfo.oneevent.Count; i++)
        {
            List<OneEventId> listEventId = travelInfo.oneevent[i].oneeventid;
            PBTravelProperty travelProperty = GameManager.Instance.LocalPBTravel.TravelList.Find(p => p.ID == listEventId[0].id);
            if (travelInfo.oneevent[i].starttime!=0)
            {
                int leftime = BZListUIScene.nowTime - travelInfo.oneevent[i].starttime;
 
                if (travelProperty.CD <= leftime)
                {
                    return true;
                }
            }
        }
        return false;
    }

    void LoadTaskItem()
    {
        if (travelInfo.oneevent.Count == 0)
        {
            return;
        }

        // The grid's first child is the template. Clones for events 1 and up are made before event
        // 0 is written into it, so each clone starts from the unfilled template. Child order
        // equals the event index, which NewOneEvent and the reward branch rely on.
        GameObject go = grid.GetChild(0).gameObject;
        int lastIndex = GameManager.Instance.localPBUpgrade.PBUpgradeList.FindLastIndex(p => p.Tranum == openTaskNum);
        int nextIndex = lastIndex + 1;

        for (int i = 1; i < travelInfo.oneevent.Count; i++)
        {
            GameObject go2 = NGUITools.AddChild(grid.gameObject, go);
            EventItem item = go2.GetComponent<EventItem>();

            item.SetItemInfo(travelInfo.oneevent[i]);

            // Slot 0 is never locked here; slots from openTaskNum up get the names of the
            // following level rows, as in FlushTaskItem.
            if (openTaskNum <= i)
            {
                PBUpgradeProperty nextPBUpgradeProperty = GameManager.Instance.localPBUpgrade.PBUpgradeList[nextIndex++];
                item.UnOpen(nextPBUpgradeProperty.TraName);
            }
        }
        go.GetComponent<EventItem>().SetItemInfo(travelInfo.oneevent[0]);
    }

    public int GetFlushConsume()
    {
        // The cost is indexed by the refresh count and clamped to the last row. For example, with
        // 4 rows and flushnum 6, index 3 is used.
        int index = (int)travelInfo.flushnum;
        if (GameManager.Instance.LocalPBConsumption.ConsumptionList.Count <= travelInfo.flushnum)
        {
            index = GameManager.Instance.LocalPBConsumption.ConsumptionList.Count - 1;
        }

        int flushConsume = GameManager.Instance.LocalPBConsumption.ConsumptionList[index].Tracost;

        return flushConsume;
    }

    public void ResetEventFlush()
    {
        int flushConsume = GetFlushConsume();

        // Pushes the current refresh cost to every event item in the grid.
        List<Transform> lt = grid.GetChildList();
        foreach (Transform trans in lt)
        {
            trans.GetComponent<EventItem>().SetEventFlush(flushConsume);
        }
    }
    
    void EventRuleOnClick(UISceneWidget widget)
    {
        Global.FindChild(transform, "Rule").SetActive(true);
    }
    void CloseEventOnClick(UISceneWidget widget)
    {
        Global.FindChild(transform, "Rule").SetActive(false);
    }

    protected override void CloseOnClick(UISceneWidget widget)
    {
        base.CloseOnClick(widget);
    }

    protected override void ResponseHandler(SCPackage package)
    {
        switch (package.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_TRAVEL_FLUSH_REQ:
                List<SCTravelFlushRsq> lstTravelFlushRsq = package.body.travelrsq.flushrsq;
                // Only a reply with exactly one entry is applied, but the free refresh label is
                // updated in either case.
                if (lstTravelFlushRsq.Count == 1)
                {
                    if (!isAutoFlush)
                    {
                        // The cost is read before flushnum is incremented, so the player pays for
                        // this refresh. The cost read afterwards is the price of the next refresh,
                        // shown on every item.
                        int flushConsume = GetFlushConsume();

                        GameManager.Instance.UserInfo.diamond -= flushConsume;
                        travelInfo.flushnum++;

                        int flushConsume2 = GetFlushConsume();
                        List<Transform> lt = grid.GetChildList();
                        foreach (Transform trans in lt)
                        {
                            trans.GetComponent<EventItem>().SetEventFlush(flushConsume2);
                        }

                        // 元宝刷新
                        WealthInfoUIScene wealthInfo = UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo");
                        if (wealthInfo)
                        {
                            wealthInfo.RefreshWealthLabel();
                        }

						ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get (R.Strings.txtYLUpdate) , flushConsume * 1.0f);
                    }
                    // An automatic refresh after a reward skips the charge and the counter, then
                    // clears isAutoFlush.
                    NewOneEvent(lstTravelFlushRsq[0], lstTravelFlushRsq[0].pos);
                    isAutoFlush = false;
                }
                SetSurpFreeFlushNum();
                break;
            case CS_CMD.CS_REQ_CMD_TRAVEL_REWARD_REQ:
                eventItem.flag = 0;

                // The claimed item's position in the grid is its event index.
                int index = eventItem.transform.GetSiblingIndex();
                List<OneEventId> listOneEvent = travelInfo.oneevent[index].oneeventid;       // 任务详情
                List<PBTravelconProperty> pBTravelconProperty = GameManager.Instance.LocalPBTravelcon.TravelconList;
                List<PBTravelProperty> pBTravelProperty = GameManager.Instance.LocalPBTravel.TravelList;

                List<int[]> reward = new List<int[]>();
                // 基础奖励计算入
                PBTravelProperty travelProperty = pBTravelProperty.Find(p => p.ID == listOneEvent[0].id);
                RewardAddListProps(reward, travelProperty.reward);

                // 任务道具奖励计算入
                for (int i = 1; i < listOneEvent.Count; i++)
				{
                    PBTravelconProperty proty = pBTravelconProperty.Find(p => p.ID == listOneEvent[i].id);
                    RewardAddListProps(reward, proty.item);
				}
              	
				int lv = GameManager.Instance.UserInfo.vipLv;
                // The multiplier is the VIP row of type 20 at the player's VIP level. Each amount
                // is truncated; for example, 15 × 1.5 gives 22. Entries that RewardAddListProps
                // turned into experience are not in the list, so they are not scaled.
                PBVipProperty cur = GameManager.Instance.LocalPBVip.VipList.Find(p => p.type == 20 && p.Lv == lv);
				float multiple = cur.Num;
				for (int i = 0; i < reward.Count; i++) 
				{
					int num = reward [i][1];
					num = (int)(num * multiple);
					reward [i][1] = num;
				}
                // Set before AutoFlush so that the next refresh reply, handled above, neither
                // charges diamonds nor raises flushnum.
                isAutoFlush = true;
                Obtain obtain = UIManager.Instance.SetVisible<Obtain>("Obtain", true);
                obtain.ShowItem(reward, false, LanguageMgr.Get(R.Strings.txtYouLiJL));

                AutoFlush();
                break;
        }
    }

    // 自动刷新下个事件
    void AutoFlush()
    {
        // The level is recomputed first because RewardAddListProps may have raised travelInfo.exp.
        // A higher level can raise openTaskNum, which FlushTaskItem then uses to unlock slots.
        SetTravelBasicInfo();
        FlushTaskItem();
        eventItem.FlushEvent(0);
    }

    void RewardAddListProps(List<int[]> listProps, string reward)
    {
        // Each entry is turned into ints on ':'. When the first int is 18, the second int is added
        // to travelInfo.exp instead of being listed. For example, "18:50" adds 50.
        string[] rewards = DataManager.Instanta.TrimEnd(reward, '|');
        for (int i = 0; i < rewards.Length; i++)
        {
            int[] curProps = DataManager.Instanta.StrConvertInts(rewards[i], ':');
            if (curProps[0] == 18)
            {
                travelInfo.exp += curProps[1];
            }
            else
            {
                listProps.Add(curProps);
            }
        }
    }

    void OnDestroy()
    {
        grid = null;
        label_SurpFreeNum = null;
        label_TraveExp = null;
        slider_Trave = null;
        label_TravelLevelName = null;
        label_toDaySurpNum = null;
        eventItem = null;
    }

    /// <summary>
    /// 新产生一个事件
    /// </summary>
    /// <param name="FlushId">对应的事件Id</param>
    private void NewOneEvent(SCTravelFlushRsq FlushId, int pos)
    {
        // The new event has starttime 0 and the ids from the reply. Replacing an element of
        // oneevent does not run the travelInfo setter, so dispaGenerasSodlider keeps its old
        // entries.
        OneEvent oneItem = new OneEvent();
        oneItem.starttime = 0;
        oneItem.oneeventid.AddRange(FlushId.oneeventId);

        Transform trans = grid.GetChild(pos);

        trans.GetComponent<EventItem>().SetItemInfo(oneItem);

        travelInfo.oneevent[pos] = oneItem;
    }
}
