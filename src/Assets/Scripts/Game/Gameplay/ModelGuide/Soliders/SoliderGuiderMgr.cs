/*
 * Runs a step-by-step tutorial for one troop level and keeps the player's progress in PlayerPrefs
 * under "Solider_Uid{uid}", stored as "setup|restart|total". AssertRestartGuide decides whether to
 * start. On a fresh start it saves the first 300–309 table step, and EnterModelGuide builds an
 * overlay panel that clones one real button. If a step above 1 is already saved, it ends the guide
 * instead. Clicks on the clone reach ClickButtonEffect, which forwards the click to the real UI
 * and advances the saved step; the next step is then shown either at once or later through
 * BattleModelGuiderSetup. GetModelGuideSetup reads the saved step, and SetModelGuideSetup writes
 * it and also fills the shared GameManager.PlayerGuideSetupData.
 */
using System;
using UnityEngine;
using GameTool;
using GameData;

namespace NewerGuider
{
    /// <summary>
    /// 7级兵种大师
    /// </summary>
	public class SoliderGuiderMgr : BaseModelGuider
    {
        /// <summary>
        /// PlayerPrefs key for this user's progress. It stays empty when the constructor finds the
        /// guide already passed.
        /// </summary>
        private string keyString = string.Empty;
        private bool isDebug = false; //是否测试模式
        /// <summary>
        /// Overlay panel for the current step. EnterModelGuide destroys it before building the next
        /// one, and ClickButtonEffect reads its CopyBtn, copyBtnParent and mainObject.
        /// </summary>
        private PlayerOpenModelGuideUI playGuideUI;
        /// <summary>
        /// These three flags let BattleModelGuiderSetup enter steps 301, 302 and 304 at most once
        /// each per instance.
        /// </summary>
        private bool isSoilderGuider1;
        private bool isSoilderGuider2;
        private bool isSoilderGuider3;

