/*
 * Shows a map of rival cities to plunder, next to the player's own main city and four guard
 * cities. On enable it asks the server for fresh targets; onMessageSuccessCallback stores the
 * returned uid list, LoadCity keeps the configured locations that fall inside the visible window,
 * and only uids missing from the AllPlunderList cache are requested. MakeCityList then builds one
 * city prefab per resolved player. A drag longer than 100 pixels, the location button and every
 * refresh reply rerun that same load path. Repeating invokes tick shield countdowns, guard-city
 * harvest bars and the plunder-count refill once a second, while button clicks send requests whose
 * replies are handled by command type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XTool;
using UnityEngine;
using System.Collections;
using Common.Audio;
using GameData;
using NewerGuider;
using warprotocol;

/// <summary>
/// 掠夺界面
/// </summary>
public class PlunderManager : GameBehaviour
{
    /// <summary>
    /// City objects created by MakeCityList. DestroyGameObject destroys and clears them before each
    /// rebuild, and SafeTimeTimer reads each one's Uid label to find its cached Plunder.
    /// </summary>
    private List<UnityEngine.GameObject> goList = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Uids in the current view window that are not yet cached in AllPlunderList. LoadCity fills it
    /// and it is sent as-is with SendPlunderListReq.
    /// </summary>
    private List<int> uidList = new List<int>();
    /// <summary>
    /// Hero info panel loaded when a HeroItem is clicked.
    /// </summary>
    private UnityEngine.GameObject HeroInfoManarge;
    /// <summary>
    /// 用於记录城市UID和配表中UID的对应关系
    /// </summary>
    public Dictionary<int, int> PlunderLocaltionIndexList = new Dictionary<int, int>();
    /// <summary>
    /// Cache of every Plunder received in a player list reply, keyed by uid. Entries are added only
    /// when the key is absent, so the first data seen for a uid is kept; SafeTimeTimer counts down
    /// safetime on every entry.
    /// </summary>
    public Dictionary<int, Plunder> AllPlunderList = new Dictionary<int, Plunder>();
    /// <summary>
    /// Cached Plunders whose locations are in the current window. MakeCityList appends them to
    /// freshly received ones, so cached cities are redrawn without a new request.
    /// </summary>
    private List<Plunder> TempPlunderList = new List<Plunder>();
    /// <summary>
    /// Scrolled map container. Its negated local position is the view centre used for window
    /// checks, and MakeCityList reassigns it from FramePanel/MapScrollView.
    /// </summary>
    public UnityEngine.Transform MapScrollView;
    /// <summary>
    /// Prefab cloned once per rival city by NGUITools.AddChild.
    /// </summary>
    public UnityEngine.GameObject PlunderCity;
    private int cityId;
    /// <summary>
    /// 0 for the fetch sent on enable, 1 for a free refresh, 2 for a diamond refresh. The flush
    /// reply reads it to decide whether to spend a free refresh, diamonds or nothing.
    /// </summary>
    private int refreshType;
    /// <summary>
    /// Selected own guard city, 1 to 4. It is written to MyCity.type and indexes
    /// citydeftime[garrisonIndex - 1] and citydefposinfo[garrisonIndex] when the withdraw reply
    /// arrives.
    /// </summary>
    private int garrisonIndex = 0;
    /// <summary>
    /// Selected part of a rival city: 0 for its main city and 1 to 4 for guard cities. It is sent
    /// as citytype in the plunder request and becomes MyCity.type when the safe-time check passes.
    /// </summary>
    private int plunderIndex = 0;
    /// <summary>
    /// 掠夺按钮标记
    /// </summary>
    private UnityEngine.GameObject PlunderBtnFlag;
    /// <summary>
    /// 触控点
    /// </summary>
    private UnityEngine.Vector3 vector;
    /// <summary>
    /// 刷新请求延时标记
    /// </summary>
    private float LoadNetWorkTime;
    /// <summary>
    /// Set true before a player list request is sent and false when its reply arrives.
    /// </summary>
    private bool isLoadNetWork = false;
    /// <summary>
    /// 签名更改标记
    /// </summary>
    private bool isFlagSignature = false;
    /// <summary>
    /// 守卫城类型
    /// </summary>
    private int cityType = 0;
    /// <summary>
    /// 掠夺列表
    /// </summary>
    private List<PBplunderProperty> plunderList;
    /// <summary>
    /// Rival uid parsed from the city prefab's Uid label when PlunderBtn is pressed. The safe-time
    /// check reply later uses it to look up PlunderDictionary.
    /// </summary>
    private int lootedUid;

    /// <summary>
    /// "No" action of the not-enough-diamonds warning, which only closes the dialog.
    /// </summary>
    private System.Action actionL = () =>
    {
        return;
    };
    /// <summary>
    /// "OK" action of that warning. It opens the recharge panel under the first UIRoot, gives it
    /// the main city view to return to, and destroys the object named PlunderManager, matching the
    /// PayBtn case.
    /// </summary>
    private System.Action actionR = () => {
        RechargeSystem.RechargeUIControl rechargeUIControl = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
        GameObject mainView = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
        rechargeUIControl.SetReturnPanel(mainView);
        Destroy(GameObject.Find("PlunderManager"));
    };


    /// <summary>
    /// Runs once. It sets up the buttons, the plunder count display, the pay button and the first
    /// guide step.
    /// </summary>
    void Start()
    {
        //解决广播UIButton组件的震动效果
        MapScrollView.Find("MyCity/SignatureBtn").GetComponent<UIButton>().tweenTarget = null;
        transform.Find("FramePanel/ReturnBtn").GetComponent<UIButton>().tweenTarget = null;
        transform.Find("FramePanel/RefreshBtn").GetComponent<UIButton>().tweenTarget = null;
        transform.Find("FramePanel/LocationBtn").GetComponent<UIButton>().tweenTarget = null;
        // Starts the refill countdown if any plunders are used, otherwise shows the full remaining
        // count.
        RefreshPlunderTotalCount();
        // The pay button is shown only when PayBtnOnOff is exactly 1; any other value hides it.
        if (GameManager.Instance.PayBtnOnOff == 1)
        {
            transform.Find("FramePanel/Top/Gems/PayBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("FramePanel/Top/Gems/PayBtn").gameObject.SetActive(false);
        }

        //新手引导
        LeanTween.delayedCall(0.1f, () =>
        {
            // The guide starts after a 0.1 second LeanTween delay rather than during Start itself.
            PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
        });
    }

    /// <summary>
    /// After 0.4 seconds, loads the prefabs Greensward1 to Greensward12 from Resources and
    /// instantiates each one under the Greensward node.
    /// </summary>
    IEnumerator WaitLoadingGreensward()
    {
        yield return new UnityEngine.WaitForSeconds(0.4f);
        for (int index = 1; index <= 12; index++)
        {
            UnityEngine.GameObject Obj = UnityEngine.Resources.Load("Prefabs/PlunderManager/Greensward" + index) as UnityEngine.GameObject;
            UnityEngine.GameObject manager = UnityEngine.Object.Instantiate(Obj);
            // The parent is assigned before localPosition, so the prefab's own local position is
            // applied in the Greensward node's space; scale is then forced to one.
            manager.transform.parent = MapScrollView.Find("Greensward");
            manager.transform.localPosition = Obj.transform.localPosition;
            manager.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Runs each time the panel becomes active, including when it is reactivated after the team
    /// panel hides it. It refetches targets and redraws the player's own city.
    /// </summary>
    private void OnEnable()
    {
        MyCity myCity = GameManager.Instance.MyCity;
        plunderList = GameManager.Instance.localPBPlunder.plunderList;
        // Resets to 0 so the flush reply for this automatic fetch charges neither a free refresh
        // nor diamonds.
        refreshType = 0;
        LoadNetWork(); 
        // The reply goes through CS_REQ_CMD_ROB_FLUSH_REQ in onMessageSuccessCallback, which leads
        // on to LoadCity and MakeCityList.
        GameManager.Instance.NetworkManager.SendRefreshPlunderReq(refreshType);
        MapScrollView.Find("Greensward").GetComponent<UIButton>().tweenTarget = null;
        MapScrollView.Find("MyCity/Lv").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.lv.ToString();
        MapScrollView.Find("MyCity/UserName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
        // A null or empty signature shows the "add" prompt; otherwise the stored text is shown.
        if (myCity.sign == null || myCity.sign == string.Empty)
        {
            MapScrollView.Find("MyCity/SignatureBtn/SignatureAdd").gameObject.SetActive(true);
            MapScrollView.Find("MyCity/SignatureBtn/SignatureText").gameObject.SetActive(false);
        }
        else
        {
            MapScrollView.Find("MyCity/SignatureBtn/SignatureText").gameObject.SetActive(true);
            MapScrollView.Find("MyCity/SignatureBtn/SignatureAdd").gameObject.SetActive(false);
            MapScrollView.Find("MyCity/SignatureBtn/SignatureText").GetComponent<UILabel>().text = myCity.sign;
        }
        // Falls back to the not-in-a-legion text when there is no army info or it has no name.
        if (GameManager.Instance.UserInfo.armyInfo == null || GameManager.Instance.UserInfo.armyInfo.armygroupname == null)
        {
            MapScrollView.Find("MyCity/ArmyGroup").GetComponent<UILabel>().text = "[未加入軍團]";
        }
        else
        {
            MapScrollView.Find("MyCity/ArmyGroup").GetComponent<UILabel>().text = string.Format("{0}", GameManager.Instance.UserInfo.armyInfo.armygroupname);
        }
        // Seconds of shield left, equal to the shield end time minus now. For example, safeTime
        // 1000 and NowTime 400 give 600, which is formatted and shown; zero or less hides the
        // label.
        int safeTime = GameManager.Instance.UserInfo.safeTime - GameManager.Instance.NowTime;
        if (safeTime > 0)
        {
            MapScrollView.Find("MyCity/ShieldTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(safeTime, true);
            MapScrollView.Find("MyCity/ShieldTime").gameObject.SetActive(true);
        }
        else
        {
            if (MapScrollView.Find("MyCity/ShieldTime").gameObject.activeSelf)
            {
                MapScrollView.Find("MyCity/ShieldTime").gameObject.SetActive(false);
            }
        }
        //刷新按钮设置
        if (myCity.flushnum > 0)
        {
            // With free refreshes left, the button shows the count; otherwise it shows the diamond
            // cost from refreshConsumeDiamond.
            transform.Find("FramePanel/RefreshBtn/Label").gameObject.SetActive(true);
            transform.Find("FramePanel/RefreshBtn/GemRefresh").gameObject.SetActive(false);
            transform.Find("FramePanel/RefreshBtn/Label").GetComponent<UILabel>().text = string.Format("次數: {0}\n刷新敵軍", myCity.flushnum);
        }
        else
        {
            transform.Find("FramePanel/RefreshBtn/Label").gameObject.SetActive(false);
            transform.Find("FramePanel/RefreshBtn/GemRefresh").GetComponent<UILabel>().text = string.Format("     {0}", GameManager.Instance.refreshConsumeDiamond);

            transform.Find("FramePanel/RefreshBtn/GemRefresh").gameObject.SetActive(true);
        }
            
        // Redraws guard cities and restarts the harvest timer if any city is still counting down.
        RefreshMyGuardCity();
        // The transition overlay is shown and every TweenPosition and TweenAlpha under it is
        // reset, so the animation replays on each enable; TweenTransitionLoadingFinishing hides it
        // again.
        transform.Find("FramePanel/TransitionLoading").gameObject.SetActive(true);
        TweenPosition[] tweenPositions = transform.Find("FramePanel/TransitionLoading").GetComponentsInChildren<TweenPosition>();
        for (int i = 0; i < tweenPositions.Length; i++)
        {
            tweenPositions[i].enabled = true;
            tweenPositions[i].ResetToBeginning();
        }
        TweenAlpha[] tweenAlphas = transform.Find("FramePanel/TransitionLoading").GetComponentsInChildren<TweenAlpha>();
        for (int i = 0; i < tweenAlphas.Length; i++)
        {
            tweenAlphas[i].enabled = true;
            tweenAlphas[i].ResetToBeginning();
        }
        // The IsInvoking guard stops repeated enables from stacking several SafeTimeTimer calls
        // per second.
        if (!IsInvoking("SafeTimeTimer"))
            InvokeRepeating("SafeTimeTimer", 0, 1.0f);
    }

    /// <summary>
    /// 刷新城市数据
    /// </summary>
    void RefreshMyGuardCity()
    {
        // Cancels NowtimeTimer first; it is restarted below only if some garrisoned city is still
        // counting down.
        if (IsInvoking("NowtimeTimer"))
            CancelInvoke("NowtimeTimer");
        MyCity myCity = GameManager.Instance.MyCity;
        List<SCCityDefPosInfo> cityDefPos = myCity.citydefposinfo;
        // The sprite style follows the player's level through CityStyle, and the same style is
        // used for the main and guard city sprites.
        int userCityStyle = CityStyle(GameManager.Instance.UserInfo.lv);
        MapScrollView.Find("MyCity/MyMainCity/MainCity").GetComponent<UISprite>().spriteName = "MainCity" + userCityStyle;
        MapScrollView.Find("MyCity/MyMainCity/Masking").GetComponent<UISprite>().spriteName = "MainCityGreen" + userCityStyle;
        // Entries with type 0 are skipped entirely.
        for (int index = 0; index < cityDefPos.Count; index++)
        {
            if (cityDefPos[index].type > 0)
            {
                // AwardIcon and HarvestBar are found through citydeftime[type - 1].citytype, while
                // Shadow and CityIcon use type directly. Both indicators are hidden first, and at
                // most one is re-shown below.
                MapScrollView.Find("MyCity/MyGuardCity" + myCity.citydeftime[cityDefPos[index].type - 1].citytype + "/AwardIcon").gameObject.SetActive(false);
                MapScrollView.Find("MyCity/MyGuardCity" + myCity.citydeftime[cityDefPos[index].type - 1].citytype + "/HarvestBar").gameObject.SetActive(false);
                // A non-empty heropos list means the slot is garrisoned, so the city icon is shown
                // in place of the empty shadow.
                if (cityDefPos[index].heropos.Count > 0)
                {
                    MapScrollView.Find("MyCity/MyGuardCity" + cityDefPos[index].type + "/Shadow").gameObject.SetActive(false);
                    MapScrollView.Find("MyCity/MyGuardCity" + cityDefPos[index].type + "/CityIcon").gameObject.SetActive(true);
                    MapScrollView.Find("MyCity/MyGuardCity" + cityDefPos[index].type + "/CityIcon").GetComponent<UISprite>().spriteName = "GuardCity" + userCityStyle;
                    MapScrollView.Find("MyCity/MyGuardCity" + cityDefPos[index].type + "/Masking").GetComponent<UISprite>().spriteName = "GuardCityGreen" + userCityStyle;
                    // Reward is ready when the garrison start time is set and the elapsed time
                    // reaches the CD of the reward config at this loop index. For example, time
                    // 1000, NowTime 4700 and CD 3600 give 3700 ≥ 3600, so the award icon appears.
                    if (cityDefPos[index].type > 0 && (myCity.citydeftime[cityDefPos[index].type - 1].time > 0
                        && GameManager.Instance.NowTime - myCity.citydeftime[cityDefPos[index].type - 1].time >= GameManager.Instance.LocalPBplunderrewardDictionary[index].CD))
                    {
                        MapScrollView.Find("MyCity/MyGuardCity" + myCity.citydeftime[cityDefPos[index].type - 1].citytype + "/AwardIcon").gameObject.SetActive(true);
                    }
                    else
                    {
                        // A city with a start time that is not ready yet shows its harvest bar,
                        // and NowtimeTimer is started to animate it.
                        if (cityDefPos[index].type > 0 && myCity.citydeftime[cityDefPos[index].type - 1].time > 0)
                        {
                            MapScrollView.Find("MyCity/MyGuardCity" + myCity.citydeftime[cityDefPos[index].type - 1].citytype + "/HarvestBar").gameObject.SetActive(true);
                            if (!IsInvoking("NowtimeTimer"))
                                InvokeRepeating("NowtimeTimer", 0, 1.0f);
                        }
                    }
                }
                else
                {
                    // An empty slot shows its shadow and hides the city icon, which OnClickButton
                    // treats as "can garrison".
                    MapScrollView.Find("MyCity/MyGuardCity" + cityDefPos[index].type + "/Shadow").gameObject.SetActive(true);
                    MapScrollView.Find("MyCity/MyGuardCity" + cityDefPos[index].type + "/CityIcon").gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// ui和服务器更新总次数一致
    /// </summary>
    private void RefreshPlunderTotalCount()
    {
        // robnum counts plunders already used. While it is above zero the refill countdown runs
        // every second; at zero the timer stops and the label shows the full total.
        if (GameManager.Instance.MyCity.robnum > 0)
        {
            if (!IsInvoking("PlunderTotalCountTimer"))
                InvokeRepeating("PlunderTotalCountTimer", 0, 1.0f);
        }
        else
        {
            if (IsInvoking("PlunderTotalCountTimer"))
                CancelInvoke("PlunderTotalCountTimer");
            // For example, PlunderTotalCount 5 and robnum 0 show "5次".
            int num = GameManager.Instance.PlunderTotalCount - GameManager.Instance.MyCity.robnum;
            transform.Find("FramePanel/ResidueDegreeText").GetComponent<UILabel>().text = string.Format("{0}次", num);
        }
    }

    /// <summary>
    /// 掠夺次数刷新时间倒计时
    /// </summary>
    private void PlunderTotalCountTimer()
    {
        // Remaining plunders plus the time until the next refill. For example,
        // RefreshPlunderCountCD 1800, NowTime 10000 and lastPlunderTime 9000 give 800 seconds.
        int num = GameManager.Instance.PlunderTotalCount - GameManager.Instance.MyCity.robnum;
        float cdTime = GameManager.Instance.RefreshPlunderCountCD - (GameManager.Instance.NowTime - GameManager.Instance.MyCity.lastPlunderTime);
        transform.Find("FramePanel/ResidueDegreeText").GetComponent<UILabel>().text = string.Format("{0}次[{1}]", num, MainCityManarge.TimeFormat(cdTime, true));
        // Once the countdown reaches zero, a refill request is sent on every tick until the reply
        // resets lastPlunderTime and robnum.
        if (cdTime <= 0)
        {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendAddPlunderCountReq();
        }
    }

    /// <summary>
    /// 收获时间倒计时
    /// </summary>
    void NowtimeTimer()
    {
        MyCity myCity = GameManager.Instance.MyCity;
        List<SCCityDefPosInfo> cityDefPos = myCity.citydefposinfo;
        // Walks citydefposinfo entries 1 to 4, and the reward config is looked up with the same
        // index.
        for (int index = 1; index <= 4; index++)
        {
            if (cityDefPos[index].type > 0 && myCity.citydeftime[cityDefPos[index].type - 1].time > 0)
            {
                // Seconds left equal CD minus the time elapsed since the garrison started.
                float cdTime = GameManager.Instance.LocalPBplunderrewardDictionary[index].CD - (GameManager.Instance.NowTime - myCity.citydeftime[cityDefPos[index].type - 1].time);
                // The window from just under -2 up to 0 catches the zero crossing on the
                // one-second ticks. RefreshMyGuardCity then shows the award icon, cancels this
                // timer and restarts it only if another city is still counting.
                if (cdTime <= 0 && cdTime > -2)
                {
                    RefreshMyGuardCity();
                }
                MapScrollView.Find("MyCity/MyGuardCity" + myCity.citydeftime[cityDefPos[index].type - 1].citytype + "/HarvestBar/value").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(cdTime, true);
                // Progress is elapsed over CD. For example, 900 seconds into a 3600 CD gives 0.25.
                MapScrollView.Find("MyCity/MyGuardCity" + myCity.citydeftime[cityDefPos[index].type - 1].citytype + "/HarvestBar").GetComponent<UISlider>().value = (float)(GameManager.Instance.NowTime - myCity.citydeftime[cityDefPos[index].type - 1].time) / (float)GameManager.Instance.LocalPBplunderrewardDictionary[index].CD;
            }
        }
    }

    /// <summary>
    /// 安全时间倒计时
    /// </summary>
    void SafeTimeTimer()
    {
        // Rival shields count down locally by one each second, with no server round trip.
        foreach (int key in AllPlunderList.Keys)
        {
            AllPlunderList[key].safetime -= 1;
        }
        foreach (UnityEngine.GameObject city in goList)
        {
            UnityEngine.Transform transform = city.transform;
            // The Uid label written in MakeCityList is the link from a city object back to its
            // cached Plunder.
            int safeTime = AllPlunderList[int.Parse(transform.Find("Uid").GetComponent<UILabel>().text)].safetime;
            if (safeTime > 0)
            {
                transform.transform.Find("ShieldTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(safeTime, true);
                transform.transform.Find("ShieldTime").gameObject.SetActive(true);
            }
            else
            {
                if (transform.transform.Find("ShieldTime").gameObject.activeSelf)
                {
                    transform.transform.Find("ShieldTime").gameObject.SetActive(false);
                }
            }
        }
        // The player's own shield is recomputed from the server end time rather than decremented.
        int safeTime2 = GameManager.Instance.UserInfo.safeTime - GameManager.Instance.NowTime;
        if (safeTime2 > 0)
        {
            MapScrollView.Find("MyCity/ShieldTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(safeTime2, true);
            MapScrollView.Find("MyCity/ShieldTime").gameObject.SetActive(true);
        }
        else
        {
            if (MapScrollView.Find("MyCity/ShieldTime").gameObject.activeSelf)
            {
                MapScrollView.Find("MyCity/ShieldTime").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 定位本地玩家城市
    /// </summary>
    public void PlunderCityLocalization(Vector2 vector2)
    {
        // Positions outside ±2560 horizontally or ±1940 vertically are replaced by the origin.
        if (vector2.x > 2560 || vector2.x < -2560 || vector2.y > 1940 || vector2.y < -1940)
        {
            vector2 = Vector2.zero;
        }
        // The panel moves by minus the target while the clip offset moves by the target, so the
        // clip window stays over the same screen area and the target point ends up at its centre.
        MapScrollView.localPosition = -vector2;
        MapScrollView.GetComponent<UIPanel>().clipOffset = vector2;
        // Uses the same load path as a drag: cached cities are reused, and a request is sent only
        // when uncached uids are in view.
        LoadCity();
        isLoadNetWork = true;
        if (uidList.Count > 0)
        {
            LoadNetWork(false, false);
            GameManager.Instance.NetworkManager.SendPlunderListReq(uidList);
        }
        else
        {
            // With nothing to fetch, the city list is rebuilt from TempPlunderList alone.
            MakeCityList(new List<Plunder>());
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // Resource labels are rewritten every frame, so changes made anywhere else appear at once.
        transform.Find("FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        transform.Find("FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        transform.Find("FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();
        CheckAndLoadCity();
        
    }

    /// <summary>
    /// 检查是否移动结束，并加载大地图
    /// </summary>
    void CheckAndLoadCity()
    {
        // The press position is stored so the release can be measured against it.
        if (Input.GetMouseButtonDown(0))
        {
            vector = Input.mousePosition;
        }
        // A release more than 100 pixels from the press counts as the end of a drag and reloads
        // the cities for the new view; shorter moves are treated as clicks.
        if (Input.GetMouseButtonUp(0) && Vector3.Distance(Input.mousePosition, vector) > 100.0f)
        {
            LoadCity();

            isLoadNetWork = true;
            XDebug.Log("xxxx加载掠夺数据" + uidList.Count);
            if (uidList.Count > 0)
            {
                LoadNetWork(false, false);
                GameManager.Instance.NetworkManager.SendPlunderListReq(uidList);
            }
            else
            {
                MakeCityList(new List<Plunder>());
            }
        }
        
        // Below scale 1, the clip width becomes scale × 1280 and the scale is reset to one. For
        // example, 0.8 gives a width of 1024.
        float newScale = MapScrollView.localScale.x;
        if (newScale < 1f)
        {
            UnityEngine.Vector4 clipRange = MapScrollView.GetComponent<UIPanel>().clipRange;
            clipRange.z = newScale * 1280;
            MapScrollView.GetComponent<UIPanel>().clipRange = clipRange;
            MapScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(-MapScrollView.localPosition.x,-MapScrollView.localPosition.y);
            MapScrollView.localScale = Vector3.one;
        }
        else
        {
            // The clip width follows the aspect ratio relative to 1280×720. For example, 1920×1080
            // gives 1.5 / 1.5 = 1, so the width is 1280, while 2340×1080 gives about 1.83 / 1.5 ≈
            // 1.22, so the width is about 1560.
            float widthFactor = (float) Screen.width/1280;
            float heightFactor = (float) Screen.height/720;
            float radio = widthFactor/heightFactor;
            
            UnityEngine.Vector4 clipRange = MapScrollView.GetComponent<UIPanel>().clipRange;
            clipRange.z = radio * 1280;
            MapScrollView.GetComponent<UIPanel>().clipRange = clipRange;
            // The clip offset is set to minus the panel position, so the clip follows the scrolled
            // content.
            MapScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(-MapScrollView.localPosition.x,-MapScrollView.localPosition.y);
            MapScrollView.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 加载大地图
    /// </summary>
    private void LoadCity()
    {
        // All three collections are rebuilt from scratch for the current view.
        uidList.Clear();
        TempPlunderList.Clear();
        if (PlunderLocaltionIndexList.Count > 0)
        {
            PlunderLocaltionIndexList.Clear();
        }
        // Walks the configured plunder locations and keeps those inside a box of ±800 by ±500
        // around the view centre. For example, localPosition.x of -1000 accepts X from 200 to
        // 1800.
        for (int cityIndex = 0; cityIndex < plunderList.Count; cityIndex++)
        {
            PBplunderProperty pBplunderProperty = GameManager.Instance.LocalPBPlunderDictionary[plunderList[cityIndex].ID];
            //范围判断
            if (pBplunderProperty.X > -MapScrollView.localPosition.x - 800 
                    && pBplunderProperty.X < -MapScrollView.localPosition.x + 800
                    && pBplunderProperty.Y > -MapScrollView.localPosition.y - 500
                    && pBplunderProperty.Y < -MapScrollView.localPosition.y + 500)
            {
                // Config IDs are 1-based indexes into PlunderUIDList; an ID past the end of that
                // list has no assigned player and is skipped.
                if (pBplunderProperty.ID - 1 >= GameManager.Instance.PlunderUIDList.Count)
                {
                    continue;
                }
                // Dictionary.Add throws on a duplicate uid. The exception is caught and logged so
                // the loop continues, and the first location for that uid is kept.
                try
                {
                    PlunderLocaltionIndexList.Add(GameManager.Instance.PlunderUIDList[pBplunderProperty.ID - 1].uid, pBplunderProperty.ID);
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                    Console.WriteLine("异常", e);
                }
                int uid = GameManager.Instance.PlunderUIDList[pBplunderProperty.ID - 1].uid;
                // Uncached uids are queued for the server request, and cached ones are reused from
                // AllPlunderList.
                if (!AllPlunderList.ContainsKey(uid))
                {
                    uidList.Add(uid);
                }
                else
                {
                    TempPlunderList.Add(AllPlunderList[uid]);
                }
            }
        }
    }

    /// <summary>
    /// 响应按钮
    /// </summary>
    public void OnClickButton(GameObject go)
    {
        // Return and Close play their own sounds in the switch, and children of RightTab play
        // none.
        if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.transform.parent.name != "RightTab")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }
        // Every click hides all objects tagged PlunderTag before handling the button.
        UnityEngine.GameObject[] flags = UnityEngine.GameObject.FindGameObjectsWithTag("PlunderTag");
        for (int i = 0; i < flags.Length; i++)
        {
            flags[i].SetActive(false);
        }
        // Any click except on an object whose ShadowEd is active clears the ShadowEd highlight on
        // all four guard cities.
        if (go.transform.Find("ShadowEd") == null || !go.transform.Find("ShadowEd").gameObject.activeSelf)
        {
            for (int i = 1; i < 5; i++)
            {
                MapScrollView.Find("MyCity/MyGuardCity" + i).Find("ShadowEd").gameObject.SetActive(false);
            }
        }
        // On an own guard city, the main city highlight is hidden. An empty slot toggles the
        // garrison button placed 100 units to its right; a garrisoned slot without a pending
        // reward toggles its highlight and the sector sprite 100 units below it.
        if (go.name.Contains("MyGuardCity"))
        {
            if (go.transform.parent.Find("MyMainCity/Masking").gameObject.activeSelf)
            {
                go.transform.parent.Find("MyMainCity/Masking").gameObject.SetActive(false);
            }
            if (go.transform.Find("Shadow").gameObject.activeSelf)
            {
                MapScrollView.Find("MyCity/GarrisonBtn").gameObject.SetActive(!MapScrollView.Find("MyCity/GarrisonBtn").gameObject.activeSelf);
                MapScrollView.Find("MyCity/GarrisonBtn").localPosition = new Vector3(go.transform.localPosition.x + 100, go.transform.localPosition.y, go.transform.localPosition.z);
            }
            else if (go.transform.Find("CityIcon").gameObject.activeSelf && !go.transform.Find("AwardIcon").gameObject.activeSelf)
            {
                go.transform.Find("Masking").gameObject.SetActive(!go.transform.Find("Masking").gameObject.activeSelf);
                MapScrollView.Find("MyCity/SectorSprite").gameObject.SetActive(!MapScrollView.Find("MyCity/SectorSprite").gameObject.activeSelf);
                MapScrollView.Find("MyCity/SectorSprite").localPosition = new Vector2(go.transform.localPosition.x, go.transform.localPosition.y - 100);
            }
        }
        // Clicking anything without an active Masking child hides the plunder button and highlight
        // linked to PlunderBtnFlag, if it is set.
        if (go.transform.Find("Masking") == null || !go.transform.Find("Masking").gameObject.activeSelf)
        {
            if (PlunderBtnFlag != null)
            {
                PlunderBtnFlag.transform.parent.Find("PlunderBtn").gameObject.SetActive(false);
                PlunderBtnFlag.transform.Find("Masking").gameObject.SetActive(false);
            }
        }
        // While the signature is being edited, any button except Return commits it. The trimmed
        // text is checked against the shield word list, and a match shows a warning and returns
        // before the switch, leaving edit mode on.
        if (go.name != "ReturnBtn")
        {
            if (isFlagSignature)
            {
                string inputString = MapScrollView.Find("MyCity/SignatureBtn/NewSignatureInput/SignatureText").GetComponent<UILabel>().text.Trim();
                //敏感词汇
                if (inputString.Length > 0)
                {
                    foreach (PBshieldProperty pBshield in GameManager.Instance.localPBshield.shieldList)
                    {
                        if (inputString.IndexOf(pBshield.name) > -1)
                        {
                            GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UnityEngine.GameObject.Find("UI Root/Camera").transform);
                            errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "昵稱包含敏感詞匯."); 
                            return;
                        }
                    }
                }
                // The flag is cleared before sending, so the sign reply only updates the labels
                // and does not leave the screen.
                isFlagSignature = false;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendNewSignReq(inputString);
            }
        }
        XDebug.Log("xxxx" + go.name);
        switch (go.name)
        {
            // Coins set buyType 1 and Foods set buyType 6 before the diamond conversion panel
            // opens with an empty confirm handler.
            case "PlusBtn":
                switch (go.transform.parent.name)
                {
                    case "Coins":
                        DiamondConvertUIScene.buyType = 1;
                        UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true, false)._confirmHandler = () =>
                        {
                        };
                        break;
                    case "Foods":
                        DiamondConvertUIScene.buyType = 6;
                        UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true, false)._confirmHandler = () =>
                        {
                        };
                        break;
                }
                break;
            case "PayBtn":
                RechargeSystem.RechargeUIControl rechargeUIControl = GameTool.Tool.LoadPrefab(
                    ResourcesManager.instance.LocalResourcesPathDictionary[
                        RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform)
                    .GetComponent<RechargeSystem.RechargeUIControl>();
                GameObject mainView = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
                rechargeUIControl.SetReturnPanel(mainView);
                // This screen is destroyed once the recharge panel takes over.
                Destroy(gameObject);
                break;
            case "HeroItem":
                HeroInfoManarge = LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, gameObject);
                // The hero id comes from the clicked item's Id label.
                HeroInfoManarge.GetComponent<HeroInfoManarge>().SetHeroInfo(int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text));
                HeroInfoManarge.GetComponent<HeroInfoManarge>().SetSoldierInfo();
                break;
            case "LocationBtn":
                // Skipped when the map is already at the origin.
                if (MapScrollView.localPosition != Vector3.zero)
                {
                    PlunderCityLocalization(Vector2.zero);
                }
                break;
            case "RefreshBtn":
                //免费刷新次数
                if (GameManager.Instance.MyCity.flushnum > 0)
                {
                    refreshType = 1;
                }
                else
                {
                    refreshType = 2;
                    if (GameManager.Instance.UserInfo.diamond < GameManager.Instance.refreshConsumeDiamond)
                    {
                        GameTool.Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtDiamonNoEnoughForBuy), actionL, actionR);
                        return;
                    }
                }
                // The reply goes through the ROB_FLUSH case, which charges according to
                // refreshType.
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendRefreshPlunderReq(refreshType);
                break;
            // Handled only by the common steps above the switch.
            case "SignatureAdd":
                break;
            case "Greensward":
                break;
            // Enters edit mode and prefills the input with the current signature, or with a single
            // space when there was none.
            case "SignatureBtn":
                isFlagSignature = true;
                if (go.transform.Find("SignatureText").gameObject.activeSelf)
                {
                    go.transform.Find("SignatureText").gameObject.SetActive(false);
                    go.transform.Find("NewSignatureInput/SignatureText").GetComponent<UILabel>().text = GameManager.Instance.MyCity.sign;
                    go.transform.Find("NewSignatureInput").gameObject.SetActive(true);
                }
                else if (go.transform.Find("SignatureAdd").gameObject.activeSelf)
                {
                    go.transform.Find("SignatureAdd").gameObject.SetActive(false);
                    go.transform.Find("NewSignatureInput/SignatureText").GetComponent<UILabel>().text = " ";
                    go.transform.Find("NewSignatureInput").gameObject.SetActive(true);
                }
                break;
            case "MyMainCity":
                go.transform.Find("Masking").gameObject.SetActive(!go.transform.Find("Masking").gameObject.activeSelf);
                break;
            // Each guard city button stores its number before MyGuardCity decides between
            // garrisoning and claiming.
            case "MyGuardCity1":
                garrisonIndex = 1;
                MyGuardCity(go);
                break;
            case "MyGuardCity2":
                garrisonIndex = 2;
                MyGuardCity(go);
                break;
            case "MyGuardCity3":
                garrisonIndex = 3;
                MyGuardCity(go);
                break;
            case "MyGuardCity4":
                garrisonIndex = 4;
                MyGuardCity(go);
                break;
            // MyCity.type tells the team panel which guard city to set. The panel is moved under
            // this screen's parent before this screen is hidden, and OnEnable runs again when this
            // screen is reactivated.
            case "ChangeGuardCityBtn":
                GameManager.Instance.MyCity.type = garrisonIndex;
                //主城-新建界面
                GameObject teamView = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TeamPanel], MapScrollView.parent);
                //这里设置好便于访问班编驻防方法
                UIHeroPartyView mHeroPartyUiView = teamView.GetComponent<UIHeroPartyView>();
                //临时，且访问方便
                mHeroPartyUiView.transform.parent = this.transform.parent;
                mHeroPartyUiView.mainObject = GameObject.Find("PlunderManager");
                mHeroPartyUiView.InitAddPartyUIView(HeroPartyUIView.AddPartyDefined, 0);
                gameObject.SetActive(false);
                break;
            // Sending an empty hero list withdraws the garrison; the ROB_POS_SET reply then clears
            // heropos and the start time for garrisonIndex.
            case "WithdrawalGuardCityBtn":
                MyCity myCity = GameManager.Instance.MyCity;
                myCity.type = garrisonIndex;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendSetStationedReq(myCity.type, new List<UIHeroPartyData>());
                break;
            // Same flow as ChangeGuardCityBtn, used for an empty slot.
            case "GarrisonBtn":
                GameManager.Instance.MyCity.type = garrisonIndex;
                GameObject teamView2 = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TeamPanel], MapScrollView.parent);
                UIHeroPartyView mHeroPartyUiView2 = teamView2.GetComponent<UIHeroPartyView>();
                //临时，且访问方便
                mHeroPartyUiView2.transform.parent = this.transform.parent;
                mHeroPartyUiView2.mainObject = GameObject.Find("PlunderManager");
                mHeroPartyUiView2.InitAddPartyUIView(HeroPartyUIView.AddPartyDefined, 0);
                gameObject.SetActive(false);
                break;
            // Each rival city part stores its index, and PlunderGuardCity toggles its highlight
            // and the plunder button.
            case "PlunderGuardCity0":
                plunderIndex = 0;
                PlunderGuardCity(go);
                break;
            case "PlunderGuardCity1":
                plunderIndex = 1;
                PlunderGuardCity(go);
                break;
            case "PlunderGuardCity2":
                plunderIndex = 2;
                PlunderGuardCity(go);
                break;
            case "PlunderGuardCity3":
                plunderIndex = 3;
                PlunderGuardCity(go);
                break;
            case "PlunderGuardCity4":
                plunderIndex = 4;
                PlunderGuardCity(go);
                break;
            case "PlunderBtn":
                // Stops when the day's plunders are used up: robnum at or above the total.
                if (GameManager.Instance.MyCity.robnum >= GameManager.Instance.PlunderTotalCount)
                {
                    PromptBox countTip = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], UIRoot.list[0].transform).GetComponent<PromptBox>();
                    countTip.Set("今日掠奪次數已用完!", 2, 40, true);
                    return;
                }
                if (plunderIndex == 0)
                {
                    // A rival main city can be attacked only after all its guard cities are gone.
                    // MakeCityList destroys undefended guard nodes, so any that remain block the
                    // attack.
                    if (go.transform.parent.Find("PlunderGuardCity1") != null || go.transform.parent.Find("PlunderGuardCity2") != null || go.transform.parent.Find("PlunderGuardCity3") != null || go.transform.parent.Find("PlunderGuardCity4") != null)
                    {
                        //敌方城池还有城防建筑
                        PromptBox messageTip = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], UIRoot.list[0].transform).GetComponent<PromptBox>();
        
                        messageTip.Set("請先攻打城防建築!", 2, 40, true);
        
                        return;
                    }
                }
                // The target uid comes from the city prefab's Uid label, and combattype 0 is sent
                // along with the chosen city part.
                lootedUid = int.Parse(go.transform.parent.Find("Uid").GetComponent<UILabel>().text);
                CSRobCombat cSRobCombat = new CSRobCombat();
                cSRobCombat.combattype = 0;
                cSRobCombat.rivaluid = lootedUid;
                cSRobCombat.citytype = plunderIndex;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendStartPlunderDetectionReq(cSRobCombat);
                break;
            case "AwardIcon":
                // "MyGuardCity" is 11 characters long, so Substring(11) of "MyGuardCity3" gives 3.
                cityType = int.Parse(go.transform.parent.name.Substring(11));
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendCityDefRewardReq(cityType);
                break;
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                go.transform.parent.gameObject.SetActive(false);
                break;
            case "ReturnBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
                // If the signature was being edited, it is checked and sent, and the sign reply
                // then returns to the main city because the flag is still set; otherwise the main
                // city is loaded at once.
                if (isFlagSignature)
                {
                    string inputString2 = MapScrollView.Find("MyCity/SignatureBtn/NewSignatureInput/SignatureText").GetComponent<UILabel>().text.Trim();
                    //敏感词汇
                    if (inputString2.Length > 0)
                    {
                        foreach (PBshieldProperty pBshield2 in GameManager.Instance.localPBshield.shieldList)
                        {
                            if (inputString2.IndexOf(pBshield2.name) > -1)
                            {
                                GameObject errorPrompt2 = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UnityEngine.GameObject.Find("UI Root/Camera").transform);
                                errorPrompt2.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "昵稱包含敏感詞匯.");                            
                                return;
                            }
                        }
                    }
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendNewSignReq(inputString2);
                }
                else
                {
                    LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                }
                break;
        }
    }

    /// <summary>
    /// 自己的驻防城池
    /// </summary>
    /// <param name="go"></param>
    void MyGuardCity(GameObject go)
    {
        // An empty slot toggles its ShadowEd highlight, and the garrison button follows that
        // state.
        if (!go.transform.Find("CityIcon").gameObject.activeSelf)
        {
            go.transform.Find("ShadowEd").gameObject.SetActive(!go.transform.Find("ShadowEd").gameObject.activeSelf);
            MapScrollView.Find("MyCity/GarrisonBtn").gameObject.SetActive(go.transform.Find("ShadowEd").gameObject.activeSelf);
        }
        else if (go.transform.Find("AwardIcon").gameObject.activeSelf)
        {
            // cityType is parsed from the object name for the reward reply, while the request uses
            // garrisonIndex; both hold the same number because the case labels match the names.
            cityType = int.Parse(go.transform.name.Substring(11));
            LoadNetWork(false, false);
            GameManager.Instance.NetworkManager.SendCityDefRewardReq(garrisonIndex);
        }
    }

    /// <summary>
    /// 掠夺城池
    /// </summary>
    /// <param name="go"></param>
    void PlunderGuardCity(GameObject go)
    {
        // Toggles the highlight and shows the plunder button with it, placed 100 units to the
        // right of the chosen part.
        go.transform.Find("Masking").gameObject.SetActive(!go.transform.Find("Masking").gameObject.activeSelf);
        go.transform.parent.Find("PlunderBtn").gameObject.SetActive(go.transform.Find("Masking").gameObject.activeSelf);
        go.transform.parent.Find("PlunderBtn").localPosition = new Vector3(go.transform.localPosition.x + 100, go.transform.localPosition.y, go.transform.localPosition.z);
    }

    /// <summary>
    /// 成功回调
    /// </summary>
    /// <param name="packet"></param>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        XDebug.Log("xxxx成功接受消息处理" + packet.head.cmd);
        // Each case handles the reply to one request sent above.
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_ROB_FLUSH_REQ:
                // The previous uid list is kept when the reply carries none.
                if (packet.body.robopreq.playeriddata != null && packet.body.robopreq.playeriddata.oneid != null)
                {
                    GameManager.Instance.PlunderUIDList = packet.body.robopreq.playeriddata.oneid;
                }
                XDebug.Log("xxxx" + GameManager.Instance.PlunderUIDList.Count + "數量:" + uidList.Count);
                // The automatic fetch on enable changes no counters.
                if (refreshType == 0)
                {

                }
                else if (refreshType == 1)
                {
                    // A free refresh decrements flushnum locally, and the button switches to the
                    // diamond cost once none remain.
                    GameManager.Instance.MyCity.flushnum -= 1;
                    if (GameManager.Instance.MyCity.flushnum > 0)
                    {
                        transform.Find("FramePanel/RefreshBtn/Label").gameObject.SetActive(true);
                        transform.Find("FramePanel/RefreshBtn/GemRefresh").gameObject.SetActive(false);
                        transform.Find("FramePanel/RefreshBtn/Label").GetComponent<UILabel>().text = string.Format("次數: {0}\n刷新敵軍", GameManager.Instance.MyCity.flushnum);
                    }
                    else
                    {
                        transform.Find("FramePanel/RefreshBtn/Label").gameObject.SetActive(false);
                        transform.Find("FramePanel/RefreshBtn/GemRefresh").GetComponent<UILabel>().text = string.Format("     {0}", GameManager.Instance.refreshConsumeDiamond);

                        transform.Find("FramePanel/RefreshBtn/GemRefresh").gameObject.SetActive(true);
                    }
                }
                else
                {
                    // A paid refresh deducts diamonds locally, clamps them at zero and reports the
                    // spend.
                    GameManager.Instance.UserInfo.diamond -= GameManager.Instance.refreshConsumeDiamond;
                    if (GameManager.Instance.UserInfo.diamond < 0)
                    {
                        GameManager.Instance.UserInfo.diamond = 0;
                    }
                    ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtPlunderUpdate), GameManager.Instance.refreshConsumeDiamond);
                }
                // New targets may occupy new locations, so the visible cities are reloaded.
                LoadCity();
                isLoadNetWork = true;
                XDebug.Log("xxxx加载掠夺数据" + uidList.Count);
                if (uidList.Count > 0)
                {
                    LoadNetWork(false, false);
                    GameManager.Instance.NetworkManager.SendPlunderListReq(uidList);
                }
                else
                {
                    MakeCityList(new List<Plunder>());
                }
                break;
            case CS_CMD.CS_REQ_CMD_ROB_PLAYER_LIST_REQ:
                // Each player entry is copied into a new Plunder; only uids not already cached are
                // added to AllPlunderList, so existing entries keep their counted-down safetime.
                isLoadNetWork = false;
                if (packet.body.robopreq != null && packet.body.robopreq.playerlist != null)
                {
                    List<SCRobPlayerListInfo> playerList = packet.body.robopreq.playerlist;
                    List<Plunder> PlunderList = new List<Plunder>();
                    for (int index = 0; index < playerList.Count; index++)
                    {
                        Plunder plunder = new Plunder();
                        plunder.uid = playerList[index].uid;
                        plunder.lv = playerList[index].lv;
                        plunder.name = playerList[index].name;
                        plunder.sign = playerList[index].sign;
                        plunder.safetime = playerList[index].safetime;
                        plunder.armyname = playerList[index].armyname;
                        plunder.citydefposinfo = playerList[index].citydefposinfo;
                        plunder.citydefinfo = playerList[index].citydefinfo;
                        PlunderList.Add(plunder);
                        if (!AllPlunderList.ContainsKey(plunder.uid))
                        {
                            AllPlunderList.Add(plunder.uid, plunder);
                        }
                    }
                    // Rebuilds the city prefabs from these players plus the cached ones in
                    // TempPlunderList.
                    MakeCityList(PlunderList);
                }
                break;
            case CS_CMD.CS_REQ_CMD_ROB_SIGN_SET_REQ:
                MapScrollView.Find("MyCity/SignatureBtn/NewSignatureInput").gameObject.SetActive(false);
                // The committed text is copied from the input label to the display label and then
                // into MyCity.sign.
                MapScrollView.Find("MyCity/SignatureBtn/SignatureText").GetComponent<UILabel>().text = MapScrollView.Find("MyCity/SignatureBtn/NewSignatureInput/SignatureText").GetComponent<UILabel>().text;
                MapScrollView.Find("MyCity/SignatureBtn/SignatureText").gameObject.SetActive(true);
                GameManager.Instance.MyCity.sign = MapScrollView.Find("MyCity/SignatureBtn/SignatureText").GetComponent<UILabel>().text;
                // Still true only on the Return path, which then leaves for the main city.
                if (isFlagSignature)
                {
                    LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                }
                break;
            case CS_CMD.CS_REQ_CMD_ROB_POS_SET_REQ:
                XDebug.Log("xxxx" + GameManager.Instance.MyCity.citydeftime.Count + "---" + garrisonIndex);
                // Withdrawal succeeded: the harvest start time and hero list of the selected slot
                // are cleared before redrawing.
                GameManager.Instance.MyCity.citydeftime[garrisonIndex - 1].time = 0;
                GameManager.Instance.MyCity.citydefposinfo[garrisonIndex].heropos.Clear();
                RefreshMyGuardCity();
                break;
            // The target passed the check, so PvP is set up against the cached Plunder and the
            // team panel opens in plunder mode while this screen hides.
            case CS_CMD.CS_REQ_CMD_ROB_CHECK_RIVAL_SAFE_TIME_REQ:
                GameManager.Instance.MyCity.type = plunderIndex;
                BattleSystemHelper.Instance.InitPvpBattle(GameManager.Instance.PlunderDictionary[lootedUid]);  //进入Pvp战斗
                XDebug.Log("Uid:" + lootedUid + " type:" + GameManager.Instance.MyCity.type);
                GameObject teamView = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TeamPanel], UIRoot.list[0].transform);
                teamView.transform.localPosition = Vector3.zero;
                UIHeroPartyView mHeroPartyUiView = teamView.GetComponent<UIHeroPartyView>();
                mHeroPartyUiView.mainObject = GameObject.Find("PlunderManager");
                mHeroPartyUiView.InitAddPartyUIView(HeroPartyUIView.AddPartyPlunder, 0);
                gameObject.SetActive(false);
                break;
            case CS_CMD.CS_REQ_CMD_ROB_CITY_REWARD_REQ:
                MyCity myCity = GameManager.Instance.MyCity;
                PBplunderrewardProperty pBplunderreward = GameManager.Instance.LocalPBplunderrewardDictionary[cityType];
                MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/AwardIcon").gameObject.SetActive(false);
                int num = packet.body.robopreq.reward.num;
                // Restarts the harvest timer from now, so NowtimeTimer begins a new CD.
                myCity.citydeftime[cityType - 1].time = GameManager.Instance.NowTime;
                // Guard cities 1 to 3 add gold, diamonds and food, and city 4 grants an item. The
                // item id is the text before ':' in the config reward, so "1005:3" gives 1005.
                switch (cityType)
                {
                    case 1:
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Acquisition_gold);
                        LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CJ_sg_jin], MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon"));
                        GameManager.Instance.UserInfo.gold += num;
                        ChannelManager.Instance.profilerTool.GiveCoinBonus(num);
                        break;
                    case 2:
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Acquisition_gem);
                        LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CJ_sg_zuan], MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon"));
                        GameManager.Instance.UserInfo.diamond += num;
                        ChannelManager.Instance.profilerTool.GiveDiamonBonus(num, LanguageMgr.Get(R.Strings.txtCityDefendJL));
                        break;
                    case 3:
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Acquisition_food);
                        LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CJ_sg_mai], MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon"));
                        GameManager.Instance.UserInfo.food += num;
                        ChannelManager.Instance.profilerTool.GiveFoodBonus(num);
                        break;
                    case 4:
                        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Acquisition_potion);
                        int id = int.Parse(pBplunderreward.reward.Substring(0, pBplunderreward.reward.IndexOf(':')));
                        XDebug.Log("xxxx" + GameManager.Instance.ItemDictionary[id].num);
                        GameManager.Instance.InstantaItem(id, num);
                        ChannelManager.Instance.profilerTool.GiveItemBonus(id, num);
                        break;
                }
                // The reward amount floats up over the city through its alpha, position and scale
                // tweens, each reset to replay.
                MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon/Num").GetComponent<UILabel>().text = num.ToString();
                MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon/Num").GetComponent<TweenAlpha>().enabled = true;
                MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon/Num").GetComponent<TweenAlpha>().ResetToBeginning();
                MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon/Num").GetComponent<TweenPosition>().enabled = true;
                MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon/Num").GetComponent<TweenPosition>().ResetToBeginning();
                MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon/Num").GetComponent<TweenScale>().enabled = true;
                MapScrollView.Find("MyCity/MyGuardCity" + cityType + "/CityIcon/Num").GetComponent<TweenScale>().ResetToBeginning();
                RefreshMyGuardCity();
                break;
            // A refill arrived: lastPlunderTime restarts the countdown and robnum takes the server
            // value.
            case CS_CMD.CS_REQ_CMD_ROB_AUTO_ADD_NUM_REQ:
                GameManager.Instance.MyCity.lastPlunderTime = GameManager.Instance.NowTime;
                GameManager.Instance.MyCity.robnum = packet.body.actorList.baseInfo.robinfo.robnum;
                RefreshPlunderTotalCount();
                break;
        }
    }

    /// <summary>
    /// 生成城池列表
    /// </summary>
    /// <param name="PlunderList">PlunderList</param>
    public void MakeCityList(List<Plunder> PlunderList)
    {
        // Cached players are appended to the list passed in, so the caller's list is changed too.
        foreach (Plunder plunder in TempPlunderList)
        {
            PlunderList.Add(plunder);
        }
        // Old city objects are destroyed and PlunderDictionary is rebuilt only with players placed
        // on the map.
        DestroyGameObject();
        GameManager.Instance.PlunderDictionary.Clear();
        for (int index = 0; index < PlunderList.Count; index++)
        {
            Plunder plunder2 = PlunderList[index];
            // Uids below 1 and uids with no location in the current window are skipped.
            if (plunder2.uid < 1)
            {
                continue;
            }
            if (!PlunderLocaltionIndexList.ContainsKey(plunder2.uid))
            {
                continue;
            }
            GameObject city = NGUITools.AddChild(MapScrollView.gameObject, PlunderCity);
            city.transform.Find("Uid").GetComponent<UILabel>().text = plunder2.uid.ToString();
            UIEventListener.Get(city.transform.Find("PlunderBtn").gameObject).onClick = OnClickButton;
            // Uids from 1 to 99999 take their level, name and text from LocalPBRobotDictionary
            // instead of server fields, and a uid missing there is skipped before positioning.
            if (plunder2.uid > 0 && plunder2.uid < 100000)
            {
                if (!GameManager.Instance.LocalPBRobotDictionary.ContainsKey(plunder2.uid))
                {
                    continue;
                }
                PBRobotProperty pBRobot = GameManager.Instance.LocalPBRobotDictionary[plunder2.uid];
                city.transform.Find("Lv").GetComponent<UILabel>().text = pBRobot.Lv.ToString();
                city.transform.Find("UserName").GetComponent<UILabel>().text = pBRobot.name;
                city.transform.Find("SignatureText").GetComponent<UILabel>().text = pBRobot.Warning;
                if (plunder2.armyname == null || plunder2.armyname.Length == 0)
                {
                    city.transform.Find("ArmyGroup").GetComponent<UILabel>().text = "[未加入軍團]";
                }
                else
                {
                    city.transform.Find("ArmyGroup").GetComponent<UILabel>().text = string.Format("{0}", plunder2.armyname);
                }
                if (plunder2.safetime > 0)
                {
                    city.transform.Find("ShieldTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(plunder2.safetime, true);
                    city.transform.Find("ShieldTime").gameObject.SetActive(true);
                }
                else
                {
                    city.transform.Find("ShieldTime").gameObject.SetActive(false);
                }
                int cityStyle = CityStyle(pBRobot.Lv);
                city.transform.Find("PlunderGuardCity0/CityIcon").GetComponent<UISprite>().spriteName = "MainCity" + cityStyle;
                city.transform.Find("PlunderGuardCity0/Masking").GetComponent<UISprite>().spriteName = "MainCityRed" + cityStyle;
                // The loop runs only while the entry type is 0 or 1 and stops at the first other
                // type. Type 1 keeps a styled guard city, and any other type within the loop has
                // its node destroyed.
                for (int iii = 0; iii < plunder2.citydefposinfo.Count && (plunder2.citydefposinfo[iii].type == 1 || plunder2.citydefposinfo[iii].type == 0); iii++)
                {
                    UIEventListener.Get(city.transform.Find("PlunderGuardCity" + iii).gameObject).onClick = OnClickButton;
                    if (plunder2.citydefposinfo[iii].type > 0)
                    {
                        city.transform.Find("PlunderGuardCity" + iii + "/CityIcon").GetComponent<UISprite>().spriteName = "GuardCity" + cityStyle;
                        city.transform.Find("PlunderGuardCity" + iii + "/Masking").GetComponent<UISprite>().spriteName = "GuardCityRed" + cityStyle;
                    }
                    if (plunder2.citydefposinfo[iii].type != 1)
                    {
                        UnityEngine.Object.Destroy(city.transform.Find("PlunderGuardCity" + iii).gameObject);
                    }
                }
            }
            else
            {
                city.transform.Find("Lv").GetComponent<UILabel>().text = plunder2.lv.ToString();
                city.transform.Find("UserName").GetComponent<UILabel>().text = plunder2.name;
                city.transform.Find("SignatureText").GetComponent<UILabel>().text = plunder2.sign;
                if (plunder2.armyname == null || plunder2.armyname.Length == 0)
                {
                    city.transform.Find("ArmyGroup").GetComponent<UILabel>().text = "[未加入軍團]";
                }
                else
                {
                    city.transform.Find("ArmyGroup").GetComponent<UILabel>().text = string.Format("{0}", plunder2.armyname);
                }
                if (plunder2.safetime > 0)
                {
                    city.transform.Find("ShieldTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(plunder2.safetime, true);
                    city.transform.Find("ShieldTime").gameObject.SetActive(true);
                }
                else
                {
                    city.transform.Find("ShieldTime").gameObject.SetActive(false);
                }
                int cityStyle = CityStyle(plunder2.lv);
                city.transform.Find("PlunderGuardCity0/CityIcon").GetComponent<UISprite>().spriteName = "MainCity" + cityStyle;
                city.transform.Find("PlunderGuardCity0/Masking").GetComponent<UISprite>().spriteName = "MainCityRed" + cityStyle;
                // For real players, types 1 to 4 get guard city sprites, and a guard city with no
                // heroes has its node destroyed. That node is named by the type, not by the loop
                // index.
                for (int index4 = 0; index4 < plunder2.citydefposinfo.Count; index4++)
                {
                    UIEventListener.Get(city.transform.Find("PlunderGuardCity" + index4).gameObject).onClick = OnClickButton;
                    if (plunder2.citydefposinfo[index4].type > 0 && plunder2.citydefposinfo[index4].type < 5)
                    {
                        if (plunder2.citydefposinfo[index4].type > 0)
                        {
                            city.transform.Find("PlunderGuardCity" + index4 + "/CityIcon").GetComponent<UISprite>().spriteName = "GuardCity" + cityStyle;
                            city.transform.Find("PlunderGuardCity" + index4 + "/Masking").GetComponent<UISprite>().spriteName = "GuardCityRed" + cityStyle;
                        }
                        if (plunder2.citydefposinfo[index4].heropos.Count == 0)
                        {
                            UnityEngine.Object.Destroy(city.transform.Find("PlunderGuardCity" + plunder2.citydefposinfo[index4].type).gameObject);
                        }
                    }
                }
            }

            MapScrollView = transform.Find("FramePanel/MapScrollView");
            // The map position comes from the location config through PlunderLocaltionIndexList
            // and is stored on the Plunder.
            PBplunderProperty pBplunder = GameManager.Instance.LocalPBPlunderDictionary[PlunderLocaltionIndexList[plunder2.uid]];
            city.transform.localPosition = new Vector3(pBplunder.X, pBplunder.Y, 0);
            plunder2.position = new Vector2(pBplunder.X, pBplunder.Y);
            // Dictionary.Add throws if the same uid is placed twice in one rebuild.
            GameManager.Instance.PlunderDictionary.Add(plunder2.uid, plunder2);
            goList.Add(city);
        }
    }

    /// <summary>
    /// 守卫城样式对应
    /// </summary>
    /// <param name="userLv">玩家等级</param>
    /// <returns>城池样式</returns>
    int CityStyle(int userLv)
    {
        // Scans LeadList from the end for the first entry with an ID from 201 to 205 whose LV the
        // level reaches, and returns that entry's key, or 0 if none match. For example, if those
        // IDs need levels 1, 10, 20, 30 and 40 in list order, level 25 returns the key of ID 203.
        int style = 0;
        List<PBLeadProperty> cityDefList = GameManager.Instance.LocalPBLead.LeadList;
        for (int i = cityDefList.Count - 1; i >= 0; i--)
        {
            if (cityDefList[i].ID > 200 && cityDefList[i].ID <= 205 && userLv >= cityDefList[i].LV)
            {
                style = GameManager.Instance.LocalPBLeadProperty[cityDefList[i].ID].key;
                break;
            }
        }
        return style;
    }

    private void DestroyGameObject()
    {
        // Each city object is destroyed and the list is emptied, ready for the next MakeCityList.
        foreach (UnityEngine.GameObject city in goList)
        {
            UnityEngine.Object.Destroy(city);
        }
        goList.Clear();
    }

    void OnDestroy()
    {
        // Stops every repeating timer, drops references to collections and objects, and asks Unity
        // to unload assets that are no longer referenced.
        CancelInvoke();
        PlunderCity = null;
        PlunderBtnFlag = null;
        uidList = null;
        PlunderLocaltionIndexList = null;
        AllPlunderList = null;
        TempPlunderList = null;
        plunderList = null;
        HeroInfoManarge = null;
        MapScrollView = null;
        goList = null;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Hides the transition overlay that OnEnable shows and animates.
    /// </summary>
    public void TweenTransitionLoadingFinishing()
    {
        transform.Find("FramePanel/TransitionLoading").gameObject.SetActive(false);
    }
}
