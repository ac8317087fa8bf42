/*
 * Runs the hero party (formation) screen. It takes the screen variant and an enemy uid before Init
 * and passes both to the model, then handles button clicks and drops on the screen. It compares
 * the model's selected heroes with the formation cached in GameManager, sends a save or
 * battle-start request, and reacts to the server's replies. A click records a ClickBtnEvent and
 * runs the change check. An unchanged formation goes straight to ExitView. A changed one is sent
 * to the server first, and ExitView runs only from the success reply. ExitView then either closes
 * the screen or sends a battle-start request, whose reply arrives back in
 * onMessageSuccessCallback.
 */
using Common;
using Common.Audio;
using GameTool;
using PVPSystem;
using System;
using System.Collections.Generic;
using Common.Audio;
using UnityEngine;
using warprotocol;
using XTool;

/// <summary>
/// Controller for the party screen; the view and model are injected through Init and released again
/// in OnDestroy.
/// </summary>
public class UIHeroPartyControl : GameBehaviour, IHeroPartyControl
{
    private UIHeroPartyView view;
    private IHeroPartyModel model;
    /// <summary>
    /// Holds the behaviour created by the most recent drop; it is kept only until OnDestroy.
    /// </summary>
    private IHeroItemBehavior heroItem;
    /// <summary>
    /// Selects which cached formation is compared, which request saves it and which ExitView branch
    /// applies.
    /// </summary>
    private HeroPartyUIView activeUIView;
    /// <summary>
    /// Forwarded to the model in Init and not read anywhere else in this class.
    /// </summary>
    private int enemyUid = 0;
    /// <summary>
    /// When not None, ExitView loads this prefab for the return-style events instead of closing the
    /// screen itself.
    /// </summary>
    private RESOURCES_LOAD_PREFABS OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None;

    /// <summary>
    /// Records which button path led to ExitView; the initial Null matches no case there, so
    /// ExitView then only resets CurHeroPos.
    /// </summary>
    private enum ClickBtnEvent
    {
        IsReturn = 0,
        IsBattle,
        IsDefined,
        IsPlunder,
        IsPVP,
        IsMainCity,
        IsUnionBoss,
        IsLocationCity,
        IsWorldBoss,
        Null
    }

    /// <summary>
    /// Result of comparing the saved formation with the model's current selection; NoBattleHero
    /// blocks leaving the screen.
    /// </summary>
    private enum HeroBattleEvent
    {
        NoChange = 0,
        IsChange,
        NoBattleHero,
    }

    private ClickBtnEvent clickBtnEvent = ClickBtnEvent.Null;

    void OnDestroy()
    {
        view = null;
        model = null;
        heroItem = null;
    }

    /// <summary>
    /// Must be called before Init, because Init copies these two values into the model.
    /// </summary>
    public void InitAddPartyUIView(HeroPartyUIView view, int uid = 0)
    {
        activeUIView = view;
        enemyUid = uid;
    }

    /// <summary>
    /// The model receives the view type and enemy uid before its own Init runs, so it can build its
    /// lists for the right screen variant.
    /// </summary>
    public void Init(UIHeroPartyView v, IHeroPartyModel m)
    {
        view = v;
        model = m;
        model.InitAddPartyUIView(activeUIView, enemyUid);
        model.Init();
    }

    public void SetReturnPanel(RESOURCES_LOAD_PREFABS OpenUIPrefabName)
    {
        this.OpenUIPrefabName = OpenUIPrefabName;
    }

    #region 拖拽落下事件 | Drop Event

    /// <summary>
    /// Handles only a drop that carries a dragged item while the cursor is not in AddBehavior mode;
    /// any other drop is ignored.
    /// </summary>
    public void OnDropEvent(GameObject go, GameObject draggedObject)
    {
     
        if (UIItemSlot.mDraggedItem != null && UIHeroCursor.instance.mUICursorBehavior != UIHeroCursor.UICursorBehaviorType.AddBehavior)
        {
            UIItemSlot.EnableOcclusionMask();
            UIHeroCursor.Set(this.transform);
            UIHeroCursor.instance.mUICursorBehavior = UIHeroCursor.UICursorBehaviorType.None;
            // The dragged item is handed to a HeroExitBehavior and executed before the static drag
            // slot is cleared, so Execute still has the item.
            heroItem = new HeroExitBehavior(UIItemSlot.mDraggedItem);
            heroItem.Execute();
            // Clearing the static drag state stops a later drop from acting on the same item
            // again.
            UIItemSlot.mDraggedItem = null;
            UIHeroCursor.Clear();
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }
    }