        public SoliderGuiderMgr()
        {
            GuiderTypeID = 3;
            // The guide level comes from the lead table entry at GuiderTypeID; a player whose
            // guiderLv has reached it gets no guide.
            GuiderLV = GameManager.Instance.LocalPBLeadProperty[GuiderTypeID].LV; //大于该兵阶级LV则无指引
            this.minSetup = 300;
            // Replaces the shared guide data. SetModelGuideSetup fills it later and only sets
            // totalSetup while it is still zero or below.
            GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();

            // An early return here leaves keyString empty, so no progress is created or saved.
            if (GameManager.Instance.UserInfo.guiderLv >= GuiderLV) return;

            keyString = string.Format("Solider_Uid{0}", GameManager.Instance.UserInfo.uid);
            if (isDebug) PlayerPrefs.DeleteKey(keyString);

            if (!PlayerPrefs.HasKey(keyString))
            {
                // Field initialisers run before the constructor body, so totalCount is still 0
                // here and the seeded value is "1|1|0". The leading 1 is not a table ID;
                // AssertRestartGuide treats any setup of 1 or less as a fresh start.
                PlayerPrefs.SetString(keyString, string.Format("{0}|{1}|{2}", 1, 1, totalCount));
                PlayerPrefs.Save();
                XTool.XDebug.Log("@@@@@@@@@@@@@ Solider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString), true, 0);
            }
            XTool.XDebug.Log("@@@@@@@@@@@@@ Solider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString), true, 0);
        }

        /// <summary>
        /// 当兵种升级时触发,有object传
        /// </summary>
        /// <param name="setup"></param>
        public override void BattleModelGuiderSetup(int setup = 0)
        {
            // The setup argument is only logged. Which step to enter is taken from the saved
            // progress, not from the caller.
            XTool.XDebug.Log("SoliderGuider setup:" + setup, true, 0);
            // Steps 301, 302 and 304 are entered from here once a click has saved them. Step 303
            // is shown directly by ClickButtonEffect, and step 300 by AssertRestartGuide.
            if (GetModelGuideSetup().setup == 301 && !isSoilderGuider1)
            {
                isSoilderGuider1 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GetModelGuideSetup().setup == 302 && !isSoilderGuider2)
            {
                isSoilderGuider2 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GetModelGuideSetup().setup == 304 && !isSoilderGuider3)
            {
                isSoilderGuider3 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
        }

        /// <summary>
        /// Stays 0 until AssertRestartGuide's fresh-start path sets it to the number of table
        /// entries with IDs 300–309.
        /// </summary>
        private int totalCount = 0;

        /// <summary>
        /// step: 当前步骤
        /// restart: 重连时需要恢复的步骤
        /// </summary>
        public override void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {
            // The step ID must exist in the guide table, because its Guide field becomes the sound
            // name played for the step.
            PBguideProperty pb = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == setup);

            GameManager.Instance.PlayerGuideSetupData.soundName = pb.Guide;
            GameManager.Instance.PlayerGuideSetupData.module = type;
            GameManager.Instance.PlayerGuideSetupData.setup = setup;
            GameManager.Instance.PlayerGuideSetupData.restart = restart;

            // The shared totalSetup is filled only the first time, while it is still zero or
            // below. Later calls keep the first total.
            if (GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0)
                GameManager.Instance.PlayerGuideSetupData.totalSetup = totalCount;

            string value = string.Format("{0}|{1}|{2}", setup, restart, totalCount);
            //保存到本地
            if (PlayerPrefs.HasKey(keyString))
            {
                PlayerPrefs.SetString(keyString, value);
                PlayerPrefs.Save();
            }

            XTool.XDebug.Log("保存当前步骤===> type:" + type + ",setup:" + setup + ",restart:" + restart + ",totalSetup:" + GameManager.Instance.PlayerGuideSetupData.totalSetup, true, 0);
        }

        /// <summary>
        /// 获取当前步骤步骤
        /// 玩家当前在哪一步,从小到大依次走
        /// 数据格式 step|restart|total
        /// </summary>
        public override PlayerGuideSetup GetModelGuideSetup()
        {
            // With no saved key this defaults to setup 1, restart 1 and the current totalCount.
            string[] values = new string[] { "1", "1", totalCount.ToString() };
            if (PlayerPrefs.HasKey(keyString))
            {
                string cacheKey = PlayerPrefs.GetString(keyString);
                values = cacheKey.Split('|'); //指引等级数据
            }
            PlayerGuideSetup data = new PlayerGuideSetup();
            data.module = GuideType.SoliderGuider;
            data.setup = int.Parse(values[0]);
            data.restart = int.Parse(values[1]);
            // The total always comes from the field, so the third stored value is ignored.
            data.totalSetup = totalCount;

            // The sound name is looked up by the parsed setup ID, so the returned object carries
            // the table's Guide text for that step.
            PBguideProperty pb = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == data.setup);
            data.soundName = pb.Guide;
            return data;
        }

        /// <summary>
        /// 开始触发指引
        /// </summary>
        /// <returns></returns>
        public override BaseModelGuider AssertRestartGuide()
        {
            // The guide only starts when the player's level equals GuiderLV exactly, not when it
            // is above it.
            if (GameManager.Instance == null || GameManager.Instance.UserInfo.lv != GuiderLV)
                return null;

            if (!this.isDebug && GameManager.Instance.UserInfo.guiderLv >= GuiderLV)
                return null;

            //当前指引一步一步走 300-309
            var guiderList = GameManager.Instance.LocalPBguide.guideList.FindAll(a => a.ID >= 300 && a.ID < 310);
            // Example: a fresh seed "1|1|0" gives setup 1, which takes the else branch. A stored
            // "300|300|N" from an earlier session gives 300, which takes the abandon branch.
            var guiderSetup = GetModelGuideSetup();

            // Any saved table step means an earlier session left the guide part way through.
            // Instead of resuming, the guide is marked finished on the server and locally, the key
            // is deleted, and the helper is told the guide is over.
            if (guiderSetup.setup > 1)//断线重连，回到上一步
            {
                GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                GameManager.Instance.UserInfo.guiderLv = GuiderLV;

                PlayerPrefs.DeleteKey(keyString);
                PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();

                XTool.XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========", true, 0);
            }
            else
            {
                // FindAll keeps table order, so the guide starts at the first matching entry, and
                // that ID also becomes the restart step.
                totalCount = guiderList == null ? 0 : guiderList.Count;
                guiderSetup.module = GuideType.SoliderGuider;
                guiderSetup.setup = guiderList[0].ID;
                guiderSetup.restart = guiderList[0].ID;
                guiderSetup.totalSetup = totalCount;

                //仅测试
                if (isDebug) guiderSetup.setup = 300;

                // This saves the first step and then builds its panel. The method returns this
                // whether the guide was started or abandoned.
                InitNormalPanel(guiderSetup);
            }

            return this;

        }

        /// <summary>
        /// 初始化重连界面
        /// </summary>
        /// <param name="guideSetup"></param>
        private void InitRestartPanel(PlayerGuideSetup guideSetup)
        {
            XTool.XDebug.Log("进入断开重连步骤：" + guideSetup.restart, true, 0);
            PBguide pbGuide = GameManager.Instance.LocalPBguide;
            PBguideProperty pb = pbGuide.guideList.Find(a => a.ID == guideSetup.restart);

            // Sets the step to 1 before InitNormalPanel, so 1 is saved and EnterModelGuide takes
            // its default case: no panel is built and only the sound is played.
            guideSetup.setup = 1; // 保险起见，通通转到第一步
            InitNormalPanel(guideSetup);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="guideSetup"></param>
        private void InitNormalPanel(PlayerGuideSetup guideSetup)
        {
            // The step must be saved before it is read back. GetModelGuideSetup then returns the
            // stored IDs together with the table sound name that EnterModelGuide plays.
            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
            EnterModelGuide(GetModelGuideSetup());
        }

        public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            // Only one overlay exists at a time, so the previous step's panel is removed first.
            if (playGuideUI != null)
            {
                playGuideUI.gameObject.SetActive(false);
                GameObject.Destroy(playGuideUI.gameObject);
            }

            XTool.XDebug.Log(string.Format("===>初始化第{0}步UI,sound:{1}", guideSetup.setup, guideSetup.soundName), true, 0);
            switch (guideSetup.setup)
            {
                case 300:
                    string btnPath = "Grid";
                    GameObject parent = GameObject.Find("Panel_PlayerUpgrade");
                    // If the upgrade panel is not open, the method returns here without building
                    // anything or playing the sound.
                    if (parent == null) return this;
                    GameObject Main = parent;
                    GameObject gameObjectUI = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", parent.transform);
                    playGuideUI = gameObjectUI.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = Main;
                    playGuideUI.copyBtnParent = Main;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(btnPath);
                    playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name,
                        new Vector3(-264, -128, 0),
                        new Vector3(197, 0),
                        new Vector3(-460, 82));  //标记按钮位置 ,美女位置 ,对话框位置
                    // The click effect is detached from the real Grid, so only the clone inside
                    // the overlay drives the guide.
                    UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect; //移除原有的点击事件

                    // In the cloned panel, the copy of Btn_Into loses its UIButton and gets
                    // ClickButtonEffect as its click handler. ClickButtonEffect then matches it by
                    // the name "Btn_Into".
                    GameObject btnTemp = playGuideUI.transform.Find("FramePanel/Parent/Grid/ItemUnlock/Btn_Into").gameObject;
                    UIButton btn = btnTemp.transform.GetComponent<UIButton>();
                    if (btn != null) GameObject.DestroyImmediate(btn);
                    UIEventListener.Get(btnTemp).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect; //加上当前点击事件

                    break;

                case 301:
                    string btnPath1 = "Buttons_Study";//复制的路径 52,90
                    GameObject ParentUI1 = GameObject.Find("Anchor_Center/Panel_BZList");
                    GameObject parent1 = ParentUI1.transform.Find(btnPath1).gameObject;
                    //以下顺序不能变，目的是生成新的billboard
                    GameObject go1 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", parent1.transform);
                    playGuideUI = go1.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = ParentUI1;
                    playGuideUI.copyBtnParent = parent1;
                    // The name passed to CopyFunctionGuidePage is the one ClickButtonEffect's
                    // switch matches for this step.
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_SingleStudy");
                    playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_SingleStudy",
                        new Vector3(-516, -145, 0),
                        new Vector3(0, 0, 0),
                        new Vector3(601, 288, 0));  //标记按钮位置 标记按钮在按钮上，所以不可能按钮不动
                    break;

                case 302:

                    string btnPath2 = "Buttons";
                    GameObject ParentUI2 = GameObject.Find("Panel_StudyObtain");
                    GameObject parent2 = ParentUI2.transform.Find(btnPath2).gameObject;
                    GameObject go2 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", parent2.transform);
                    playGuideUI = go2.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = ParentUI2;
                    playGuideUI.copyBtnParent = parent2;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Confirm");
                    playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_Confirm",
                        new Vector3(-585, 216, 0),
                        new Vector3(0, 0, 0),
                        new Vector3(601, 288, 0));  //标记按钮位置 标记按钮在按钮上，所以不可能按钮不动

