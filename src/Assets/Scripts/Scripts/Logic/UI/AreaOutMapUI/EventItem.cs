/*
 * Shows one travel event as a list item and handles its taps. SetItemInfo looks up the travel
 * entry for the event's first id. It sets flag to 0 (not started), 1 (running) or 2 (done) by
 * comparing elapsed seconds with the entry's CD, fills the labels and builds the reward icons
 * once. While the event runs, FlushExecuTime repeats every second to update the countdown and
 * switches to done. Taps refresh a not-started event, open the dispatch panel, offer a paid
 * instant finish, or claim rewards through the network manager. Several steps share static state
 * on TravelOuterUIScene and TravelInterUIScene.
 */
using UnityEngine;
using System.Collections;
using GameData;
using System.Collections.Generic;
using System;
using warprotocol;


public class EventItem : MonoBehaviour
{
    //bg
    private UISprite sprite_Bg;
    //任务类型
    private UILabel Label_TaskType;
    //难度档次	
    private UILabel Label_TaskLevel;
    //任务执行时间
    private UILabel Label_TaskTime;
    //任务执行剩余时间
    private UILabel Label_SuprTaskTime;
    //刷新消耗钻石
    private UILabel Label_FlushUseDiamond;
    //按钮刷新面板
    private GameObject stateBtnLabelFinish;
    private GameObject stateBtnLabelFlush;
    //获得物品
    private UIGrid Grid_CanObtain;
    //刷新按钮
    private GameObject FlushBtnGo;
    //刷新图片
    private GameObject Sprite_FlushGo;
    //免费刷新
    private GameObject FreeFlush;
    //协程迭代器
    private IEnumerator ienum;
    /// <summary>
    /// Set by SetItemInfo. A starttime of 0 marks a not-started event, and oneeventid[0] names the
    /// main travel entry.
    /// </summary>
    public OneEvent eventData;
    //任务
    public PBTravelProperty tlp;
    //刷新消耗
    private int consume;
    //点击索引
    private int clickPos;
    //任务状态 0可赴任 1进行中 2执行完
    public int flag;
    //是否初始化
    private bool isInit;

    /// <summary>
    /// UnOpen sets this to false, which blocks both click handlers; nothing in this class sets it
    /// back.
    /// </summary>
    public bool isOpen = true;
    void Awake()
    {
        // Label_TaskType serves as the marker that Init already ran, because SetItemInfo may call
        // Init before Awake.
        if (Label_TaskType == null)
        {
            Init();
        }
    }

    private void Init()
    {
        sprite_Bg = gameObject.GetComponent<UISprite>();
        Label_TaskType = Global.FindChild<UILabel>(transform, "Label_TaskType");
        Label_TaskLevel = Global.FindChild<UILabel>(transform, "Label_TaskLevel");
        Label_TaskTime = Global.FindChild<UILabel>(transform, "Label_TaskTime");
        Label_SuprTaskTime = Global.FindChild<UILabel>(transform, "Label_SuprTaskTime2");
        Label_FlushUseDiamond = Global.FindChild<UILabel>(transform, "Label_FlushUseDiamond");

        Grid_CanObtain = Global.FindChild<UIGrid>(transform, "Grid_CanObtain");
        FreeFlush = Global.FindChild(transform, "Label_FreeFlush");
        FlushBtnGo = Global.FindChild(transform, "Btn_FlushTask");
        Sprite_FlushGo = Global.FindChild(transform, "Sprite_FlushTask");
        // Both labels are looked up under the flush button, so Btn_FlushTask must exist before
        // these lookups run.
        stateBtnLabelFinish = Global.FindChild(FlushBtnGo.transform, "Label_F");
        stateBtnLabelFlush = Global.FindChild(FlushBtnGo.transform, "Label_L");

        Global.FindChild<UISceneWidget>(transform, "Btn_FlushTask").OnMouseClick = FlushOnClick;
        gameObject.GetComponent<UISceneWidget>().OnMouseClick = EventItemOnClick;
    }

