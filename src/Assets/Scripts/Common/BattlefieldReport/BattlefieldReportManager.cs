/*
 * Runs a report screen: lists battle reports as rows and leads into revenge attacks and replays.
 * Start builds the defence list from reports cached on GameManager.Instance.MyCity, and the tabs
 * rebuild from those same caches. Every button funnels into OnClickButton, which dispatches on the
 * button's name; several branches only send a request, and the matching reply arrives in
 * onMessageSuccessCallback keyed by command. The fields plunderIndex, lootedUid and videoid carry
 * a choice from the click to its reply. The revenge card must be built by MakeCityList, which
 * fills PlunderDictionary, before the safe-time reply can look up lootedUid there.
 */
using GameData;
using System;
using warprotocol;
using XTool;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Common.Audio;

using packet = warprotocol.SCPackage;

/// <summary>
/// 戰報介面操作
/// </summary>
public class BattlefieldReportManager : GameBehaviour {
    /// <summary>
    /// Prefab for the target card; MakeCityList instantiates one copy of it under PlunderRevenge.
    /// </summary>
    public GameObject PlunderCity;//搶奪佈局

    /// <summary>
    /// Report list container, hidden when a revenge attack starts.
    /// </summary>
    public GameObject BattlefieldReports;
    /// <summary>
    /// Parent of every report row; its UIScrollView is enabled only when the list has 4 or more
    /// rows.
    /// </summary>
    public GameObject ScrollView;
    /// <summary>
    /// Container shown for revenge; MakeCityList destroys its old "PlunderCity" child before adding
    /// a new one, so it holds at most one card after each rebuild.
    /// </summary>
    public GameObject PlunderRevenge;

    /// <summary>
    /// 戰報列表預設化
    /// </summary>
    public GameObject BattlefieldReportItem;
    /// <summary>
    /// Row prefab for stronghold reports, used by MakeStrongholdBattlefieldReportList instead of
    /// BattlefieldReportItem.
    /// </summary>
    public GameObject StrongholdBattlefieldReportItem;

    private Transform tran;

    private PBItemProperty PBItemProperty;

    public static int FromSystem;  //從哪個系統跳轉過來

    /// <summary>
    /// Every row created by either list builder is added here so DestroyGameObject can remove them
    /// all before the next rebuild; ClearAll sets it to null.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>();