                    break;

                case 303:

                    string btnPath3 = "Scroll View/Grid";//复制的路径 52,90
                    GameObject ParentUI3 = GameObject.Find("Anchor_Center/Panel_BZList");
                    GameObject parent3 = ParentUI3.transform.Find(btnPath3).gameObject;
                    //以下顺序不能变，目的是生成新的billboard
                    GameObject go3 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", ParentUI3.transform);
                    playGuideUI = go3.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = ParentUI3;
                    playGuideUI.copyBtnParent = parent3;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.GetChild(2);//BZSelect
                    GameObject go3BZobj = playGuideUI.CopyFunctionGuidePage(guideSetup, "BZSelect",
                        new Vector3(40, -212, 0),
                        new Vector3(-491, -32, 0),
                        new Vector3(0, 0, 0));
                    // CopyFunctionGuidePage returns the copied entry; it is then moved, and the
                    // billboard is set to the marker position passed above.
                    go3BZobj.transform.localPosition = new Vector3(-97, -21, 0);

                    playGuideUI.Billboard.transform.localPosition = new Vector3(40, -212, 0); //标记按钮位置 标记按钮在按钮上，所以不可能按钮不动

                    UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect; //移除原有的点击事件

                    GameObject btnTemp3 = playGuideUI.transform.Find("FramePanel/Parent/BZSelect/Button_Bg").gameObject;
                    // The copied background is renamed "BZSelect" so that ClickButtonEffect's
                    // switch recognises it. It also loses its UIButton and gets the guide's click
                    // handler.
                    btnTemp3.name = "BZSelect";
                    UIButton btn3 = btnTemp3.transform.GetComponent<UIButton>();
                    if (btn3 != null) GameObject.DestroyImmediate(btn3);
                    UIEventListener.Get(btnTemp3).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect; //加上当前点击事件  //可以理解为宠物选择框是一个大的按钮
                    playGuideUI.SetGridDirction(false);

