/*
 * Runs a five-step attack tutorial (guide IDs 700 to 704) for one player and keeps its progress in
 * PlayerPrefs. Progress is stored under a per-uid key as "step|restart|total". SetModelGuideSetup
 * writes that record and GetModelGuideSetup reads it back. AssertRestartGuide either abandons a
 * guide left mid-way or starts it at the first step. EnterModelGuide builds the overlay for the
 * current step, and ClickButtonEffect moves to the next step. Steps 701 and 703 are not opened
 * directly after a click; they wait for BattleModelGuiderSetup to be called once their scene is
 * up.
 */
using System.Collections.Generic;
using UnityEngine;
using XTool;

/// <summary>
/// 第六个 攻打指引
/// </summary>
namespace NewerGuider
{
    public class PlunderGuiderMgr : BaseModelGuider
    {
        //是否是调试模式
        bool isDebug = false;
        /// <summary>
        /// Stays empty when the constructor returns early because the player has already finished
        /// this guide, so no PlayerPrefs record is created in that case.
        /// </summary>
        string keyString = string.Empty;
        /// <summary>
        /// Holds 0 until AssertRestartGuide counts the guide entries, so a record written by the
        /// constructor ends in "|0".
        /// </summary>
        int totalCount = 0;
        /// <summary>
        /// The overlay for the current step; EnterModelGuide destroys it before building the next
        /// one, and ClickButtonEffect reads its copied button and parents.
        /// </summary>
        PlayerOpenModelGuideUI playGuideUI;
        public PlunderGuiderMgr()
        {
            // Type 6 selects this guide's lead-property entry, and GuiderLV is the player level
            // the guide is tied to.
            GuiderTypeID = 6;
            GuiderLV = GameManager.Instance.LocalPBLeadProperty[GuiderTypeID].LV;
            // Lower bound of the step ID range; AssertRestartGuide takes IDs from minSetup up to
            // but not including minSetup + 10.
            minSetup = 700;
            XDebug.Log("==>> Enter Guider Lv:" + GameManager.Instance.UserInfo.guiderLv);
            GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();
            // A player whose guiderLv already reaches GuiderLV gets no progress key.
            if (GameManager.Instance.UserInfo.guiderLv >= GuiderLV) return;
            keyString = string.Format("PlunderGuider_Uid{0}", GameManager.Instance.UserInfo.uid);
            if (isDebug)
                PlayerPrefs.DeleteKey(keyString);
            //步骤顺序|正常进入步骤|重新开始步骤
            if (!PlayerPrefs.HasKey(keyString))
            {
                // First record is step 1, restart 1 and the current totalCount, which means the
                // guide has not started; AssertRestartGuide reads setup 1 as a fresh start.
                PlayerPrefs.SetString(keyString, string.Format("{0}|{1}|{2}", 1, 1, totalCount));
                PlayerPrefs.Save();
                XDebug.Log("@@@@@@@@@@@@@ PlunderGuider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
            }
            XDebug.Log("@@@@@@@@@@@@@ PlunderGuider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
        }


        /// <summary>
        /// One-shot flags, so each of steps 701 and 703 is opened at most once per instance even if
        /// BattleModelGuiderSetup is called again.
        /// </summary>
        bool isSoilderGuider1;
        /// <summary>
        /// Opens a waiting step once its scene is ready; the setup argument is only logged, and the
        /// persisted step decides what happens.
        /// </summary>
        public override void BattleModelGuiderSetup(int setup = 0)
        {
            XDebug.Log("Plunder setup:" + setup);
            // Step 701 is stored by the Btn_Into click without being shown, so it is opened here.
            if (GetModelGuideSetup().setup == 701 && !isSoilderGuider1)
            {
                isSoilderGuider1 = true;
                EnterModelGuide(GetModelGuideSetup());
                return;
            }
            // Step 703 is stored by the GarrisonBtn click without being shown, so it is opened
            // here.
            if (GetModelGuideSetup().setup == 703 && !isSoilderGuider3)
            {
                isSoilderGuider3 = true;
                EnterModelGuide(GetModelGuideSetup());
                return;
            }
        }


        bool isSoilderGuider2;
        bool isSoilderGuider3;
        bool isSoilderGuider4;

        /// <summary>
        /// 设置当前指引
        /// </summary>
        /// <param name="type"></param>
        /// <param name="setup"></param>
        /// <param name="restart"></param>
        public override void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {
            // setup must be an ID present in guideList, because pb is dereferenced on the next
            // line to get the step's sound name.
            GameData.PBguideProperty pb = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == setup);
            GameManager.Instance.PlayerGuideSetupData.soundName = pb.Guide;
            GameManager.Instance.PlayerGuideSetupData.module = type;
            GameManager.Instance.PlayerGuideSetupData.setup = setup;
            GameManager.Instance.PlayerGuideSetupData.restart = restart;
            // totalSetup is copied only once; later calls keep the first positive total.
            if (GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0)
                GameManager.Instance.PlayerGuideSetupData.totalSetup = totalCount;
            string saveStrgin = string.Format("{0}|{1}|{2}", setup, restart, totalCount);
            // Nothing is written once the key is gone, so after the guide ends or is abandoned,
            // later step changes are not persisted.
            if (PlayerPrefs.HasKey(keyString))
            {
                PlayerPrefs.SetString(keyString, saveStrgin);
                PlayerPrefs.Save();
            }
            XDebug.Log("保存当前步骤===> type:" + type + ",setup:" + setup + ",restart:" + restart + ",totalSetup:" + GameManager.Instance.PlayerGuideSetupData.totalSetup);
        }

        /// <summary>
        /// 获得当前指引
        /// </summary>
        public override PlayerGuideSetup GetModelGuideSetup()
        {
            // Without a saved record the result is step 1, restart 1, which AssertRestartGuide
            // treats as not started.
            string[] saveStrgin = new string[] { "1", "1", totalCount.ToString() };
            if (PlayerPrefs.HasKey(keyString))
            {
                string saveString = PlayerPrefs.GetString(keyString);
                // Example: a saved "702|702|5" splits into setup 702 and restart 702; the third
                // field is not read back.
                saveStrgin = saveString.Split('|');
            }
            PlayerGuideSetup guideSetup = new PlayerGuideSetup();
            guideSetup.module = GuideType.PlunderGuider;
            guideSetup.setup = int.Parse(saveStrgin[0]);
            guideSetup.restart = int.Parse(saveStrgin[1]);
            // Total comes from the in-memory totalCount, not the saved third field, so it is 0
            // until AssertRestartGuide has run on this instance.
            guideSetup.totalSetup = totalCount;
            GameData.PBguideProperty pb = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == guideSetup.setup);
            guideSetup.soundName = pb.Guide;
            return guideSetup;
        }