    /// <summary>
    /// 加載物件載入
    /// </summary>
    void Start() {
        // With no argument isbattle is false, so the screen opens on the defence reports
        // (MyCity.defreport).
        MakeBattlefieldReportList();
        // The pay button is shown only when PayBtnOnOff equals exactly 1; any other value hides
        // it.
        if (GameManager.Instance.PayBtnOnOff == 1) {
            transform.Find("FramePanel/Top/Gems/PayBtn").gameObject.SetActive(true);
        }
        else {
            transform.Find("FramePanel/Top/Gems/PayBtn").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Unity calls OnEnable before Start and again on each reactivation; PlunderList is null until
    /// the first player-list reply, so the first call returns at once, while later calls rebuild
    /// the revenge card from the last reply (for example after the panel is hidden at battle
    /// launch).
    /// </summary>
    private void OnEnable() {
        MakeCityList(PlunderList);
    }
    /// <summary>
    /// Currency labels are re-read from UserInfo every frame, so they follow changes made by other
    /// screens without any event.
    /// </summary>
    void Update() {
        transform.Find("FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = (GameManager.Instance.UserInfo.gold).ToString();
        transform.Find("FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = (GameManager.Instance.UserInfo.diamond).ToString();
        transform.Find("FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = (GameManager.Instance.UserInfo.food).ToString();
    }

    /// <param name="go">點擊的按鈕物件</param>
    public void OnClickButton(GameObject go) {
        // These three names are excluded because CloseBtn and ReturnBtn play their own sounds in
        // the switch below, and ReduceNum gets none.
        if (go.name != "ReturnBtn" &&
            go.name != "CloseBtn" &&
            go.name != "ReduceNum" ) {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }

        //分頁
        if (go.transform.parent.name == "RightTab") {
            go.transform.parent.Find("DefendBtn/Label").GetComponent<UILabel>().color = new Color(251, 203, 146, 255) / 255;
            go.transform.parent.Find("DefendBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("AttackBtn/Label").GetComponent<UILabel>().color = new Color(251, 203, 146, 255) / 255;
            go.transform.parent.Find("AttackBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("StrongholdBtn/Label").GetComponent<UILabel>().color = new Color(251, 203, 146, 255) / 255;
            go.transform.parent.Find("StrongholdBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.Find("Label").GetComponent<UILabel>().color = new Color(251, 217, 115, 255) / 255;
            go.transform.Find("Background").GetComponent<UISprite>().spriteName = "TabYes";
        }

        XDebug.Log("xxxx" + go.name);
        // PlusBtn is identified by its parent's name: Coins sets buyType 1, Foods sets 6, and the
        // confirm handler is left empty. The return runs for every PlusBtn, so the switch on
        // go.name below is never reached for it, even under another parent.
        if (go.name == "PlusBtn") {
            switch (go.transform.parent.name) {
                case "Coins":
                    DiamondConvertUIScene.buyType = 1;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert").
                       _confirmHandler = delegate () {
                       };
                    break;
                case "Foods":
                    DiamondConvertUIScene.buyType = 6;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert").
                       _confirmHandler = delegate () {
                       };
                    break;
            }

            return;
        }

        switch (go.name) {
            case "PayBtn":
                // The recharge panel is placed under the first UIRoot and given a freshly loaded
                // main city prefab as its return panel, after which this panel destroys itself.
                var buyPanel = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
                GameObject rechargeRet = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
                buyPanel.SetReturnPanel(rechargeRet);
                Destroy(gameObject);
                break;
            case "PlunderBtn":
                // Records the plunder scene as the target, then loads the "Loading" scene, which
                // replaces the current one.
                SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.Plunder;
                Application.LoadLevel("Loading");
                break;
            case "RevengeBtn"://復仇
                // Revenge hides the top bar, background and report list, then asks the server
                // about one player: the rival uid stored in the row's "UId" label by
                // MakeBattlefieldReportList. int.Parse throws if that label is not a number. The
                // reply builds the card in the ROB_PLAYER_LIST case.
                transform.Find("FramePanel/Top").gameObject.SetActive(false);
                transform.Find("BGPanel/BackBround").gameObject.SetActive(false);
                BattlefieldReports.SetActive(false);
                List<int> Uids = new List<int>();
                Uids.Add(int.Parse(go.transform.parent.parent.Find("UId").GetComponent<UILabel>().text));

                LoadNetWork(false, false);
                GameManager.Instance.NetworkManager.SendPlunderListReq(Uids);
                PlunderRevenge.SetActive(true);
                transform.Find("BGPanel/RevengeBg").gameObject.SetActive(true);
                break;

            // Each of the five slot buttons stores its digit in plunderIndex before toggling its
            // mask; the value stays until another slot is clicked and is sent as citytype when the
            // attack button is pressed.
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
            case "PlunderRevengeBtn":
                // Once robnum reaches PlunderTotalCount no attack request is sent and a prompt is
                // shown instead.
                if (GameManager.Instance.MyCity.robnum >= GameManager.Instance.PlunderTotalCount) {
                    var messageBox1 = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], UIRoot.list[0].transform).GetComponent<PromptBox>();
                    messageBox1.Set("今日掠奪次數已用完!", MessageBoxType.sure, 40, true);
                    return;
                }
                else {
                    // Slot 0 can be attacked only when slots 1–4 are all inactive; MakeCityList
                    // deactivates slots of type 1–4 that have no heroes, so any slot still showing
                    // blocks the attack with a prompt.
                    if (plunderIndex == 0) {
                        if (go.transform.parent.Find("PlunderGuardCity1").gameObject.activeSelf || go.transform.parent.Find("PlunderGuardCity2").gameObject.activeSelf|| go.transform.parent.Find("PlunderGuardCity3").gameObject.activeSelf || go.transform.parent.Find("PlunderGuardCity4").gameObject.activeSelf) {
                            var messageBox1 = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], UIRoot.list[0].transform).GetComponent<PromptBox>();
                            messageBox1.Set("請先攻打城防建築!", MessageBoxType.sure, 40, true);
                            return;
                        }
                    }
                }
       



                // The target uid comes from the card's "Uid" label set by MakeCityList and is kept
                // in lootedUid, because the safe-time reply needs it to fetch the cached Plunder
                // from PlunderDictionary.
                lootedUid = int.Parse(go.transform.parent.Find("Uid").GetComponent<UILabel>().text);
                CSRobCombat combat = new CSRobCombat();
                combat.combattype = 0;
                combat.rivaluid = lootedUid;
                combat.citytype = plunderIndex;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendStartPlunderDetectionReq(combat);
                break;

            case "DefendBtn"://防守戰報
                // Defence and attack tabs rebuild from the cached MyCity report lists and send no
                // request.
                MakeBattlefieldReportList(false);
                break;
            case "AttackBtn"://進攻戰報
                MakeBattlefieldReportList(true);
                break;
            case "StrongholdBtn"://要塞戰戰報
                // The stronghold tab sends a request; the rows are built when the
                // POINT_LOOK_REPORT_LIST reply arrives.
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendStrongholdBattlefieldReportsInfoReq();             
                break;
            case "ShareBtn"://戰報分享
                // Stronghold rows store their videoid in the "Id" label, so this shares that
                // report by its number.
                GameManager.Instance.NetworkManager.SendBattleReportShare(int.Parse(go.transform.parent.parent.Find("Id").GetComponent<UILabel>().text));
                break;
            case "PlaybackBtn"://戰報複盤
                // videoid is kept only so the reply handler can log which recording was requested.
                videoid = int.Parse(go.transform.parent.parent.Find("Id").GetComponent<UILabel>().text);
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendStrongholdBattlefieldReportsPlaybackReq(videoid);
                break;
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                // Close hides the button's direct parent rather than this panel.
                go.transform.parent.gameObject.SetActive(false);
                break;
            case "ReturnBtn":
               
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
                // Playback target is reset to Chat on return, undoing the Stronghold value set by
                // ShowStrongholdbattlePanel.
                GameManager.Instance.PlaybackJumpSystem = PlaybackJumpSystem.Chat;
                // When opened from the stronghold screen the panel simply destroys itself;
                // otherwise the main city prefab is loaded through LoadPrefab with this object
                // passed along.
                if (OpenUIPrefabName == RESOURCES_LOAD_PREFABS.StrongholdManager) {
                    Destroy(gameObject);
                }
                else {
                     LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                }
                break;
        }
    }
    /// <summary>
    /// 城市選擇
    /// </summary>
    /// <param name="go"></param>
    private void PlunderGuardCity(GameObject go) {
        // Clicking a slot flips its own "Masking" and shows or hides the attack button to match;
        // only the clicked slot's mask changes. The button is placed 100 units right of the slot
        // at the same height, e.g. a slot at (-200, 50, 0) puts it at (-100, 50, 0).
        go.transform.Find("Masking").gameObject.SetActive(!go.transform.Find("Masking").gameObject.activeSelf);
        go.transform.parent.Find("PlunderRevengeBtn").gameObject.SetActive(go.transform.Find("Masking").gameObject.activeSelf);
        go.transform.parent.Find("PlunderRevengeBtn").localPosition = new Vector3(go.transform.localPosition.x + 100, go.transform.localPosition.y, go.transform.localPosition.z);
    }
    /// <summary>
    /// 減少數量
    /// </summary>
    private void ReduceNum() {
        // Lowers the count by one and clamps it at 1, then sets the price label to SellPrice times
        // the count; e.g. 3 becomes 2 with price 2 × SellPrice, while 1 drops to 0 and is reset to
        // 1.
        tran.Find("Content/NumLabel").GetComponent<UILabel>().text = (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) - 1).ToString();
        if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) < 1) {
            tran.Find("Content/NumLabel").GetComponent<UILabel>().text = "1";
        }
        tran.Find("Content/GetCoinText").GetComponent<UILabel>().text = (PBItemProperty.SellPrice * int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
    }


    /// <summary>
    /// Replies are matched by head.cmd; commands not listed here are ignored by this panel.
    /// </summary>
    protected override void onMessageSuccessCallback(packet packet) {
        XDebug.Log("xxxx成功接受消息处理" + packet.head.cmd);
        switch (packet.head.cmd) {
            case CS_CMD.CS_REQ_CMD_ROB_PLAYER_LIST_REQ:
                // Each server entry is copied into a new Plunder and PlunderList is replaced, so
                // OnEnable later rebuilds from this reply; armyname and position are not copied
                // here. If the body or list is null, the old PlunderList and card are kept.
                if (packet.body.robopreq != null && packet.body.robopreq.playerlist != null) {
                    List<SCRobPlayerListInfo> PlunderListtemp = packet.body.robopreq.playerlist;
                    PlunderList = new List<Plunder>();
                    for (int i = 0; i < PlunderListtemp.Count; i++) {
                        Plunder plunder = new Plunder();
                        plunder.uid = PlunderListtemp[i].uid;
                        plunder.lv = PlunderListtemp[i].lv;
                        plunder.name = PlunderListtemp[i].name;                    
                        plunder.sign = PlunderListtemp[i].sign;
                        plunder.safetime = PlunderListtemp[i].safetime;
                        plunder.citydefposinfo = PlunderListtemp[i].citydefposinfo;
                        plunder.citydefinfo = PlunderListtemp[i].citydefinfo;
                        PlunderList.Add(plunder);
                    }
                    MakeCityList(PlunderList);
                }
                break;
            case CS_CMD.CS_REQ_CMD_POINT_LOOK_REPORT_LIST_REQ:
                // Stronghold rows are built first; then the parent's StrongholdManager component
                // is assigned to both _gameBehaviour and _gameBehaviour_queue through one chained
                // assignment. GetComponent yields null if the parent lacks that component.
                List<OnePointReport> onereports = packet.body.pointrsq.report.onereport;
                MakeStrongholdBattlefieldReportList(onereports);
                GameManager.Instance.NetworkHandle._gameBehaviour_queue = GameManager.Instance.NetworkHandle._gameBehaviour = transform.parent.GetComponent<StrongholdManager>();
                break;
            case CS_CMD.CS_REQ_CMD_POINT_LOOK_COMBAT_REQ:
                // The replay is started with the current PlaybackJumpSystem, which is Stronghold
                // when the panel was opened from the stronghold screen and Chat after ReturnBtn.
                SCPointLookCombat combat = packet.body.pointrsq.lookcombat;
                Debug.LogError(combat.result+"返回查看战斗录像"+ videoid +","+ GameManager.Instance.PlaybackJumpSystem);
                BattleSystemHelper.Instance.InitReportRecordBattle(combat, GameManager.Instance.PlaybackJumpSystem);
                break;
            case CS_CMD.CS_REQ_CMD_ROB_CHECK_RIVAL_SAFE_TIME_REQ:
                // Arrives after the attack button's request. The chosen slot index is stored on
                // MyCity.type and the battle is built from PlunderDictionary[lootedUid], which
                // throws KeyNotFoundException unless MakeCityList cached that uid. GameObject.Find
                // only sees active objects, so the team panel must be linked before this panel is
                // deactivated on the last line.
                GameManager.Instance.MyCity.type = plunderIndex;
                BattleSystemHelper.Instance.InitPvpBattle(GameManager.Instance.PlunderDictionary[lootedUid]);
                var teamPanel = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TeamPanel], UIRoot.list[0].transform);
                teamPanel.transform.localPosition = Vector3.zero;
                var team = teamPanel.GetComponent<UIHeroPartyView>();
                team.mainObject = GameObject.Find("BattlefieldReportManager");
                team.InitAddPartyUIView(HeroPartyUIView.AddPartyPlunder);
                gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Remaining shield seconds for the card; set by MakeCityList and counted down once per second
    /// by SafeTimeTimer.
    /// </summary>
    int safetime;
    /// <summary>
    /// Started with InvokeRepeating and stopped only by CancelInvoke in OnDestroy, so it keeps
    /// ticking after zero but only hides the label once. Example: safetime 3 shows 2, then 1, then
    /// at 0 the label is hidden; the first tick has no delay, so the count drops almost at once.
    /// </summary>
    private void SafeTimeTimer() {
        safetime--;
        if (safetime > 0) {
            transform.Find("FramePanel/PlunderRevenge/PlunderCity/ShieldTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(safetime, true);
        }
        else if (transform.Find("FramePanel/PlunderRevenge/PlunderCity/ShieldTime").gameObject.activeSelf) {
            transform.Find("FramePanel/PlunderRevenge/PlunderCity/ShieldTime").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Last player list received from the server; null until the first ROB_PLAYER_LIST reply.
    /// </summary>
    List<Plunder> PlunderList;

    /// <summary>
    /// Only the first entry is shown; an empty or null list leaves the current card and
    /// PlunderDictionary untouched.
    /// </summary>
    public void MakeCityList(List<Plunder> PlunderList) {
        if (PlunderList == null || PlunderList.Count == 0) {
            return;
        }
        var plunder = PlunderList[0];
        if (PlunderRevenge.transform.Find("PlunderCity") != null) {
            Destroy(PlunderRevenge.transform.Find("PlunderCity").gameObject);
        }
        // The dictionary is cleared so it holds only the target added at the end of this method,
        // the one the safe-time reply looks up.
        GameManager.Instance.PlunderDictionary.Clear();
        //創建小物件加入列表
        GameObject plunderCity = NGUITools.AddChild(PlunderRevenge, PlunderCity);
        plunderCity.name = "PlunderCity";
        plunderCity.transform.Find("Uid").GetComponent<UILabel>().text = plunder.uid.ToString();
        plunderCity.transform.Find("Lv").GetComponent<UILabel>().text = plunder.lv.ToString();
        plunderCity.transform.Find("UserName").GetComponent<UILabel>().text = plunder.name;
        plunderCity.transform.Find("SignatureText").GetComponent<UILabel>().text = plunder.sign;
        // Renaming the button routes its clicks to the PlunderRevengeBtn case in OnClickButton
        // instead of the scene-changing PlunderBtn case.
        plunderCity.transform.Find("PlunderBtn").name = "PlunderRevengeBtn";
        if (plunder.armyname == null || plunder.armyname.Length == 0) {
            plunderCity.transform.Find("ArmyGroup").GetComponent<UILabel>().text = "[未加入軍團]";
        }
        else {
            plunderCity.transform.Find("ArmyGroup").GetComponent<UILabel>().text = string.Format("{0}", plunder.armyname);
        }
      
        // The IsInvoking check keeps a rebuild from stacking a second repeating timer; the rebuild
        // still resets safetime, so the running timer counts down from the new value.
        if (plunder.safetime > 0) {
            plunderCity.transform.Find("ShieldTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(plunder.safetime, true);
            plunderCity.transform.Find("ShieldTime").gameObject.SetActive(true);
            safetime = plunder.safetime;
            if (!IsInvoking("SafeTimeTimer")) { InvokeRepeating("SafeTimeTimer", 0, 1.0f); }
        }
        else {
            plunderCity.transform.Find("ShieldTime").gameObject.SetActive(false);
        }
        UIEventListener.Get(plunderCity.transform.Find("PlunderRevengeBtn").gameObject).onClick = OnClickButton;




        // Slot i of the card is the child "PlunderGuardCity" + i, so more defence positions than
        // the prefab has slots makes Find return null and throw. Slots of type 1–4 are hidden when
        // they hold no heroes and shown otherwise; other types keep the prefab's state.
        // OnClickButton handles indices 0–4.
        for (int i = 0; i < plunder.citydefposinfo.Count; i++) {
            plunderCity.transform.Find("PlunderGuardCity" + i).Find("CityIcon").GetComponent<UISprite>().color = new Color(114 / 255f, 106 / 255f, 212 / 255f);
            UIEventListener.Get(plunderCity.transform.Find("PlunderGuardCity" + i).gameObject).onClick = OnClickButton;
            if (plunder.citydefposinfo[i].type > 0 && plunder.citydefposinfo[i].type < 5) {
                if (plunder.citydefposinfo[i].heropos.Count == 0) {
                    plunderCity.transform.Find("PlunderGuardCity" + i).gameObject.SetActive(false);
                }
                else {
                    plunderCity.transform.Find("PlunderGuardCity" + i).gameObject.SetActive(true);
                }
            }
        }
        // Position is reset to (0, 0) before the target is cached under its uid.
        plunder.position = new Vector2(0, 0);
        GameManager.Instance.PlunderDictionary.Add(plunder.uid, plunder);


    }
    /// <summary>
    /// Slot chosen on the card (0–4), sent as citytype and stored on MyCity.type when the battle
    /// starts.
    /// </summary>
    private int plunderIndex;
    private int videoid;
    private int lootedUid;
    /// <summary>
    /// 銷毀物件
    /// </summary>
    private void DestroyGameObject() {
        //銷毀之前產生的部件
        foreach (var go in goList) {
            Destroy(go);
        }
        goList.Clear();
    }
    /// <summary>
    /// 生成要塞戰報列表
    /// </summary>
    public void MakeStrongholdBattlefieldReportList(List<OnePointReport> onereportList) {
        // Rows start at y = 170 and step down by 150, so four reports sit at 170, 20, -130 and
        // -280, all at x = -690.
        DestroyGameObject();
        int y = 170;
        foreach (OnePointReport single in onereportList) {
            GameObject battlefieldReportItem = NGUITools.AddChild(ScrollView, StrongholdBattlefieldReportItem);
            battlefieldReportItem.transform.Find("Id").GetComponent<UILabel>().text = single.videoid.ToString();
            UIEventListener.Get(battlefieldReportItem.transform.Find("Right/ShareBtn").gameObject).onClick = OnClickButton;
            UIEventListener.Get(battlefieldReportItem.transform.Find("Right/PlaybackBtn").gameObject).onClick = OnClickButton;
            // When the user attacked, the left side shows the user's name, icon and the attacker's
            // army and level, and the right shows the defender. Otherwise the left takes the
            // defender's name, army and level with the user's own icon, and the right shows the
            // attacker. The result sprites invert: with result 0 the attacker side gets 200573 and
            // the other side 200574.
            if (single.attinfo.uid == GameManager.Instance.UserInfo.uid) {
                battlefieldReportItem.transform.Find("Left/PlayerName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
                battlefieldReportItem.transform.Find("Left/ArmyNameText").GetComponent<UILabel>().text = single.attinfo.armyname;
                battlefieldReportItem.transform.Find("Left/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", single.attinfo.lv);
                battlefieldReportItem.transform.Find("Left/UserHead").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
                battlefieldReportItem.transform.Find("Left/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200573 + single.result).ToString();
                battlefieldReportItem.transform.Find("Right/PlayerName").GetComponent<UILabel>().text = single.definfo.name;
                battlefieldReportItem.transform.Find("Right/ArmyNameText").GetComponent<UILabel>().text = single.definfo.armyname;
                battlefieldReportItem.transform.Find("Right/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", single.definfo.lv);
                battlefieldReportItem.transform.Find("Right/UserHead").GetComponent<UISprite>().spriteName = single.definfo.res.ToString();
                battlefieldReportItem.transform.Find("Right/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200573 + (single.result == 0 ? 1 : 0)).ToString();
            }
            else {
                battlefieldReportItem.transform.Find("Left/PlayerName").GetComponent<UILabel>().text = single.definfo.name;
                battlefieldReportItem.transform.Find("Left/ArmyNameText").GetComponent<UILabel>().text = single.definfo.armyname;
                battlefieldReportItem.transform.Find("Left/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", single.definfo.lv);
                battlefieldReportItem.transform.Find("Left/UserHead").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
                battlefieldReportItem.transform.Find("Left/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200573 + (single.result == 0 ? 1 : 0)).ToString();
                battlefieldReportItem.transform.Find("Right/PlayerName").GetComponent<UILabel>().text = single.attinfo.name;
                battlefieldReportItem.transform.Find("Right/ArmyNameText").GetComponent<UILabel>().text = single.attinfo.armyname;
                battlefieldReportItem.transform.Find("Right/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", single.attinfo.lv);
                battlefieldReportItem.transform.Find("Right/UserHead").GetComponent<UISprite>().spriteName = single.attinfo.res.ToString();
                battlefieldReportItem.transform.Find("Right/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200573 + single.result).ToString();
            }


            battlefieldReportItem.transform.localPosition = new Vector3(-690f, y, 0);
            goList.Add(battlefieldReportItem);
            y -= 150;
        }
        // Fewer than 4 rows disables scrolling; the 150-unit spacing above sets the row height
        // this threshold is measured in.
        if (onereportList.Count < 4) {
            ScrollView.GetComponent<UIScrollView>().enabled = false;
        }
        else {
            ScrollView.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// 生成戰報列表
    /// </summary>
    public void MakeBattlefieldReportList(bool isbattle=false) {
        // true selects MyCity.attreport, false MyCity.defreport; either list must be non-null,
        // since Count is read before any check.
        DestroyGameObject();
        List<SCRobReport> robReport = null;
        if (isbattle == true) {
            robReport = GameManager.Instance.MyCity.attreport;
        }
        else {
            robReport = GameManager.Instance.MyCity.defreport;
        }
        XDebug.Log("xxxx" + robReport.Count + "战报列表" + isbattle);        
        // OrderByDescending with ToList makes a new list sorted newest first, so the cached MyCity
        // list keeps its own order.
        robReport = robReport.OrderByDescending(p => p.itime).ToList();
        int y = 170;
        foreach (var single in robReport) {
            GameObject battlefieldReportItem = NGUITools.AddChild(ScrollView, BattlefieldReportItem);
            battlefieldReportItem.transform.Find("UId").GetComponent<UILabel>().text = single.rivaluid.ToString();
            System.DateTime time = GameTool.Tool.GetTime(single.itime);
            // "hh" is the 12-hour clock and the pattern has no AM/PM part, so 15:05:00 prints as
            // 03:05:00.
            battlefieldReportItem.transform.Find("TiemLable").GetComponent<UILabel>().text = time.ToString("yyyy/MM/dd hh:mm:ss");
            battlefieldReportItem.transform.Find("CoinNumLable").GetComponent<UILabel>().text = single.money.ToString();
            battlefieldReportItem.transform.Find("FoodNumLable").GetComponent<UILabel>().text = single.foods.ToString();
            UIEventListener.Get(battlefieldReportItem.transform.Find("Right/PlunderBtn").gameObject).onClick = OnClickButton;
            if (isbattle == true) {
                battlefieldReportItem.transform.Find("Left").GetComponent<UISprite>().spriteName = "200592";
                battlefieldReportItem.transform.Find("Right").GetComponent<UISprite>().spriteName = "200591";
                battlefieldReportItem.transform.Find("Left/PlayerName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
                battlefieldReportItem.transform.Find("Left/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", single.myselflv);
                battlefieldReportItem.transform.Find("Left/UserHead").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
                // The user's side gets 200573 + result and the rival 200574 - result, so result 0
                // gives 200573 / 200574 and result 1 gives 200574 / 200573.
                battlefieldReportItem.transform.Find("Left/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200573 + single.result).ToString();
                // A rival uid from 1 to 99999 that is found in LocalPBRobotDictionary takes its
                // name, level and icon from that local data; any other uid uses the values carried
                // in the report.
                if (single.rivaluid < 100000 && single.rivaluid > 0 && GameManager.Instance.LocalPBRobotDictionary.ContainsKey(single.rivaluid)) {
                    var robotData = GameManager.Instance.LocalPBRobotDictionary[single.rivaluid];
                    battlefieldReportItem.transform.Find("Right/PlayerName").GetComponent<UILabel>().text = robotData.name;
                    battlefieldReportItem.transform.Find("Right/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", robotData.Lv);
                    battlefieldReportItem.transform.Find("Right/UserHead").GetComponent<UISprite>().spriteName = robotData.Icon.ToString();
                    battlefieldReportItem.transform.Find("Right/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200574 - single.result).ToString();
                }
                else {
                    battlefieldReportItem.transform.Find("Right/PlayerName").GetComponent<UILabel>().text = single.name;
                    battlefieldReportItem.transform.Find("Right/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", single.lv);
                    battlefieldReportItem.transform.Find("Right/UserHead").GetComponent<UISprite>().spriteName = single.rivalres.ToString();
                    battlefieldReportItem.transform.Find("Right/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200574 - single.result).ToString();
                }
                // Attack rows centre the plunder button and hide revenge; defence rows put plunder
                // at y 34 and revenge at y -30.
                battlefieldReportItem.transform.Find("Right/PlunderBtn").localPosition = new Vector3(202f, 0, 0);
                battlefieldReportItem.transform.Find("Right/RevengeBtn").gameObject.SetActive(false);
            }
            else {
                battlefieldReportItem.transform.Find("Left").GetComponent<UISprite>().spriteName = "200591";
                battlefieldReportItem.transform.Find("Right").GetComponent<UISprite>().spriteName = "200592";
                battlefieldReportItem.transform.Find("Left/PlayerName").GetComponent<UILabel>().text = single.name;
                battlefieldReportItem.transform.Find("Left/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", single.lv);
                battlefieldReportItem.transform.Find("Left/UserHead").GetComponent<UISprite>().spriteName = single.rivalres.ToString();
                battlefieldReportItem.transform.Find("Left/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200574 - single.result).ToString();
                battlefieldReportItem.transform.Find("Right/PlayerName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
                battlefieldReportItem.transform.Find("Right/Levle").GetComponent<UILabel>().text = string.Format("lv {0}", single.myselflv);
                battlefieldReportItem.transform.Find("Right/UserHead").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
                battlefieldReportItem.transform.Find("Right/UserHead/BattleResult").GetComponent<UISprite>().spriteName = (200573 + single.result).ToString();
                battlefieldReportItem.transform.Find("Right/PlunderBtn").localPosition = new Vector3(202f, 34f, 0);
                battlefieldReportItem.transform.Find("Right/RevengeBtn").gameObject.SetActive(true);
                // Only defence rows get a revenge listener, matching the button being shown only
                // there.
                UIEventListener.Get(battlefieldReportItem.transform.Find("Right/RevengeBtn").gameObject).onClick = OnClickButton;
                battlefieldReportItem.transform.Find("Right/RevengeBtn").localPosition = new Vector3(202f, -30, 0);
            }

            battlefieldReportItem.transform.localPosition = new Vector3(-690f, y, 0);
            goList.Add(battlefieldReportItem);
            y -= 150;
        }
        if (robReport.Count < 4) {
            ScrollView.GetComponent<UIScrollView>().enabled = false;
        }
        else {
            ScrollView.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Set only by ShowStrongholdbattlePanel; ReturnBtn compares it with StrongholdManager to
    /// choose between self-destruction and loading the main city.
    /// </summary>
    private RESOURCES_LOAD_PREFABS OpenUIPrefabName;
    /// <summary>
    /// Always sends the stronghold report request. From the stronghold screen it hides the currency
    /// bar, retitles the panel, destroys all three tabs and sets playback to Stronghold. Otherwise
    /// it dims Defend and highlights Stronghold without touching the Attack tab.
    /// </summary>
    public void ShowStrongholdbattlePanel( RESOURCES_LOAD_PREFABS OpenUIPrefabName=RESOURCES_LOAD_PREFABS.MainCityManarge) {
        this.OpenUIPrefabName= OpenUIPrefabName;
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendStrongholdBattlefieldReportsInfoReq();
        if (OpenUIPrefabName== RESOURCES_LOAD_PREFABS.StrongholdManager) {
            transform.Find("FramePanel/Top/Coins").gameObject.SetActive(false);
            transform.Find("FramePanel/Top/Gems").gameObject.SetActive(false);
            transform.Find("FramePanel/Top/Foods").gameObject.SetActive(false);
            transform.Find("FramePanel/BattlefieldReports/TiitelText").GetComponent<UILabel>().text = "據點戰報";
            Destroy(transform.Find("FramePanel/BattlefieldReports/RightTab/StrongholdBtn").gameObject);
            Destroy(transform.Find("FramePanel/BattlefieldReports/RightTab/DefendBtn").gameObject);
            Destroy(transform.Find("FramePanel/BattlefieldReports/RightTab/AttackBtn").gameObject);
            GameManager.Instance.PlaybackJumpSystem = PlaybackJumpSystem.Stronghold;
        }
        else {
            transform.Find("FramePanel/BattlefieldReports/RightTab/DefendBtn/Label").GetComponent<UILabel>().color = new Color(251, 203, 146, 255) / 255;
            transform.Find("FramePanel/BattlefieldReports/RightTab/DefendBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            transform.Find("FramePanel/BattlefieldReports/RightTab/StrongholdBtn/Label").GetComponent<UILabel>().color = new Color(251, 217, 115, 255) / 255;
            transform.Find("FramePanel/BattlefieldReports/RightTab/StrongholdBtn/Background").GetComponent<UISprite>().spriteName = "TabYes";
        }

    }

    /// <summary>
    /// 銷毀物件
    /// </summary>
    void OnDestroy() {
        // CancelInvoke stops the SafeTimeTimer repeat before the references it uses are cleared.
        CancelInvoke();
        ClearAll();
        // Unloading unused assets after clearing the references lets the prefabs these fields
        // pointed at be freed.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 清除缓冲数据
    /// </summary>
    void ClearAll() {
        // goList becomes null here, so DestroyGameObject must not run after this; in this class
        // ClearAll is only called from OnDestroy.
        PlunderCity = null;
        PlunderRevenge = null;
        StrongholdBattlefieldReportItem = null;
        tran = null;
        PBItemProperty = null;
        BattlefieldReports = null;
        ScrollView = null;
        BattlefieldReportItem = null;
        goList = null;
    }
}
