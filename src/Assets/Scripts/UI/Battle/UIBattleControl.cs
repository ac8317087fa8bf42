/*
 * Handles the battle screen's buttons and drives the luck skill timer. Init must run first: it
 * stores the view and model, lets the model load its battle data, then takes the model's
 * LuckSkillValue object, which both classes share from then on. Each frame Update fills the luck
 * bar and, when it is full, raises the luck value through SetLuckValue. Button clicks change
 * Time.timeScale and save the speed and auto-skill choices in Config. The return button ends the
 * battle scene and opens a screen chosen by the battle type.
 */
using UnityEngine;
using GameData;
using Common.Audio;
using warprotocol;

namespace BattleSystemMachine
{
    public class UIBattleControl : GameBehaviour, IBattleCtl
    {
        /// <summary>
        /// Only Normal and OneSelf are set by this class; their int values 0 and 1 are what
        /// Config.BattleSpeed stores and what InitButtonState casts back.
        /// </summary>
        private enum SpeedState
        {
            Normal,
            OneSelf,
            Two,
            Four = 4
        }

        /** 战场界面 */
        private UIBattleView view = null;
        private IBattleModel model = null;
        private SpeedState curSpeedState;

        /// <summary>
        /// Replaced in InitLuckValue by the model's instance; until then Update reads this fresh
        /// object.
        /// </summary>
        private LuckSkillValue luckSkillValue = new LuckSkillValue(); // 保存幸运技能计算缓存

        void Update()
        {
            // Runs every frame; the fill uses Time.deltaTime, which Unity scales by
            // Time.timeScale, so the 1.5 speed fills the bar faster and a pause stops it.
            CalculateLuckValue();
        }

        void OnDestroy()
        {
            view = null;
            model = null;
            luckSkillValue = null;
        }

        public void Init(UIBattleView v, IBattleModel m)
        {
            view = v;
            model = m;
            // The model must load its battle data before InitLuckValue reads from it.
            model.Init();

            InitLuckValue();
        }

        public void OnButtonCallback(GameObject go)
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);