        /// <summary>
        /// Returns null when the guide does not apply; otherwise it returns this instance, whether
        /// the guide was started or abandoned.
        /// </summary>
        public override BaseModelGuider AssertRestartGuide()
        {
            //当前登陆玩家是否已经完成了开始的模块指引
            if (GameManager.Instance == null || GameManager.Instance.UserInfo.lv != GuiderLV) return null;
            //是调试 或者 没有做过指引
            if (!isDebug && GameManager.Instance.UserInfo.guiderLv >= GuiderLV) return null;
            //进入当前指引
            List<GameData.PBguideProperty> curModelGuider = GameManager.Instance.LocalPBguide.guideList.FindAll(a => a.ID >= minSetup && a.ID < (minSetup + 10));

            // This read must come before totalCount is set below, so its totalSetup still reflects
            // the old count.
            PlayerGuideSetup guideSetup = GetModelGuideSetup();
            // A step above 1 means the guide was already in progress in an earlier session, so it
            // is not resumed.
            if (guideSetup.setup > 1)
            {
                //当已经开始了，没有结束，是否是断开重新连接 ->把当前步骤修改为最安全的 然后调用完成指引接口，更新服务器状态
                GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                GameManager.Instance.UserInfo.guiderLv = GuiderLV;
                PlayerPrefs.DeleteKey(keyString);
                PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========");
            }
            else
            {
                // Example: if guideList holds IDs 700 to 704, five entries match and totalCount
                // becomes 5.
                totalCount = curModelGuider != null ? curModelGuider.Count : 0;
                guideSetup.module = GuideType.PlunderGuider;
                // Assumes at least one entry exists in the range; the first one in list order
                // becomes both the step and the restart value.
                guideSetup.setup = curModelGuider[0].ID;
                guideSetup.restart = curModelGuider[0].ID;
                guideSetup.totalSetup = totalCount;
                if (isDebug)
                {
                    guideSetup.setup = 700;
                }
                // Stores the first step, then builds its overlay.
                InitNormalPanel(guideSetup);
            }
            return this;
        }

        //根据不同的步骤进行不同的指引显示规则
        /// <summary>
        /// 进入掉线重连步骤
        /// </summary>
        /// <param name="guideSetup"></param>
        void InitRestartPanel(PlayerGuideSetup guideSetup)
        {
            // Forces the step back to 1 but keeps the restart value, then goes through the normal
            // path. Step 1 matches no overlay case in EnterModelGuide, so only the sound for step
            // 1 plays.
            XDebug.Log("进入断开重连步骤：" + guideSetup.restart);
            GameData.PBguide guides = GameManager.Instance.LocalPBguide;
            GameData.PBguideProperty preV = guides.guideList.Find(a => a.ID == guideSetup.restart);
            //切换账号需要重置步骤
            guideSetup.setup = 1;
            // InitNormalPanel saves first and then reads back, so the step shown is the persisted
            // one. If the key is missing, the save is skipped and the read falls back to step 1.
            InitNormalPanel(guideSetup);

        }
        /// <summary>
        /// 进入正常流程步骤
        /// </summary>
        /// <param name="guideSetup"></param>
        void InitNormalPanel(PlayerGuideSetup guideSetup)
        {
            //设置步骤
            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
            //进入下一步骤
            EnterModelGuide(GetModelGuideSetup());
        }

