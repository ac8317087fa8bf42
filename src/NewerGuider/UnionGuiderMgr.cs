/*
 * Runs the army-list feature guide for guide type 9. It keeps the current step in a per-user
 * PlayerPrefs string, builds a tutorial overlay for steps 600 to 603, and reports completion to
 * the server. AssertRestartGuide decides whether the guide applies: a saved step above 1 finishes
 * it outright, and otherwise it starts at the first configured id in the 600 to 609 block.
 * InitNormalPanel saves a step through SetModelGuideSetup and then builds its overlay with
 * EnterModelGuide, using what GetModelGuideSetup reads back. ClickButtonEffect advances the step
 * on each guided click, and BattleModelGuiderSetup enters step 601 once.
 */
using GameData;
using GameTool;
using UnityEngine;
using XTool;

namespace NewerGuider
{
    /// <summary>
    /// 加入军团指引类
    /// </summary>
    public class UnionGuiderMgr : BaseModelGuider
    {
        /// <summary>
        /// 标记是调试 true启用指引
        /// </summary>
        bool isDebug = false;
        /// <summary>
        /// 指引的总个数
        /// </summary>
        int totalCount = 0;

        /// <summary>
        /// 功能开放指引的引用UI
        /// </summary>
        PlayerOpenModelGuideUI playGuideUI;

        /// <summary>
        /// Set once step 601 has been entered from BattleModelGuiderSetup, so later calls do not
        /// rebuild its overlay.
        /// </summary>
        private bool isSoilderGuider1;
        private bool isSoilderGuider2;
        private bool isSoilderGuider3;

        /// <summary>
        /// 保存指引进度的PlayerPrefs键
        /// </summary>
        private string keyString = string.Empty;