                    break;

                case 304:
                    string btnPath4 = "Panel_AdvanceInfo";//复制的路径 52,90
                    GameObject ParentUI4 = GameObject.Find("Anchor_Center/Panel_Advance");
                    GameObject parent4 = ParentUI4.transform.Find(btnPath4).gameObject;
                    //以下顺序不能变，目的是生成新的billboard
                    GameObject go4 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", parent4.transform);
                    playGuideUI = go4.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = ParentUI4;
                    playGuideUI.copyBtnParent = parent4;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Confirm");
                    // The real button is Button_Confirm, but the copy is labelled
                    // "Button_Confirm1". ClickButtonEffect uses that name to tell this final
                    // confirm apart from step 302's "Button_Confirm".
                    playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_Confirm1",
                        new Vector3(114.8f, 142, 0),
                        new Vector3(4.8f, 0, 0),
                        new Vector3(601, 288, 0));

                    playGuideUI.SetGridDirction(false);
                    playGuideUI.ShowGuider(true);
                    break;

                default:
                    break;
            }
            // Every path that reaches this line plays the step's sound, including unknown steps
            // such as 1.
            PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);
            return this;

        }

        public override void ClickButtonEffect(GameObject Button)
        {
            // Puts the real button back under its original parent. Toggling it off and on runs its
            // OnDisable and OnEnable again.
            playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;
            playGuideUI.CopyBtn.gameObject.SetActive(false);
            playGuideUI.CopyBtn.gameObject.SetActive(true);

            UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect; //移除原有的点击事件
            UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect; //移除原有的点击事件

            // Each case forwards the click to the real UI and then advances the saved step by one.
            // The next step's restart is taken from that step's spareID in the table.
            switch (Button.name)
            {
                case "Btn_Into": //复制的btn 


                    GameObject btnItemUnlock = playGuideUI.CopyBtn.transform.Find("ItemUnlock").gameObject;
                    btnItemUnlock.SendMessage("ClickButton", SendMessageOptions.DontRequireReceiver); //按钮事件

                    PlayerGuideSetup guideSetup = GetModelGuideSetup();
                    if (guideSetup != null)
                    {
                        // Example: saved 300 becomes 301, which is saved and the overlay hidden.
                        // Step 301 is shown later, when BattleModelGuiderSetup sees 301.
                        guideSetup.setup += 1;
                        PBguide pbGuide = GameManager.Instance.LocalPBguide;
                        PBguideProperty pb = pbGuide.guideList.Find(a => a.ID == guideSetup.setup);

                        guideSetup.restart = pb.spareID;
                        SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                        playGuideUI.ShowGuider(false);
                    }

                    break;
                case "Button_SingleStudy":
                    {

                        // The clicked clone is destroyed, and the real panel receives
                        // ButtonOnClick with the original button's UISceneWidget. The step moves
                        // to 302 and waits for BattleModelGuiderSetup.
                        GameObject.Destroy(Button);

                        playGuideUI.mainObject.SendMessage("ButtonOnClick", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);      //按钮事件

                        PlayerGuideSetup guideSetup1 = GetModelGuideSetup();
                        if (guideSetup1 != null)
                        {
                            guideSetup1.setup += 1;
                            PBguide pbGuide = GameManager.Instance.LocalPBguide;
                            PBguideProperty pb = pbGuide.guideList.Find(a => a.ID == guideSetup1.setup);

                            guideSetup1.restart = pb.spareID;
                            SetModelGuideSetup(guideSetup1.module, guideSetup1.setup, guideSetup1.restart);
                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                case "Button_Confirm":
                    {
                        GameObject.Destroy(Button);

                        playGuideUI.mainObject.SendMessage("ButtonOnClick", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);      //按钮事件

                        PlayerGuideSetup guideSetup2 = GetModelGuideSetup();
                        if (guideSetup2 != null)
                        {
                            // Unlike the other cases, step 302 goes to 303 and InitNormalPanel
                            // saves it and builds step 303 at once.
                            guideSetup2.setup += 1;
                            PBguide pbGuide = GameManager.Instance.LocalPBguide;
                            PBguideProperty pb = pbGuide.guideList.Find(a => a.ID == guideSetup2.setup);

                            guideSetup2.restart = pb.spareID;
                            InitNormalPanel(guideSetup2);
                        }
                    }
                    break;
                case "BZSelect": //选择兵种

                    // The cloned entry is removed, and the list panel receives
                    // SoldierButtonOnClick with the real Button_Bg. The step moves to 304 and is
                    // entered later through BattleModelGuiderSetup.
                    GameObject.Destroy(playGuideUI.transform.Find("FramePanel/Parent/BZSelect").gameObject);
                    GameObject BZTemp = playGuideUI.CopyBtn.transform.Find("Button_Bg").gameObject; //Button_Bg
                    playGuideUI.mainObject.SendMessage("SoldierButtonOnClick", BZTemp, SendMessageOptions.DontRequireReceiver);      //按钮事件

                    PlayerGuideSetup guideSetup3 = GetModelGuideSetup();
                    if (guideSetup3 != null)
                    {
                        guideSetup3.setup += 1;
                        PBguide pbGuide = GameManager.Instance.LocalPBguide;
                        PBguideProperty pb = pbGuide.guideList.Find(a => a.ID == guideSetup3.setup);

                        guideSetup3.restart = pb.spareID;
                        SetModelGuideSetup(guideSetup3.module, guideSetup3.setup, guideSetup3.restart);
                        playGuideUI.ShowGuider(false);
                    }
                    break;
                case "Button_Confirm1": //最终按钮确认

                    playGuideUI.mainObject.SendMessage("ButtonOnClick", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);      //按钮事件

                    // Ends the guide: the server is notified, the saved key is deleted and
                    // guiderLv is raised. After this, AssertRestartGuide returns null and
                    // SetModelGuideSetup no longer saves.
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