        /// <summary>
        /// Each case finds its target in the live scene by name, loads the shared guide prefab
        /// under it, and sets mainObject, copyBtnParent and CopyBtn, which ClickButtonEffect relies
        /// on later.
        /// </summary>
        public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            //清除老的UI弹窗
            if (playGuideUI != null)
            {
                // The old overlay is hidden before the deferred Destroy, so it does not show for
                // the rest of the frame.
                playGuideUI.gameObject.SetActive(false);
                GameObject.Destroy(playGuideUI.gameObject);
            }

            XDebug.Log(string.Format("===>初始化第{0}步UI,sound:{1}", guideSetup.setup, guideSetup.soundName));
            switch (guideSetup.setup)
            {
                //偏层工具
                case 700:
                    {
                        #region 一级动态偏层
                        string btnName = "Grid";
                        GameObject target = GameObject.Find("Panel_PlayerUpgrade");
                        // Only step 700 checks that its panel exists; if it is missing, the method
                        // returns before the step's sound plays.
                        if (target == null) return this;
                        GameObject ancestostrans = target;
                        GameObject copyPrefab = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", target.transform);
                        playGuideUI = copyPrefab.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = target;
                        playGuideUI.copyBtnParent = ancestostrans;
                        // Here mainObject and copyBtnParent are the same upgrade panel, and the
                        // copied element is its "Grid" child.
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(btnName);
                        // CopyFunctionGuidePage gets the name of the button to copy, while steps
                        // 702 to 704 use InitFunctionGuidePage without a name; the three vectors
                        // are per-step layout offsets.
                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, 
                            new Vector3(-264, -128, 0),new Vector3(197, 0, 0), new Vector3(-460, 82, 0));

                        //点击拷贝的按钮隐藏偏层
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                        //激活按钮的点击事件
                        GameObject refBtn = playGuideUI.transform.Find("FramePanel/Parent/Grid/ItemUnlock/Btn_Into").gameObject;
                        // The prefab's Btn_Into loses its UIButton component, and its click is
                        // routed only to ClickButtonEffect, which handles the "Btn_Into" case.
                        UIButton btn = refBtn.transform.GetComponent<UIButton>();
                        if (btn != null)
                            GameObject.DestroyImmediate(btn);
                        // The -= on the copied button and the += here mean the click is handled
                        // through the prefab's Btn_Into.
                        UIEventListener.Get(refBtn).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        #endregion
                    }
                    break;
                case 701:
                    {
                        //动态偏层
                        string btnName = "FramePanel/MapScrollView/MyCity";
                        // Steps 701 and 702 both overlay the MyCity node under PlunderManager;
                        // they differ only in which child is copied and which page initializer is
                        // used.
                        GameObject ancestostrans = GameObject.Find("PlunderManager");
                        GameObject target = ancestostrans.transform.Find(btnName).gameObject; ;
                        GameObject copyPrefab = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", target.transform);
                        playGuideUI = copyPrefab.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = ancestostrans;
                        playGuideUI.copyBtnParent = target;
                        // ClickButtonEffect reacts to the name "MyGuardCity2".
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("MyGuardCity2");
                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name,
                            new Vector3(-443, -138, 0), new Vector3(0, 0, 0), new Vector3(-460, 82, 0));