    public void SetItemInfo(OneEvent eventData)
    {
        this.eventData = eventData;

        if (Label_TaskType == null)
        {
            //防UI加载异常
            Init();
        }

        List<OneEventId> listEventId = eventData.oneeventid;
        // Only the first id picks the travel entry. An empty oneeventid list throws here.
        tlp = GameManager.Instance.LocalPBTravel.TravelList.Find(p => { return p.ID == listEventId[0].id; });

        if (tlp == null)
        {
            return;
        }

        if (eventData.starttime != 0)
        {
            // For example, with nowTime 1000 and starttime 940, 60 seconds have passed. A CD of
            // 100 leaves the event running with 40 seconds left, while a CD of 60 counts as done
            // because the test is <=.
            int curSecond = BZListUIScene.nowTime - eventData.starttime;

            if (tlp.CD <= curSecond)
            {
                flag = 2;
                FlushBtnGo.SetActive(false);
                Sprite_FlushGo.SetActive(true);
                Label_SuprTaskTime.gameObject.SetActive(false);
                Global.FindChild(transform, "Label_SuprTaskTime3").SetActive(true);
            }
            else
            {
                flag = 1;
                FlushBtnGo.SetActive(true);
                FlushBtnGo.GetComponent<UISprite>().spriteName = "200601";
                stateBtnLabelFinish.SetActive(true);
                stateBtnLabelFlush.SetActive(false);
                Sprite_FlushGo.SetActive(false);
                Global.FindChild(transform, "Label_SuprTaskTime1").SetActive(false);
                Label_SuprTaskTime.gameObject.SetActive(true);
                Label_SuprTaskTime.text = "執行中" + Global.GetDateTime(tlp.CD - curSecond);
                // Cancelling first keeps repeated SetItemInfo calls from stacking several
                // countdown timers.
                CancelInvoke("FlushExecuTime");
                InvokeRepeating("FlushExecuTime", 1f, 1f);
            }
        }
        else
        {
            FlushBtnGo.SetActive(true);
            FlushBtnGo.GetComponent<UISprite>().spriteName = "200452";
            stateBtnLabelFinish.SetActive(false);
            stateBtnLabelFlush.SetActive(true);
            Sprite_FlushGo.SetActive(false);
            flag = 0;
            Label_SuprTaskTime.gameObject.SetActive(false);
            Global.FindChild(transform, "Label_SuprTaskTime3").SetActive(false);
            Global.FindChild(transform, "Label_SuprTaskTime1").SetActive(true);
        }

        sprite_Bg.spriteName = tlp.icon.ToString();
        Label_TaskType.text = tlp.Name;
        Label_TaskLevel.text = GetLevelByLv(tlp.LV);
        Label_TaskTime.text = "任務時間" + Global.GetDateTime(tlp.CD);

        // SetEventFlush reads stateBtnLabelFinish.activeSelf, so it must run after the state
        // branch above has set that label.
        int consume = UIManager.Instance.GetUI<TravelOuterUIScene>("Panel_TravelOuter").GetFlushConsume();

        SetEventFlush(consume);

        if (!isInit)
        {
            // The first grid child is the template; it is cloned for every extra reward.
            GameObject rewardSpriteGo = Grid_CanObtain.GetChild(0).gameObject;
            // Entries are split by '|' and each entry by ':'. Only the first number of each entry,
            // the item id, is used.
            string[] strAward = DataManager.Instanta.TrimEnd(tlp.reward, '|');

            // The loop starts at 1 because entry 0 is drawn on the template itself below. Entries
            // with id 18 get no clone, but entry 0 is not checked for that id.
            for (int i = 1; i < strAward.Length; i++)
            {
                int[] arrNAward = DataManager.Instanta.StrConvertInts(strAward[i], ':');

                if (arrNAward[0] == 18)
                {
                    continue;
                }

                GameObject icon = NGUITools.AddChild(Grid_CanObtain.gameObject, rewardSpriteGo);

                SetReward(icon, arrNAward[0]);
            }

            // The template is filled last, after it has been cloned, so the clones keep the
            // template's original sprite until SetReward overwrites them.
            int[] arrNAwardO = DataManager.Instanta.StrConvertInts(strAward[0], ':');
            SetReward(rewardSpriteGo, arrNAwardO[0]);

            isInit = true;
        }
    }

    /// <summary>
    /// Shows the locked overlay with unName followed by a suffix and disables all interaction with
    /// this item.
    /// </summary>
    public void UnOpen(string unName)
    {
        GameObject go = Global.FindChild(transform, "Texture_UnOpen");
        go.SetActive(true);
        UILabel lb = Global.FindChild<UILabel>(go.transform, "Label_UnEventName");
        lb.text = unName + "開啟";

        isOpen = false;
    }

    public void SetEventFlush(int consume)
    {
        // A consume of 0 leaves the old text in place, but the label is hidden below.
        if (consume > 0)
        {
            Label_FlushUseDiamond.text = consume.ToString();
        }

        bool isFlush = consume == 0;
        // Both cost indicators stay hidden while the running-state label shows. For example, in
        // state 0 a consume of 0 shows the free label, and a consume of 20 shows "20".
        FreeFlush.SetActive(isFlush && !stateBtnLabelFinish.activeSelf);
        Label_FlushUseDiamond.gameObject.SetActive(!isFlush && !stateBtnLabelFinish.activeSelf);
        this.consume = consume;
    }

