/*
 * Ends a battle and turns its outcome into the matching result screen. Enter sets the auto-skill
 * machines to Null, stamps the battle duration and disables camera touch. Excutor then counts down
 * 1.5 seconds of scaled frame time, clears the battle machine's global and current states and
 * calls WaitBattleOver. That method restores normal time scale and switches on BattleWinState to
 * one handler per battle mode. Each handler stops background music and, by outcome, reports the
 * result or loads a win or fail panel whose callbacks open the next screen and call
 * mTarget.BattleSceneOver. Enter must run first, since it loads the data the handlers read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using warprotocol;

namespace BattleSystemMachine
{
    /// <summary>
    /// 战斗结束
    /// </summary>
    public class BattleExitState : FSMState<BattleSystemControl>
    {
        /// <summary>
        /// Countdown in seconds of scaled time that Excutor lowers each frame; the result flow
        /// starts once it reaches zero or below.
        /// </summary>
        private float waitFindTime = 1.5f;
        /// <summary>
        /// Battle snapshot loaded in Enter and read by WaitBattleOver, every mode handler and the
        /// panel callbacks; the lambdas reach it through this instance, so they read the field when
        /// they run, not when they are created.
        /// </summary>
        private BattleSystemData battleSystemData;

        /// <summary>
        /// Stores the state ID and the control this state drives; mTarget is what the result
        /// callbacks use to end the battle scene.
        /// </summary>
        public BattleExitState(FSMStateID id, BattleSystemControl target)
        {
            ID = id;
            mTarget = target;
        }

        /// <summary>
        /// Runs on entry with the battle control; it freezes the fight and records timing but
        /// builds no UI, which waits for Excutor's countdown.
        /// </summary>
        public override void Enter(BattleSystemControl enter)
        {
            // Records this state's ID on the control as its current state.
            enter.curFsmStateId = this.ID;
            // Must come before anything below reads battleSystemData; the IsTeam flag and
            // BattleTime used next come from it.
            battleSystemData = enter.LoadBattleSystemData();
            // Puts the player-side auto-skill machine into the Null state for the rest of the
            // battle.
            BattleAutoSkillControl.Instance.GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
            // Team and solo battles carry different enemy auto-skill components on the control's
            // game object, so IsTeam picks which machine is set to Null; the picked component must
            // be present on that object for the call to succeed.
            if (battleSystemData.IsTeam)
            {
                enter.gameObject.GetComponent<EnemyTeamAutoSkillControl>().GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
            }
            else
            {
                enter.gameObject.GetComponent<EnemyAutoSkillControl>().GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
            }

           
            // Time.time is scaled game time, so the end stamp reflects any battle speed-up and
            // does not advance while time scale is zero.
            battleSystemData.BattleTime.EndTime = Time.time;
            // Whole-second duration: with StartTime 10.2 and EndTime 93.9 the difference 83.7
            // rounds to 84. This value is logged and, for PVE, passed to BattleResult.
            battleSystemData.BattleTime.TotalTime = Mathf.RoundToInt(battleSystemData.BattleTime.EndTime - battleSystemData.BattleTime.StartTime);
            UIBattleModel.Instance.NoticeBattleTime(false);
            Debug.Log("战斗结束!!!! " + "总时间:" + battleSystemData.BattleTime.TotalTime);
            // Camera touch is switched off here, and nothing in this class switches it back on.
            TouchCamera.Instance.DisableTouch();

        
        }

        /// <summary>
        /// Runs each frame while this is the current state; it only counts down and then hands off
        /// to WaitBattleOver.
        /// </summary>
        public override void Excutor(BattleSystemControl enter)
        {
           
            // Time.deltaTime is scaled, so at 60 frames a second and time scale 1 the 1.5 seconds
            // last about 90 frames, while a battle left at time scale 2 finishes the wait in about
            // 0.75 real seconds.
            this.waitFindTime -= Time.deltaTime;
            if (this.waitFindTime <= 0)
            {
                // Both the global and current states of the battle machine are set to Null before
                // any result UI is built.
                enter.GetFSMMachine().SetGlobalFSMState(FSMStateID.Null);
                enter.GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
                // Dispatches by outcome; the return right after ends this frame's work.
                WaitBattleOver(); 
                return;
            }
        }

        public override void Exit(BattleSystemControl enter)
        {
        }


        #region ***** 等待战斗结束 *****

        /// <summary>
        /// 等待战斗结束
        /// </summary>
        private void WaitBattleOver()
        {
            // Resets any battle speed-up or pause before panels appear; the countdown in Excutor
            // ran under the old scale.
            Time.timeScale = 1;

            
            // Maps each outcome value to a mode handler and its win flag; a value with no case
            // here shows no panel and leads to no BattleSceneOver call from this class.
            switch (battleSystemData.BattleWinState)
            {
                // Null is handled as a PVE win; only IsPveFail gives a PVE loss.
                case BattleWinFailState.Null:
                    InitBattlePveOver(isWin: true);
                    break;
                case BattleWinFailState.IsPveFail:
                    InitBattlePveOver(isWin: false);
                    break;

                case BattleWinFailState.IsPvpWin:
                    InitBattlePvpOver(isWin: true);
                    break;
                case BattleWinFailState.IsPvpFail:
                    InitBattlePvpOver(isWin: false);
                    break;

                case BattleWinFailState.IsTeamWin:
                    InitBattleTeamOber(isWin: true);
                    break;
                case BattleWinFailState.IsTeamFail:
                    InitBattleTeamOber(isWin: false);
                    break;

                case BattleWinFailState.IsArenaWin:
                    InitBattleArena(isWin: true);
                    break;

                case BattleWinFailState.IsArenaFail:
                    InitBattleArena(isWin: false);
                    break;

                case BattleWinFailState.IsUnionBossWin:
                    InitBattleUnion(isWin: true);
                    break;

                case BattleWinFailState.IsUnionBossFail:
                    InitBattleUnion(isWin: false);
                    break;


                case BattleWinFailState.IsCityPointWin:
                    InitBattleCityPoint(isWin: true);
                    break;

                case BattleWinFailState.IsCityPointFail:
                    InitBattleCityPoint(isWin: false);
                    break;

                case BattleWinFailState.IsRecordWin:
                    InitBattleRecord(isWin: true);
                    break;

                case BattleWinFailState.IsRecordFail:
                    InitBattleRecord(isWin: false);
                    break;

                case BattleWinFailState.IsWorldBossWin:
                    InitBattleWorldBoss(isWin: true);
                    break;

                case BattleWinFailState.IsWorldBossFail:
                    InitBattleWorldBoss(isWin: false);
                    break;

                case BattleWinFailState.IsRandomBossWin:
                    InitBattleRandomBoss(isWin: true);
                    break;

                case BattleWinFailState.IsRandomBossFail:
                    InitBattleRandomBoss(isWin: false);
                    break;


            }
        
        }

        #endregion

        #region ***** PVE *****

        /// <summary>
        /// 战斗结束(副本)
        /// </summary>
        private void InitBattlePveOver(bool isWin)
        {

            // Stops background music; the win flag does not change what it does.
            BattleOverSound(isWin);

            // Player actors in battle order; the hero and soldier lists below follow this order
            // one to one and are pre-sized to its count.
            List<ActorProperty> attList = battleSystemData.PlayerActorProperty;
            Dictionary<int, Hero> heroDic = GameManager.Instance.HeroDictionary;
            List<Hero> heroList = new List<Hero>(attList.Count);
          
            List<SoldierData> soldierList = new List<SoldierData>(attList.Count);
            foreach (var item in attList)
            {
                // Each actor's hero ID must be a key in HeroDictionary, or the indexer throws
                // KeyNotFoundException and nothing is reported or shown; soldier data is looked up
                // by the actor's soldier type.
                heroList.Add(heroDic[item.HeroProperty.ID]);
                soldierList.Add(DataManager.Instanta.GetSoldierDataByTypeId(item.SoliderProperty.SoldierType));
            }

            // Static flag raised before either branch, so it is set on a PVE win and loss alike.
            PassUIScene.isBattleOuter = true;

            //** 胜利发送战报
            if (isWin)
            {
                // The analytics call runs only when ChannelManager exists; the level name is
                // "level" plus the copy id, so id 12 gives "level12".
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FinishLevel("level" + battleSystemData.FBData.id);
                // A PVE win loads no panel here; BattleOverPort.BattleResult receives this
                // callback, which ends the battle scene through mTarget when invoked.
                Action callback = () =>
                {
                    mTarget.BattleSceneOver();

                };

                // Sends the rounded duration, the win flag and the hero and soldier arrays built
                // above, in actor order.
                BattleOverPort.BattleResult(battleSystemData.BattleTime.TotalTime, isWin, heroList.ToArray(), soldierList.ToArray(), callback);
            }
            else
            {
                // Loss reporting mirrors the win path, passing the same "level" plus id name to
                // FailLevel.
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FailLevel("level" + battleSystemData.FBData.id);

                // Fail-panel return button: plays a click, loads the copy screen under the object
                // the panel passes in, points its Panel_InterfaceButton child's return target at
                // the main city, then ends the battle scene.
                Action<GameObject> actionBack = (obj) =>
                {

                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, obj);
                    InterfaceUIScene interfaceUIScene = Global.FindChild<InterfaceUIScene>(go.transform, "Panel_InterfaceButton");
                    interfaceUIScene.SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, go);                   
                    mTarget.BattleSceneOver();

                };

                // *** 失败打开英雄系统-升级技能

                Action<GameObject> actionLVSkillBack = (obj) =>
                {

                    // Resets the static heroid to 0 before the hero screen loads, then selects its
                    // RightSkill panel with None as the second argument.
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
       
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄系统-编队

                Action<GameObject> actionPartTeam = (obj) =>
                {

                    // Same steps as the skill path, but selects the RightChoiceSoldier panel.
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();

                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄功能-升级

                Action<GameObject> actionLVBack = (obj) =>
                {
                    // Loads the hero screen with heroid reset to 0 but selects no panel before
                    // ending the battle scene.
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄界面-我要获得

                Action<GameObject> actionHeroGetBack = (obj) =>
                {
                    // Opens the tavern screen under the panel object and sets its return target to
                    // the main city.
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, obj);
                    go.GetComponent<TavernUIScene>().SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, go);
                    mTarget.BattleSceneOver();
                
                };

                // *** 失败打开兵种升级

                Action<GameObject> actionSoldierLVBack = (obj) =>
                {
                    // Destroys the object the panel passes in before showing Panel_BZList, whose
                    // return target is set to the copy screen.
                    UnityEngine.Object.Destroy(obj);
                    UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false)
                        .SetRetrueSuperior(RESOURCES_LOAD_PREFABS.UICopy);
                    mTarget.BattleSceneOver();
                 };

                // The fail panel prefab is loaded by path under the first UIRoot's transform, so
                // UIRoot.list must hold at least one entry.
                GameObject go1 = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/BattleFailPanel", UIRoot.list[0].transform);


                // One hero-level callback serves the level, job and star buttons, and one soldier
                // callback serves both soldier-level and soldier-get; gold and food are shown as
                // 0.
                go1.GetComponent<UIBattleFailManager>().SetReturnCallBack(actionBack)
                    .SetHeroLvCallBack(actionLVBack)
                    .SetHeroJobCallBack(actionLVBack)
                    .SetHeroStarCallBack(actionLVBack)
                    .SetHeroGetCallBack(actionHeroGetBack)
                    .SetSkillLvCallBack(actionLVSkillBack)
                    .SetSoldierChangeCallBack(actionPartTeam)
                    .SetSoldierLvCallBack(actionSoldierLVBack)
                    .SetSoldierGetCallBack(actionSoldierLVBack)
                    .SetGolds(0)
                    .SetFoods(0);


            }
        }

        #endregion



        #region ***** PVP *****

        /// <summary>
        /// 战斗结束(PVP)
        /// </summary>
        private void InitBattlePvpOver(bool isWin)
        {

            // PVP win and loss both hand the same CSRobCombat, built below, to whichever panel is
            // shown.
            BattleOverSound(isWin);

            // *** 失败按钮 跳转
            Action<GameObject> actionBack = (go) =>
            {
                // Return button: click sound, load the plunder screen under the panel object, pass
                // the stored PVP target's position to PlunderCityLocalization, then end the battle
                // scene.
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                GameObject obj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.PlunderManager, go);
                PlunderManager pm = obj.GetComponent<PlunderManager>();

                Plunder p = battleSystemData.PvpData;

                pm.PlunderCityLocalization(p.position);
                mTarget.BattleSceneOver();
            };

            MyCity mc = GameManager.Instance.MyCity;
            // Plunder result request; combattype is 1, the rival uid comes from PvpData and
            // citytype from the player's own city.
            CSRobCombat csr = new CSRobCombat();
            csr.combattype = 1;
            csr.rivaluid = battleSystemData.PvpData.uid;
            
            csr.citytype = mc.type;
            // Result code used by every request with a result field in this class: 0 for a win, 1
            // for a loss.
            csr.result = isWin ? 0u : 1u;
            List<AISystemControl> _list = mTarget.GetTDActorList();

            // Adds one defence entry per actor from GetTDActorList, carrying that actor's Index;
            // an empty list sends no entries.
            for (int i = 0; i < _list.Count; i++)
            {
                CSDesCityDef pos = new warprotocol.CSDesCityDef();
                pos.pos = _list[i].Index;

                csr.citydef.Add(pos);
            }

           
            if (isWin)
            {

                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FinishLevel("PlunderBattle");

                // The win panel loads with no parent, unlike the fail panels, which go under the
                // first UIRoot.
                GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattleWinPanel, null);
                // The request, winners and button event are all handed over in the chain before
                // Init, which runs last.
                go.GetComponent<UIBattleWinManager>().SetWinFood(0).SetWinGold(0).SendFinishBattleReq(csr).SetWinHero(battleSystemData.PlayerActorProperty).SetButtonEvent(actionBack).Init();
            }
            else
            {

                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FailLevel("PlunderBattle");

                // *** 失败打开队伍系统

                Action<GameObject> actionOtherTeam = (go) =>
                {

                    GameObject gameObj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.TeamPanel, null);
                    UIHeroPartyView heroPartView = gameObj.GetComponent<UIHeroPartyView>();
                    heroPartView.mainObject = go;
                    heroPartView.InitAddPartyUIView(HeroPartyUIView.AddPartyPlunder, 0);

                };

                // *** 失败打开英雄系统-升级技能

                Action<GameObject> actionLVSkillBack = (go) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go1 = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, go);
                    HeroInfoManarge manarge = go1.GetComponent<HeroInfoManarge>();

                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();
                };


                // *** 失败打开英雄系统-编队 

                Action<GameObject> actionPartTeam = (go) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go1 = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, go);
                    HeroInfoManarge manarge = go1.GetComponent<HeroInfoManarge>();

                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();

                };

                // *** 战报失败调出英雄列表

                Action<GameObject> reportFailOutListCallbBack = (obj) =>
                {

                    // Destroys the passed object, then shows Panel_BZList with the plunder screen
                    // as its return target.
                    UnityEngine.Object.Destroy(obj);
                    UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false)
                        .SetRetrueSuperior(RESOURCES_LOAD_PREFABS.PlunderManager);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄功能-升级

                Action<GameObject> actionLVBack = (go) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go1 = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, go);

                    mTarget.BattleSceneOver();
                };

                

                // *** 失败打开英雄界面-我要获得

                Action<GameObject> actionHeroGetBack = (go) =>
                {
                    GameObject gameObj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, go);
                    gameObj.GetComponent<TavernUIScene>().SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, gameObj);
                    mTarget.BattleSceneOver();

                };

                
               // PVP fail panel; SendFinishBattleReq is chained first, so a loss hands over the
               // same request object a win does.
               GameObject go2 = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/BattleFailPanel", UIRoot.list[0].transform);


                go2.GetComponent<UIBattleFailManager>().SendFinishBattleReq(csr).SetReturnCallBack(actionBack)
                               .SetHeroLvCallBack(actionLVBack)
                               .SetHeroJobCallBack(actionLVBack)
                               .SetHeroStarCallBack(actionLVBack)
                               .SetHeroGetCallBack(actionHeroGetBack)
                               .SetSkillLvCallBack(actionLVSkillBack)
                               .SetSoldierChangeCallBack(actionPartTeam)
                               .SetSoldierLvCallBack(reportFailOutListCallbBack)
                               .SetSoldierGetCallBack(reportFailOutListCallbBack)                               
                               .SetGolds(0)
                               .SetFoods(0);

            }
        }

        #endregion

        #region *** TEAM ***

        /// <summary>
        /// 战斗结束(组队)
        /// </summary>
        private void InitBattleTeamOber(bool isWin)
        {

            //***屏蔽聊天系统
            UIManager.Instance.SetVisible("Panel_NewChat", false, true);
            // The chat-related panels are hidden for team results before sound and UI changes.
            UIManager.Instance.SetVisible("Panel_NewContent", false, true);
            UIManager.Instance.SetVisible("Panel_ChatFace", false, true);

            BattleOverSound(isWin);


            // *** 失败按钮 跳转
            Action<GameObject> actionBack = (go) =>
            {
                // Return button for both team outcomes: loads the team copy screen under the panel
                // object, then ends the battle scene.
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                Plunder p = battleSystemData.PvpData;

                //创建队伍面板

                GameObject obj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.CopyTeamManager, go);

        
                mTarget.BattleSceneOver();
            };

            


            // The network verdict overrides the local one: a network IsTeamFail turns even a local
            // IsTeamWin into a loss.
            if (battleSystemData.TeamData.NetWorkWinFailState == BattleWinFailState.IsTeamFail)
            {
                isWin = false;
            }

            if (isWin)
            {
                

                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FinishLevel("level" + battleSystemData.TeamData.TeamFBID);
             
                // The winner list holds at most the one actor whose hero ID equals
                // TeamData.HeroId; if no actor matches, the panel receives an empty list.
                List<ActorProperty> tempList = new List<ActorProperty>(9);
                ActorProperty ap = battleSystemData.PlayerActorProperty.Find((ActorProperty a) => { return a.HeroProperty.ID == battleSystemData.TeamData.HeroId; });
                if (ap != null)
                    tempList.Add(ap);

                GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattleWinPanel, null);


                // With a network IsTeamWin the drops come from TeamData.DropItemMap and no finish
                // request is chained; any other network state makes the win panel send the team
                // finish request with TotalBattleCount.
                if (battleSystemData.TeamData.NetWorkWinFailState == BattleWinFailState.IsTeamWin)
                {
                    go.GetComponent<UIBattleWinManager>().SetWinFood(0)
                .SetWinGold(0)
                .SetDropItem(battleSystemData.TeamData.DropItemMap)
                .SetWinHero(tempList)
                .SetButtonEvent(actionBack).Init();
                }
                else
                {
                    go.GetComponent<UIBattleWinManager>().SetWinFood(0)
                .SetWinGold(0)
                .SendFinishTeamBattleReq(isWin, battleSystemData.TeamData.TotalBattleCount)
                .SetWinHero(tempList)
                .SetButtonEvent(actionBack).Init();
                }

                
               
                // After a team win the cached count of inventory item 123006 drops by one, floored
                // at zero: 3 becomes 2 and 0 stays 0. Nothing changes when the key is absent from
                // ItemDictionary.
                if (GameManager.Instance.ItemDictionary.ContainsKey(123006))
                {
                    GameManager.Instance.ItemDictionary[123006].num = Mathf.Max(0, GameManager.Instance.ItemDictionary[123006].num - 1);
                    XTool.XDebug.Log("Team Item Num: " + GameManager.Instance.ItemDictionary[123006].num);
                }

                
            }
            else
            {

                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FailLevel("level" + battleSystemData.TeamData.TeamFBID);
               
               //***失败调转至队伍列表
               System.Action<GameObject> failActionBack = (obj) =>
               {
                   // Destroys the passed object and opens Panel_BZList with the team copy screen
                   // as its return target.
                   UnityEngine.Object.Destroy(obj);
                   UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false)
                       .SetRetrueSuperior(RESOURCES_LOAD_PREFABS.CopyTeamManager);
                   mTarget.BattleSceneOver();

               };

                // *** 失败打开英雄系统-升级技能
                System.Action<GameObject> actionLVSkillBack = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄系统-编队 
                System.Action<GameObject> actionPartTeam = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();

                };

                // *** 失败打开英雄功能-升级

                Action<GameObject> actionLVBack = (go) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go1 = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, go);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄界面-我要获得

                Action<GameObject> actionHeroGet = (go) =>
                {
                    GameObject gameObj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, go);
                    gameObj.GetComponent<TavernUIScene>().SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, gameObj);
                    mTarget.BattleSceneOver();

                };


                // The team fail panel gets no gold or food setters and no chained request; the
                // finish request, when sent, goes out directly below.
                GameObject go2 = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/BattleFailPanel", UIRoot.list[0].transform);
                go2.GetComponent<UIBattleFailManager>().SetReturnCallBack(actionBack)
                              .SetHeroLvCallBack(actionLVBack)
                              .SetHeroJobCallBack(actionLVBack)
                              .SetHeroStarCallBack(actionLVBack)
                              .SetHeroGetCallBack(actionHeroGet)
                               .SetSkillLvCallBack(actionLVSkillBack)
                              .SetSoldierChangeCallBack(actionPartTeam)
                              .SetSoldierLvCallBack(failActionBack)
                              .SetSoldierGetCallBack(failActionBack);

                // A loss already decided by the network (IsTeamFail) sends nothing; a loss decided
                // only locally reports isWin false with TotalBattleCount through the
                // NetworkManager.
                if (battleSystemData.TeamData.NetWorkWinFailState != BattleWinFailState.IsTeamFail)
                    GameManager.Instance.NetworkManager.SendTeamBattleFinishReq(isWin, battleSystemData.TeamData.TotalBattleCount);

            }
        }

        #endregion

        #region *** Arena ***
        /// <summary>
        /// 战斗结束(竞技场)
        /// </summary>
        private void InitBattleArena(bool isWin)
        {

            // Arena result: one CSCombatFinishReq goes to whichever panel is shown, along with
            // values read from the constant-parameter list.
            BattleOverSound(isWin);

            // *** 失败按钮 跳转
            Action<GameObject> actionBack = (go) =>
            {
                // Return button: opens the arena screen panel and ends the battle scene.
                PVPSystem.UIPVPHelp.Instance.LoadArenaScreenPanel();
                mTarget.BattleSceneOver();

            };

          

            CSCombatFinishReq csArena = new CSCombatFinishReq();
            // The opponent uid is converted to an unsigned 64-bit value; Convert.ToUInt64 throws
            // OverflowException on a negative value.
            csArena.uid = Convert.ToUInt64(battleSystemData.ArenaData.Uid);
            csArena.result = isWin ? 0u : 1u;

            if (isWin)
            {
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FinishLevel("ArenaBattle");
                GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattleWinPanel, null);
                // A win passes entries 0 and 2 of ConstParaList, cast to int, to the honor-score
                // and score setters, so the list needs at least three entries; Init runs last.
                go.GetComponent<UIBattleWinManager>().SetWinPVPHonorScores((int)GameManager.Instance.LocalPBConstPara.ConstParaList[0].num).SetWinPVPScores((int)GameManager.Instance.LocalPBConstPara.ConstParaList[2].num).SendFinishArenaBattleReq(csArena).SetWinHero(battleSystemData.PlayerActorProperty).SetButtonEvent(actionBack).Init();
            }
            else
            {
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FailLevel("ArenaBattle");

                // *** 失败打开兵种升级

                Action<GameObject> actionBack1 = (go) =>
                {
                    // Destroys the passed object, then opens Panel_BZList returning to the main
                    // city.
                    UnityEngine.Object.Destroy(go); 

                    UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false)
                         .SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    mTarget.BattleSceneOver();

                };



                // *** 失败打开英雄系统-升级技能
                System.Action<GameObject> Event_firstReportFailActonLVSkillBack = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄系统-编队 
                System.Action<GameObject> Event_firstReportFailActionPartTeam = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    //*** 打开英雄页面
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();

                };



                // *** 失败打开英雄功能-升级

                Action<GameObject> actionLVBack = (go) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go1 = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, go);
                    HeroInfoManarge manarge = go1.GetComponent<HeroInfoManarge>();
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄界面-我要获得

                Action<GameObject> actionHeroGetBack = (go) =>
                {
                    GameObject gameObj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, go);
                    gameObj.GetComponent<TavernUIScene>().SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, gameObj);
                    mTarget.BattleSceneOver();

                };


                GameObject go2 = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/BattleFailPanel", UIRoot.list[0].transform);


                // A loss chains the request first and passes entries 1 and 3 of ConstParaList to
                // the honor-score and score setters, so the list needs at least four entries.
                go2.GetComponent<UIBattleFailManager>().SendFinishArenaBattleReq(csArena).SetReturnCallBack(actionBack)
                    .SetHeroLvCallBack(actionLVBack)
                    .SetHeroJobCallBack(actionLVBack)
                    .SetHeroStarCallBack(actionLVBack)
                    .SetHeroGetCallBack(actionHeroGetBack)
                     .SetSkillLvCallBack(Event_firstReportFailActonLVSkillBack)
                    .SetSoldierChangeCallBack(Event_firstReportFailActionPartTeam)
                    .SetSoldierLvCallBack(actionBack1)
                    .SetSoldierGetCallBack(actionBack1)
                    .SetHonorScores((int)GameManager.Instance.LocalPBConstPara.ConstParaList[1].num)
                    .SetScores((int)GameManager.Instance.LocalPBConstPara.ConstParaList[3].num);
            }


        }

        #endregion

        #region *** RandomBoss ***

        /// <summary>
        /// Random boss result: damage is worked out from the first enemy hero's HP and sent with
        /// BossType.RANDOM_BOSS through the panel shown.
        /// </summary>
        private void InitBattleRandomBoss(bool isWin)
        {
            BattleOverSound(isWin);

            // Return button for both outcomes: calls DeityAnimalUIScene.Show, then ends the battle
            // scene.
            Action<GameObject> actionBack = (go) =>
            {

                DeityAnimalUIScene.Show();
                mTarget.BattleSceneOver();
            };

            // The enemy hero list must hold at least one entry; index 0 is taken as the boss.
            List<AISystemControl> tempEnemyList = BattleSystemControl.Instance.GetEnemyHeroList();

            // Damage dealt this fight: starting HP minus the boss's HP now, e.g. RemainingHP 5000
            // with the boss at 3200 gives 1800. The starting HP is read from UnionBossData.
            int damageHp = battleSystemData.UnionBossData.RemainingHP - tempEnemyList[0].HeroInfo.HeroProperty.Hp;


            CSArmyGroupActive cs = new CSArmyGroupActive();

            // A win reports the whole starting HP, whatever the boss's final HP value; a loss
            // reports damageHp. cs here only carries that number to the panel call.
            if (isWin)
                cs.hp = battleSystemData.UnionBossData.RemainingHP;
            else
                cs.hp = damageHp;
            XTool.XDebug.Log("Random boss Remaining HP:" + cs.hp);

            if (isWin)
            {
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FinishLevel("RandomBoss");
                GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattleWinPanel, null);
                go.GetComponent<UIBattleWinManager>().SetWinGold(0).SetWinFood(0).SendFinishRandomBossBattleReq(BossType.RANDOM_BOSS, cs.hp).SetWinHero(battleSystemData.PlayerActorProperty).SetButtonEvent(actionBack).Init();
            }
            else
            {
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FailLevel("RandomBoss");
                Action<GameObject> randomBossFailActionBack = (obj) =>
                {
                    // Destroys the passed object, then opens Panel_BZList returning to the main
                    // city.
                    UnityEngine.Object.Destroy(obj);
                    UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false)
                        .SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    mTarget.BattleSceneOver();

                };

                // *** 失败打开英雄系统-升级技能
                Action<GameObject> randomBossFailActonLVSkillBack = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄功能-升级
                Action<GameObject> randomBossFailActionLVBack = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄系统-编队 
                Action<GameObject> randomBossFailActionPartTeam = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();

                };



                // *** 失败打开英雄界面-我要获得

                Action<GameObject> randomBossFailActionHeroGetBack = (go) =>
                {
                    GameObject gameObj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, go);
                    gameObj.GetComponent<TavernUIScene>().SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, gameObj);
                    mTarget.BattleSceneOver();

                };


                GameObject randomBossFailGo = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/BattleFailPanel", UIRoot.list[0].transform);

                // Random boss fail panel: the request is chained first, one hero-level callback
                // serves level, job and star, and the BZList callback serves both soldier buttons;
                // gold and food are 0.
                randomBossFailGo.GetComponent<UIBattleFailManager>().SendFinishRandomBossBattleReq(BossType.RANDOM_BOSS, cs.hp).SetReturnCallBack(actionBack)
                    .SetHeroLvCallBack(randomBossFailActionLVBack)
                    .SetHeroJobCallBack(randomBossFailActionLVBack)
                    .SetHeroStarCallBack(randomBossFailActionLVBack)
                    .SetHeroGetCallBack(randomBossFailActionHeroGetBack)
                    .SetSkillLvCallBack(randomBossFailActonLVSkillBack)
                    .SetSoldierChangeCallBack(randomBossFailActionPartTeam)
                    .SetSoldierLvCallBack(randomBossFailActionBack)
                    .SetSoldierGetCallBack(randomBossFailActionBack)
                    .SetFoods(0)

                    .SetGolds(0);

            }

        }

        #endregion 

        #region ***** 公会BOSS *****
        /// <summary>
        /// 战斗结束(UnionBoss)
        /// </summary>
        private void InitBattleUnion(bool isWin)
        {
            // Guild boss result: builds a CSArmyGroupActive with type 5 and the same damage rule
            // as the random boss.
            BattleOverSound(isWin);
            // *** 胜利按钮返回公会Boss面板
            Action<GameObject> actionBack = (go) =>
                {
                  
                    // The destination is decided when the button is clicked: with isHaveArmy set
                    // it returns to the army welfare screen, otherwise it loads the main city.
                    if (GameManager.Instance.UserInfo.isHaveArmy == true)
                    {
                        // The enemy list is read again at click time; on a loss the first enemy's
                        // HP at that moment is passed on, on a win 0 is passed.
                        List<AISystemControl> tempEnemyList = BattleSystemControl.Instance.GetEnemyHeroList();
                        int totalHp = 0;
                        if (!isWin)
                        {
                            totalHp = tempEnemyList[0].HeroInfo.HeroProperty.Hp;
                        }

                        ArmyWelfareUIScene.ReturnArmyWelfare(totalHp);


                    }
                    else
                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);

                    mTarget.BattleSceneOver();
                };


            List<AISystemControl> enemyList = BattleSystemControl.Instance.GetEnemyHeroList();

            // Starting HP minus the first enemy's HP now; e.g. 8000 and 6500 gives 1500. The enemy
            // list must not be empty.
            int damageHp = battleSystemData.UnionBossData.RemainingHP - enemyList[0].HeroInfo.HeroProperty.Hp;

            CSArmyGroupActive cs = new CSArmyGroupActive();
            cs.type = 5;

            // A win sends the full starting HP, a loss the damage dealt.
            if (isWin)
                cs.hp = battleSystemData.UnionBossData.RemainingHP;
            else
                cs.hp = damageHp;

            if (isWin)
            {
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FinishLevel("GuildBoss");
                GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattleWinPanel, null);
                UIBattleWinManager uibw = go.GetComponent<UIBattleWinManager>();
                // Win panel: gold and food shown as 0, request handed over in the chain, Init
                // last.
                uibw.SetWinGold(0).SetWinFood(0).SendFinishUnionBossBattleReq(cs).SetWinHero(battleSystemData.PlayerActorProperty).SetButtonEvent(actionBack).Init();
            }
            else
            {
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FailLevel("GuildBoss");
                Action<GameObject> unionBossActionBack = (go) =>
                {
                    UnityEngine.Object.Destroy(go);

                    UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄界面-升级技能

                Action<GameObject> actionLVSkillBack = (obj) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();
                };


                // *** 失败打开英雄界面-编队 

                Action<GameObject> actionPartTeam = (obj) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);

                    mTarget.BattleSceneOver();

                };

                // *** 失败打开英雄功能-升级

                Action<GameObject> actionLVBack = (obj) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);

                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄界面-我要获得

                Action<GameObject> actionHeroGetBack = (go) =>
                {
                    GameObject gameObj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, go);
                    gameObj.GetComponent<TavernUIScene>().SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, gameObj);
                    mTarget.BattleSceneOver();

                };



                GameObject go1 = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/BattleFailPanel", UIRoot.list[0].transform);
                UIBattleFailManager uibfm = go1.GetComponent<UIBattleFailManager>();
                // The loss panel sends the same cs first, then takes its callbacks; the BZList
                // callback serves both soldier buttons.
                uibfm.SendFinishUnionBossBattleReq(cs)
                    .SetReturnCallBack(actionBack)
                    .SetHeroLvCallBack(actionLVBack)
                    .SetHeroJobCallBack(actionLVBack)
                    .SetHeroStarCallBack(actionLVBack)
                    .SetHeroGetCallBack(actionHeroGetBack)
                    .SetSkillLvCallBack(actionLVSkillBack)
                    .SetSoldierChangeCallBack(actionPartTeam)
                    .SetSoldierLvCallBack(unionBossActionBack)
                    .SetSoldierGetCallBack(unionBossActionBack)
                    .SetFoods(0)

                    .SetGolds(0);
            }


        }

        #endregion

        #region ***** 世界BOSS *****
        /// <summary>
        /// 战斗结束(WorldBoss)
        /// </summary>
        private void InitBattleWorldBoss(bool isWin)
        {
            // World boss result: damage and coin are derived first, a small-boss reward is parsed
            // from config, and both panels send the same CSBossFinishCombatReq and show the parsed
            // gold and food.
            BattleOverSound(isWin);

            // *** 胜利按钮返回世界Boss面板
            Action<GameObject> actionBack = (go) =>
            {
                // Return loads the world boss screen with no parent and ends the battle scene.
                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.WorldBossManager, null);

                mTarget.BattleSceneOver();
            };


            List<AISystemControl> enemyList = BattleSystemControl.Instance.GetEnemyHeroList();


            // Damage dealt: EnemyHP at the start minus the first enemy's HP now, e.g. 40000 and
            // 15000 gives 25000.
            int damageHp = battleSystemData.WorldBossData.EnemyHP - enemyList[0].HeroInfo.HeroProperty.Hp;

            CSBossFinishCombatReq cs = new CSBossFinishCombatReq();
            // bossid and fc are copied straight from WorldBossData.
            cs.bossid = battleSystemData.WorldBossData.WorldBossID;
            cs.fc = battleSystemData.WorldBossData.BattleValue;
            cs.result = isWin ? 0u : 1u;
            // A win reports EnemyHP in full; a loss reports damageHp.
            cs.attval = isWin ? battleSystemData.WorldBossData.EnemyHP : damageHp;
            // Only big bosses earn coin: attval divided by ConstParaList[36].num, truncated to an
            // int and raised to at least 1. With attval 25000 and a divisor of 10000, 2.5 gives 2;
            // attval 500 gives 0, raised to 1. Small bosses get 0. The list needs at least 37
            // entries.
            cs.addcoin = battleSystemData.WorldBossData.IsBigBoss ? Mathf.Max(1, (int)(cs.attval / GameManager.Instance.LocalPBConstPara.ConstParaList[36].num)) : 0;
            // Stores the coin amount back into WorldBossData so later readers of Gold see the
            // amount requested.
            battleSystemData.WorldBossData.Gold = cs.addcoin;

            XTool.XDebug.Log("remaingHP:" + battleSystemData.WorldBossData.EnemyHP + ",damageHp:" + cs.attval);
            // Gold and food stay 0 for big bosses and for small bosses without a matching,
            // parsable reward string.
            int foods = 0;
            int golds = 0;
            if (!battleSystemData.WorldBossData.IsBigBoss)
            {
                // Small-boss rewards come from the LocalPBWorldBoss entry for this boss ID; an ID
                // that is missing leaves gold and food at 0.
                if (GameManager.Instance.LocalPBWorldBoss.ContainsKey(battleSystemData.WorldBossData.WorldBossID))
                {
                    string itemReward = GameManager.Instance.LocalPBWorldBoss[battleSystemData.WorldBossData.WorldBossID].AtkReward;
                    XTool.XDebug.Log("small boss reward:" + itemReward);

                    // The string is parsed only when '|' appears after its first character, so
                    // "1:200" alone yields nothing while "1:200|6:50|" is parsed.
                    if (itemReward.IndexOf('|') > 0)
                    {
                        string[] rewardTypeArry = itemReward.Split('|');
                        for (int i = 0; i < rewardTypeArry.Length; i++)
                        {
                            // Each segment is trimmed, and empty ones, such as the one after a
                            // trailing '|', are skipped.
                            rewardTypeArry[i] = rewardTypeArry[i].Trim();
                            if (string.IsNullOrEmpty(rewardTypeArry[i]))
                                continue;

                            // A segment reads "type:count"; int.Parse throws FormatException on a
                            // non-numeric part, and a segment with no ':' throws
                            // IndexOutOfRangeException at index 1.
                            string[] strArry = rewardTypeArry[i].Split(':');
                            int itemType = int.Parse(strArry[0]);
                            int count = int.Parse(strArry[1]);

                            // Type 1 sets golds and type 6 sets foods; other types are ignored and
                            // a repeated type keeps its last count. "1:200|6:50|" gives golds 200
                            // and foods 50.
                            if (itemType == 1)
                                golds = count;
                            else if (itemType == 6)
                                foods = count;
                        }


                    }
                }

            }


            if (isWin)
            {
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FinishLevel("WorldBoss");
                GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattleWinPanel, null);
                UIBattleWinManager uibw = go.GetComponent<UIBattleWinManager>();
                // The win panel shows the parsed gold and food, sends cs, lists the player actors
                // and runs Init last.
                uibw.SetWinGold(golds).SetWinFood(foods).SendFinishWorldBossBattleReq(cs).SetWinHero(battleSystemData.PlayerActorProperty).SetButtonEvent(actionBack).Init();
            }
            else
            {
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FailLevel("WorldBoss");
                Action<GameObject> worldBossActionBack = (go) =>
                {
                    UnityEngine.Object.Destroy(go);
                    UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false)
                        .SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄界面-升级技能

                Action<GameObject> actionLVSkillBack = (obj) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();
                };


                // *** 失败打开英雄界面-编队 

                Action<GameObject> actionPartTeam = (obj) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();

                };


                // *** 失败打开英雄功能-升级

                Action<GameObject> actionLVBack = (obj) =>
                {

                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);

                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄界面-我要获得

                Action<GameObject> actionHeroGetBack = (go) =>
                {
                    GameObject gameObj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, go);
                    gameObj.GetComponent<TavernUIScene>().SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, gameObj);
                    mTarget.BattleSceneOver();

                };



                GameObject go1 = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/BattleFailPanel", UIRoot.list[0].transform);

                UIBattleFailManager uibfm = go1.GetComponent<UIBattleFailManager>();
                // The loss panel sends the same cs and shows the same gold and food a win would.
                uibfm.SendFinishWorldBossBattleReq(cs)
                    .SetReturnCallBack(actionBack)
                    .SetHeroLvCallBack(actionLVBack)
                    .SetHeroJobCallBack(actionLVBack)
                    .SetHeroStarCallBack(actionLVBack)
                    .SetHeroGetCallBack(actionHeroGetBack)
                    .SetSkillLvCallBack(actionLVSkillBack)
                    .SetSoldierChangeCallBack(actionPartTeam)
                    .SetSoldierLvCallBack(worldBossActionBack)
                    .SetSoldierGetCallBack(worldBossActionBack)
                    .SetFoods(foods)

                    .SetGolds(golds);
            }


        }

        #endregion

        #region 关卡点

        /// <summary>
        /// City point result: a CSPointFinishCombatReq with the result code and defender uid is
        /// sent through whichever panel is shown.
        /// </summary>
        private void InitBattleCityPoint(bool isWin)
        {
            BattleOverSound(isWin);

            // defuid comes from CityPointData.EnemyUid; result uses the 0 win, 1 loss code.
            CSPointFinishCombatReq cs = new CSPointFinishCombatReq();
            cs.result = isWin ? 0u : 1u;
            cs.defuid = battleSystemData.CityPointData.EnemyUid;

            // *** 胜利退出关卡
            if (isWin)
            {

                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FinishLevel("CityPointBattle");

                // Ends the battle scene and then loads StrongholdBattleScene by name through
                // Application.LoadLevel.
                Action<GameObject> actionBack1 = (go1) =>
                {
                    mTarget.BattleSceneOver();
                    Application.LoadLevel("StrongholdBattleScene");
                };


                GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattleWinPanel, null);
                // Here Init is called first in the chain, before the gold and food rows are hidden
                // and the request, winners and button event are set.
                go.GetComponent<UIBattleWinManager>().Init().SetGoldActive(false).SetFoodActive(false).SendFinishCityPointBattleReq(cs).SetWinHero(battleSystemData.PlayerActorProperty).SetButtonEvent(actionBack1);
            }

                // *** 失败退出关卡
            else
            {
                // Clears the static stronghold id on a loss only, before the fail panel is built.
                StrongholdManager.OpenStrongholdAgainstUI_strongholdId = 0;
                if (ChannelManager.Instance != null)
                    ChannelManager.Instance.profilerTool.FailLevel("CityPointBattle");

                // Return on a loss loads the main city with no parent, then ends the battle scene.
                Action<GameObject> actionBack = (go) =>
                {
                    UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
                    mTarget.BattleSceneOver();

                };

                Action<GameObject> CityPointActionBack = (obj) =>
                {
                    UnityEngine.Object.Destroy(obj);
                    UIManager.Instance.SetVisible<BZListUIScene>("Panel_BZList", true, false)
                        .SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    mTarget.BattleSceneOver();

                };

                // *** 失败打开英雄系统-升级技能
                Action<GameObject> CityPointActonLVSkillBack = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightSkill, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄功能-升级
                Action<GameObject> CityPointActionLVBack = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    mTarget.BattleSceneOver();
                };

                // *** 失败打开英雄系统-编队 
                Action<GameObject> CityPointActionPartTeam = (obj) =>
                {
                    HeroInfoManarge.heroid = 0;
                    GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, obj);
                    HeroInfoManarge manarge = go.GetComponent<HeroInfoManarge>();
                    manarge.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
                    mTarget.BattleSceneOver();

                };



                // *** 失败打开英雄界面-我要获得

                Action<GameObject> CityPointFailActionHeroGetBack = (go) =>
                {
                    GameObject gameObj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, go);
                    gameObj.GetComponent<TavernUIScene>().SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, gameObj);
                    mTarget.BattleSceneOver();

                };


                GameObject go2 = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/BattleFailPanel", UIRoot.list[0].transform);
                go2.GetComponent<UIBattleFailManager>().SendFinishCityPointBattleReq(cs).SetReturnCallBack(actionBack)
                    .SetHeroLvCallBack(CityPointActionLVBack)
                    .SetHeroJobCallBack(CityPointActionLVBack)
                    .SetHeroStarCallBack(CityPointActionLVBack)
                    .SetHeroGetCallBack(CityPointFailActionHeroGetBack)
                    .SetSkillLvCallBack(CityPointActonLVSkillBack)
                    .SetSoldierChangeCallBack(CityPointActionPartTeam)
                    .SetSoldierLvCallBack(CityPointActionBack)
                    .SetSoldierGetCallBack(CityPointActionBack);


            }
        }

        #endregion

        #region 战报系统

        /// <summary>
        /// Battle-report playback result: no server request and no analytics call; both panels
        /// offer a return and a replay.
        /// </summary>
        private void InitBattleRecord(bool isWin)
        {
            BattleOverSound(isWin);

            Action<GameObject> actionBack = (go1) =>
            {
                // The destination depends on where playback was entered from: the report screen
                // opens on its stronghold panel, the stronghold entry reloads
                // StrongholdBattleScene, chat returns to the main city; any other value opens
                // nothing but still ends the battle scene.
                switch (battleSystemData.RecordPlayData.enterOpen)
                {
                    case PlaybackJumpSystem.BattlefieldReport:
                        Transform tf =  UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattlefieldReportManager, null).transform;
                        tf.GetComponent<BattlefieldReportManager>().ShowStrongholdbattlePanel(RESOURCES_LOAD_PREFABS.MainCityManarge);

                        break;

                    case PlaybackJumpSystem.Stronghold:
                        Application.LoadLevel("StrongholdBattleScene");
                        break;
                    case PlaybackJumpSystem.Chat:
                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
                        break;
                }
                mTarget.BattleSceneOver();
            };



            // *** 重新播放战报

            Action<GameObject> actionPartListClick1 = (go1) =>
            {
                // Starts the same report again with its data and entry point, then ends the
                // current battle scene.
                BattleSystemHelper.Instance.InitReportRecordBattle(battleSystemData.RecordPlayData.reportData, battleSystemData.RecordPlayData.enterOpen);
                mTarget.BattleSceneOver();
            };

            if (isWin)
            {

                // Win and loss use separate record prefabs and manager components, both parented
                // under the first UIRoot.
                GameObject go = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/RecordWinPanel", UIRoot.list[0].transform);

                // AtkerLv and AtkerIconId go through Convert.ToInt32, which throws on a value that
                // does not parse or fit in an int.
                go.GetComponent<UIBattleWinManager>().Init().SetGoldActive(false).SetFoodActive(false).SetWinHero(battleSystemData.PlayerActorProperty).SetUserLv(Convert.ToInt32(battleSystemData.RecordPlayData.AtkerLv)).SetUserIcon(Convert.ToInt32(battleSystemData.RecordPlayData.AtkerIconId)).SetButtonEvent(actionBack).SetButtonRePlayEvent(actionPartListClick1);

            }
            else
            {

                GameObject go = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/BattleWinFail/RecordFailPanel", UIRoot.list[0].transform);

                go.GetComponent<UIRecordFailManager>().Init().SetButtonRePlayEvent(actionPartListClick1).
                    SetButtonEvent(actionBack).
                    SetWinHero(battleSystemData.PlayerActorProperty).
                    SetUserLv(Convert.ToInt32(battleSystemData.RecordPlayData.AtkerLv)).
                    SetUserIcon(Convert.ToInt32(battleSystemData.RecordPlayData.AtkerIconId));

            }


        }

        #endregion



        /// <summary>
        /// Stops battle background music through BattleAudioCache; when GameManager.Instance is
        /// null nothing happens.
        /// </summary>
        private void BattleBJSoundTransition()
        {
            if (GameManager.Instance != null)
            {
                GameManager.Instance.BattleAudioCache.StopPlayBackgroundMusic();
            }


        }
        /// <summary>
        /// End-of-battle sound step that every handler calls first; it only stops background music,
        /// whatever isWin is.
        /// </summary>
        private void BattleOverSound(bool isWin)
        {
            BattleBJSoundTransition();
        }
    }

    





   
}