        /// <summary>
        /// 子类需要在构造函数中初始化
        /// </summary>
        public UnionGuiderMgr()
        {
            // Type id 9 picks this guide's row in LocalPBLeadProperty. Its LV is the player level
            // the guide runs at, and it is also the value written to guiderLv on completion.
            GuiderTypeID = 9;
            GuiderLV = GameManager.Instance.LocalPBLeadProperty[GuiderTypeID].LV;
            // First guide id of this block; AssertRestartGuide collects ids from 600 up to 609.
            minSetup = 600;
            XDebug.Log("==>> Enter Guider Lv:" + GameManager.Instance.UserInfo.guiderLv);

            // The shared step data is replaced before the early return, so it is reset even for
            // users who already finished the guide.
            GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();
            // Finished users stop here, so keyString is not built and no progress key is created.
            if (GameManager.Instance.UserInfo.guiderLv >= GuiderLV)
                return;

            // The key includes the user id, so each account on a device keeps separate progress.
            keyString = string.Format("UnionGuider_Uid{0}", GameManager.Instance.UserInfo.uid);
            if (isDebug) PlayerPrefs.DeleteKey(keyString);
            if (!PlayerPrefs.HasKey(keyString))
            {
                // A new key stores step 1, restart 1 and totalCount, which is still 0 here.
                // AssertRestartGuide reads step 1 as not started.
                PlayerPrefs.SetString(keyString, string.Format("{0}|{1}|{2}", 1, 1, this.totalCount));
                PlayerPrefs.Save();
                XDebug.Log("@@@@@@@@@@@@@ UnionGuider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
            }
            XDebug.Log("@@@@@@@@@@@@@ UnionGuider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
           

        }


        /// <summary>
        /// 当前处于第601步时，进入对应的指引界面
        /// </summary>
        /// <param name="setup"></param>
        public override void BattleModelGuiderSetup(int setup = 0)
        {
            // Only step 601 is handled. Btn_Into saves 601 without building its overlay, so this
            // call builds it, at most once per instance.
            XDebug.Log("UnionGuider setup:" + setup);
            if (GetModelGuideSetup().setup == 601 && !isSoilderGuider1)
            {
                isSoilderGuider1 = true;
                EnterModelGuide(GetModelGuideSetup());
                return;
            }

        }

        /// <summary>
        ///  更新指引状态
        /// </summary>
        /// <param name="type"></param>
        /// <param name="setup"></param>
        /// <param name="restart"></param>
        public override void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {
            // The step id is looked up in LocalPBguide, and the row's Guide value becomes the
            // sound that EnterModelGuide plays.
            PBguideProperty guide = GameManager.Instance.LocalPBguide.guideList.Find(p => p.ID == setup);
            GameManager.Instance.PlayerGuideSetupData.soundName = guide.Guide;
            GameManager.Instance.PlayerGuideSetupData.module = type;
            GameManager.Instance.PlayerGuideSetupData.setup = setup;
            GameManager.Instance.PlayerGuideSetupData.restart = restart;
            // totalSetup is filled only while it is unset, so an earlier non-zero total is kept.
            if (GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0)
                GameManager.Instance.PlayerGuideSetupData.totalSetup = this.totalCount;

            // Uses the same step|restart|total format that GetModelGuideSetup splits.
            string value = string.Format("{0}|{1}|{2}", setup, restart, this.totalCount);
            // Only an existing key is updated. After completion deletes the key, later calls
            // change the shared data but persist nothing.
            if (PlayerPrefs.HasKey(keyString))
            {
                PlayerPrefs.SetString(keyString, value);
                PlayerPrefs.Save();
            }
            XDebug.Log("保存当前步骤===> type:" + type + ",setup:" + setup + ",restart:" + restart + ",totalSetup:" + GameManager.Instance.PlayerGuideSetupData.totalSetup);
        }

        /// <summary>
        /// 获取指引状态
        /// </summary>
        /// <returns></returns>
        public override PlayerGuideSetup GetModelGuideSetup()
        {
            /**
                *  1、当前步骤
                *  2、重连步骤
                *  3、指引总个数
                * */
            string[] strArray = new string[] { "1", "1", this.totalCount.ToString() };
            // Without a saved key, the defaults give step 1 and restart 1.
            if (PlayerPrefs.HasKey(keyString))
            {
                string setupStr = PlayerPrefs.GetString(keyString);
                strArray = setupStr.Split(new char[] { '|' });
            }
            PlayerGuideSetup guideSetup = new PlayerGuideSetup();
            guideSetup.module = GuideType.UnionGuider;
            // The first two fields must parse as integers. The stored third field is ignored in
            // favour of the current totalCount.
            guideSetup.setup = int.Parse(strArray[0]);
            guideSetup.restart = int.Parse(strArray[1]);
            guideSetup.totalSetup = this.totalCount;
            // The sound name comes from the config row of the saved step.
            PBguideProperty guide = GameManager.Instance.LocalPBguide.guideList.Find(p => p.ID == guideSetup.setup);
            guideSetup.soundName = guide.Guide;

            return guideSetup;
        }


        /// <summary>
        ///  检查断开重连
        ///     1)，如果目前引导状态为：指引1,则全部重新开始
        ///     2)，如果目前引导状态不为：指引1,直接完成并放弃所有指引
        /// </summary>
        public override BaseModelGuider AssertRestartGuide()
        {
            // The guide applies only while the player's level equals GuiderLV exactly.
            if (GameManager.Instance == null
                    || GameManager.Instance.UserInfo.lv != GuiderLV)
                return null;

			/**
             * 如果目前已经这个功能的新手指引做完了，直接返回null
             * 如果在debug模式，继续进行指引
             */
            if (!isDebug && GameManager.Instance.UserInfo.guiderLv >= GuiderLV)
            {
                // Already completed, unless debugging.
                return null;
            }

            /**
             * 取出整个功能块的指引list：id 从 minSetup 开始，跨度为10（600 - 609）
             */
            var list = GameManager.Instance.LocalPBguide.guideList.FindAll(a => a.ID >= minSetup && a.ID < minSetup + 10);

            // A saved step above 1, such as 601, means the guide was left partway through. It is
            // not resumed but finished right away.
            PlayerGuideSetup guideSetup = this.GetModelGuideSetup();
            if (guideSetup.setup > 1)
            {
                /**
                 * 新手指引未完成的情况，强制完成指引
                 * 不需要再重新执行了
                 */
                GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(this.GuiderLV);
                // Raising the local guiderLv makes later checks in this session return null.
                GameManager.Instance.UserInfo.guiderLv = GuiderLV;
                // Deleting the key stops SetModelGuideSetup from saving any further steps.
                PlayerPrefs.DeleteKey(keyString);
                PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========");
            }
            else
            {
                // 这里设置指引的总数量，用list的长度
                totalCount = list != null ? list.Count : 0;
                guideSetup.module = GuideType.UnionGuider;
                // The first configured id becomes both step and restart. For example, if config
                // holds ids 600 to 603, both are 600 and totalCount is 4.
                guideSetup.setup = list[0].ID;//600
                guideSetup.restart = list[0].ID;//600
                guideSetup.totalSetup = totalCount;

                if (isDebug) guideSetup.setup = 600;
                // Saves the start step and builds its overlay straight away.
                this.InitNormalPanel(guideSetup);
            }

            // This guider is returned in both branches, including after the forced finish.
            return this;
        }
    
        /// <summary>
        /// 进入之前，断线重连
        /// </summary>
        void InitRestartPanel(PlayerGuideSetup guideSetup)
        {
            XDebug.Log("进入断开重连步骤：" + guideSetup.restart);
            GameData.PBguide localPBguide = GameManager.Instance.LocalPBguide;
            PBguideProperty pbguideProperty = localPBguide.guideList.Find(a => a.ID == guideSetup.restart);
            guideSetup.setup = 1;
  
            this.InitNormalPanel(guideSetup);
        }

        /// <summary>
        ///  初始化常规指引界面
        /// </summary>
        void InitNormalPanel(PlayerGuideSetup guideSetup)
        {
            // The save must come first, because EnterModelGuide gets its data from
            // GetModelGuideSetup, which rereads the stored string.
            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
            EnterModelGuide(GetModelGuideSetup());
        }

        #region OverwriteMethod
        /// <summary>
        /// 初始化当前步骤的指引界面
        /// </summary>
        /// <param name="guideSetup">当前指引状态</param>
        public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            // 清除指引
            if (playGuideUI != null)
            {
                // The previous step's overlay is removed first, so only one guide panel exists at
                // a time.
                playGuideUI.gameObject.SetActive(false);
                GameObject.Destroy(playGuideUI.gameObject);
            }

            XDebug.Log(string.Format("===>初始化第{0}步UI,sound:{1}", guideSetup.setup, guideSetup.soundName));
            // A step id outside 600 to 603 builds nothing, but its sound still plays.
            switch (guideSetup.setup)
            {
                    //进入军团界面
                case 600:
                    {
                        string btnPath = "Grid";
                        GameObject mainObject = GameObject.Find("Panel_PlayerUpgrade");
                      
						// If the upgrade panel is not open, the step does nothing and plays no
						// sound.
						if(null == mainObject)
						{
							return this;
						}
                        GameObject copyBtnParent = mainObject;

                        // The overlay is parented directly to the upgrade panel, and the panel's
                        // Grid child is the button being copied.
                        GameObject obj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", mainObject.transform);
                        playGuideUI = obj.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = mainObject;
                        playGuideUI.copyBtnParent = copyBtnParent;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(btnPath);
                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-464 + 200, -28 - 100, 0), new Vector3(197, 0, 0), new Vector3(-460, 82));

                        // The real Grid's click handler is removed, so only the overlay's Btn_Into
                        // advances the guide.
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                        GameObject btn = playGuideUI.transform.Find("FramePanel/Parent/Grid/ItemUnlock/Btn_Into").gameObject;
                        UIButton ButtonUI = btn.transform.GetComponent<UIButton>();
                        if (ButtonUI != null)
                        {
                            // UIButton is removed immediately, before ClickButtonEffect is
                            // attached, so the guide handler is the button's only reaction.
                            GameObject.DestroyImmediate(ButtonUI);
                        }
                        UIEventListener.Get(btn).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                    }
                    break;

                case 601:
                    {
                        string btnPath = "Logic";
                        GameObject mainObject = GameObject.Find("Anchor_Center/Panel_ArmyList");
                        // Steps 601 and 602 both hang the overlay under the army list's Logic
                        // node. They differ only in which toggle is copied and in the copy's
                        // offset.
                        GameObject copyBtnParent = mainObject.transform.Find(btnPath).gameObject;
                        GameObject obj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyBtnParent.transform);
                        playGuideUI = obj.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = mainObject;
                        playGuideUI.copyBtnParent = copyBtnParent;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Toggle_AddArmy");
                        // The list background sprite is registered at (0, 190, 0). The
                        // Btn_JoinArmy click later reactivates every registered object and clears
                        // the map.
                        playGuideUI.CopyAllBtnMap.Add(playGuideUI.copyBtnParent.transform.Find("ListInfo/Sprite_23052"), new Vector3(0, 190, 0));
                        // CopyFunctionGuidePage returns the copied Btn_JoinArmy, which carries the
                        // guide click.
                        GameObject btn = playGuideUI.CopyFunctionGuidePage(guideSetup, "Btn_JoinArmy", new Vector3(168, -165, 0), new Vector3(0, 0, 0), new Vector3(601, 288));
                        UIToggle uiToggle = btn.GetComponent<UIToggle>();
                        if (uiToggle != null)
                        {
                            // Removing UIToggle keeps the copy from behaving as a toggle.
                            GameObject.Destroy(uiToggle);
                        }
                        // The cloned sprite is placed at the same offset it was registered with.
                        Transform t = btn.transform.parent.Find("Sprite_23052(Clone)");
                        t.localPosition = new Vector3(0, 190, 0);

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider();
                    }
                    break;