    private string GetLevelByLv(int lv)
    {
        // Levels outside 1 to 4 fall back to the first tier.
        string taskLevel = "初級";

        switch (lv)
        {
            case 1:
                taskLevel = "初級";
                break;
            case 2:
                taskLevel = "中級";
                break;
            case 3:
                taskLevel = "高級";
                break;
            case 4:
                taskLevel = "特級";
                break;
        }

        return taskLevel;
    }

    /// <summary>
    /// Runs every second through InvokeRepeating. When it sets flag to 2, its next tick takes the
    /// else branch and cancels the repeat.
    /// </summary>
    public void FlushExecuTime()
    {
        if (flag == 1)
        {
            int curSecond = BZListUIScene.nowTime - eventData.starttime;
            if (tlp.CD <= curSecond)
            {
                Label_SuprTaskTime.gameObject.SetActive(false);
                FlushBtnGo.SetActive(false);
                Sprite_FlushGo.SetActive(true);
                Global.FindChild(transform, "Label_SuprTaskTime3").SetActive(true);
                flag = 2;
            }
            else
            {
                Label_SuprTaskTime.text = "執行中" 
                    + Global.GetDateTime(tlp.CD - curSecond);
            }
        }
        else
        {
            CancelInvoke("FlushExecuTime");
        }
    }

    private void SetReward(GameObject go, int id)
    {
        // The first element returned by GetIconById is used as the sprite name.
        go.GetComponent<UISprite>().spriteName = ExtraHelper.GetIconById(id)[0];
    }

    private void FlushOnClick(UISceneWidget widget)
    {
        if (!isOpen)
        {
            
            return;
        }

        // A not-started event is refreshed with flush type 1 when the player has at least the
        // stored consume in diamonds.
        if (flag == 0)
        {
            if (GameManager.Instance.UserInfo.diamond >= consume)
            {
                FlushEvent(1);
            }
            else
            {
                UIScene travelOuter = UIManager.Instance.GetUI("Panel_TravelOuter");

                // If the player follows the recharge prompt, the outer travel panel's object is
                // destroyed.
                ExtraHelper.ToRecharge("鑽石不足,請儲值", delegate(RechargeSystem.RechargeUIControl p)
                {
                    GameObject.Destroy(travelOuter.gameObject);
                });
            }
        }
        else if (flag == 1)
        {
            // The widget is the flush button, so its parent's sibling index is this item's slot.
            int curItemIndex = widget.transform.parent.GetSiblingIndex();
            clickPos = curItemIndex;
            NowFinish();
        }
    }

    /// <summary>
    /// 立即完成
    /// </summary>
    private void NowFinish()
    {
        int curSecond = BZListUIScene.nowTime - eventData.starttime;
        // The cost is the remaining seconds divided by constant 45's num, rounded up. For example,
        // 125 seconds left with num 60 gives 2.08, so the cost is 3. Nothing happens when no time
        // remains.
        int times = tlp.CD - curSecond;

        if (times > 0)
        {
            GameData.PBConstParaProperty para = GameManager.Instance.LocalPBConstParaProperty[45];
            float timesPerDiamond = para.num;

            int consume = Mathf.CeilToInt(times / timesPerDiamond);
            RechargeBox box = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox", true, false);
            box.Content.text = "是否消耗" + consume + "鑽石立即領取";
            box.CommonPromptBox();
            // The handler recomputes the cost at confirm time, because time passes while the box
            // is open.
            box.commonHandler = NowFinishTimeHandler; 
        }
    }

    public void FlushEvent(int flushType)
    {
        OneEventPos oneEventPos = new OneEventPos();
        // The slot sent to the server is this item's sibling index, so the list order must match
        // the server's event order.
        oneEventPos.pos = transform.GetSiblingIndex();
        List<OneEventPos> listEventPos = new List<OneEventPos>();
        listEventPos.Add(oneEventPos);
        UIManager.Instance.GetUI("Panel_TravelOuter").SendRequest();
        GameManager.Instance.NetworkManager.SendFlushTravel(flushType, listEventPos);
    }

    //发送请求
    private void EventItemOnClick(UISceneWidget widget)
    {
        if (!isOpen)
        {
            return;
        }

        if (flag == 0)
        {
            //超过上限
            if (TravelOuterUIScene.travelInfo.leftnum >= TravelOuterUIScene.finalTaskNum)
            {
                ExtraHelper.PromptBox("今日任務次數用完");
                return;
            }

            // The item is handed to the dispatch panel through a static field before the outer
            // panel is hidden.
            TravelInterUIScene.eventItem = this;
            UIManager.Instance.SetVisible("Panel_TravelInter", true, false)
                .SetRetrueSuperior(RESOURCES_LOAD_PREFABS.Panel_TravelOuter);
            UIManager.Instance.SetVisible("Panel_TravelOuter", false, false);
        }
        else if (flag == 2)
        {
            int curItemIndex = transform.GetSiblingIndex();
            // Type 0 is a normal claim. The paid instant finish claims with type 1.
            GetReward(curItemIndex, 0);
        }
    }

