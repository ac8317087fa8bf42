/*
 * Drives the panel for one travel event chosen on the outer travel panel: it shows the player's
 * travel level, the event's rewards and bonus boxes, and dispatch slots opened by player level.
 * Slots are filled one at a time through the hero manager, whose choice arrives in
 * GeneralOnClickCellBack, or all at once by one-key dispatch, which places condition-meeting
 * heroes first and fills the rest by fighting capacity. Each change updates _DispatchHeros, the
 * dispatched-hero list shared with PriorCondition, and the box conditions. Starting sends the
 * slot/hero pairs; the reply records them on the event and returns to the outer panel.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using warprotocol;

public class TravelInterUIScene : UIScene
{
    /// <summary>
    /// Event entry chosen on the outer panel; it must be set before this panel wakes, since Init
    /// reads its reward string and event ids, and ExecuTaskOnClick and ResponseHandler use its
    /// sibling index as the event index.
    /// </summary>
    public static EventItem eventItem;
    /// <summary>
    /// Travel box table rows, looked up by ID to get each box's icon, description, items and
    /// condition.
    /// </summary>
    private List<PBTravelconProperty> listTravelIcon;

    private UILabel label_toDaySurpNum;
    private UILabel label_TravelLevelName;
    private UISlider slider_Trave;
    private UILabel label_TraveExp;

    private Transform generalSelectsTrans;
    private UIGrid Grid_EventBox;

    /// <summary>
    /// Number of open slots for the player's level, from ParseToDispatchNum; the slot loops and
    /// one-key dispatch stop at this count.
    /// </summary>
    private int _dispatchNum;

    /// <summary>
    /// Filled in AwakeInit with the ids of heroes already listed on any event, then kept in step
    /// with the slots here: GeneralOnClickCellBack adds the new hero and removes the replaced one,
    /// and RemoveLocalDisp removes all local ones. GeneralFightDisp skips any hero in it.
    /// </summary>
    public List<int> listDispatchHeroId = new List<int>();  //记录未派遣的列表
    List<OneEventId> tempSurpEventId=new List<OneEventId>();
    /// <summary>
    /// Hero per dispatch slot, indexed like the children of GeneralSelects; null means empty. Only
    /// the non-null entries are sent and recorded when the task starts.
    /// </summary>
    private Hero[] _DispatchHeros = new Hero[8];

    private int selectGeneralPos;   //被选的派遣位置

    private int selectHeroId;       //之前选择的英雄Id
    /// <summary>
    /// Scratch candidate list reused by GeneralFightDisp.
    /// </summary>
    private List<Hero> tempList = new List<Hero>();

    /// <summary>
    /// Hero manager panel opened by SelectGeneralOnClick and destroyed once a hero is chosen.
    /// </summary>
    private GameObject heroManager;


    public TravelInterUIScene() { }

    protected override void AwakeInit()
    {
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        GetWidget("Btn_EventRule").OnMouseClick = EventRuleOnClick;
        GetWidget("Btn_OneKey").OnMouseClick = OneKeyDispatchOnClick;
        GetWidget("Btn_Start").OnMouseClick = ExecuTaskOnClick;
        GetWidget("CloseEventBtn").OnMouseClick = CloseEventOnClick;


        // Collects every hero id listed on any event, each id once even if repeated, so the
        // capacity-based fill never offers those heroes.
        var listOneEvent = TravelOuterUIScene.travelInfo.oneevent;
        for (int i = 0; i < listOneEvent.Count; i++)
        {
            OneEvent item = listOneEvent[i];
            foreach (var hero in item.oneheroid)
            {
                if (!listDispatchHeroId.Contains(hero.id))
                {
                    listDispatchHeroId.Add(hero.id);
                }
            }
        }

        // Hands over the same list object, not a copy, so later adds and removes here are visible
        // to PriorCondition.
        PriorCondition.Instance._listDispatchHeroId = listDispatchHeroId;

        listTravelIcon = GameManager.Instance.LocalPBTravelcon.TravelconList;

        Init();
    }

    void Start()
    {
        var BgTran = Global.FindChild<Transform>(transform, "Bg");
        this.AdaptScreen(BgTran, 1);

        // Guide Handler
        LeanTween.delayedCall(0.1f, () =>
        {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
        });
    }

    private void Init()
    {
        UILabel Label_VipUser = Global.FindChild<UILabel>(transform, "Label_VipUser");

        var vip = GameManager.Instance.UserInfo.vipLv;
        // Row for the VIP bonus type 20 at the player's VIP level. Its Num is shown as a percent,
        // so a Num of 2 gives 200%, and the label is shown only when Num is above 1.
        var vipInfo = GameManager.Instance.LocalPBVip.VipList.Find(p => p.type == 20 && p.Lv == vip);
        var isopen = vipInfo.Num > 1;
        Label_VipUser.text = "額外獲得" + (int)(vipInfo.Num * 100) + "%獎勵";
        Label_VipUser.gameObject.SetActive(isopen);


        var Sprite_PlayerIcon = Global.FindChild<UISprite>(transform, "Sprite_PlayerIcon");
        var Label_PlayerName = Global.FindChild<UILabel>(transform, "Label_PlayerName");
        label_toDaySurpNum = Global.FindChild<UILabel>(transform, "Label_SurpNum");
        label_TravelLevelName = Global.FindChild<UILabel>(transform, "Label_TravelLevel");
        slider_Trave = Global.FindChild<UISlider>(transform, "Slider_TravelBar");
        label_TraveExp = Global.FindChild<UILabel>(transform, "Slider_TravelBar/Label_F");

        Grid_EventBox = Global.FindChild<UIGrid>(transform, "Grid_EventBox");

        Sprite_PlayerIcon.spriteName = GameManager.Instance.UserInfo.iconId.ToString();
        Label_PlayerName.text = GameManager.Instance.UserInfo.name;

        // InitEventReward needs Grid_EventBox, found above, and InitVipDispatch sets up the slots
        // that later one-key and manual picks fill.
        SetTravelBasicInfo();
        InitObtainReward();
        InitEventReward();
        InitVipDispatch();
    }

    private void SetTravelBasicInfo()
    {
        // leftnum goes up by one in ResponseHandler each time a task starts, so the remaining
        // count is the daily total minus it, clamped at zero; e.g. a total of 5 with leftnum 3
        // shows 2.
        int residualNum = TravelOuterUIScene.finalTaskNum - TravelOuterUIScene.travelInfo.leftnum;
        if (residualNum < 0) residualNum = 0;

        label_toDaySurpNum.text = "今日剩餘次數 " + residualNum;

        bool islvfull;
        // The level is reduced by one to index the upgrade table, and temptheLv restores it for
        // UpGradeRatio.
        int theLv = ExtraHelper.ComputeLvByExp(TravelOuterUIScene.travelInfo.exp, out islvfull, p => p.TraLv) - 1;
        PBUpgradeProperty data = GameManager.Instance.localPBUpgrade.PBUpgradeList[theLv];

        int temptheLv = theLv + 1;

        int upExp;
        int nextLvExp;
        float upratio = ExtraHelper.UpGradeRatio(temptheLv, TravelOuterUIScene.travelInfo.exp, out upExp, out nextLvExp, p => p.TraLv);

        label_TravelLevelName.text = data.TraName;
        slider_Trave.value = upratio;
        // This text is replaced right after: at full level by the max-level label, otherwise by
        // the same exp fraction.
        label_TraveExp.text = upExp + "/" + nextLvExp;

        if (islvfull)
        { label_TraveExp.text = "滿級"; }
        else
        {
            label_TraveExp.text = upExp + "/" + nextLvExp;
        }
    }

    private void InitObtainReward()
    {
        UIGrid Grid_ObtainReward = Global.FindChild<UIGrid>(transform, "Grid_ObtainReward");
        GameObject boxPrefab = Grid_ObtainReward.GetChild(0).gameObject;
        // The reward string holds "id:count" entries joined by '|'. Entry 0 fills the grid's
        // existing template box; each later entry gets a clone of it, except id 18, which is left
        // out. E.g. "1:100|18:5|3:20" shows the template as 1 with 100 and one clone as 3 with 20.
        // Entry 0 is not checked for 18.
        string[] propStrs = DataManager.Instanta.TrimEnd(eventItem.tlp.reward, '|');

        for (int i = 1; i < propStrs.Length; i++)
        {
            int[] props = DataManager.Instanta.StrConvertInts(propStrs[i], ':');
            if (props[0] == 18)//获取的奖励里面不包括战功
                continue;
            // Clones are made before the template is filled at the end, and each clone is filled
            // by its own SetReward call.
            GameObject go = NGUITools.AddChild(Grid_ObtainReward.gameObject, boxPrefab);
            SetReward(go, props);
        }

        int[] prop = DataManager.Instanta.StrConvertInts(propStrs[0], ':');
        SetReward(boxPrefab, prop);
    }

    private void InitEventReward()
    {
        // Entry 0 of oneeventid gets no box: entry 1 fills the existing Sprite_BoxIcon1 and
        // entries 2 and up get clones of it. With one entry or none, nothing is set up.
        GameObject goBox = Global.FindChild(Grid_EventBox.transform, "Sprite_BoxIcon1");

        int eventCount = eventItem.eventData.oneeventid.Count;
        if (eventCount - 1 <= 0) return;

        for (int i = 2; i < eventCount; i++)
        {
            GameObject go = NGUITools.AddChild(Grid_EventBox.gameObject, goBox);
            go.GetComponent<UISceneWidget>().OnMousePress = EventBoxPropmtPressed;
            OneEventId eventData = eventItem.eventData.oneeventid[i];
            Transform tf = Global.FindChild(go.transform, "Sprite_Prompt").transform;
            Vector3 viceMessagePos = tf.localPosition;
            // Only the box for entry 3 has its prompt moved to x = 0, keeping its y and z.
            if (i == 3)
                tf.localPosition = new Vector3(0, viceMessagePos.y, viceMessagePos.z);
            SetEventReward(go, eventData.id);
        }

        // The template gets its press handler after the loop; each clone got its own above.
        goBox.GetComponent<UISceneWidget>().OnMousePress = EventBoxPropmtPressed;
        SetEventReward(goBox, eventItem.eventData.oneeventid[1].id);
    }

    private void InitVipDispatch()//根据等级开放派遣位置
    {
        // Locked slots show the level that opens them. The map entries after the last one granting
        // the current count are used in order, one per locked button. E.g. a map of 1:2, 10:3,
        // 20:4 at level 12 gives 3 open slots, fIndex 1, and the fourth button shows level 20.
        _dispatchNum = ParseToDispatchNum();

        var mad = VipLvMapDispatch();
        var fIndex = mad.FindLastIndex(p => p[1] == _dispatchNum);
        int restMapI = fIndex + 1;

        generalSelectsTrans = Global.FindChild<Transform>(transform, "DisPatchGenerals/GeneralSelects");
        // Buttons are taken in child order, which is the slot order used by _DispatchHeros and by
        // GetChild on this transform.
        var Buttons = generalSelectsTrans.GetComponentsInChildren<UIButton>();

        for (int i = 0; i < Buttons.Length; i++)
        {
            if (_dispatchNum > i)      //已开放的派遣位置
            {
                Buttons[i].onClick.Add(new EventDelegate(SelectGeneralOnClick));
                Global.FindChild(Buttons[i].transform, "Label_VipOpen").SetActive(false);
            }
            else
            {
                var map = mad[restMapI++];
                Global.FindChild<UILabel>(Buttons[i].transform, "Label_VipOpen").text = "等級 " + map[0];
                Global.FindChild(Buttons[i].transform, "Label_B").SetActive(false);
            }
        }
    }

    private List<int[]> VipLvMapDispatch()
    {
        // Parses every upgrade row that has a TraOpDisPatch value as "level:slotCount" into a
        // two-int array, keeping the table's order.
        List<int[]> dmap = new List<int[]>();
        var dd = GameManager.Instance.LocalPBUpgrade.PBUpgradeList;
        dd = dd.FindAll(p => !string.IsNullOrEmpty(p.TraOpDisPatch));
        for (int i = 0; i < dd.Count; i++)
        {
            var vipdis = dd[i].TraOpDisPatch;
            var temp = DataManager.Instanta.StrConvertInts(vipdis, ':');
            dmap.Add(temp);
        }
        return dmap;
    }

    private int ParseToDispatchNum()
    {
        // An entry wins when its level is at most the player's and it is either the last entry or
        // the next entry's level is higher. E.g. a map of 1:2, 10:3, 20:4 at level 12: entry 0
        // fails because 10 is not above 12, and entry 1 wins with 3. Below the first level the
        // result stays 0. This check assumes the entries rise by level.
        List<int[]> lvMapDispatch = VipLvMapDispatch();
        int dispatchNum = 0;
        var Lv = GameManager.Instance.UserInfo.lv;
        for (int i = 0; i < lvMapDispatch.Count; i++)
        {
            if (lvMapDispatch[i][0] <= Lv)
                if (lvMapDispatch.Count <= i + 1 || lvMapDispatch[i + 1][0] > Lv)
                {
                    dispatchNum = lvMapDispatch[i][1];
                    break;
                }
        }

        return dispatchNum;
    }

    #region 刷新


    public void FlushEventBox()
    {
        // Re-evaluates every box after a slot change. Grid child i-1 is treated as the box for
        // event entry i, which relies on the grid keeping the template first and then the clones
        // in the order InitEventReward added them.
        int eventCount = eventItem.eventData.oneeventid.Count;

        if (eventCount - 1 <= 0) return;

        for (int i = 1; i < eventCount; i++)
        {
            OneEventId eventData = eventItem.eventData.oneeventid[i];
            var placeGo = Grid_EventBox.GetChild(i - 1).gameObject;
            SetEventReward(placeGo, eventData.id);
        }
    }
    #endregion

    #region  一键派遣 条件优先
    /// <summary>
    /// 条件优先，从1开始
    /// </summary>
    private int ConditionPrior(int length)
    {
        // Walks event entries 1 to length in order. For each entry whose condition PriorCondition
        // reports as met, the heroes it returns go into slots 0, 1, 2 and so on until all open
        // slots are taken. The method returns the number of slots filled. selectHeroId is set to 0
        // so no earlier hero is swapped out.
        int prior = 0;

        List<Hero> meetHeroList = new List<Hero>();
        for (int i = 1; i <= length; i++)
        {
            var oneEventid = eventItem.eventData.oneeventid[i];
            var idData = listTravelIcon.Find(p => p.ID == oneEventid.id);

            // Reused for each entry, so it is cleared before every call that collects that entry's
            // heroes.
            meetHeroList.Clear();
            bool condition = PriorCondition.Instance.MeetEventAnResult(idData, eventItem.eventData, i, meetHeroList);
            if (condition)
            {
                foreach (var hero in meetHeroList)
                {
                    if (_dispatchNum > prior)
                    {
                        selectGeneralPos = prior++;//之前选择的英雄派遣位置
                        selectHeroId = 0; //之前选择英雄的ID号
                        // Goes through the same path as a manual pick, so the shared list and the
                        // box display are updated before the next entry is checked.
                        GeneralOnClickCellBack(hero.id);
                    }
                    else { return prior; }
                }
            }
        }
        return prior;
    }

    private void RemoveLocalDisp()
    {
        // Frees every local slot: their ids leave the shared list so those heroes can be picked
        // again, and the open slots' visuals are reset to empty.
        for (int i = 0; i < _DispatchHeros.Length; i++)
        {
            if (_DispatchHeros[i] != null)
            {
                listDispatchHeroId.Remove(_DispatchHeros[i].id);
            }
            _DispatchHeros[i] = null;
        }

        for (int i = 0; i < _dispatchNum; i++)
        {
            Transform temp = generalSelectsTrans.GetChild(i);
            Global.FindChild(temp, "Label_B").SetActive(true);
            Global.FindChild(temp, "Sprite_GeneralHead").SetActive(false);
        }
    }

    private void GeneralFightDisp(int dispatchPos)//从dis pos往后插入战斗力最高的武将
    {
        // Fills slots from dispatchPos up to _dispatchNum with heroes not in the shared list,
        // taken in order from tempList after it is sorted on FightingCapacity. The candidate list
        // is built once, so each hero is used at most once, and the loop stops early when
        // candidates run out. E.g. with dispatchPos 2, four open slots and one free hero, only
        // slot 2 is filled.
        tempList.Clear();
        tempList.AddRange(GameManager.Instance.HeroList);
        tempList.RemoveAll(p => listDispatchHeroId.Contains(p.id));
        if (tempList.Count == 0) return;
        CollectionHelper.Sort(tempList, (p1, p2) => p1.FightingCapacity > p2.FightingCapacity);
        int maxIndex = 0;
        for (int i = dispatchPos; i < _dispatchNum; i++)
        {
            selectGeneralPos = dispatchPos++;//之前选择的英雄派遣位置
            selectHeroId = 0; //之前选择英雄的ID号
            var hero = tempList[maxIndex++];
            GeneralOnClickCellBack(hero.id);
            if (tempList.Count <= maxIndex)
                break;
        }
    }
    #endregion


    private void SetReward(GameObject go, int[] prop)
    {
        // prop is [id, count]. GetIconById gives the sprite name at index 0 and the display name
        // at index 1, and the name's colour follows the item's quality.
        UISprite Sprite_Icon = go.GetComponent<UISprite>();
        UILabel Label_Name = Global.FindChild<UILabel>(go.transform, "Label_Name");
        UILabel Label_Num = Global.FindChild<UILabel>(go.transform, "Label_Num");

        string[] data = ExtraHelper.GetIconById(prop[0]);
        Label_Num.text = prop[1].ToString();
        Sprite_Icon.spriteName = data[0];
        Label_Name.text = data[1];

        Label_Name.color = ExtraHelper.GetPropQuality(prop[0]);
    }

    private void SetEventReward(GameObject go, int eventId)
    {
        UISprite Sprite_BoxIcon = go.GetComponent<UISprite>();
        UILabel label_BoxName = Global.FindChild<UILabel>(go.transform, "Label_BoxName");
        UILabel Label_BoxDes = Global.FindChild<UILabel>(go.transform, "Label_BoxDes");
        UILabel label_atCondition = Global.FindChild<UILabel>(go.transform, "Label_Condition");
        UILabel lb_ExpiProp = Global.FindChild<UILabel>(go.transform, "Sprite_Prompt/Label");

        GameObject flag = Global.FindChild(label_atCondition.transform, "Sprite_Flag");
        GameObject noFinish = Global.FindChild(go.transform, "Sprite_NoFinish");

        var boxData = listTravelIcon.Find(p => p.ID == eventId);

        // boxdes holds the name, then the description. item holds "id:count" entries, shown as
        // "name count" and joined by "、"; e.g. two entries give "A 1、B 2".
        string[] boxdes = DataManager.Instanta.TrimEnd(boxData.boxdes, '|');
        string[] propStrs = DataManager.Instanta.TrimEnd(boxData.item, '|');
        string propsNames = string.Empty;

        for (int i = 0; i < propStrs.Length; i++)
        {
            int[] prop = DataManager.Instanta.StrConvertInts(propStrs[i], ':');
            string[] data = ExtraHelper.GetIconById(prop[0]);
            propsNames += data[1] + " " + prop[1];
            if (i != propStrs.Length - 1) { propsNames += "、"; }
        }

        lb_ExpiProp.text = propsNames;
        Sprite_BoxIcon.spriteName = boxData.icon.ToString();
        label_BoxName.text = boxdes[0];
        Label_BoxDes.text = boxdes[1];
        label_atCondition.text = boxData.describe;
        //是否达成事件
        bool yrs = PriorCondition.Instance.IsMeetBoxEvent(boxData, _DispatchHeros, false);
        // The met flag and the not-finished mark always show opposite states, both computed from
        // the current slots.
        flag.SetActive(yrs);
        noFinish.SetActive(!yrs);
    }

    private void SetSelecteneral(GameObject go, int heroId)
    {
        // Shows go with the hero's icon and hides its empty and lock labels.
        go.SetActive(true);
        UISprite Sprite_GeneralHead = go.GetComponent<UISprite>();
        string data = ExtraHelper.GetIconById(heroId)[0];
        Sprite_GeneralHead.spriteName = data;
        Global.FindChild(go.transform, "Label_B").SetActive(false);
        Global.FindChild(go.transform, "Label_VipOpen").SetActive(false);
    }

    /// <summary>
    /// 派遣武将选择
    /// </summary>
    private void SelectGeneralOnClick()
    {
        // The panel hides while the hero manager is open; GeneralOnClickCellBack shows it again.
        SetVisible(false);
        // The slot index is the clicked button's position under GeneralSelects. The slot and its
        // current hero are remembered so the pick callback can replace that hero in the shared
        // list; 0 means the slot was empty.
        int dispatchPos = UIButton.current.transform.GetSiblingIndex();
        selectGeneralPos = dispatchPos;//之前选择的英雄派遣位置

        if (_DispatchHeros[dispatchPos] != null)
        {
            selectHeroId = _DispatchHeros[dispatchPos].id; //之前选择英雄的ID号
        }
        else
        {
            selectHeroId = 0;
        }

        // Tells the hero manager which panel opened it; OnDestroy resets this.
        HeroManage.OpenUIPrefabName = RESOURCES_LOAD_PREFABS.Panel_TravelInter;
        HeroManage.ThetitleType = -1;
        heroManager = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroManager);
    }

    private void EventBoxPropmtPressed(UISceneWidget widget, bool isDown)
    {
        Global.FindChild(widget.transform, "Sprite_Prompt").SetActive(isDown);
    }

    /// <summary>
    /// 选中武将之后回调
    /// </summary>
    /// <param name="heroId"></param>
    public void GeneralOnClickCellBack(int heroId)
    {
        // Needs selectGeneralPos and selectHeroId set first, either by SelectGeneralOnClick or by
        // the one-key fill. The slot's old hero id is swapped for the new one in the shared list,
        // and the slot shows the hero's icon and title-level frame. Then all boxes are
        // re-evaluated and the hero manager is closed.
        var hero = GameManager.Instance.HeroDictionary[heroId];
        _DispatchHeros[selectGeneralPos] = hero;  //本地派遣的位置

        listDispatchHeroId.Remove(selectHeroId);//把之前派遣的武将从列表中移除
        listDispatchHeroId.Add(heroId);//添加新派遣的武将

        Transform tf = generalSelectsTrans.GetChild(selectGeneralPos);//获取对应的槽位
        Global.FindChild(tf, "Sprite_GeneralHead").SetActive(true);

        UISprite generalIcon = Global.FindChild<UISprite>(tf, "Sprite_GeneralHead");
        UISprite generalQuality = Global.FindChild<UISprite>(tf, "Sprite_GeneralHead/Sprite_Quality");

        generalIcon.spriteName = ExtraHelper.GetIconById(heroId)[0];
        generalQuality.spriteName = DataManager.Instanta.GetSpriteNameByTitleLv(hero.titlelv);

        Global.FindChild(tf, "Label_B").SetActive(false);
        FlushEventBox();
        SetVisible(true);
        Destroy(heroManager);
    }

    #region click callback

    private void EventRuleOnClick(UISceneWidget widget)
    {
        Global.FindChild(transform, "Rule").SetActive(true);
    }

    private void CloseEventOnClick(UISceneWidget widget)
    {
        Global.FindChild(transform, "Rule").SetActive(false);
    }

    private void OneKeyDispatchOnClick(UISceneWidget widget)
    {
        // Entry 0 is not a box, so the count minus one entries are ranked; with none, nothing
        // changes. The slots are cleared first, then condition matches fill from slot 0, then the
        // remaining slots take heroes by capacity, starting where the matches stopped.
        int eventCount = eventItem.eventData.oneeventid.Count - 1; //优先级算法长度
        if (eventCount <= 0) return;

        RemoveLocalDisp(); // 移除本地派遣
        int prior = ConditionPrior(eventCount);
        GeneralFightDisp(prior);
    }

    private void ExecuTaskOnClick(UISceneWidget widget)
    {
        // The event's index is its sibling position on the outer panel. ResponseHandler reads
        // travelInfo.oneevent back at the same index, so the two orders must match.
        int eventIndex = eventItem.transform.GetSiblingIndex();
        List<OnePos> onePosList = new List<OnePos>();

        // Only filled slots are sent, each with its own slot index, so the positions can have
        // gaps.
        for (int i = 0; i < _DispatchHeros.Length; i++)
        {
            if (_DispatchHeros[i] != null)
            {
                var onePos = new OnePos();
                onePos.heroid = _DispatchHeros[i].id;
                onePos.pos = i;
                onePosList.Add(onePos);
            }
        }

        if (onePosList.Count == 0)
        {
            ExtraHelper.PromptBox("沒有派遣武將,不能執行任務"); return;
        }

        SendRequest();
        GameManager.Instance.NetworkManager.SendStartTravelTask(eventIndex, onePosList);
    }
    #endregion

    protected override void ResponseHandler(SCPackage package)
    {
        // On the start reply, each dispatched hero and its soldier type are added to the event's
        // hero list, and the start time is set. leftnum goes up, which lowers the remaining count
        // the next time this panel opens. Then the event item is redrawn, this panel is destroyed
        // and the outer panel is shown.
        int eventIndex = eventItem.transform.GetSiblingIndex();
        var theData = TravelOuterUIScene.travelInfo.oneevent[eventIndex];

        for (int i = 0; i < _DispatchHeros.Length; i++)
        {
            if (_DispatchHeros[i] != null)
            {
                OneHeroId oneHeroId = new OneHeroId();
                oneHeroId.id = _DispatchHeros[i].id;
                oneHeroId.soldierid = _DispatchHeros[i].soldiertypeid;
                theData.starttime = BZListUIScene.nowTime;
                theData.oneheroid.Add(oneHeroId);
            }
        }

        TravelOuterUIScene.travelInfo.leftnum++;

        eventItem.GetComponent<EventItem>().SetItemInfo(theData);

        Destroy(gameObject);
        UIManager.Instance.SetVisible<TravelOuterUIScene>("Panel_TravelOuter", true, false);
    }

    void OnDestroy()
    {
        base.OnDestroy();
        // Cleared so the hero manager no longer reports this panel as its opener.
        HeroManage.OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None;

        label_toDaySurpNum = null;
        label_TravelLevelName = null;
        slider_Trave = null;
        label_TraveExp = null;

        generalSelectsTrans = null;
        Grid_EventBox = null;
    }

    #region implement members
    public void ButtonOnClick(UISceneWidget go)
    {
        // Routes this button to one-key dispatch.
        OneKeyDispatchOnClick(go);
    }
    #endregion
}