    #endregion

    #region 初始化Panel节点点击事件 | Panel on button click event

    protected override void SetBoxColliderActive(string _page, bool _isActive)
    {
        base.SetBoxColliderActive(_page, _isActive);
    }

    /// <summary>
    /// Dispatches on the clicked GameObject's name, so the names must match exactly; any other name
    /// does nothing.
    /// </summary>
    public void OnButtonCallback(GameObject go)
    {
        switch (go.name)
        {
            case "btnReturn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
                clickBtnEvent = ClickBtnEvent.IsReturn;
                ReturnBtnEventCallback();
                break;
            case "btnBattle":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                // Maps the active screen variant to the event ExitView will act on; every variant
                // not listed here, plunder included, becomes IsPlunder.
                if (activeUIView == HeroPartyUIView.AddPartyDefined)
                    clickBtnEvent = ClickBtnEvent.IsDefined;
                else if (activeUIView == HeroPartyUIView.AddPartyBattle)
                    clickBtnEvent = ClickBtnEvent.IsBattle;
                else if (activeUIView == HeroPartyUIView.AddPartyPvp)
                    clickBtnEvent = ClickBtnEvent.IsPVP;
                else if (activeUIView == HeroPartyUIView.AddMainCity)
                    clickBtnEvent = ClickBtnEvent.IsMainCity;
                else if (activeUIView == HeroPartyUIView.AddUnionBoss)
                    clickBtnEvent = ClickBtnEvent.IsUnionBoss;
                else if (activeUIView == HeroPartyUIView.AddLocationCity)
                    clickBtnEvent = ClickBtnEvent.IsLocationCity;
                else if (activeUIView == HeroPartyUIView.AddWorldBoss)
                    clickBtnEvent = ClickBtnEvent.IsWorldBoss;
                else
                    clickBtnEvent = ClickBtnEvent.IsPlunder;
                    
                // The battle button goes through the same change check as Return, so a changed
                // formation is saved before ExitView starts the battle.
                ReturnBtnEventCallback();
                break;
            case "btnOneKey":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                // World boss auto-fill uses the hot-point rule. Only a UnityException falls back
                // to the plain auto-fill; any other exception propagates.
                try
                {
                    if (activeUIView == HeroPartyUIView.AddWorldBoss)
                        model.InitOneKeyHeroByHotPoint();
                    else
                    {
                        model.InitOneKeyHero();
                    }
                    
                }
                catch (UnityException e)
                {
                    Debug.LogError(e.Message);
                    model.InitOneKeyHero();
                }
                break;
            // Opens the soldier panel. Nothing happens when the model has no heroes at all.
            case "btnChangeSolider":
                List<UIHeroPartyData> UIHeroPartyDatas = new List<UIHeroPartyData>();
                model.LoadAllHeroList(ref UIHeroPartyDatas);
                if (UIHeroPartyDatas.Count==0){
                    return;
                }
                List<UIHeroPartyData> addParty = new List<UIHeroPartyData>();
                model.LoadAddHeroList(ref addParty);
                // Snapshots the current selection into CurHeroPos, keyed by hero id, so the
                // soldier panel sees the unsaved formation.
                GameManager.Instance.CurHeroPos.Clear();
                for (int i = 0, size = addParty.Count; i < size; i++)
                {
                    SCHeroPos shp = new SCHeroPos();
                    shp.heroid = addParty[i].ID;
                    shp.pos = addParty[i].Position;
                    GameManager.Instance.CurHeroPos.Add(shp.heroid,shp);
                }
                // This view is only hidden, not destroyed; passing it as returnPanel lets the
                // soldier panel bring it back.
                view.gameObject.SetActive(false);
                HeroInfoManarge.heroid = 0;
                GameObject addHeroPanel = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge);
                HeroInfoManarge info = addHeroPanel.GetComponent<HeroInfoManarge>();
                info.returnPanel = view.gameObject;
                info.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
                break;
        }
    }

    /// <summary>
    /// With NoChange the screen exits at once. With IsChange it exits only after the save request
    /// succeeds, and with NoBattleHero it shows an error and stays open.
    /// </summary>
    private void ReturnBtnEventCallback()
    {
        switch (CheckChangeHero())
        {
            case HeroBattleEvent.NoChange:
                ExitView();
                break;
            case HeroBattleEvent.IsChange:
                // Attack-type screens save with RPT_ATK and PVP with RPT_DEF. Only AddPartyDefined
                // reaches the else, since CheckChangeHero returns IsChange for no other view.
                if (activeUIView == HeroPartyUIView.AddPartyBattle || activeUIView == HeroPartyUIView.AddMainCity || activeUIView == HeroPartyUIView.AddUnionBoss)
                    SendAddHeroInfoToServer((int)RobPosType.RPT_ATK);
                else if (activeUIView == HeroPartyUIView.AddPartyPvp)
                    SendAddHeroInfoToServer((int)RobPosType.RPT_DEF);
                else
                    SendAddDefinedHeroInfoToServer();
                break;
            case HeroBattleEvent.NoBattleHero:
                GameObject errorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
                errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(view.gameObject, ErrorType.warning, ERRNO.CE_POSITION_SET);
                break;
        }
    }

    /// <summary>
    /// Plunder, location city and world boss views always report NoChange, so their clicks go
    /// straight to ExitView without saving.
    /// </summary>
    private HeroBattleEvent CheckChangeHero()
    {
        switch (activeUIView)
        {
            case HeroPartyUIView.AddPartyBattle:
            case HeroPartyUIView.AddMainCity:
            case HeroPartyUIView.AddUnionBoss:
                return IsChangeBattleHero();
            case HeroPartyUIView.AddPartyDefined:
                return IsChangeDefinedHero();
            case HeroPartyUIView.AddPartyPvp:
                return IsChangePVPBattleHero();
            default:
                return HeroBattleEvent.NoChange;
        }
    }

    /// <summary>
    /// Compares the cached PVP formation with the selection. For example, saved {7: pos 2, 9: pos
    /// 4} against a selection of 7 at 2 and 9 at 5 has equal counts, 7 matches and 9 differs, so
    /// the result is IsChange.
    /// </summary>
    private HeroBattleEvent IsChangePVPBattleHero()
    {
        Dictionary<int, SCHeroPos> pvpDic = GameManager.Instance.PVPBaseData.HeroPos;
        List<UIHeroPartyData> heroPartyList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroPartyList);

        if (pvpDic.Count == 0 && heroPartyList.Count == 0)
            return HeroBattleEvent.NoChange;
        // Emptying a saved PVP formation is not allowed; it reports NoBattleHero instead of a
        // change.
        if (pvpDic.Count > 0 && heroPartyList.Count == 0)
            return HeroBattleEvent.NoBattleHero;
        // Once the counts are equal, the loop only has to find each selected id in the dictionary
        // and compare positions.
        if (pvpDic.Count != heroPartyList.Count)
            return HeroBattleEvent.IsChange;
        int length = heroPartyList.Count;
        for (int i = 0; i < length; i++)
        {
            if (pvpDic.ContainsKey(heroPartyList[i].ID))
            {
                if (pvpDic[heroPartyList[i].ID].pos != heroPartyList[i].Position)
                    return HeroBattleEvent.IsChange;
            }
            else
                return HeroBattleEvent.IsChange;
        }
        return HeroBattleEvent.NoChange;
    }

    /// <summary>
    /// Same comparison as the PVP check, against GameManager.HeroPos, which the battle, main city
    /// and union boss views share.
    /// </summary>
    private HeroBattleEvent IsChangeBattleHero()
    {
        Dictionary<int, SCHeroPos> battleDic = GameManager.Instance.HeroPos;
        List<UIHeroPartyData> heroPartyList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroPartyList);

        if (battleDic.Count == 0 && heroPartyList.Count == 0)
            return HeroBattleEvent.NoChange;
        if (battleDic.Count > 0 && heroPartyList.Count == 0)
            return HeroBattleEvent.NoBattleHero;
        if (battleDic.Count != heroPartyList.Count)
            return HeroBattleEvent.IsChange;
        int length = heroPartyList.Count;
        for (int i = 0; i < length; i++)
        {
            if (battleDic.ContainsKey(heroPartyList[i].ID))
            {
                if (battleDic[heroPartyList[i].ID].pos != heroPartyList[i].Position)
                    return HeroBattleEvent.IsChange;
            }
            else
                return HeroBattleEvent.IsChange;
        }
        return HeroBattleEvent.NoChange;
    }

    /// <summary>
    /// Compares the garrison of the current city type, found by indexing citydefposinfo with
    /// city.type, with the selection.
    /// </summary>
    private HeroBattleEvent IsChangeDefinedHero()
    {
        MyCity city = GameManager.Instance.MyCity;
        List<SCCityDefPosInfo> _cityPosInfo = city.citydefposinfo;
        List<UIHeroPartyData> _heroPartyList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref _heroPartyList);
        if (_cityPosInfo[city.type].heropos.Count == 0 && _heroPartyList.Count == 0)
        {
            return HeroBattleEvent.NoChange;
        }
        // Unlike the battle checks, emptying a saved garrison counts as a change, so a cleared
        // garrison is sent to the server.
        if (_cityPosInfo[city.type].heropos.Count > 0 && _heroPartyList.Count == 0)
        {
            return HeroBattleEvent.IsChange;
        }
        if (_cityPosInfo[city.type].heropos.Count != _heroPartyList.Count)
        {
            return HeroBattleEvent.IsChange;
        }
        int length = _heroPartyList.Count;
        for (int i = 0; i < length; i++)
        {
            // Find is a linear search over the saved garrison list for each selected hero.
            SCHeroPos posInfo = _cityPosInfo[city.type].heropos.Find(a => a.heroid == _heroPartyList[i].ID);
            if (posInfo != null)
            {
                if (posInfo.pos != _heroPartyList[i].Position)
                {
                    return HeroBattleEvent.IsChange;
                }
            }
            else
            {
                return HeroBattleEvent.IsChange;
            }
        }
        return HeroBattleEvent.NoChange;
    }

    /// <summary>
    /// Every path first resets CurHeroPos from the saved HeroPos, which drops any unsaved snapshot
    /// taken for the soldier panel.
    /// </summary>
    void ExitView()
    {
        XDebug.Log(clickBtnEvent.ToString(), true);
        GameManager.Instance.CurHeroPos.Clear();
        foreach (KeyValuePair<int, SCHeroPos> kvp in GameManager.Instance.HeroPos) 
        {
            GameManager.Instance.CurHeroPos.Add(kvp.Key, kvp.Value);
        }

        switch (clickBtnEvent)
        {
            // Return-style events close or leave the screen; battle-start events below keep it
            // open and send a request instead.
            case ClickBtnEvent.IsReturn:
            case ClickBtnEvent.IsDefined:
            case ClickBtnEvent.IsMainCity:
            case ClickBtnEvent.IsPVP:
                // A return panel set through SetReturnPanel takes priority and skips the destroy
                // below.
                if (OpenUIPrefabName != RESOURCES_LOAD_PREFABS.None)
                {
                    LoadPrefab(OpenUIPrefabName, view.gameObject);
                    return;
                }
                else if (activeUIView == HeroPartyUIView.AddUnionBoss)
                {
                    UIManager.Instance.SetVisible("Panel_ArmyMain", true);
                    UIManager.Instance.SetVisible("Panel_ArmyWelfare", true);
                }
                else if (activeUIView == HeroPartyUIView.AddPartyBattle)
                {
                    // When Panel_Battle is not registered in dicUpResource, the battle UI is
                    // entered with NoLoading.
                    RESOURCES_LOAD_PREFABS upper = RESOURCES_LOAD_PREFABS.NoLoading;
                    if (UIManager.Instance.dicUpResource.ContainsKey("Panel_Battle"))
                        upper = UIManager.Instance.dicUpResource["Panel_Battle"];
                    BattleUIScene.EnterBattle(PassUIScene.passId, upper, null);
                }

                if(view.mainObject!=null)
                    view.mainObject.SetActive(true);
                // The object is hidden first because Destroy only takes effect later in the frame.
                view.gameObject.SetActive(false);
                Destroy(view.gameObject);
                break;
            case ClickBtnEvent.IsBattle:
                // The profiler level is started only for PVE, named from the level id; FBData.id
                // 101 gives "level101".
                if (GameManager.Instance.battleSystemData.IsPVE)
                {
                    int levelId = GameManager.Instance.battleSystemData.FBData.id;
                    ChannelManager.Instance.profilerTool.StartLevel("level"+levelId);
                }
                model.InitFbBattleData();
                break;
            case ClickBtnEvent.IsPlunder:
                SendPvpStartMessage();
                break;
            case ClickBtnEvent.IsUnionBoss:
                SendUnionBossStartMessage();
                break;
            case ClickBtnEvent.IsLocationCity:
                SendCityPointStartMessage();
                break;
            case ClickBtnEvent.IsWorldBoss:
                SendWorldBossStartMessage();
                break;
        }
    }

    #region 发送世界boss开始信息

    /// <summary>
    /// World boss start is two-step: this request fetches boss info, and HandleWorldBossHpSuccess
    /// then sends the start-combat request.
    /// </summary>
    void SendWorldBossStartMessage()
    {
        List<UIHeroPartyData> addParty = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref addParty);

        if (addParty.Count == 0)
        {
            GameObject errorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
            errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(view.gameObject, ErrorType.warning, ERRNO.CE_POSITION_SET);
            return;
        }
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendWorldBossInfoReq();
    }

    /// <summary>
    /// Picks the boss to fight. If the hot-point boss id equals bigbossid, the big boss's hp is
    /// used. Any other id is replaced by smallbossid and its hp; for example, id 5 with big 3 and
    /// small 4 becomes 4.
    /// </summary>
    void HandleWorldBossHpSuccess(SCBossInfo bossInfo)
    {
        // This is the only place in this class that checks ChannelManager.Instance for null before
        // using the profiler.
        if (ChannelManager.Instance != null)
        {
            ChannelManager.Instance.profilerTool.StartLevel("WorldBoss");
        }
        UITodayHotPointData todayHotPointData = new UITodayHotPointData();
        model.LoadTodayHotPointData(ref todayHotPointData);
        int battle = 0;
        model.LoadAddHeroBattleCount(ref battle);
        todayHotPointData.BattleValue = battle;
        //基于世界boss的找到对应的世界boss和血量
        if (todayHotPointData.WorldBossID == bossInfo.bigbossid)
        {
            todayHotPointData.WorldBossID = bossInfo.bigbossid;
            todayHotPointData.EnemyHP = bossInfo.bighp;
            todayHotPointData.IsBigBoss = true;
        }
        else {
            todayHotPointData.WorldBossID = bossInfo.smallbossid;
            todayHotPointData.EnemyHP = bossInfo.smallhp;
            todayHotPointData.IsBigBoss = false;
        }
        XTool.XDebug.Log(string.Format("Union Hero Id:{0},HP:{1}", todayHotPointData.WorldBossID, todayHotPointData.EnemyHP), true);
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendWorldBossStartCombatReq(todayHotPointData.WorldBossID,battle);
    }

    #endregion

    #region 发送据点开始信息
    /// <summary>
    /// The food check runs before the hero check, so with too little food the diamond exchange
    /// opens even if no hero is placed. The cost is only deducted locally after the server accepts.
    /// </summary>
    void SendCityPointStartMessage()
    {
        uint cost = GameManager.Instance.LocalPBConstPara.ConstParaList[34].num;//据点扣除的食物数量
        XTool.XDebug.Log("self foods:" + GameManager.Instance.UserInfo.food + ",foods:" + cost,true);
        if (GameManager.Instance.UserInfo.food < cost)//资源不足是否要兑换
        {
            ExtraHelper.ToDiamondConvert((int)MarketType.MarketFood);
            return;
        }
        List<UIHeroPartyData> addParty = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref addParty);

        if (addParty.Count == 0)
        {
            GameObject errorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
            errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(view.gameObject, ErrorType.warning, ERRNO.CE_POSITION_SET);
            return;
        }
        //保存攻击方的英雄阵容
        GameManager.Instance.LocationAddHeroList = new List<UIHeroPartyData>(9);
        GameManager.Instance.LocationAddHeroList.AddRange(addParty);

        CSPointAddReq req = new CSPointAddReq();
        List<OneLeftHero> lefts = new List<OneLeftHero>(9);
        List<OnePos> onePos = new List<OnePos>(9);
        // Each selected hero adds one hp/soldier entry and one position entry, so both lists have
        // the same length and order.
        for (int i = 0; i < addParty.Count; i++)
        {
            OneLeftHero oneleftHp = new OneLeftHero();
            oneleftHp.heroid = addParty[i].ID;
            oneleftHp.hp = addParty[i].HP;

            oneleftHp.soldierid = addParty[i].SoldierId;
            oneleftHp.soldiernum = addParty[i].SoldierNum;
            lefts.Add(oneleftHp);
            
            OnePos pos = new OnePos();
            pos.heroid = addParty[i].ID;
            // The request uses zero-based positions, so a hero at Position 3 is sent as 2.
            pos.pos = addParty[i].Position - 1;
            onePos.Add(pos);
        }
        req.onelefthero.AddRange(lefts);
        req.onepos.AddRange(onePos);
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendStrongholdStartFormationReq(req);
    }

    #endregion

    #region 发送军团boss开始信息

    /// <summary>
    /// Needs at least one placed hero. The reply is handled by HandleUnionBossBattleSuccessMessage
    /// with the boss id and hp.
    /// </summary>
    void SendUnionBossStartMessage()
    {
        List<UIHeroPartyData> addParty = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref addParty);

        if (addParty.Count == 0)
        {
            GameObject errorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
            errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(view.gameObject, ErrorType.warning, ERRNO.CE_POSITION_SET);
            return;
        }
        ChannelManager.Instance.profilerTool.StartLevel("GuildBoss");
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendUnionBossBattleStartReq();
    }

    /// <summary>
    /// Deducts the same constant food cost as the check in SendCityPointStartMessage, then sets the
    /// target scene and loads the Loading scene.
    /// </summary>
    void HandleCityPointSuccessMessage()
    {
        uint cost = GameManager.Instance.LocalPBConstPara.ConstParaList[34].num;
        // The uint cost is cast to int before subtracting from the food count.
        GameManager.Instance.UserInfo.food -= (int)cost;
        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.StrongholdBattleScene;

        Application.LoadLevel ("Loading");
    }
    #endregion

    #region PVP Methods

    /// <summary>
    /// Plunder start is gated in order: a placed hero, fewer than 5 plunders so far, then a
    /// confirmation if the player's safe time has not run out.
    /// </summary>
    void SendPvpStartMessage()
    {
        List<UIHeroPartyData> addParty = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref addParty);

        if (addParty.Count == 0)
        {
            GameObject errorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
            errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(view.gameObject, ErrorType.warning, ERRNO.CE_POSITION_SET);
            return;
        }

        if (GameManager.Instance.MyCity.robnum >= 5)
        {
            GameObject errorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
            errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(view.gameObject, ErrorType.warning, ERRNO.CE_NOT_ENOUGH_ATTACKTIME);
            return;
        }

        // Remaining safe time in the same units as NowTime; with safeTime 1000 and NowTime 940 it
        // is 60, so the warning dialog is shown.
        int safeTime = GameManager.Instance.UserInfo.safeTime - GameManager.Instance.NowTime;
       
        if (safeTime > 0)
        {
            Action sureAction = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                MyCity city = GameManager.Instance.MyCity;
                CSRobCombat csRob = new CSRobCombat();
                csRob.combattype = (int)BattleCombatType.CombatPvp;
                csRob.rivaluid = GameManager.Instance.battleSystemData.PvpData.uid;
                csRob.citytype = city.type;

                LoadNetWork();
                GameManager.Instance.NetworkManager.SendPvpStartReq(csRob);
                // Safe time is cleared locally as soon as the confirmed request is sent, without
                // waiting for the reply.
                GameManager.Instance.UserInfo.safeTime = 0;
            };

            // Cancelling only plays the click sound; no request is sent and the screen stays open.
            Action cancelAction = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
            };
            string content = LanguageMgr.Get(R.Strings.txtSafeTimeInfo);
            Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), content, cancelAction, sureAction);
            return;
        }

        ChannelManager.Instance.profilerTool.StartLevel("PlunderBattle");
        MyCity actualCity = GameManager.Instance.MyCity;
        CSRobCombat csReq = new CSRobCombat();
        csReq.combattype = (int)BattleCombatType.CombatPvp;
        csReq.rivaluid = GameManager.Instance.battleSystemData.PvpData.uid;
        csReq.citytype = actualCity.type;
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendPvpStartReq(csReq);
    }

    /// <summary>
    /// Builds the enemy side from robot data or from the reply's startcombat, then lets the model
    /// set up the battle.
    /// </summary>
    private void HandlePVPSuccessMessage(SCRobOp sr)
    {
        if (GameManager.Instance.battleSystemData.IsRobot)
        {
            BattleSystemHelper.Instance.InitPvpRobotBattleData();
            model.InitFbBattleData();
        }
        else
        {
            BattleSystemHelper.Instance.InitPvpEnemyBattleData(sr.startcombat);
            model.InitFbBattleData();
        }

        // Plunders are counted only when MyCity.type is 0. The first one stamps lastPlunderTime,
        // and robnum is the counter SendPvpStartMessage caps at 5.
        if (GameManager.Instance.MyCity.type == 0)
        {
            if (GameManager.Instance.MyCity.robnum == 0)
                GameManager.Instance.MyCity.lastPlunderTime = GameManager.Instance.NowTime;
            GameManager.Instance.MyCity.robnum++;
        }
    }

    #endregion

    #region 等待参战界面发送请求 | Existing HeroList data transmission to the server

    /// <summary>
    /// Sends the garrison for the current city type; the reply is handled by
    /// HandleDefinedPositionSuccessMessage.
    /// </summary>
    private void SendAddDefinedHeroInfoToServer()
    {
        List<UIHeroPartyData> addHeroList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref addHeroList);
        LoadNetWork();
        int curType = GameManager.Instance.MyCity.type;
        GameManager.Instance.NetworkManager.SendSetStationedReq(curType, addHeroList);
    }

    /// <summary>
    /// Runs only after the server accepts the garrison. It rebuilds the cached garrison from the
    /// selection and marks each hero as garrisoned.
    /// </summary>
    void HandleDefinedPositionSuccessMessage()
    {
        MyCity city = GameManager.Instance.MyCity;

        city.citydefposinfo[city.type].heropos.Clear(); 
       
        List<UIHeroPartyData> addHeroList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref addHeroList);
        Dictionary<int, Hero> heroDictionary = GameManager.Instance.HeroDictionary;
        for (int i = 0, size = addHeroList.Count; i < size; i++)
        {
            SCHeroPos shp = new SCHeroPos();
            shp.heroid = addHeroList[i].ID;
            shp.pos = addHeroList[i].Position;
            city.citydefposinfo[city.type].heropos.Add(shp);
            // The indexer requires every selected hero id to exist in HeroDictionary.
            heroDictionary[shp.heroid].IsGarrison = true;
        }
        SaveDefinedTime(addHeroList.Count > 0 ? true : false);
        ExitView();
    }

	/// <summary>
	/// Stores the garrison time, or 0 when the garrison is empty. With nowtime 5000 and 12.7
	/// seconds since startup the value is 5012.
	/// </summary>
	void SaveDefinedTime(bool isHaveAdd)
    {
        MyCity city = GameManager.Instance.MyCity;
        long time = isHaveAdd ? city.nowtime + (int)Time.realtimeSinceStartup : 0;
		Debug.Log ("city.type:" + city.type + "," + time);

        // citydeftime is indexed by city.type - 1, one lower than citydefposinfo, and a null entry
        // is left untouched.
        if (city.citydeftime[city.type - 1] != null)
            city.citydeftime[city.type-1].time = (int)time;
    }
    
    /// <summary>
    /// Sends the selection, its total battle value and the position type; the CHANGE_POSITION reply
    /// goes to HandleSetPositionSuccessMessage.
    /// </summary>
    private void SendAddHeroInfoToServer(int posType)
    {
        List<UIHeroPartyData> addHeroList = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref addHeroList);
        LoadNetWork();
        int battle = 0;
        model.LoadAddHeroBattleCount(ref battle);
        GameManager.Instance.NetworkManager.SendSetPositionReq(addHeroList, battle, posType);
    }

    void HandleUnionBossBattleSuccessMessage(SCArmyGroupBoss bossInfo)
    {   
        XTool.XDebug.Log(string.Format("Union Hero Id:{0},HP:{1}", bossInfo.bossid, bossInfo.hp), true);
        model.InitUnionBossBattleData(bossInfo.bossid, bossInfo.hp);
    }

    /// <summary>
    /// Writes the saved selection into the matching cache only after the server accepts, so the
    /// next change check sees NoChange; the PVP cache also notifies UIPVPModel observers.
    /// </summary>
    void HandleSetPositionSuccessMessage()
    {
        List<UIHeroPartyData> addParty = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref addParty);

        if (activeUIView == HeroPartyUIView.AddPartyPvp)
        {
            GameManager.Instance.PVPBaseData.HeroPos.Clear();

            for (int i = 0, length = addParty.Count; i < length; i++)
            {
                SCHeroPos shp = new SCHeroPos();
                shp.heroid = addParty[i].ID;
                shp.pos = addParty[i].Position;
                GameManager.Instance.PVPBaseData.HeroPos.Add(shp.heroid, shp);
            }
            UIPVPModel.Instance.NoticeAddHeroObserver();
        }
        else if (activeUIView == HeroPartyUIView.AddPartyBattle || activeUIView == HeroPartyUIView.AddMainCity || activeUIView == HeroPartyUIView.AddUnionBoss)
        {
            GameManager.Instance.HeroPos.Clear();

            for (int i = 0, length = addParty.Count; i < length; i++)
            {
                SCHeroPos shp = new SCHeroPos();
                shp.heroid = addParty[i].ID;
                shp.pos = addParty[i].Position;
                GameManager.Instance.HeroPos.Add(shp.heroid, shp);
            }
        }
        ExitView();
    }

    #endregion
    #endregion

    #region 消息体回调函数

    /// <summary>
    /// Each request sent from this screen has one case here. World boss info leads to a second
    /// request, and the start-combat reply hands off to the model.
    /// </summary>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        switch (packet.head.cmd)//判断是哪个发送信息
        {
            case CS_CMD.CS_REQ_CMD_ARMY_START_BOSS_REQ:
                XTool.XDebug.Log("消息回调成功: 军团boss开始",true);
                HandleUnionBossBattleSuccessMessage(packet.body.armygrouprsq.bossinfo);
                break;
            case CS_CMD.CS_REQ_CMD_CHANGE_POSITION:
                XTool.XDebug.Log("消息回调成功: 上阵数据成功",true);
                HandleSetPositionSuccessMessage();
                break;
            case CS_CMD.CS_REQ_CMD_ROB_POS_SET_REQ:
                HandleDefinedPositionSuccessMessage();
                break;     
            case CS_CMD.CS_REQ_CMD_ROB_START_COMBAT_REQ:
                XTool.XDebug.Log("消息回调成功: 掠夺开始数据",true);
                HandlePVPSuccessMessage(packet.body.robopreq);
                break;

            case CS_CMD.CS_REQ_CMD_POINT_ADD_POINT_REQ:
                XTool.XDebug.Log("消息回调成功: 据点开始数据", true);
                HandleCityPointSuccessMessage();
                break;

            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_GET_INFO_REQ:
                XTool.XDebug.Log("消息回调成功: 获取世界boss信息成功", true);
                HandleWorldBossHpSuccess(packet.body.bossrsq.bossinfo);
                break;
            
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_START_COMBAT_REQ:
                XTool.XDebug.Log("消息回调成功: 世界boss开始", true);
                model.InitWorldBossBattleData();
                break;

            default:
                XTool.XDebug.LogError("消息回调失败: 没有对应消息名",true);
                break;
        }
    }

    /// <summary>
    /// On failure ExitView is not called, so the screen stays open and the cached formation is left
    /// unchanged.
    /// </summary>
    protected override void onMessageFailCallback(CS_CMD CS_CMD)
    {
        switch (CS_CMD)
        {
            case CS_CMD.CS_REQ_CMD_CHANGE_POSITION:
                XTool.XDebug.Log("英雄上阵失败!!", true);
                break;
            default:
                XTool.XDebug.LogError("消息回调失败: 没有对应消息名",true);
                break;
        }
    }

    #endregion
}