    private void GetReward(int pos, int type)
    {
        // Reads the event from the outer panel's static travelInfo by slot, not from eventData.
        OneEvent oneEvent = TravelOuterUIScene.travelInfo.oneevent[pos];
        List<PBTravelconProperty> listTravelcon = GameManager.Instance.LocalPBTravelcon.TravelconList;
        Hero[] heros = ListHeroIdToGetHeros(oneEvent.oneheroid);

        // The loop runs backward so removals don't shift unvisited indexes. It stops at 1, so the
        // main id at index 0 always stays. Ids whose conditions the heroes fail are removed from
        // the shared list in place.
        for (int i = oneEvent.oneeventid.Count - 1; i > 0; --i)
        {
            int eventId = oneEvent.oneeventid[i].id;
            PBTravelconProperty travelcon = listTravelcon.Find(p => { return p.ID == eventId; });

            if (!PriorCondition.Instance.IsMeetBoxEvent(travelcon, heros, true))
            {
                oneEvent.oneeventid.Remove(oneEvent.oneeventid[i]);
            }
        }

        foreach (Hero hero in heros)
        {
            // Releases the heroes from the dispatched map. Null slots come from hero ids the local
            // dictionary doesn't contain.
            if (hero != null && TravelOuterUIScene.dispaGenerasSodlider.ContainsKey(hero.id))
            {
                TravelOuterUIScene.dispaGenerasSodlider.Remove(hero.id);
            }
        }

        TravelOuterUIScene outerUI = UIManager.Instance.GetUI<TravelOuterUIScene>("Panel_TravelOuter");
        outerUI.eventItem = this;
        List<OneEventId> sendEvent = new List<OneEventId>();
        sendEvent.AddRange(oneEvent.oneeventid);
        // The copy drops the main id, so only the surviving extra event ids are sent.
        sendEvent.RemoveAt(0);
        outerUI.SendRequest( );
        GameManager.Instance.NetworkManager.SendTravelReward(pos, sendEvent, type);
    }

    /// <summary>
    /// 立即完成
    /// </summary>
    private void NowFinishTimeHandler()
    {
        int curSecond = BZListUIScene.nowTime - eventData.starttime;
        int times = tlp.CD - curSecond;

        if (times > 0)
        {
            GameData.PBConstParaProperty para = GameManager.Instance.LocalPBConstParaProperty[45];
            float timesPerDiamond =para.num;

            int consume = Mathf.CeilToInt(times / timesPerDiamond);

            if (GameManager.Instance.UserInfo.diamond >= consume)
            {
                // Diamonds are deducted locally and logged through the profiler tool before the
                // claim is sent.
                GameManager.Instance.UserInfo.diamond -= consume;
                ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtYLWanC), consume);
                GetReward(clickPos, 1);
            }
            else
            {
                
                // Reuses the open box as a recharge prompt. Clearing commonHandler stops a confirm
                // from running this handler again.
                RechargeBox box = UIManager.Instance.GetUI<RechargeBox>("RechargeBox");
                box.isConfirmClose = false;
                box.confirmLabel.text = "去儲值";
                box.commonHandler = null;
                ExtraHelper.ToRecharge("鑽石不足,請儲值", delegate
                    (RechargeSystem.RechargeUIControl p)
                    {
                        UIManager.Instance.DestoryActiveScene();
                    });
            }
        }
        else
        {
            // If the timer has already run out, the box just closes with no charge.
            UIManager.Instance.SetVisible("RechargeBox", false, true);
        }
    }

    private Hero[] ListHeroIdToGetHeros(List<OneHeroId> listHeroId)
    {
        // The array matches the id list in length. Ids missing from HeroDictionary leave null at
        // their positions.
        Hero[] heros = new Hero[listHeroId.Count];

        for (int i = 0; i < heros.Length; i++)
        {
            if (GameManager.Instance.HeroDictionary.ContainsKey(listHeroId[i].id))
            {
                Hero hero = GameManager.Instance.HeroDictionary[listHeroId[i].id];
                heros[i] = hero;
            }
        }

        return heros;
    }

    void OnDestroy()
    {
        // Drops the cached UI references. eventData and tlp are kept.
        sprite_Bg = null;
        Label_TaskType = null;
        Label_TaskLevel = null;
        Label_TaskTime = null;
        Label_SuprTaskTime = null;
        Label_FlushUseDiamond = null;
        stateBtnLabelFinish = null;
        stateBtnLabelFlush = null;
        Grid_CanObtain = null;
        FlushBtnGo = null;
        Sprite_FlushGo = null;
        FreeFlush = null;
    }

    public void ButtonOnClick(UISceneWidget go)
    {
        // Lets other code trigger the same logic as tapping the item itself.
        EventItemOnClick(go);
    }
}
