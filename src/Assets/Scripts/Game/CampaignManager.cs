/*
 * Runs a campaign screen. On start it adjusts anchoring for one device and orientation, shows the
 * chat panel, replays a transition, starts a once-per-second countdown and fills the rule text
 * from the config entry with key 5. Ranking clicks send network requests, and the replies reach
 * onMessageSuccessCallback, which builds or clears the list. The attack click runs StartMarch,
 * which spawns up to ten hero sprites and starts the queue tween. QueueListTweenFinishing then
 * starts the attack and schedules StopAttack, which sends the end request, resets the queue and
 * destroys the spawned heroes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;
using System;

public class CampaignManager : GameBehaviour
{

    private Transform RankingList;
    private Transform ShowRankingBtn;
    private List<GameObject> goList = new List<GameObject>();
    /// <summary>
    /// Local offsets for the heroes spawned by StartMarch, indexed by spawn order; its ten entries
    /// match the i &lt; 10 cap in that loop.
    /// </summary>
    Vector2[] QueueList = new Vector2[]
    {
        new Vector2(-200, 0),
        new Vector2(-130, 0),
        new Vector2(-170, -60),

        new Vector2(-60, -10),
        new Vector2(-100, -60),
        new Vector2(-140, -100),

        new Vector2(20, -10),
        new Vector2(-20, -60),
        new Vector2(-60, -100),

        new Vector2(-100, -160)
    };

    /// <summary>
    /// Ten offsets in rows of one, two, three and four, each row 40 units lower than the last.
    /// </summary>
    Vector2[] DownQueueList = new Vector2[]
    {
        new Vector2(0, 0),
        new Vector2(-30, -40),
        new Vector2(30, -40),

        new Vector2(-60, -80),
        new Vector2(0, -80),
        new Vector2(60, -80),

        new Vector2(-90, -120),
        new Vector2(-30, -120),
        new Vector2(30, -120),
        new Vector2(90, -120)
    };

    Vector2[] LeftQueueList = new Vector2[]
    {
        new Vector2(0, 0),
        new Vector2(-40, 0),
        new Vector2(-6, -37),

        new Vector2(-80, -8),
        new Vector2(-40, -40),
        new Vector2(-30, -70),

        new Vector2(-120, -8),
        new Vector2(-100, -40),
        new Vector2(-80, -70),

        new Vector2(-50, -100)
    };

    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one reachable through Instance.
    /// </summary>
    private static CampaignManager m_Instance = null;
    /// <summary>
    /// Handle of the repeating anchor call made in Start, kept so ClearAll can cancel it; -1 until
    /// Start runs.
    /// </summary>
    private int _id = -1;
    /// <summary>
    /// Goes through Instance rather than this, so it needs m_Instance to still be set when the
    /// warning dialog's confirm button fires.
    /// </summary>
    private System.Action actionR_EndActivity = () =>
    {
        Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, Instance.gameObject);
    };

    public static CampaignManager Instance { get { return m_Instance; } }

    /// <summary>
    /// Finds the ranking nodes before Start runs; the list stays hidden until an info reply
    /// arrives.
    /// </summary>
    private void Awake()
    {
        m_Instance = this;
        ShowRankingBtn = transform.Find("FramePanel/ShowRankingBtn");
        RankingList = transform.Find("FramePanel/RankingList");
        RankingList.gameObject.SetActive(false);
        sp = ShowRankingBtn.GetComponent<UISprite>();
    }

    private UISprite sp;

    // Use this for initialization
    void Start()
    {
        // With setRepeat(-1) the check runs every 0.2 s for as long as the screen lives, so a
        // later rotation into LandscapeRight still shifts the button's anchors.
        _id = LeanTween.delayedCall(0.2f, (System.Action)(() =>
        {
            
            if (Config.IsIphoneX && Screen.orientation == ScreenOrientation.LandscapeRight)
            {
                sp.leftAnchor.absolute = -100;
                sp.rightAnchor.absolute = -44;
            }
        })).setRepeat(-1).id;

        UIManager.Instance.SetVisible<ChatContentUIScene>(
          "Panel_NewContent").SetPanelValue(11, 3);

        // Sets the sorting order of the chat scroll view's panel to 12.
        transform.root.GetComponentInChildren<ChatContentUIScene>().
                             GetComponentInChildren<UIScrollView>().
                             GetComponent<UIPanel>().sortingOrder = 12;

        // With no tween target, the map ground's UIButton has nothing to tint on hover or press.
        transform.Find("BGPanel/MapGround").GetComponent<UIButton>().tweenTarget = null;

        transform.Find("FramePanel/TransitionLoading").gameObject.SetActive(true);

        // Enables and rewinds every position and alpha tween under the transition so it replays
        // from its start each time the screen opens; TweenTransitionLoadingFinishing hides it
        // again.
        foreach (TweenPosition item in transform.Find("FramePanel/TransitionLoading").GetComponentsInChildren<TweenPosition>())
        {
            item.enabled = true;
            item.ResetToBeginning();
        }
        foreach (TweenAlpha item in transform.Find("FramePanel/TransitionLoading").GetComponentsInChildren<TweenAlpha>())
        {
            item.enabled = true;
            item.ResetToBeginning();
        }
         // Guards against starting a second repeating countdown on top of a running one.
         if(!IsInvoking("ActivityTimer"))
        {
            InvokeRepeating("ActivityTimer", 0, 1);
        }
        // JudgeWeek writes day text into who; the split must give at least two parts, because the
        // first is used as the opening day and the second as the closing day.
        string who = string.Empty;
        //填充文字
        MainCityManarge.JudgeWeek(GameManager.Instance.LocalPBZhoulihdDictionary[5].Openinga, ref who);
        string[] array = who.Split('、');
        transform.Find("FramePanel/Top/RuleText").GetComponent<UILabel>().text =
            string.Format("規則：每周{0}{1}：00開啟,每周{2}{3}：00結束，單次攻打皇城傷害最高的玩家將獲得天子特權利。", array[0], GameManager.Instance.LocalPBZhoulihdDictionary[5].optimea, array[1], GameManager.Instance.LocalPBZhoulihdDictionary[5].edtimea);
    }


    /// <summary>
    /// 活动结束时间定时器
    /// </summary>
    private void ActivityTimer()
    {
        // Seconds left are ThroneTimeRemaining minus NowTime, e.g. 3700 − 100 = 3600. The label is
        // refreshed once per second, and the timer stops itself on the first tick at zero or
        // below.
        int time = GameManager.Instance.ThroneTimeRemaining - GameManager.Instance.NowTime;
        transform.Find("FramePanel/Top/TopTimerText").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(time, true).Replace("时","小时");
        if (time <= 0) CancelInvoke("ActivityTimer");
    }

    /// <summary>
    /// Dispatches on the clicked object's name. Every button plays the generic click sound except
    /// Return and Close, which play their own.
    /// </summary>
    public void OnClickButton(GameObject go)
    {
        if (go.name != "ReturnBtn" && go.name != "CloseBtn")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
        }
        switch (go.name)
        {
            // Opening and closing the ranking list only send requests; the panel is shown or
            // hidden when the reply reaches onMessageSuccessCallback.
            case "ShowRankingBtn":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendGetRankingListInfoReq();
                break;
            case "RankingListClose":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendCancelRankingListSubscibeReq();
                break;
            case "PrivilegesBtn":
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TitlePrivilegeUI],transform.Find("FramePanel"));
                break;
            // Hiding the button blocks a second march until StopAttack shows it again.
            case "AttackBtn":
                go.SetActive(false);
                LeanTween.delayedCall(0.1f, (System.Action)(() =>
                {
                    StartCoroutine(StartMarch());

                }));
                break;
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Close01);
                // FightingBalanceUI is filled again by each battle-end reply, so it is hidden and
                // kept; any other parent is destroyed.
                if (go.transform.parent.name == "FightingBalanceUI")
                {
                    go.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    Destroy(go.transform.parent.gameObject);
                }
                break;
            case "ReturnBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Return);
                LoadPrefab(RESOURCES_LOAD_PREFABS.FormationManager, gameObject);
                break;
        }
    }

    /// <summary>
    /// Spawns min(HeroList.Count, 10) heroes, one per frame. Each one is loaded by its ModelID,
    /// scaled to 50 and given sorting order i + 1, so later heroes draw over earlier ones. Each is
    /// recorded in goList so DestroyGameObject can remove it. After the loop, the queue tween
    /// starts.
    /// </summary>
    IEnumerator StartMarch()
    {
        List<Hero> HeroList = GameManager.Instance.HeroList;
        for (int i = 0; i < HeroList.Count && i < 10; i++)
        {
            Hero hero = HeroList[i];
            GameObject heroPrefab = Resources.Load("Prefabs/BattleSystem/Hero/Actor" + GameManager.Instance.LocalPBGeneralsDictionary[hero.id].ModelID) as GameObject;
            GameObject hero_ = NGUITools.AddChild(transform.Find("FramePanel/QueueList").gameObject, heroPrefab);

            hero_.GetComponent<tk2dSprite>().scale = new Vector3(50, 50, 1);
            hero_.GetComponent<tk2dSprite>().SortingOrder = i + 1;
            hero_.layer = LayerMask.NameToLayer("NGUI");
            hero_.GetComponent<tk2dSpriteAnimator>().Play("run45-up");
            hero_.GetComponent<tk2dSpriteAnimator>().GetClipByName("run45-up").wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;

            hero_.transform.localPosition = QueueList[i];
            goList.Add(hero_);
            yield return new WaitForEndOfFrame();
        }

        // Rewinding starts the move from the tween's from position, which StopAttack restores when
        // the attack ends.
        transform.Find("FramePanel/QueueList").GetComponent<TweenPosition>().enabled = true;
        transform.Find("FramePanel/QueueList").GetComponent<TweenPosition>().ResetToBeginning();
        transform.Find("FramePanel/QueueList/RuleText").gameObject.SetActive(true);
    }

    /// <summary>
    /// Handles successful server replies by command; other commands are ignored.
    /// </summary>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        switch (packet.head.cmd)
        {
            // Shows the battle power from the reply in the balance panel and replays its scale
            // tween.
            case CS_CMD.CS_REQ_CMD_EMPEROR_BATTLE_END_REQ:
                //战力
                transform.Find("FramePanel/FightingBalanceUI/FightingText").GetComponent<UILabel>().text = packet.body.emperorinfo.emperorbattlersp.battlepower.ToString();
                transform.Find("FramePanel/FightingBalanceUI").gameObject.SetActive(true);
                transform.Find("FramePanel/FightingBalanceUI/FightingText").GetComponent<TweenScale>().enabled = true;
                transform.Find("FramePanel/FightingBalanceUI/FightingText").GetComponent<TweenScale>().ResetToBeginning();
                break;
            case CS_CMD.CS_REQ_CMD_EMPEROR_INFO_REQ:
                SCEmperorSysInfo emperorsysinfo = packet.body.emperorinfo.emperorsysinfo;
                RefreshRankingList(emperorsysinfo);

                RankingList.gameObject.SetActive(true);
                break;
            // Removes every ranking row and hides the list.
            case CS_CMD.CS_REQ_CMD_EMPEROR_SUBSCRIBE_CANCLE_REQ:
                foreach (Transform t in RankingList.Find("ScrollView"))
                {
                    Destroy(t.gameObject);
                }
                RankingList.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called when a queue's tween finishes, with the object's name choosing the case. Down and
    /// Left switch their sprite animation prefix, and all three show the arrow effect. Only
    /// QueueList switches its heroes to a looping attack and schedules StopAttack after
    /// Random.Range(5, 10), whose integer overload gives 5 to 9 seconds.
    /// </summary>
    public void QueueListTweenFinishing(GameObject go)
    {
        if (go.name == "DownQueueList")
        {
            go.GetComponent<UISpriteAnimation>().namePrefix = "001_U_Attack";
        }
        else if (go.name == "LeftQueueList")
        {
            go.GetComponent<UISpriteAnimation>().namePrefix = "003_U_Attack";
        }
        go.transform.Find("Gongcheng_jianEffect").gameObject.SetActive(true);

        if (go.name == "QueueList")
        {
            foreach (tk2dSpriteAnimator tk2d in go.GetComponentsInChildren<tk2dSpriteAnimator>())
            {
                tk2d.Play("atk45-up");
                tk2d.GetClipByName("atk45-up").wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
            }
            Invoke("StopAttack", UnityEngine.Random.Range(5, 10));
        }
    }

    /// <summary>
    /// Schedules StopAttack after a fixed five seconds.
    /// </summary>
    private void PlayGongcheng_huoEffect()
    {
        Invoke("StopAttack", 5);
    }

    /// <summary>
    /// Sends the end-attack request, hides the effect and rule text, shows the attack button again,
    /// moves the queue back to its tween start and destroys the spawned heroes so the next march
    /// starts clean.
    /// </summary>
    void StopAttack()
    {
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendEndCampaignAttackReq();
        transform.Find("FramePanel/QueueList/Gongcheng_jianEffect").gameObject.SetActive(false);
        transform.Find("FramePanel/QueueList/RuleText").gameObject.SetActive(false);
        transform.Find("FramePanel/PlunderCity/AttackBtn").gameObject.SetActive(true);
        transform.Find("FramePanel/QueueList").localPosition = transform.Find("FramePanel/QueueList").GetComponent<TweenPosition>().from;
        DestroyGameObject();
    }

    /// <summary>
    /// Old rows are always cleared first. When playernum is 0 nothing else runs, so the list stays
    /// empty and MyRankingItem keeps its previous state.
    /// </summary>
    private void RefreshRankingList(SCEmperorSysInfo emperorsysinfo)
    {
        foreach (Transform t in RankingList.Find("ScrollView"))
        {
            Destroy(t.gameObject);
        }
        if (emperorsysinfo.playernum > 0)
        {
            List<OneEmperorInfo> listOEI = emperorsysinfo.emperorinfo;
            OneEmperorInfo oEI = listOEI.Find(x => x.uid == GameManager.Instance.UserInfo.uid);
            // The player's own row is filled only when their uid is in the list and rank is not
            // negative. Rank is zero-based: above 9 gives a fixed office text, otherwise the
            // office comes from key rank + 1 (rank 0 reads key 1).
            if (oEI != null && emperorsysinfo.rank >= 0)
            {
                Transform myrankingItem = RankingList.Find("MyRankingItem");
                myrankingItem.gameObject.SetActive(true);
                myrankingItem.Find("NameText").GetComponent<UILabel>().text = oEI.name;
                myrankingItem.Find("UserHead").GetComponent<UISprite>().spriteName = oEI.res.ToString();
                myrankingItem.Find("GuildText").GetComponent<UILabel>().text = oEI.groupinfo;
                myrankingItem.Find("DamageText").GetComponent<UILabel>().text = oEI.maxpower.ToString();
                string office = string.Empty;
                if (emperorsysinfo.rank > 9)
                {
                    office = "平民";
                }
                else
                {
                    office = GameManager.Instance.LocalPBkingranDictionary[emperorsysinfo.rank + 1].Office;
                }
                myrankingItem.Find("AppellationText").GetComponent<UILabel>().text = office;
                // Ranks 0 to 2 show a sprite named 23044 + rank in place of a number; lower ranks
                // show rank + 1 as text.
                if (emperorsysinfo.rank < 3)
                {
                    myrankingItem.Find("NumText").gameObject.SetActive(false);
                    myrankingItem.Find("NumSprite").gameObject.SetActive(true);
                    myrankingItem.Find("NumSprite").GetComponent<UISprite>().spriteName = (23044 + emperorsysinfo.rank).ToString();
                }
                else
                {
                    myrankingItem.Find("NumSprite").gameObject.SetActive(false);
                    myrankingItem.Find("NumText").gameObject.SetActive(true);
                    myrankingItem.Find("NumText").GetComponent<UILabel>().text = (emperorsysinfo.rank + 1).ToString();
                }
                myrankingItem.Find("LvText").GetComponent<UILabel>().text = string.Format("Lv.{0}", oEI.level);
            }
            // Rows start at y = 130 and step down 60 each, so ten rows sit at 130, 70, …, -410.
            int y = 130;
            // At most ten rows are built, whatever the list length.
            for (int i = 0; i < listOEI.Count && i < 10; i++)
            {
                oEI = listOEI[i];
                GameObject pfRankingItem = Resources.Load(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RankingItem]) as GameObject;
                GameObject goRankingItem = NGUITools.AddChild(RankingList.Find("ScrollView").gameObject, pfRankingItem);
                goRankingItem.transform.Find("NameText").GetComponent<UILabel>().text = oEI.name;
                goRankingItem.transform.Find("LvText").GetComponent<UILabel>().text = string.Format("Lv.{0}", oEI.level);

                goRankingItem.transform.Find("UserHead").GetComponent<UISprite>().spriteName = oEI.res.ToString();
                goRankingItem.transform.Find("GuildText").GetComponent<UILabel>().text = oEI.groupinfo;
                goRankingItem.transform.Find("DamageText").GetComponent<UILabel>().text = oEI.maxpower.ToString();
                // A row's office is keyed by its list position i + 1, not by a rank field.
                goRankingItem.transform.Find("AppellationText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBkingranDictionary[i + 1].Office;
                if (i < 3)
                {
                    goRankingItem.transform.Find("NumText").gameObject.SetActive(false);
                    goRankingItem.transform.Find("NumSprite").gameObject.SetActive(true);
                    goRankingItem.transform.Find("NumSprite").GetComponent<UISprite>().spriteName = (23044 + i).ToString();
                }
                else
                {
                    goRankingItem.transform.Find("NumSprite").gameObject.SetActive(false);
                    goRankingItem.transform.Find("NumText").gameObject.SetActive(true);
                    goRankingItem.transform.Find("NumText").GetComponent<UILabel>().text = (i + 1).ToString();
                }

                goRankingItem.transform.localPosition = new Vector3(0, y, 0);
                y -= 60;
            }
            // With fewer than five rows, scrolling is turned off.
            if (listOEI.Count < 5) RankingList.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
            else RankingList.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// 活动结束处理
    /// </summary>
    public void EndActivity()
    {
        // Shows a warning dialog whose confirm action loads the main city screen.
        GameTool.Tool.CreateWarnView("提示", "确定", "活动已经结束", actionR_EndActivity);
    }

    /// <summary>
    /// 销毁对象
    /// </summary>
    private void DestroyGameObject()
    {
        // Destroys the heroes spawned by StartMarch and empties the list so the next march does
        // not track stale objects.
        foreach (var item in goList)
        {
            Destroy(item);
        }
        goList.Clear();
    }

    /// <summary>
    /// Hides both chat panels, releases references and cancels every pending Invoke on this
    /// behaviour, including ActivityTimer and any scheduled StopAttack.
    /// </summary>
    private void OnDestroy()
    {
        UIManager.Instance.SetVisible<ChatContentUIScene>(
          "Panel_NewContent", false, true);
        UIManager.Instance.SetVisible("Panel_NewChat", false, true);
        ClearAll();
        CancelInvoke();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        RankingList = null;
        goList = null;

        // Stops the repeating anchor check started in Start.
        LeanTween.cancel(_id);

        Resources.UnloadUnusedAssets();
    }

    public void TweenTransitionLoadingFinishing()
    {
        transform.Find("FramePanel/TransitionLoading").gameObject.SetActive(false);
    }
}