            // Dispatches on the clicked object's name, so the buttons must keep these exact names;
            // any other name only plays the click sound.
            switch (go.name)
            {
                case "btnSpeed":
                    // 检测可否开启
                    if (NoticeOpenLv(go.name))
                        return;

                    // Toggles between OneSelf at scale 1.5 and Normal at scale 1; any state other
                    // than OneSelf, including one cast from an unexpected Config value, switches
                    // to OneSelf.
                    if (curSpeedState == SpeedState.OneSelf)
                    {
                        // 切换普通
                        curSpeedState = SpeedState.Normal;
                        Time.timeScale = 1f;
                        // Saved so InitButtonState can restore the choice.
                        Config.BattleSpeed = (int)curSpeedState;
                        view.SetButtonState(go, false);
                    }
                    else
                    {
                        // 切换自定义
                        curSpeedState = SpeedState.OneSelf;
                        Time.timeScale = 1.5f;
                        Config.BattleSpeed = (int)curSpeedState;
                        view.SetButtonState(go, true);
                    }
                    break;

                case "btnContinue":
                    // Resumes at the scale that matches the current speed mode, undoing the 0 set
                    // by btnPause.
                    if (curSpeedState == SpeedState.OneSelf)
                        Time.timeScale = 1.5f;
                    else
                        Time.timeScale = 1f;

                    view.GamePauseOrContinue(false);
                    break;

                case "btnPause":
                    // 暂停游戏
                    Time.timeScale = 0f;
                    view.GamePauseOrContinue(true);
                    break;

                case "btnReturn":
                    // Reset before leaving so neither a pause nor the 1.5 speed carries into the
                    // next screen.
                    Time.timeScale = 1f;

                    // The flags are checked in the order PVE, PVP, arena, city point, record; the
                    // first one set wins and ends the battle scene. If none is set, only the time
                    // scale changes.
                    BattleSystemData data = model.LoadBattleSystemData();
                    if (data.IsPVE)
                    {
                        UIManager.Instance.SetVisible("Panel_BubblePlot", false,true);                        
                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy);

                        BattleSystemControl.Instance.BattleSceneOver();

                        return;
                    }
                    // PVP
                    if (data.IsPVP)
                    {
                        MyCity myCity = GameManager.Instance.MyCity;
                        // Reports the finished fight to the server with the rival's uid and the
                        // player's city type, then shows the plunder map at the rival's position.
                        CSRobCombat reqCountry = new CSRobCombat();
                        reqCountry.combattype = 1;
                        reqCountry.rivaluid = data.PvpData.uid;
                        reqCountry.citytype = myCity.type;
                        reqCountry.result = 1;
                        LoadNetWork(false, false);
                        GameManager.Instance.NetworkManager.SendPvpFinishReq(reqCountry);

                        Plunder plunder = data.PvpData;
                        PlunderManager plunderManager = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.PlunderManager).GetComponent<PlunderManager>();
                        plunderManager.PlunderCityLocalization(plunder.position);
                        BattleSystemControl.Instance.BattleSceneOver();
                        return;
                    }
                    // 竞技
                    if (data.IsArena)
                    {
                        BattleSystemControl.Instance.BattleSceneOver();
                        PVPSystem.UIPVPHelp.Instance.LoadArenaScreenPanel();
                        return;
                    }
                    // 战略点
                    if (data.IsCityPoint)
                    {
                        // Reports the finished city point fight with the enemy's uid before
                        // reopening the main city prefab under this object.
                        CSPointFinishCombatReq req = new CSPointFinishCombatReq();
                        req.result = 1;
                        req.defuid = data.CityPointData.EnemyUid;
                        LoadNetWork(false, false);
                        GameManager.Instance.NetworkManager.SendCityPointFlinshBattleReq(req);

                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                        BattleSystemControl.Instance.BattleSceneOver();
                        return;
                    }
                    // 战报播放
                    if (data.IsRecord)
                    {
                        // For an enterOpen value not listed here nothing is opened, but the scene
                        // still ends.
                        switch (data.RecordPlayData.enterOpen)
                        {
                            case PlaybackJumpSystem.BattlefieldReport:
                                GameObject go1 = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.BattlefieldReportManager);
                                BattlefieldReportManager battlefieldReportManager = go1.transform.GetComponent<BattlefieldReportManager>();
                                battlefieldReportManager.ShowStrongholdbattlePanel(RESOURCES_LOAD_PREFABS.MainCityManarge);
                                break;
                            case PlaybackJumpSystem.Stronghold:
                                Application.LoadLevel("StrongholdBattleScene");
                                break;
                            case PlaybackJumpSystem.Chat:
                                UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
                                break;
                        }
                        BattleSystemControl.Instance.BattleSceneOver();
                        return;
                    }

                    break;

                case "btnAuto":
                    // 检测可否开启
                    if (NoticeOpenLv(go.name))
                        return;

                    // Flips the saved flag, then sends it to the model, which forwards it to
                    // BattleAutoSkillControl, and to the button's look.
                    Config.IsOpenAutoSkill = !Config.IsOpenAutoSkill;
                    model.SetAutoSkillFlag(Config.IsOpenAutoSkill);
                    view.SetButtonState(go, Config.IsOpenAutoSkill);
                    break;
            }
        }

        /// <summary>
        /// Returns true after showing a warning prompt when the player's level is below the
        /// button's unlock level. The level comes from LocalPBLeadProperty entry 213 for auto or
        /// 214 for speed, with 10 or 15 when the entry is missing. For example, a level 12 player
        /// pressing speed with no 214 entry gets 12 &lt; 15, sees 15 followed by the localized
        /// text, and the click is ignored. Any other name leaves the level at 0.
        /// </summary>
        private bool NoticeOpenLv(string btnName)
        {
            string str = string.Empty;
            int lv = 0;
            if (btnName == "btnAuto")
            {
                if (GameManager.Instance.LocalPBLeadProperty.ContainsKey(213))
                {
                    lv = GameManager.Instance.LocalPBLeadProperty[213].LV;
                }
                else
                {
                    lv = 10;
                }
                str = string.Format("{0}{1}", lv, LanguageMgr.Get(R.Strings.txtOpenAutoSkillLv));
            }
            else if (btnName == "btnSpeed")
            {
                if (GameManager.Instance.LocalPBLeadProperty.ContainsKey(214))
                {
                    lv = GameManager.Instance.LocalPBLeadProperty[214].LV;
                }
                else
                {
                    lv = 15;
                }
                str = string.Format("{0}{1}", lv, LanguageMgr.Get(R.Strings.txtOpenMultiSpeedLv));
            }

            if (GameManager.Instance.UserInfo.lv < lv)
            {
                // The prompt is parented under this object and set up against the view's object
                // with the text built above.
                Object obj = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", this.transform);
                ErrorPromptControl ctrl = ((GameObject)obj).GetComponent<ErrorPromptControl>();
                ctrl.initErrorControl(view.gameObject, ErrorType.warning, str);
                obj = null;
                return true;
            }

            return false;
        }

        // 初始化幸运技能缓存 以及准备数据
        private void InitLuckValue()
        {
            // Takes the model's object itself, not a copy, because the type is a class; later
            // model.SetLuckValue calls change the same fields read here.
            luckSkillValue = model.LoadLuckSkillValue();
        }

        // 计算幸运技能时间
        private void CalculateLuckValue()
        {
            // 未开启计算
            if (!luckSkillValue.isPlayerStart) return;
            // 动画播放状态不计算 最大值 或者 cd为0的时候
            if (!luckSkillValue.isUseLuckTime) return;

            // maxLuckTime acts as the fill per second, moving curLuckTime toward 1 without
            // overshooting; with maxLuckTime 0.25 the bar fills in 4 scaled seconds.
            luckSkillValue.curLuckTime = Mathf.MoveTowards(luckSkillValue.curLuckTime, 1f, luckSkillValue.maxLuckTime * Time.deltaTime);

            view.LuckPropress(luckSkillValue.curLuckTime);

            // Exact equality works because MoveTowards returns the target itself once it is within
            // reach.
            if (luckSkillValue.curLuckTime == 1f)
            {
                // Restarts the bar and adds one luck point; the button is turned on only when that
                // point brings the total to exactly 1.
                luckSkillValue.curLuckTime = 0f;
                SetLuckValue(1);
                // 幸运值为1时激活幸运技能按钮
                if (luckSkillValue.curLuckValue == 1)
                    view.ActiveLuckButton(true);
            }
        }

        // 设置幸运技能值 到储存层 value:增加值 设置
        public void SetLuckValue(int value)
        {
            // Adds value to the shared curLuckValue through the model, so the checks below see the
            // new total.
            model.SetLuckValue(value);
            // A total of 0 hides the luck button.
            if (luckSkillValue.curLuckValue == 0)
            {
                luckSkillValue.isUseLuckTime = true;
                view.ActiveLuckButton(false);
            }

            // 幸运值为4时停止计时
            luckSkillValue.isUseLuckTime = luckSkillValue.curLuckValue == 4 ? false : true;

            // The timer runs for every total except 4, overriding the flag set above; for example,
            // 3 plus 1 gives 4 and the fill stops until the total changes. The sphere display then
            // shows the new total.
            view.ActiveLuckSphere(luckSkillValue.curLuckValue);
        }

        /// <summary>
        /// Restores a button from Config when the screen is built, with no level check and no
        /// toggling; the speed button also sets the matching time scale.
        /// </summary>
        public void InitButtonState(GameObject go)
        {
            switch (go.name)
            {
                case "btnAuto":
                    model.SetAutoSkillFlag(Config.IsOpenAutoSkill);
                    view.SetButtonState(go, Config.IsOpenAutoSkill);
                    break;
                case "btnSpeed":
                    // Any stored value other than 1 falls back to scale 1 and the off look.
                    curSpeedState = (SpeedState)Config.BattleSpeed;
                    if (curSpeedState == SpeedState.OneSelf)
                    {
                        Time.timeScale = 1.5f;
                        view.SetButtonState(go, true);
                    }
                    else
                    {
                        Time.timeScale = 1f;
                        view.SetButtonState(go, false);
                    }
                    break;
            }
        }
    }
}