                        break;
                    }
                case 702:
                    {
                        //偏层
                        string btnName = "FramePanel/MapScrollView/MyCity";
                        GameObject ancestostrans = GameObject.Find("PlunderManager");
                        GameObject target = ancestostrans.transform.Find(btnName).gameObject; ;
                        GameObject copyPrefab = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", target.transform);
                        playGuideUI = copyPrefab.GetComponent<PlayerOpenModelGuideUI>();

                        playGuideUI.mainObject = ancestostrans;
                        playGuideUI.copyBtnParent = target;
                        // ClickButtonEffect reacts to the name "GarrisonBtn".
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("GarrisonBtn");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-450, -138, 0),
                            new Vector3(0, 0, 0), new Vector3(-460, 82, 0));

                        break;
                    }
                case 703:
                    {
                        //偏层工具
                        string btnName = "FramePanel/Frame/Widget/Bottom";
                        // Steps 703 and 704 work on the bottom bar of the cloned TeamPanel; 703
                        // highlights btnOneKey and 704 highlights btnBattle.
                        GameObject ancestostrans = GameObject.Find("TeamPanel(Clone)");
                        GameObject target = ancestostrans.transform.Find(btnName).gameObject;
                        GameObject copyPrefab = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", target.transform);
                        playGuideUI = copyPrefab.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = ancestostrans;
                        playGuideUI.copyBtnParent = target;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnOneKey");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-502.082f, 247.643f, 0),
                           new Vector3(-5, 4f, 0), new Vector3(371.082f, -311.643f, 0));
                    }
                    break;
                case 704:
                    {
                        //偏层工具
                        string btnName = "FramePanel/Frame/Widget/Bottom";
                        GameObject ancestostrans = GameObject.Find("TeamPanel(Clone)");
                        GameObject target = ancestostrans.transform.Find(btnName).gameObject;
                        GameObject copyPrefab = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", target.transform);
                        playGuideUI = copyPrefab.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = ancestostrans;
                        playGuideUI.copyBtnParent = target;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnBattle");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-684, 206.17f, 0),
                           new Vector3(-5, 4f, 0), new Vector3(553, -270.17f, 0));
                    }
                    break;
                // Any other step, including 1, builds no overlay, and only the step's sound plays.
                default:
                    break;
            }
            //显示对话框
            PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);
            return this;
        }

        //拷贝生成的按钮隐藏的时候，，，点击原来的按钮
        public override void ClickButtonEffect(GameObject Button)
        {
            // The copied button goes back under its original parent, and the inactive/active
            // toggle runs its disable and enable handlers.
            playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;
            playGuideUI.CopyBtn.gameObject.SetActive(false); playGuideUI.CopyBtn.gameObject.SetActive(true);
            UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;


            // Both the copied button and the clicked object stop routing to this handler, so a
            // second click does not advance the step again.
            UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            switch (Button.name)
            {
                // Each case advances the saved step by one, with restart taken from the next
                // entry's spareID. Cases that call InitNormalPanel show the next step at once.
                // Cases that only call SetModelGuideSetup wait for BattleModelGuiderSetup.
                case "Btn_Into":
                    //激活拷贝按钮触发引导的时候不能点击
                    GameObject refBtn = playGuideUI.CopyBtn.transform.Find("ItemUnlock").gameObject;
                    // The click is forwarded to the real upgrade item through a ClickButton
                    // message; a missing receiver is ignored.
                    refBtn.SendMessage("ClickButton", SendMessageOptions.DontRequireReceiver);
                    {
                        //点击跳转到冲锋令
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            // Example: 700 becomes 701. Entry 701 must exist in guideList because
                            // its spareID is read.
                            guideSetup.setup = guideSetup.setup + 1;
                            GameData.PBguide guides = GameManager.Instance.LocalPBguide;
                            GameData.PBguideProperty preV = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = preV.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                case "MyGuardCity2":
                    {
                        // The tapped copy is destroyed, and the original city button is passed to
                        // PlunderManager's OnClickButton handler.
                        GameObject.Destroy(Button);
                        playGuideUI.mainObject.SendMessage("OnClickButton", playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            GameData.PBguide guides = GameManager.Instance.LocalPBguide;
                            GameData.PBguideProperty preV = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = preV.spareID;
                            // Step 702 is shown after a 0.1-second delay instead of at once;
                            // guideSetup is captured by the closure.
                            LeanTween.delayedCall(0.1f, () =>
                            {
                                InitNormalPanel(guideSetup);
                            });
                        }
                    }
                    break;
                case "GarrisonBtn":
                    //点击跳转到驻守
                    //隐藏引导界面等待下一步的触发事件
                    playGuideUI.CopyBtn.gameObject.SetActive(false);
                    {
                        // 702 becomes 703 and is saved. The overlay is hidden, and the team panel
                        // step opens through BattleModelGuiderSetup.
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            GameData.PBguide guides = GameManager.Instance.LocalPBguide;
                            GameData.PBguideProperty preV = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = preV.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                case "btnOneKey":
                    {
                        //点完【一键布置】后再点击【开始攻打】
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            // 703 becomes 704, which is saved and shown at once, pointing the
                            // player at btnBattle.
                            guideSetup.setup = guideSetup.setup + 1;
                            GameData.PBguide guides = GameManager.Instance.LocalPBguide;
                            GameData.PBguideProperty preV = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = preV.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                case "btnBattle":
                    // Last step: it does the same server, guiderLv and key cleanup as the
                    // interrupted path in AssertRestartGuide. The overlay is also destroyed
                    // immediately.
                    GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                    PlayerPrefs.DeleteKey(keyString);
                    GameManager.Instance.UserInfo.guiderLv = GuiderLV;
                    if (playGuideUI != null)
                        GameObject.DestroyImmediate(playGuideUI.gameObject);
                    PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                    break;
                default:
                    break;
            }
        }
    }
}