                case 602:
                    {
                        string btnPath = "Logic";
                        GameObject mainObject = GameObject.Find("Anchor_Center/Panel_ArmyList");
                        GameObject copyBtnParent = mainObject.transform.Find(btnPath).gameObject;
                        GameObject obj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyBtnParent.transform);
                        playGuideUI = obj.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = mainObject;
                        playGuideUI.copyBtnParent = copyBtnParent;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Toggle_CreateArmy");
                        // Same background sprite registration as step 601, so the next
                        // Btn_JoinArmy click restores it the same way.
                        playGuideUI.CopyAllBtnMap.Add(playGuideUI.copyBtnParent.transform.Find("ListInfo/Sprite_23052"), new Vector3(0, 190, 0));
                        GameObject btn = playGuideUI.CopyFunctionGuidePage(guideSetup, "Btn_JoinArmy", new Vector3(141, -153, 0), new Vector3(0, 0, 0), new Vector3(601, 288));
                        UIToggle uiToggle = btn.GetComponent<UIToggle>();
                        if (uiToggle != null)
                        {
                            GameObject.Destroy(uiToggle);
                        }
                        Transform t = btn.transform.parent.Find("Sprite_23052(Clone)");
                        t.localPosition = new Vector3(0, 190, 0);

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider();
                    }
                    break;

                    //定位到军团列表
                case 603:
                    {
                        // Step 603 copies Btn_Check from the list entry, and clicking it ends the
                        // guide.
                        string btnPath = "Logic/ListInfo";
                        GameObject mainObject = GameObject.Find("Anchor_Center/Panel_ArmyList");

                        
                        GameObject copyBtnParent = mainObject.transform.Find(btnPath).gameObject;

                        GameObject obj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyBtnParent.transform);

                        playGuideUI = obj.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = mainObject;
                        playGuideUI.copyBtnParent = copyBtnParent;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Btn_Check");
                        GameObject btn = playGuideUI.CopyFunctionGuidePage(guideSetup, "Btn_Check", new Vector3(-368 - 202, -153, 0), new Vector3(0, 0, 0), new Vector3(601, 288));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider();
                    }
                    break;


                    
            }
            // Plays the step's voice clip after any overlay is built.
            PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);
            return this;
        }

        /// <summary>
        ///  军团指引界面按钮事件
        /// </summary>
        /// <param name="Button"></param>
        public override void ClickButtonEffect(GameObject Button)
        {
            // 当局部动画播放完，再派发 此时需要还原Button的父控件并取消事件的派发
            playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;
            // The button is toggled off and on after being moved back to its original parent.
            playGuideUI.CopyBtn.gameObject.SetActive(false);
            playGuideUI.CopyBtn.gameObject.SetActive(true);
            // The handler is detached from both the original and the clicked button, so a repeated
            // click cannot advance the step twice.
            UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

            // The clicked object's name selects the step: Btn_Into for 600, Btn_JoinArmy for 601
            // and 602, and Btn_Check for 603.
            switch (Button.name)
            {
                case "Btn_Into":
                    {
                        GameObject btn = playGuideUI.CopyBtn.transform.Find("ItemUnlock").gameObject;
                        // Forwards the click to the real ItemUnlock through SendMessage; nothing
                        // fails if no receiver exists.
                        btn.SendMessage("ClickButton", SendMessageOptions.DontRequireReceiver);

                        PlayerGuideSetup guideSetup = this.GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            // From 600, this saves 601 with its restart id taken from the config's
                            // spareID. The overlay is then hidden instead of building 601, which
                            // BattleModelGuiderSetup enters later.
                            guideSetup.setup = guideSetup.setup + 1;
                            var pbguide = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = pbguide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                
                case "Btn_JoinArmy":
                    {
                        // Every registered object is shown again and the map is emptied, so the
                        // next step starts clean.
                        foreach (var current in playGuideUI.CopyAllBtnMap)
                        {
                            current.Key.gameObject.SetActive(true);

                        }
                        playGuideUI.CopyAllBtnMap.Clear();
                        GameObject.Destroy(Button);

                        // Objects the overlay created are destroyed and the list is released
                        // before the next step is built.
                        for (int i = 0; i < playGuideUI.CreateAllBtnList.size; i++)
                        {
                            GameObject.Destroy(playGuideUI.CreateAllBtnList[i].gameObject);

                        }
                        playGuideUI.CreateAllBtnList.Release();

                        
                        PlayerGuideSetup guideSetup = this.GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            // 601 advances to 602, and 602 to 603. InitNormalPanel saves the next
                            // step and builds it at once.
                            guideSetup.setup = guideSetup.setup + 1;
                            var pbguide = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = pbguide.spareID;
                            this.InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                case "Btn_Check":
                    {
                        // Finishing matches the forced finish in AssertRestartGuide: the server is
                        // told, the key is deleted and guiderLv is raised.
                        GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(this.GuiderLV);
                        PlayerPrefs.DeleteKey(keyString);

                        GameManager.Instance.UserInfo.guiderLv = GuiderLV;
                        if (playGuideUI != null)
                        {
                            // DestroyImmediate removes the overlay before ModelGuiderOver runs.
                            GameObject.DestroyImmediate(playGuideUI.gameObject);
                        }
                        PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                    }
                    break;
            }
        }
        #endregion

    }
}
