/*
 * Runs the first-time-player tutorial as a numbered chain of steps, with each user's progress
 * saved in PlayerPrefs as "step|restart|total". GetModelGuideSetup reads that record and
 * SetModelGuideSetup writes it. InitNormalPanel chains the two and then calls EnterModelGuide,
 * which finds the target panel and button in the scene and builds the overlay for the saved step.
 * ClickButtonEffect gets the tap on the highlighted button and dispatches on the button's name. It
 * advances the step, takes the new restart value from the guide table's spareID, and either enters
 * the next step at once, after a short delay, or only saves it so that a later call such as
 * BattleModelGuiderSetup shows it. Step 73 and the NewGuiderOver button end the guide: they tell
 * the server, clear the user's flag and delete the saved record.
 */
using GameData;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NewerGuider
{
    /*
     * 新的新手指引逻辑
     * */
    public class NewerGuiderMgr : BaseModelGuider
    {
        /// <summary>
        /// When true, the constructor wipes this user's saved progress and AssertRestartGuide
        /// resumes at step 61 instead of the saved step.
        /// </summary>
        private bool isDebug = false;

        /// <summary>
        /// PlayerPrefs key built from the user id, so each account on the device keeps its own
        /// progress. Its value is "setup|restart|total", written by the constructor and by
        /// SetModelGuideSetup and read by GetModelGuideSetup.
        /// </summary>
        string keyString = string.Empty;
        /// <summary>
        /// Number of guide table rows with IDs 1 to 199. It is written as the third field of every
        /// saved record and copied into totalSetup by GetModelGuideSetup.
        /// </summary>
        int totalCount = 0;

        /// <summary>
        /// The single guide overlay. It is loaded on the first EnterModelGuide and reused
        /// afterwards. Several click cases destroy it, and the next EnterModelGuide then loads a
        /// fresh one.
        /// </summary>
        PlayerOpenModelGuideUI playGuideUI;

        /// <summary>
        /// Reads GameManager.LocalPBguide and UserInfo, so both must be loaded before this manager
        /// is built. It also replaces GameManager.PlayerGuideSetupData with a new object that
        /// SetModelGuideSetup fills later.
        /// </summary>
        public NewerGuiderMgr()
        {
            GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();
            // Counts rows whose ID satisfies 1 <= ID < 200, so an ID of 200 or more is not
            // counted. Example: rows with IDs 1 to 73 plus one row with ID 300 give totalCount 73.
            totalCount = GameManager.Instance.LocalPBguide.guideList.FindAll(a => (a.ID >= 1) && (a.ID < 200)).Count;
            keyString = string.Format("Newer_Uid{0}", GameManager.Instance.UserInfo.uid);
            if (isDebug)
            {
                // In debug mode the saved record is removed first, so the next check writes the
                // starting record again and the guide restarts from step 1.
                PlayerPrefs.DeleteKey(keyString);
            }
            // The starting record is written only when none exists, so progress already saved for
            // this user survives a new manager.
            if (!PlayerPrefs.HasKey(keyString))
            {
                // Starting record: step 1, restart 1, then the row count. Example: with totalCount
                // 73 the stored string is "1|1|73".
                PlayerPrefs.SetString(keyString, string.Format("{0}|{1}|{2}", 1, 1, totalCount));
                PlayerPrefs.Save();
                XTool.XDebug.Log("@@@@@@@@@@@@@ keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
            }
            // Logs the record as it stands after construction, whether it was just written or
            // already there.
            XTool.XDebug.Log("@@@@@@@@@@@@@ keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
        }

        #region 战斗新手指引
        /// <summary>
        /// One-shot flags for BattleModelGuiderSetup. They live only in this instance and are never
        /// saved, so a new manager starts with all of them false. Once a branch sets its flag,
        /// later calls skip that branch and do not enter the same step again.
        /// </summary>
        private bool isBattleGuider = false;
        private bool isBattleGuider2 = false;

        private bool isBattleCardTouckGuider = false;
        private bool isBattleCardTouckGuider2 = false;

        private bool isBattleGetCardGuider = false;
        private bool isBattleGetCardGuider2 = false;

        private bool isBattleGetCardContinue = false;
        private bool isBattleGetCardContinue2 = false;

        private bool isFBEnter = false;
        private bool isFBEnter2 = false;
        private bool isFBEnter3 = false;
        private bool isFBEnter4 = false;

        private bool isPartyEnter1 = false;

        private bool isHeroBuild = false;
        private bool isHeroBuild2 = false;
        private bool isHeroBuild3 = false;

        private bool isStarGet = false;
        private bool isStarGet2 = false;

        private bool isUpStar = false;
        private bool isUpStar1 = false;

        private bool isQuest = false;

        /// <summary>
        /// Called with a step number from outside. It compares the saved step against fixed numbers
        /// and against this argument, and enters the saved step through EnterModelGuide when a test
        /// passes. The else-if chain stops at the first test that passes, so order matters.
        /// Example: with saved step 12, a call with 12 takes the first generic branch and sets
        /// isBattleGuider. A second call with 12 skips it and takes the next generic branch whose
        /// flag is still false.
        /// </summary>
        public override void BattleModelGuiderSetup(int setup = 0)
        {
            XTool.XDebug.Log("setup:" + setup + "," + GameManager.Instance.UserInfo.isNewGuider);
            // Players no longer flagged as new leave here, so nothing below runs once the guide
            // has ended or been abandoned.
            if (!GameManager.Instance.UserInfo.isNewGuider)
            {
                return;
            }
            // Steps 3, 5 and 7 have no flag, so every call while one of them is saved re-enters
            // it. They are the result panels after the three enlist clicks, which only save the
            // next step. Each GetModelGuideSetup call re-reads PlayerPrefs; nothing in the chain
            // changes the record between tests.
            if (GameManager.Instance.UserInfo.isNewGuider && (GetModelGuideSetup().setup == 3 || GetModelGuideSetup().setup == 5
                || GetModelGuideSetup().setup == 7))
            {
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 10 && !isFBEnter)
            {
                // The flag is set before entering, so step 10 is entered at most once per manager
                // instance no matter how often this method is called.
                isFBEnter = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == setup && !isBattleGuider)
            {
                isBattleGuider = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 16 && !isBattleCardTouckGuider)
            {
                isBattleCardTouckGuider = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == setup && !isBattleGetCardGuider)
            {
                isBattleGetCardGuider = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == setup && !isBattleGetCardContinue)
            {
                isBattleGetCardContinue = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 20)
            {
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 24 && !isHeroBuild)
            {
                isHeroBuild = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 25)
            {
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 30)
            {
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 35 && !isFBEnter2)
            {
                isFBEnter2 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == setup && !isBattleGuider2)
            {
                isBattleGuider2 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 41 && !isBattleCardTouckGuider2)
            {
                isBattleCardTouckGuider2 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && (GetModelGuideSetup().setup == 42 && setup == 17) && !isBattleGetCardGuider2)
            {
                isBattleGetCardGuider2 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && (GetModelGuideSetup().setup == 43 && setup == 18))
            {
                isBattleGetCardContinue = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 46 && !isFBEnter3)
            {
                isFBEnter3 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 51 && !isStarGet)
            {
                isStarGet = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 52 && !isStarGet2)
            {
                isStarGet2 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 56 && !isHeroBuild3)
            {
                isHeroBuild3 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 57 && !isUpStar)
            {
                isUpStar = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 58 && !isUpStar1)
            {
                isUpStar1 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 63)
            {
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 64)
            {
                playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;

                playGuideUI.CopyBtn.gameObject.SetActive(false);
                playGuideUI.CopyBtn.gameObject.SetActive(true);
                UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                PlayerGuideSetup guideSetup = GetModelGuideSetup();
                if (guideSetup != null)
                {
                    // The step is set directly to 66, so step 65 is passed over on this path. The
                    // restart value is the spareID of row 66.
                    guideSetup.setup = 66;
                    var guides = GameManager.Instance.LocalPBguide;
                    // The table must contain a row with ID 66; the spareID read below uses the
                    // result without a check.
                    var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                    guideSetup.restart = dataGuide.spareID;
                    InitNormalPanel(guideSetup);
                }
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 65)
            {
                playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;

                playGuideUI.CopyBtn.gameObject.SetActive(false);
                playGuideUI.CopyBtn.gameObject.SetActive(true);
                UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                UnityEngine.Object.DestroyImmediate(playGuideUI.copyBtnParent.gameObject);

                PlayerGuideSetup guideSetup = GetModelGuideSetup();
                if (guideSetup != null)
                {
                    guideSetup.setup = 66;
                    var guides = GameManager.Instance.LocalPBguide;
                    var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                    guideSetup.restart = dataGuide.spareID;
                    InitNormalPanel(guideSetup);
                }
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 68 && !isQuest)
            {
                isQuest = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GameManager.Instance.UserInfo.isNewGuider && GetModelGuideSetup().setup == 72 && !isFBEnter4)
            {
                isFBEnter4 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
        }
        #endregion

        #region 新手指引模块

        /// <summary>
        /// Saves progress in two places. The shared GameManager.PlayerGuideSetupData gets the type,
        /// the sound name looked up for the step and both numbers. The PlayerPrefs record gets the
        /// numbers. The table must hold a row whose ID equals setup, because its Guide field is
        /// read without a check. Example: setup 13, restart 4 and totalCount 73 store "13|4|73".
        /// </summary>
        public override void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {
            var name = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == setup);
            GameManager.Instance.PlayerGuideSetupData.soundName = name.Guide;
            GameManager.Instance.PlayerGuideSetupData.module = type;
            GameManager.Instance.PlayerGuideSetupData.setup = setup;
            GameManager.Instance.PlayerGuideSetupData.restart = restart;
            // Filled from totalCount only while not yet positive, so a value already set on the
            // shared object is kept.
            if (GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0)
            {
                GameManager.Instance.PlayerGuideSetupData.totalSetup = totalCount;
            }
            // The record's third field is always totalCount, not the shared totalSetup.
            string temp = string.Format("{0}|{1}|{2}", setup, restart, totalCount);
            // Writes only while the record exists. After the guide ends and the key is deleted,
            // later calls update the shared object but save nothing, and reads fall back to the
            // step 1 defaults.
            if (PlayerPrefs.HasKey(keyString))
            {
                PlayerPrefs.SetString(keyString, temp);
                // Save flushes PlayerPrefs to storage, so the step survives the app being killed
                // right after a click.
                PlayerPrefs.Save();
            }
            XTool.XDebug.Log("保存当前步骤===> type:" + type + ",setup:" + setup + ",restart:" + restart + ",totalSetup:" + GameManager.Instance.PlayerGuideSetupData.totalSetup);
        }

        /// <summary>
        /// Builds a new PlayerGuideSetup from the saved record on every call, so changing the
        /// returned object has no effect until it is passed to SetModelGuideSetup. module is always
        /// NewerGuider because the record does not store a type. totalSetup comes from totalCount,
        /// not from the record's third field.
        /// </summary>
        public override PlayerGuideSetup GetModelGuideSetup()
        {
            // Used when no record exists, for example after the guide was ended and the key
            // deleted: the result is then step 1, restart 1.
            string[] temp = new string[3] { "1", "1", string.Format("{0}", totalCount) };
            if (PlayerPrefs.HasKey(keyString))
            {
                string s = PlayerPrefs.GetString(keyString);
                // The stored value must hold at least two '|'-separated integers. Fewer fields
                // make the index below throw, and non-numeric text makes int.Parse throw.
                temp = s.Split('|');
            }
            PlayerGuideSetup guideSetup = new PlayerGuideSetup();
            guideSetup.module = GuideType.NewerGuider;
            // Example: a stored "24|3|73" gives setup 24 and restart 3; totalSetup is still taken
            // from totalCount.
            guideSetup.setup = int.Parse(temp[0]);
            guideSetup.restart = int.Parse(temp[1]);
            guideSetup.totalSetup = totalCount;
            // The step's table row supplies the sound name, so the saved step must exist in the
            // table or the next line throws.
            var name = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == guideSetup.setup);
            guideSetup.soundName = name.Guide;
            return guideSetup;
        }

        /// <summary>
        /// Returns null only when GameManager or its guide table is missing, and this in every
        /// other case, whether or not a guide is running.
        /// </summary>
        public override BaseModelGuider AssertRestartGuide()
        {
            if (null == GameManager.Instance || null == GameManager.Instance.LocalPBguide)
            {
                return null;
            }
            if (GameManager.Instance.UserInfo.isNewGuider)
            {
                //开始新手指引的断开重连逻辑
                PlayerGuideSetup guideSetup = GetModelGuideSetup();
                // A saved step above 1 means the player left part-way through the guide. Instead
                // of resuming, the guide is ended for good: the server gets
                // SendNewerGuiderEndCmd(1), the flag is cleared and the record deleted, so later
                // reads fall back to step 1. Example: a saved "24|3|73" ends the guide here.
                if (guideSetup.setup > 1)
                {
                    GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(1);
                    GameManager.Instance.UserInfo.isNewGuider = false;
                    PlayerPrefs.DeleteKey(keyString);
                    PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                    XTool.XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========");
                }
                else
                {// 无步骤断开重连，延续之前的进度
                    // Debug mode jumps straight to step 61 instead of the saved step.
                    if (isDebug)
                    {
                        guideSetup.setup = 61;
                    }
                    // A saved step of 1 or less is shown again through InitNormalPanel, which
                    // rewrites the record before entering.
                    InitNormalPanel(guideSetup);
                }
            }
            return this;
        }
        #endregion

        #region 新手进度引导模块
        /// <summary>
        /// Sets the step back to 1 while keeping guideSetup.restart, then saves and enters through
        /// InitNormalPanel. The row looked up for restart does not affect the result.
        /// </summary>
        private void InitRestartPanel(PlayerGuideSetup guideSetup)
        {
            XTool.XDebug.Log("进入断开重连步骤：" + guideSetup.restart);
            var guides = GameManager.Instance.LocalPBguide;
            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.restart);
            guideSetup.setup = 1;
            InitNormalPanel(guideSetup);
        }

        /// <summary>
        /// Saves first and then enters the step from a fresh read of the record. EnterModelGuide
        /// therefore gets the table's sound name, NewerGuider as the module and totalCount,
        /// whatever the passed object held. If the record has been deleted, the save writes nothing
        /// and the re-read yields step 1.
        /// </summary>
        private void InitNormalPanel(PlayerGuideSetup guideSetup)
        {
            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
            EnterModelGuide(GetModelGuideSetup());
        }

        /// <summary>
        /// Shows the overlay for one step and returns this. The same overlay is reused: an existing
        /// one is hidden and reset, otherwise the prefab is loaded under the first UIRoot and kept
        /// hidden. Each case activates it only after its parents are set. A step with no case
        /// leaves the overlay hidden and only plays the sound. Step 73 ends the guide and returns
        /// before the sound.
        /// </summary>
        public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            // A destroyed Unity object compares equal to null. After a click case destroys the
            // overlay, this test fails and a fresh prefab is loaded below.
            if (playGuideUI != null)
            {
                playGuideUI.gameObject.SetActive(false);
                playGuideUI.ResetAll();
            }
            else
            {
                // The new overlay is created under UIRoot.list[0], so at least one UIRoot must
                // exist when the first step is entered.
                GameObject panel = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", UIRoot.list[0].transform);
                playGuideUI = panel.GetComponent<PlayerOpenModelGuideUI>();
                playGuideUI.gameObject.SetActive(false);
            }

            XTool.XDebug.Log(string.Format("===>初始化第{0}步UI,sound:{1}", guideSetup.setup, guideSetup.soundName));

            // The step number is cast directly to NewHandStoryLevel. Example: entering step 12
            // finishes level 11 and starts level 12. Step 1 only starts level 1.
            if (guideSetup.setup > 1)
            {
                ChannelManager.Instance.profilerTool.FinishStoryLevel((ProfilerTools.NewHandStoryLevel)(guideSetup.setup - 1));
            }
            ChannelManager.Instance.profilerTool.StartStoryLevel((ProfilerTools.NewHandStoryLevel)(guideSetup.setup));

            // Most cases follow one pattern. They find the host panel by name and a container
            // under it, put the overlay under the container, record mainObject, copyBtnParent and
            // CopyBtn, then build the highlight with InitFunctionGuidePage or
            // CopyFunctionGuidePage. ClickButtonEffect switches on the name passed to
            // CopyFunctionGuidePage, or on the button's own name, so renaming either needs a
            // matching case there. Find results are used unchecked, and GameObject.Find sees only
            // active objects, so the host panel must already be open.
            switch (guideSetup.setup)
            {
                // Step 1 highlights the Pub building inside the main city's scrolling centre view.
                // Its click, handled by the Pub case, enters step 2.
                case 1:
                    {
                        string ParentName = "CenterPanel/CenterScrollView";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        UIScrollView mainCitySV = mainCityButton.GetComponent<UIScrollView>();
                        // The clip offset (-640, -180) and the local position (640, 180) are set
                        // as a negated pair, which is the pairing NGUI keeps when it moves a
                        // scroll view. The view lands on a fixed scroll position with its clip
                        // area in place.
                        mainCitySV.panel.clipOffset = new Vector2(-640 * 1, -180);
                        mainCityButton.transform.localPosition = new Vector3(640 * 1, 180, 0);
                        // Releases any drag in progress, keeps the view inside its bounds and
                        // refreshes it, then disables the scroll view so the player cannot move
                        // the city away from the highlighted building.
                        mainCitySV.Press(false);
                        mainCitySV.RestrictWithinBounds(true);
                        mainCitySV.UpdatePosition();
                        mainCitySV.enabled = false;

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = playGuideUI.mainObject.transform.Find(ParentName + "/Pub");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-448 * 1, 153.9f, 0), new Vector3(0, 0, 0), new Vector3(361.1f, -153.9f, 0));
                    }
                    break;
                // Steps 2, 4 and 6 highlight the three enlist buttons of the tavern in turn. Their
                // clicks only save steps 3, 5 and 7, which BattleModelGuiderSetup enters because
                // it handles those three without flags.
                case 2:
                    {
                        string ParentName = "General1/Label_GlodNum";
                        GameObject panel = GameObject.Find("Panel_TavernUIScene");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.mainObject.transform.Find(ParentName + "/Button_Enlist1");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(154.4f, 185f, 0), new Vector3(-5, 4, 0), new Vector3(-451.3976f, -261f, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // No copy is built for the enlist result panel. ClickButtonEffect is added to the
                // real Continue button's listener and the guider is hidden, so the player's tap
                // keeps whatever the button already does and also advances through the
                // Button_Continue case.
                case 3:
                case 5:
                case 7:
                    {
                        string ParentName = "Panel_EnlistSucceed";
                        GameObject panel = GameObject.Find("Anchor_Center");//保存UI序列化本体UIParent
                        GameObject resultButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(resultButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = resultButton;
                        playGuideUI.CopyBtn = playGuideUI.mainObject.transform.Find(ParentName + "/Button_Continue");
                        // Uses +=, so the handler is added beside existing listeners.
                        // ClickButtonEffect removes it again on the first tap.
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        playGuideUI.ShowGuider(false);
                    }
                    break;
                case 4:
                    {
                        string ParentName = "General2/Label_GlodNum";
                        GameObject panel = GameObject.Find("Panel_TavernUIScene");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.mainObject.transform.Find(ParentName + "/Button_Enlist2");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(156.5f, 233.4f, 0), new Vector3(-5, 4, 0), new Vector3(-190.4976f, -261.4038f, 0));
                        playGuideUI.ShowGuider(true);
                        playGuideUI.SetGridDirction(false);
                    }
                    break;
                case 6:
                    {
                        string ParentName = "General3/Label_GlodNum";
                        GameObject panel = GameObject.Find("Panel_TavernUIScene");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.mainObject.transform.Find(ParentName + "/Button_Enlist3");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-430.4f, 233.4f, 0), new Vector3(-5, 4, 0), new Vector3(67.4f, -261.4038f, 0));
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 8 points at the tavern's own close button, found directly under the panel.
                // The Button_Close case enters step 9.
                case 8:
                    {
                        GameObject panel = GameObject.Find("Panel_TavernUIScene");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel;
                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.mainObject.transform.Find("Button_Close");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-499f, -160f, 0), new Vector3(-5, 4, 0), new Vector3(599, 320, 0));
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Steps 9 and 34 copy the DominationBtn from the main city footer. Its click loads
                // the UICopy panel and only saves step 10 or 35. BattleModelGuiderSetup enters
                // those once, through isFBEnter and isFBEnter2.
                case 9:
                case 34:
                    {
                        string ParentName = "BottomGroup/FootGroup";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;
                        // SetBGPanelParent returns an object that SetBGPanelEnable is called on.
                        // Steps 9, 25, 33, 34, 53, 54, 60 and 61 add this call; the rest stop at
                        // SetBGPanelParent.
                        playGuideUI.SetBGPanelParent(panel).SetBGPanelEnable();
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("DominationBtn");
                        playGuideUI.CopyFunctionGuidePage(guideSetup, "DominationBtn", new Vector3(-624, 203f, 0), new Vector3(-12, -8, 0), new Vector3(361.1f, -153.9f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 10 finds the stage entry whose copyData.id is 1 in the first world's scroll
                // list and highlights its city icon. Steps 35, 46 and 72 repeat this for ids 2, 1
                // and 3.
                case 10:
                    {
                        string ParentName = "Anchor_Center/Panel_Pass/ScrollView/OneWorld";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject mainCityButton = null;
                        GameObject copyBtn = null;

                        Pass[] pass = panel.transform.Find(ParentName).GetComponentsInChildren<Pass>();
                        // GetComponentsInChildren skips inactive objects by default, so the
                        // matching entry must be active. If no entry has id 1, mainCityButton and
                        // copyBtn stay null and the SetParent call below throws.
                        for (int i = 0; i < pass.Length; i++)
                        {
                            if (pass[i].copyData.id == 1)
                            {
                                copyBtn = pass[i].transform.Find("Button_CityIcon").gameObject;
                                mainCityButton = pass[i].gameObject;
                                break;
                            }
                        }
                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = copyBtn.transform;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-570f, -95, 0), new Vector3(-4, 13, 0), new Vector3(498, 79, 0));
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 11 highlights the attack button of the same entry. The Button_Attack case
                // hides the guider, destroys the overlay and enters step 12 after 0.15 s.
                case 11:
                    {
                        string ParentName = "Anchor_Center/Panel_Pass/ScrollView/OneWorld";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject mainCityButton = null;
                        GameObject copyBtn = null;

                        Pass[] pass = panel.transform.Find(ParentName).GetComponentsInChildren<Pass>();
                        for (int i = 0; i < pass.Length; i++)
                        {
                            if (pass[i].copyData.id == 1)
                            {
                                copyBtn = pass[i].transform.Find("Buttons/Button_Attack").gameObject;
                                mainCityButton = pass[i].transform.Find("Buttons").gameObject;
                                break;
                            }
                        }
                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = copyBtn.transform;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-607.8f, -38f, 0), new Vector3(0, 0, 0), new Vector3(535.8f, 22, 0));
                        playGuideUI.SetBGPanelParent(panel);
                    }
                    break;
                // Steps 12 and 37 highlight the battle button of the stage panel. The
                // Button_Battle case enters the team panel step (13 or 38) at once.
                case 12:
                case 37:
                    {
                        string ParentName = "Panel_Battle/Frame/Buttons";
                        GameObject panel = GameObject.Find("Camera/Anchor_Center");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;

                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Battle");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-489.92f, 211f, 0), new Vector3(-5, 4, 0), new Vector3(417.92f, -227f, 0));
                    }
                    break;
                // Steps 13 and 38 highlight the one-key button of the team panel, and steps 14 and
                // 39 its battle button. btnOneKey enters the next step at once, while btnBattle
                // only saves it.
                case 13:
                case 38:
                    {
                        string ParentName = "FramePanel/Frame/Widget/Bottom";
                        GameObject panel = GameObject.Find("TeamPanel(Clone)");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnOneKey");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-502.082f, 247.643f, 0), new Vector3(-5, 4, 0), new Vector3(371.082f, -311.643f, 0));
                    }
                    break;
                case 14:
                case 39:
                    {
                        string ParentName = "FramePanel/Frame/Widget/Bottom";
                        GameObject panel = GameObject.Find("TeamPanel(Clone)");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnBattle");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-684, 206.17f, 0), new Vector3(-5, 4, 0), new Vector3(553, -270.17f, 0));
                    }
                    break;
                // Step 15 highlights the first skill in battle. This step does not call
                // SetBGPanelParent. The tap is taken on the skill's Icon child: the handler is
                // removed from Skill0 and added to Icon, whose click case restores the time scale
                // and saves step 16.
                case 15:
                    {
                        string ParentName = "FramePanel/Frame/SkillPanel/SkillType1";
                        GameObject panel = GameObject.Find("BattleUIPanel");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Skill0");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-557.8f, 187f, 0), new Vector3(0, 0, 0), new Vector3(469.7659f, -211.8943f, 0));
                        HeroSkillManager icon = playGuideUI.CopyBtn.GetComponent<HeroSkillManager>();

                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        UIEventListener.Get(playGuideUI.CopyBtn.Find("Icon").gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        // After 0.2 s the game is paused with Time.timeScale 0, but only if the
                        // saved step still equals this one. A tap in that gap that already
                        // advanced the step therefore does not freeze the game. The skill's mask
                        // is cleared either way.
                        LeanTween.delayedCall(0.2f, delegate ()
                        {
                            if (GetModelGuideSetup().setup == guideSetup.setup) Time.timeScale = 0;
                            icon.ClearMask(false);
                        });
                    }
                    break;
                // Steps 16 and 41 highlight the first slot of the lucky pack grid and move the
                // click handler to its Button_Playing child. That case saves the next step and
                // destroys the overlay.
                case 16:
                    {
                        string ParentName = "Grid";
                        GameObject panel = GameObject.Find("Panel_GoodLuckPack");
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Playing1");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(297, -12, 0), new Vector3(-5, -68, 0), new Vector3(-460, 82, 0));
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        UIEventListener.Get(playGuideUI.CopyBtn.Find("Button_Playing").gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Steps 17 and 42 copy the same slot. The copy's Button_Playing child is renamed
                // Button_Playing1 so its tap reaches the Button_Playing1 case, which forwards
                // OpenOnClick to the panel, rather than the Button_Playing case used in steps 16
                // and 41.
                case 17:
                    {
                        string ParentName = "Grid";
                        GameObject panel = GameObject.Find("Panel_GoodLuckPack");
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Playing1");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(297, -12, 0), new Vector3(-5, -68, 0), new Vector3(-460, 82, 0));
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        GameObject guideGO = playGuideUI.transform.Find("FramePanel/Parent/Playing1/Button_Playing").gameObject;
                        guideGO.name = "Button_Playing1";
                        UIEventListener.Get(guideGO).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                        // Adds a sprite at depth 7 to the real slot's prop icon, using the atlas
                        // and sprite name of that slot's Sprite_Hero.
                        GameObject parentObj = playGuideUI.CopyBtn.Find("Button_Playing/Sprite_PropIcon").gameObject;
                        UISprite sprite = playGuideUI.mainObject.transform.Find("Grid/Playing1").Find("Button_Playing/Sprite_PropIcon/Sprite_Hero").GetComponent<UISprite>();
                        NGUITools.AddSprite(parentObj, sprite.atlas, sprite.spriteName, 7);
                    }
                    break;
                // Steps 18 and 43 copy the enlist result panel's Continue button under the name
                // Button_GetHero. That case destroys the copy and the whole result panel, then
                // enters the next step.
                case 18:
                    {
                        string ParentName = "Panel_EnlistSucceed";
                        GameObject panel = GameObject.Find("Anchor_Center");//保存UI序列化本体UIParent
                        GameObject resultButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(resultButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = resultButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Continue");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_GetHero", new Vector3(104f, 211f, 0f), new Vector3(0, 0, 0), new Vector3(0f, -211.0169f, 0f));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // The lucky pack's close button is copied under two names so one handler can tell
                // the passes apart. Button_GetClose at step 19 only saves step 20, which
                // BattleModelGuiderSetup then enters. Button_GetClose2 at step 44 enters step 45
                // at once.
                case 19:
                    {
                        string ParentName = "Button_Close";
                        GameObject panel = GameObject.Find("Panel_GoodLuckPack");
                        GameObject inBagButton = panel;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Close");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_GetClose", new Vector3(-668, -250, 0), new Vector3(4, 2, 0), new Vector3(601, 288, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 20 wires ClickButtonEffect straight onto the upgrade panel's real close
                // button and hides the guider. The Btn_Close case enters step 21.
                case 20:
                    {
                        string ParentName = "Btn_Close";
                        GameObject panel = GameObject.Find("Panel_PlayerUpgrade");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Btn_Close");
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        playGuideUI.ShowGuider(false);
                    }
                    break;
                // Step 21 highlights the return button of the win panel, handled by the
                // Button_Return case with a 0.1 s delay. Step 45 copies the same button as
                // Button_Return1, which sends NewGuideEvent and only saves step 46.
                case 21:
                    {
                        string ParentName = "Buttons";
                        GameObject panel = GameObject.Find("Panel_Win");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Return");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-372, 286.81f, 0), new Vector3(4, 2, 0), new Vector3(231, -289.81f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 22 highlights the return-to-city button of the copy screen. Its case hides
                // the guider and enters step 23 after 0.1 s.
                case 22:
                    {
                        string ParentName = "Anchor_LeftBottom/Panel_InterfaceButton";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_ReturnCity");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(215.55f, 215.3f, 0), new Vector3(0, 0, 0), new Vector3(-557.55f, -282.3f, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 23 scrolls the main city to a fixed spot and highlights WillPlatform. Its
                // click re-enables the scroll view, saves step 24 and destroys the main city
                // object.
                case 23:
                    {
                        string ParentName = "CenterPanel/CenterScrollView";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        UIScrollView circularSV = mainCityButton.GetComponent<UIScrollView>();
                        circularSV.panel.clipOffset = new Vector2(-238, 180);
                        mainCityButton.transform.localPosition = new Vector3(632f, 180, 0);
                        circularSV.Press(false);
                        // The position is set at once, but the update, disabling and bounds
                        // restriction wait 0.1 s. Until then the view still scrolls.
                        LeanTween.delayedCall(0.1f, delegate ()
                        {
                            circularSV.UpdatePosition();
                            circularSV.enabled = false;
                            circularSV.RestrictWithinBounds(true);
                        });

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("WillPlatform");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(3f, -166.8f, 0), new Vector3(10, 23.2f, 0), new Vector3(-180, 65.8f, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 24 copies the first hero in the hero list as HeroItem1. Its case sends
                // ClickButton to the hero manager and saves step 25, which BattleModelGuiderSetup
                // enters.
                case 24:
                    {
                        string ParentName = "FramePanel/FramePanel/Heros/Scroll View";
                        GameObject panel = GameObject.Find("HeroManager");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("HeroItem1");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "HeroItem1", new Vector3(183, -202, 0), new Vector3(-109, 0, 0), new Vector3(-400, 145, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);

                        // Removing UIDragScrollView stops drags on the real hero item from moving
                        // the list under the highlight. DestroyImmediate removes the component at
                        // once rather than at the end of the frame.
                        UIDragScrollView dsx = playGuideUI.CopyBtn.GetComponent<UIDragScrollView>();
                        if (dsx != null)
                        {
                            UnityEngine.Object.DestroyImmediate(dsx);
                        }
                    }
                    break;
                // Step 25 copies the first equipment slot. The shared case for EquipBtn1 destroys
                // the copy, sends ClickButton with the real slot and enters step 26.
                case 25:
                    {
                        string ParentName = "FramePanel/FramePanel/HeroLeftAttribute/HeroEquip";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel).SetBGPanelEnable();
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("EquipBtn1");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(144.76f, -121, 0), new Vector3(0, 0, 0), new Vector3(-496.7575f, 160.4f, 0f));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 26 highlights the refine button inside the equipment popup and sets that
                // button's background to a fixed sprite name.
                case 26:
                    {
                        string ParentName = "FramePanel/FramePanel/HeroEquip(Clone)/Content/Down";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;
                        GameObject BoxColliderGameObject = panel.transform.Find("FramePanel/FramePanel/HeroEquip(Clone)/CloseBtn").gameObject;

                        // Turning off the popup close button's collider leaves the refine button
                        // as the only way on. Step 27 turns it back on.
                        BoxColliderGameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = inBagButton.transform.Find("RefiningBtn");
                        playGuideUI.CopyBtn.Find("Background").GetComponent<UISprite>().spriteName = "2000101";
                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(129f, 203, 0), new Vector3(0, 0, 0), new Vector3(0, -267, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 27 copies the equipment popup's close button under the name
                // btnEquieUpClose, handled by the shared case, which sends ClickButton with the
                // real CloseBtn.
                case 27:
                    {
                        string ParentName = "FramePanel/FramePanel/HeroEquip(Clone)";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("CloseBtn");

                        GameObject BoxColliderGameObject = playGuideUI.CopyBtn.gameObject;

                        BoxColliderGameObject.GetComponent<UnityEngine.BoxCollider>().enabled = true;

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "btnEquieUpClose", new Vector3(-438, -251, 0), new Vector3(0, 0, 0), new Vector3(235, 311, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Steps 28 to 30 copy the skill tab, the first skill's upgrade button and the
                // change button of the hero info screen. All three are handled by the shared case,
                // which enters the next step at once.
                case 28:
                    {
                        string ParentName = "FramePanel/FramePanel/RightTab";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("SkillBtn");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-539.8f, -102.1f, 0), new Vector3(0, 0, 0), new Vector3(576.8f, 44.1f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 29:
                    {
                        string ParentName = "FramePanel/FramePanel/RightSkill/Skills/SkillItem0";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("UpgradeSkillBtn");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-462f, -144.6f, 0), new Vector3(0, 0, 0), new Vector3(462, 167.6f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 30:
                    {
                        string ParentName = "FramePanel/FramePanel/RightTab";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ChangeButton");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-576.8f, 130.7f, 0), new Vector3(0, 0, 0), new Vector3(576.8f, -107.7f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 31 copies the third soldier choice in the soldier list.
                case 31:
                    {
                        string ParentName = "FramePanel/FramePanel/RightChoiceSoldier/ChoiceSoldier/Scroll View";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ChooseSoldierItem3");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-515f, 82f, 0), new Vector3(0, 0, 0), new Vector3(190f, -59.8f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);

                        UIScrollView sv = (mainCityButton.transform).GetComponent<UIScrollView>();
                        // Widens the soldier list's clip rectangle to 3000 by 2000 around the
                        // origin after the copy has been made.
                        sv.panel.SetRect(0, 0, 3000, 2000);
                    }
                    break;
                // Steps 32 and 33 highlight the return button of hero info and then of the hero
                // manager. The ReturnBtn case enters the next step at once.
                case 32:
                    {
                        string ParentName = "FramePanel/FramePanel/Top";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ReturnBtn");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-499f, -160f, 0), new Vector3(-5, 4, 0), new Vector3(596.0477f, 318.7255f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 33:
                    {
                        string ParentName = "FramePanel/FramePanel/Top";
                        GameObject panel = GameObject.Find("HeroManager");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel).SetBGPanelEnable();
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ReturnBtn");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-499f, -160f, 0), new Vector3(-5, 4, 0), new Vector3(596.0477f, 318.7255f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 35 repeats step 10 for the stage entry with copyData.id 2. Step 36 then
                // targets that entry's attack button.
                case 35:
                    {
                        string ParentName = "Anchor_Center/Panel_Pass/ScrollView/OneWorld";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject mainCityButton = null;
                        GameObject copyBtn = null;

                        Pass[] pass = panel.transform.Find(ParentName).GetComponentsInChildren<Pass>();
                        for (int i = 0; i < pass.Length; i++)
                        {
                            if (pass[i].copyData.id == 2)
                            {
                                copyBtn = pass[i].transform.Find("Button_CityIcon").gameObject;
                                mainCityButton = pass[i].gameObject;
                                break;
                            }
                        }
                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = copyBtn.transform;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-530f, -95, 0), new Vector3(-4, 13, 0), new Vector3(498, 79, 0));
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 36:
                    {
                        string ParentName = "Anchor_Center/Panel_Pass/ScrollView/OneWorld";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject mainCityButton = null;
                        GameObject copyBtn = null;

                        Pass[] pass = panel.transform.Find(ParentName).GetComponentsInChildren<Pass>();
                        for (int i = 0; i < pass.Length; i++)
                        {
                            if (pass[i].copyData.id == 2)
                            {
                                copyBtn = pass[i].transform.Find("Buttons/Button_Attack").gameObject;
                                mainCityButton = pass[i].transform.Find("Buttons").gameObject;
                                break;
                            }
                        }
                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = copyBtn.transform;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-607.8f, -38f, 0), new Vector3(0, 0, 0), new Vector3(535.8f, 22, 0));
                    }
                    break;
                // Step 40 repeats step 15 for the second skill group. It also enlarges that scroll
                // panel's rect, which the Icon case later sets back to a fixed rect and position.
                case 40:
                    {
                        string ParentName = "FramePanel/Frame/SkillPanel/SkillType2";
                        GameObject panel = GameObject.Find("BattleUIPanel");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Skill0");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-339, 187, 0), new Vector3(0, 0, 0), new Vector3(469.7659f, -211.8943f, 0));
                        UIScrollView scrollView = inBagButton.GetComponent<UIScrollView>();
                        // The clip rect is enlarged to 2000 by 1500 so the skill under the
                        // highlight stays visible. Without the later reset in the Icon case the
                        // skill bar keeps this size.
                        scrollView.panel.SetRect(0, 0, 2000, 1500);
                        HeroSkillManager icon = playGuideUI.CopyBtn.GetComponent<HeroSkillManager>();
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        UIEventListener.Get(playGuideUI.CopyBtn.Find("Icon").gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        LeanTween.delayedCall(0.2f, delegate ()
                        {
                            if (GetModelGuideSetup().setup == guideSetup.setup) Time.timeScale = 0;
                            icon.ClearMask(false);
                        });
                    }
                    break;
                case 41:
                    {
                        string ParentName = "Grid";
                        GameObject panel = GameObject.Find("Panel_GoodLuckPack");
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Playing1");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(297, -12, 0), new Vector3(-5, -68, 0), new Vector3(-460, 82, 0));
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        UIEventListener.Get(playGuideUI.CopyBtn.Find("Button_Playing").gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 42:
                    {
                        string ParentName = "Grid";
                        GameObject panel = GameObject.Find("Panel_GoodLuckPack");
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Playing1");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(297, -12, 0), new Vector3(-5, -68, 0), new Vector3(-460, 82, 0));
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        GameObject guideGO = playGuideUI.transform.Find("FramePanel/Parent/Playing1/Button_Playing").gameObject;
                        guideGO.name = "Button_Playing1";
                        UIEventListener.Get(guideGO).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                        GameObject parentObj = playGuideUI.CopyBtn.Find("Button_Playing/Sprite_PropIcon").gameObject;
                        UISprite sprite = playGuideUI.mainObject.transform.Find("Grid/Playing1").Find("Button_Playing/Sprite_PropIcon/Sprite_Hero").GetComponent<UISprite>();
                        NGUITools.AddSprite(parentObj, sprite.atlas, sprite.spriteName, 7);
                    }
                    break;
                // Step 43 is the second pass over the enlist result panel. Its copy uses the
                // Button_GetHero name like step 18.
                case 43:
                    {
                        string ParentName = "Panel_EnlistSucceed";
                        GameObject panel = GameObject.Find("Anchor_Center");//保存UI序列化本体UIParent
                        Debug.Log(panel);
                        GameObject resultButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(resultButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = resultButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Continue");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_GetHero", new Vector3(104f, 211f, 0f), new Vector3(0, 0, 0), new Vector3(0f, -211.0169f, 0f));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 44:
                    {
                        string ParentName = "Button_Close";
                        GameObject panel = GameObject.Find("Panel_GoodLuckPack");
                        GameObject inBagButton = panel;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Close");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_GetClose2", new Vector3(-668, -250, 0), new Vector3(4, 2, 0), new Vector3(601, 288, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 45:
                    {
                        string ParentName = "Buttons";
                        GameObject panel = GameObject.Find("Panel_Win");//保存UI序列化本体UIParent
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;//保存UI的子UI

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_Return");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_Return1", new Vector3(-372, 286.81f, 0), new Vector3(4, 2, 0), new Vector3(231, -289.81f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 46 goes back to the stage entry with id 1, with a different highlight
                // offset from step 10.
                case 46:
                    {
                        string ParentName = "Anchor_Center/Panel_Pass/ScrollView/OneWorld";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject mainCityButton = null;
                        GameObject copyBtn = null;

                        Pass[] pass = panel.transform.Find(ParentName).GetComponentsInChildren<Pass>();
                        for (int i = 0; i < pass.Length; i++)
                        {
                            if (pass[i].copyData.id == 1)
                            {
                                copyBtn = pass[i].transform.Find("Button_CityIcon").gameObject;
                                mainCityButton = pass[i].gameObject;
                                break;
                            }
                        }
                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = copyBtn.transform;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-570f, -95, 0), new Vector3(-4, 13, 0), new Vector3(498, 79, 0));
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 47 targets the defend button of stage entry 1. Button_Defend shares the
                // Button_Attack case, so the overlay is destroyed and step 48 entered after 0.15
                // s.
                case 47:
                    {
                        string ParentName = "Anchor_Center/Panel_Pass/ScrollView/OneWorld";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject mainCityButton = null;
                        GameObject copyBtn = null;

                        Pass[] pass = panel.transform.Find(ParentName).GetComponentsInChildren<Pass>();
                        for (int i = 0; i < pass.Length; i++)
                        {
                            if (pass[i].copyData.id == 1)
                            {
                                copyBtn = pass[i].transform.Find("Buttons/Button_Defend").gameObject;
                                mainCityButton = pass[i].transform.Find("Buttons").gameObject;
                                break;
                            }
                        }

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = copyBtn.transform;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-500, -130, 0), new Vector3(0, 0, 0), new Vector3(535.8f, 22, 0));
                    }
                    break;
                // Step 48 copies the first general in the defence list as Button_General, after
                // first resetting the overlay to local zero. The Button_General case puts the real
                // item back as the grid's first child and fires its UIButton onClick.
                case 48:
                    {
                        string ParentName = "Sprite_201013/ScrollView_General/Grid_General";
                        GameObject panel = GameObject.Find("Panel_Defense");
                        GameObject mainCityButton = panel;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = mainCityButton.transform.Find(ParentName).GetChild(0);
                        playGuideUI.transform.localPosition = Vector3.zero;

                        GameObject go = playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_General", new Vector3(-275f, 19, 0), new Vector3(0 - 456.0f, 0 + 165.5f, 0), new Vector3(-456f, 165.5f, 0));
                        // The returned copy is placed again at the same offset passed as the
                        // second argument.
                        go.transform.localPosition = new Vector3(0 - 456.0f, 0 + 165.5f, 0);

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 49 highlights the defence confirm button. The Button_Comfirm case enters
                // step 50 at once.
                case 49:
                    {
                        string ParentName = "Buttons";
                        GameObject panel = GameObject.Find("Panel_Defense");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = mainCityButton.transform.Find("Button_Comfirm");
                        playGuideUI.transform.localPosition = Vector3.zero;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-558, 123.5f + 92.5f, 0), (Vector2)Vector2.zero, new Vector3(0 - 456.0f, 0 + 165.5f, 0));

                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 50 highlights the star reward button. Its click only saves step 51, which
                // BattleModelGuiderSetup enters once through isStarGet.
                case 50:
                    {
                        string ParentName = "Anchor_LeftBottom/Panel_InterfaceButton";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_StarReward");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(157f, 203f, 0), new Vector3(0, 0, 0), Vector2.zero);
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 51 copies the first reward box as Button_Box. Its case moves the real box
                // back into Grid_Box, sends NewGuideEvent and saves step 52.
                case 51:
                    {
                        string ParentName = "Grid_Box";
                        GameObject panel = GameObject.Find("Panel_StarReward");
                        GameObject mainCityButton = panel;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = mainCityButton.transform.Find(ParentName).GetChild(0);
                        playGuideUI.transform.localPosition = Vector3.zero;

                        GameObject go = playGuideUI.CopyFunctionGuidePage(guideSetup, "Button_Box", new Vector3(-233f, 0, 0), new Vector3(0 - 379.0f, 0 + 138f, 0), Vector2.zero);
                        go.transform.localPosition = new Vector3(0 - 379f, 0 + 138.0f, 0);

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 52 highlights the close button of the obtain popup. The Btn_Close case
                // enters step 53.
                case 52:
                    {
                        string ParentName = "Btn_Close";
                        GameObject panel = GameObject.Find("Obtain");
                        GameObject mainCityButton = panel;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = mainCityButton.transform.Find(ParentName);
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-370, 135f, 0), new Vector3(0, 0, 0), Vector2.zero);

                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 53 closes the star reward panel through the Button_Close case, then step 54
                // returns to the city as step 22 did.
                case 53:
                    {
                        string ParentName = "Button_Close";
                        GameObject panel = GameObject.Find("Panel_StarReward");
                        GameObject mainCityButton = panel;

                        playGuideUI.SetBGPanelParent(panel).SetBGPanelEnable();
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = mainCityButton.transform.Find(ParentName);
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-450f, -182, 0), new Vector3(0, 0, 0), Vector2.zero);

                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 54:
                    {
                        string ParentName = "Anchor_LeftBottom/Panel_InterfaceButton";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject inBagButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel).SetBGPanelEnable();
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(inBagButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = inBagButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Button_ReturnCity");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(215.55f, 215.3f, 0), new Vector3(0, 0, 0), new Vector3(-557.55f, -282.3f, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 55 repeats step 23 with a slightly shifted highlight. Its WillPlatform
                // click saves step 56.
                case 55:
                    {
                        string ParentName = "CenterPanel/CenterScrollView";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        UIScrollView circularSV = mainCityButton.GetComponent<UIScrollView>();
                        circularSV.panel.clipOffset = new Vector2(-238, 180);
                        mainCityButton.transform.localPosition = new Vector3(632f, 180, 0);
                        circularSV.Press(false);
                        LeanTween.delayedCall(0.1f, delegate ()
                        {
                            circularSV.UpdatePosition();
                            circularSV.enabled = false;
                            circularSV.RestrictWithinBounds(true);
                        });

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("WillPlatform");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(30f, -166.8f, 0), new Vector3(10, 23.2f, 0), new Vector3(-180, 65.8f, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 56 repeats step 24 and then moves the background parent to the hero list's
                // parent.
                case 56:
                    {
                        string ParentName = "FramePanel/FramePanel/Heros/Scroll View";
                        GameObject panel = GameObject.Find("HeroManager");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("HeroItem1");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "HeroItem1", new Vector3(183, -202, 0), new Vector3(-109, 0, 0), new Vector3(-400, 145, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);

                        var dsx = playGuideUI.CopyBtn.GetComponent<UIDragScrollView>();
                        if (dsx != null)
                        {
                            UnityEngine.Object.DestroyImmediate(dsx);
                        }

                        playGuideUI.SetBGPanelParent(mainCityButton.transform.parent.gameObject);
                    }
                    break;
                // Step 57 copies the star-up button. The ShengXingBtu case sends ClickButton,
                // saves step 58 and destroys the overlay.
                case 57:
                    {
                        string ParentName = "FramePanel/FramePanel/HeroLeftAttribute/HeroGoUp";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ShengXingBtu");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(140f, 151f, 0), new Vector3(0, 0, 0), new Vector3(-496.7575f, 160.4f, 0f));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 58 wires ClickButtonEffect straight onto the star level popup's real close
                // button.
                case 58:
                    {
                        string ParentName = "FramePanel/FramePanel/HeroStarLevel(Clone)";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("CloseBtn");
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        playGuideUI.ShowGuider(false);
                    }
                    break;
                // Steps 59 and 60 go back through hero info and the hero manager, each through the
                // ReturnBtn case.
                case 59:
                    {
                        string ParentName = "FramePanel/FramePanel/Top";
                        GameObject panel = GameObject.Find("HeroInfoManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ReturnBtn");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-499f, -160f, 0), new Vector3(-5, 4, 0), new Vector3(596.0477f, 318.7255f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 60:
                    {
                        string ParentName = "FramePanel/FramePanel/Top";
                        GameObject panel = GameObject.Find("HeroManager");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel).SetBGPanelEnable();
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ReturnBtn");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-499f, -160f, 0), new Vector3(-5, 4, 0), new Vector3(596.0477f, 318.7255f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 61 scrolls the main city to the main building and locks the view. The
                // MainCity click case re-enables it.
                case 61:
                    {
                        string ParentName = "CenterPanel/CenterScrollView";
                        GameObject panel = GameObject.Find("MainCityManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel).SetBGPanelEnable();
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("MainCity");

                        UIScrollView mainCitySV = playGuideUI.copyBtnParent.GetComponent<UIScrollView>();
                        // The clip offset (-180, 180) and the local position (180, -180) form the
                        // same negated pair as in step 1, so the view sits at a fixed scroll
                        // position.
                        mainCitySV.panel.clipOffset = new Vector2(-180, 180);
                        playGuideUI.copyBtnParent.transform.localPosition = new Vector3(-(-180), -180, 0);
                        mainCitySV.UpdatePosition();
                        mainCitySV.enabled = false;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-278, -131, 0), new Vector3(38, 21f, -2), new Vector3(389.123f, -37.1f, 16.7f));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 62 copies the main building's upgrade button. Its case saves step 63 and
                // then sends ClickButton, so the host opens the upgrade UI after the record
                // already holds 63.
                case 62:
                    {
                        string ParentName = "CenterPanel/CenterScrollView/MainCity/Handle";
                        GameObject panel = GameObject.Find("MainCityManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("MainCityUpgradeBtn");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "MainCityUpgradeBtn", new Vector3(-294f, -136.34f, 0), new Vector3(0, 0, 0), new Vector3(378.2846f, 86.3409f, -0.21f));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                        // The billboard is scaled to three quarters for this step only; step 63
                        // sets it back to 1.
                        playGuideUI.Billboard.localScale = new Vector3(0.75f, 0.75f, 0f);
                    }
                    break;
                // Step 63 copies the coin upgrade button of the upgrade UI. It is handled by the
                // shared case that enters step 64 at once.
                case 63:
                    {
                        string ParentName = "MainCityUpgradeUI(Clone)";
                        GameObject panel = GameObject.Find("MainCityManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("CoinUpgradeBtn");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, "CoinUpgradeBtn", new Vector3(-497f, 84f, 0), new Vector3(0, 0, 0), new Vector3(157f, -196f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                        playGuideUI.Billboard.localScale = new Vector3(1f, 1f, 0f);
                    }
                    break;
                // Step 64 highlights the instant-upgrade button on the main building's bar. Its
                // click enters step 65. BattleModelGuiderSetup can instead jump from 64 straight
                // to 66.
                case 64:
                    {
                        string ParentName = "CenterPanel/CenterScrollView/MainCity/MainCityUpgradeBar";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ImmediatelyMainCityUpgradeBtn");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-417f, -127f, 0f), new Vector3(0, 0, 0), new Vector3(518, 53, 0f));
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 65 points at the OK button of the open MessageBox and shows only the
                // finger.
                case 65:
                    {
                        string ParentName = "FramePanel/FramePanel1";
                        GameObject panel = GameObject.Find("MessageBox(Clone)");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("OkBtn");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-500f, 18, 0f), new Vector3(0, 0, 0), new Vector3(175, -120, 0f));
                        playGuideUI.ShowFinger(true);
                        // Disabling the cancel button's collider leaves OK as the only choice.
                        playGuideUI.copyBtnParent.transform.Find("CancelBtn").gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;
                        playGuideUI.SetLayer(23).SetDepth(200);
                        // Plain assignment replaces every listener on OK with ClickButtonEffect,
                        // unlike the += used elsewhere. The OkBtn case then forwards the click to
                        // the main city itself.
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick = PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                    }
                    break;
                // Step 66 highlights the menu button in the main city's bottom group. The MenuBtn
                // case disables its collider and enters step 67.
                case 66:
                    {
                        string ParentName = "BottomGroup";
                        GameObject panel = GameObject.Find("MainCityManarge");
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("MenuBtn");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(387f, 184f, 0), new Vector3(7, 4f, 0), new Vector3(596.0477f, 318.7255f, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 67 copies the mission button from the opened menu. Its case sends
                // ClickButton and saves step 68.
                case 67:
                    {
                        string ParentName = "BottomGroup/MenuBtnGroup";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("MissionBtn");

                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(122f, -260, 0), new Vector3(0, 0, 0), new Vector3(-571f, -171.5f, 0));
                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);

                        GameObject BoxColliderGameObject = panel.transform.Find("BottomGroup/MenuBtn").gameObject;
                        // Re-enables the real menu button's collider, which the MenuBtn case
                        // turned off at step 66.
                        BoxColliderGameObject.GetComponent<UnityEngine.BoxCollider>().enabled = true;
                    }
                    break;
                // Step 68 highlights the claim button of the first mission item and widens the
                // mission list's clip rectangle.
                case 68:
                    {
                        string ParentName = "MissionManager(Clone)/FramePanel/FramePanel/MainMission/ScrollView/MissionItem(Clone)";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("GetBtn");

                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-605.025f, -145, 0), new Vector3(-5, 4, 0), new Vector3(315.0252f, 195, 0));
                        UIScrollView sv = (mainCityButton.transform.parent).GetComponent<UIScrollView>();
                        sv.panel.SetRect(0, 0, 3000, 2000);
                    }
                    break;
                // Step 69 wires ClickButtonEffect straight onto the reward popup's real close
                // button.
                case 69:
                    {
                        string ParentName = "MissionManager(Clone)/FramePanel/FramePanel/Reward";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        Debug.Log(mainCityButton.name);

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("CloseBtn");
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                        playGuideUI.ShowGuider(false);
                    }
                    break;
                // Step 70 highlights the mission screen's return button. Steps 71 and 72 repeat
                // the domination and stage steps for stage entry 3.
                case 70:
                    {
                        string ParentName = "MissionManager(Clone)/FramePanel/FramePanel";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = mainCityButton.transform.Find("ReturnBtn");
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-499f, -160f, 0), new Vector3(-5, 4, 0), new Vector3(599, 320, 0));
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 71:
                    {
                        string ParentName = "BottomGroup/FootGroup";
                        GameObject panel = MainCityManarge.Instance.gameObject;
                        GameObject mainCityButton = panel.transform.Find(ParentName).gameObject;

                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("DominationBtn");
                        playGuideUI.CopyFunctionGuidePage(guideSetup, "DominationBtn", new Vector3(-624, 203f, 0), new Vector3(-12, -8, 0), new Vector3(361.1f, -153.9f, 0));
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 72:
                    {
                        string ParentName = "Anchor_Center/Panel_Pass/ScrollView/OneWorld";
                        GameObject panel = GameObject.Find("UICopy");
                        GameObject mainCityButton = null;
                        GameObject copyBtn = null;

                        Pass[] pass = panel.transform.Find(ParentName).GetComponentsInChildren<Pass>();
                        for (int i = 0; i < pass.Length; i++)
                        {
                            if (pass[i].copyData.id == 3)
                            {
                                copyBtn = pass[i].transform.Find("Button_CityIcon").gameObject;
                                mainCityButton = pass[i].gameObject;
                                break;
                            }
                        }
                        playGuideUI.SetBGPanelParent(panel);
                        playGuideUI.gameObject.SetActive(true);
                        playGuideUI.SetParent(mainCityButton.transform);

                        playGuideUI.mainObject = panel;
                        playGuideUI.copyBtnParent = mainCityButton;

                        playGuideUI.CopyBtn = copyBtn.transform;
                        playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-490f, -95, 0), new Vector3(-4, 13, 0), new Vector3(498, 79, 0));
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                // Step 73 is the end of the guide. The entry code above has already finished level
                // 72 and started 73, and this finishes 73. The server is then told, the flag
                // cleared, the record deleted and the overlay destroyed.
                case 73:
                    {
                        //此处发送新手指引结束协议
                        ChannelManager.Instance.profilerTool.FinishStoryLevel((ProfilerTools.NewHandStoryLevel)(guideSetup.setup));
                        ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.NewHandEnd, null);
                        GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(1);
                        GameManager.Instance.UserInfo.isNewGuider = false;
                        // With the key deleted, later SetModelGuideSetup calls save nothing and
                        // reads return the step 1 defaults.
                        PlayerPrefs.DeleteKey(keyString);

                        if (playGuideUI != null) GameObject.DestroyImmediate(playGuideUI.gameObject);
                        PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                        // Returns early, so no sound plays for the final step.
                        return this;
                    }
            }

            // Every step except 73 ends here, including steps with no case, which only play their
            // sound.
            PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);
            return this;
        }
        #endregion

        #region 新手按钮模块
        /// <summary>
        /// Handles a tap on the highlighted button, or on a copy of it. It always undoes the
        /// current step's wiring first, then dispatches on the tapped object's name. Most cases
        /// read the saved step, add 1, take restart from the new row's spareID, and then either
        /// enter the next step at once, enter it after a delay, or only save it. A name with no
        /// case still gets the wiring undone but does not advance.
        /// </summary>
        public override void ClickButtonEffect(GameObject Button)
        {
            // Puts the real button back under its own parent and toggles it inactive and active
            // again before any case runs. Cases that read CopyBtn depend on this.
            playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;
            playGuideUI.CopyBtn.gameObject.SetActive(false);
            playGuideUI.CopyBtn.gameObject.SetActive(true);
            // Removes the handler from both the real button and the tapped object; for steps wired
            // directly onto the real button these are the same object. A second tap therefore does
            // nothing until a step re-adds it.
            UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            switch (Button.name)
            {
                // Common advance pattern. Example: saved "1|1|73" becomes step 2 with restart set
                // to row 2's spareID, InitNormalPanel saves "2|spareID|73", and case 2 is shown.
                // The new step's row must exist, since spareID is read without a check.
                case "Pub":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        // GetModelGuideSetup returns a new object or throws, so this block runs
                        // whenever the read succeeds.
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // The enlist buttons only save the next step and hide the guider. Example: a tap
                // at step 2 saves 3, and BattleModelGuiderSetup enters step 3 on its next call
                // because steps 3, 5 and 7 have no flag.
                case "Button_Enlist1":
                case "Button_Enlist2":
                case "Button_Enlist3":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                case "Button_Common":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;

                            playGuideUI.ShowGuider(false);
                            // Entry is put off by 0.1 s after hiding the guider. The closure keeps
                            // guideSetup, already advanced, so the step entered is the one worked
                            // out here rather than a fresh read.
                            LeanTween.delayedCall(0.1f, delegate ()
                            {
                                InitNormalPanel(guideSetup);
                            });
                        }
                    }
                    break;
                // Continue is the enlist result button wired directly at steps 3, 5 and 7. Its tap
                // enters the next tavern step at once.
                case "Button_Continue":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // All four close and return names share one path: step +1, saved and entered at
                // once.
                case "Button_Close":
                case "ReturnBtn":
                case "CloseBtn":
                case "Btn_Close":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // Destroys the copy, shows the real button, saves the next step and only then
                // sends ClickButton to the host with the real button. DontRequireReceiver means a
                // host without that method raises no error.
                case "MissionBtn":
                    {
                        UnityEngine.Object.DestroyImmediate(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                        }
                        playGuideUI.mainObject.SendMessage("ClickButton", playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);
                    }
                    break;
                // GetBtn at step 68 enters step 69 at once.
                case "GetBtn":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // Ends the guide from a button. The server is told, the flag cleared and the
                // record deleted, then every button hidden for the guide is shown again and every
                // button the overlay created is destroyed.
                case "NewGuiderOver":
                    {
                        //此处发送新手指引结束协议
                        GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(1);
                        GameManager.Instance.UserInfo.isNewGuider = false;
                        PlayerPrefs.DeleteKey(keyString);

                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);

                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        // CopyAllBtnMap maps buttons hidden for the guide to a Vector3. Each one
                        // is re-activated and the map emptied so nothing is restored twice.
                        foreach (KeyValuePair<Transform, Vector3> keyValue in playGuideUI.CopyAllBtnMap)
                        {
                            keyValue.Key.gameObject.SetActive(true);
                        }
                        playGuideUI.CopyAllBtnMap.Clear();

                        UnityEngine.Object.DestroyImmediate(Button);

                        // CreateAllBtnList is indexed up to its size field, each entry is
                        // destroyed at once, and Release then empties the list.
                        for (int i = 0; i < playGuideUI.CreateAllBtnList.size; i++)
                        {
                            UnityEngine.Object.DestroyImmediate(playGuideUI.CreateAllBtnList[i].gameObject);
                        }
                        playGuideUI.CreateAllBtnList.Release();

                        GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                        PassUIScene.isPlay = true;
                        // mainObject is read from the overlay before the overlay is destroyed on
                        // the next line, so the UICopy prefab gets a valid host.
                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, playGuideUI.mainObject);
                        if (playGuideUI != null) GameObject.DestroyImmediate(playGuideUI.gameObject);
                        PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                    }
                    break;
                // Shows the real domination button, destroys the copy, saves the next step and
                // opens the UICopy panel. The next step itself is entered later by
                // BattleModelGuiderSetup.
                case "DominationBtn":
                    {
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);

                        playGuideUI.CopyBtn.gameObject.SetActive(true);

                        UnityEngine.Object.DestroyImmediate(Button);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                        }

                        GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                        PassUIScene.isPlay = true;
                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, playGuideUI.mainObject);
                    }
                    break;
                // The stage city icon and the defence confirm button both enter the next step at
                // once.
                case "Button_CityIcon":
                case "Button_Comfirm":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // Attack and defend hide the guider and queue the next step for 0.15 s, then
                // destroy the overlay.
                case "Button_Attack":
                case "Button_Defend":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            playGuideUI.ShowGuider(false);
                            LeanTween.delayedCall(0.15f, delegate()
                            {
                                InitNormalPanel(guideSetup);
                            });
                        }
                        // Destroy takes effect at the end of the frame, before the 0.15 s call.
                        // EnterModelGuide then finds playGuideUI equal to null and loads a new
                        // overlay.
                        UnityEngine.Object.Destroy(playGuideUI.gameObject);
                    }
                    break;
                case "Button_Battle":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                case "btnOneKey":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // btnBattle only saves the next step, which one of BattleModelGuiderSetup's
                // generic branches enters when the battle code calls it with that step.
                case "btnBattle":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                        }
                    }
                    break;
                // The skill Icon tap at steps 15 and 40 resumes the game, saves the next step and
                // puts the skill bar's scroll view back in place.
                case "Icon":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            // Undoes the pause set by the delayed call in steps 15 and 40.
                            Time.timeScale = 1;
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                            playGuideUI.ShowGuider(false);

                            // The scroll view is looked up on the real skill's parent and skipped
                            // if absent. When present, its position, clip offset and rect are set
                            // to fixed values, which also undoes step 40's enlarged rect.
                            UIScrollView scrollView = playGuideUI.CopyBtn.transform.parent.GetComponent<UIScrollView>();
                            if (null != scrollView)
                            {
                                scrollView.transform.localPosition = new Vector3(-17, 50, 0);
                                scrollView.panel.clipOffset = Vector2.zero;
                                scrollView.panel.SetRect(49, 0, 392, 84);
                                scrollView.ResetPosition();
                            }
                        }
                    }
                    break;
                // The renamed copy from steps 17 and 42. The real slot is moved back to the first
                // position and shown before OpenOnClick is sent with its Button_Playing widget.
                case "Button_Playing1":
                    {
                        playGuideUI.CopyBtn.SetAsFirstSibling();
                        playGuideUI.CopyBtn.gameObject.SetActive(true);

                        playGuideUI.mainObject.SendMessage("OpenOnClick", playGuideUI.CopyBtn.Find("Button_Playing").GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);

                        // The overlay is destroyed before the step is saved, so the next
                        // EnterModelGuide loads a fresh one.
                        if (playGuideUI != null) GameObject.Destroy(playGuideUI.gameObject);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                        }
                    }
                    break;
                case "Button_Playing2":
                    {
                        // Destroys the tapped object's parent, then handles the slot as
                        // Button_Playing1 does, except that the next step is entered at once.
                        UnityEngine.Object.Destroy(Button.transform.parent.gameObject);

                        playGuideUI.CopyBtn.SetAsFirstSibling();
                        playGuideUI.CopyBtn.gameObject.SetActive(true);

                        playGuideUI.mainObject.SendMessage("OpenOnClick", playGuideUI.CopyBtn.Find("Button_Playing").GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // Button_Playing at steps 16 and 41 saves the next step, hides the guider and
                // destroys the overlay. The step is then entered by BattleModelGuiderSetup.
                case "Button_Playing":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;

                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                        }
                        if (playGuideUI != null) GameObject.Destroy(playGuideUI.gameObject);
                    }
                    break;
                // Return at step 21 hides the guider and enters step 22 after 0.1 s.
                case "Button_Return":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;

                            playGuideUI.ShowGuider(false);
                            LeanTween.delayedCall(0.1f, delegate ()
                            {
                                InitNormalPanel(guideSetup);
                            });
                        }
                    }
                    break;
                // The copy from step 45 is destroyed and the real return button shown,
                // NewGuideEvent is sent with its widget, and step 46 is only saved.
                case "Button_Return1":
                    {
                        UnityEngine.Object.DestroyImmediate(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        playGuideUI.mainObject.SendMessage("NewGuideEvent", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;

                            playGuideUI.ShowGuider(false);
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                        }
                    }
                    break;
                // The star reward button only saves step 51 and hides the guider.
                case "Button_StarReward":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                // Return-to-city waits 0.1 s after hiding the guider before entering the next
                // step.
                case "Button_ReturnCity":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;

                            playGuideUI.ShowGuider(false);
                            LeanTween.delayedCall(0.1f, delegate ()
                            {
                                InitNormalPanel(guideSetup);
                            });
                        }
                    }
                    break;
                // Destroys the copy, moves the real box back into Grid_Box as its first child and
                // sends NewGuideEvent, then saves step 52 without entering it.
                case "Button_Box":
                    {
                        UnityEngine.Object.Destroy(Button);
                        playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform.Find("Grid_Box");
                        playGuideUI.CopyBtn.transform.SetAsFirstSibling();

                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        playGuideUI.mainObject.SendMessage("NewGuideEvent", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                // Moves the real general back into its grid as the first child, restores its
                // active state and destroys the copy. It then fires the real button's onClick by
                // hand before entering step 49.
                case "Button_General":
                    {
                        playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform.Find("Sprite_201013/ScrollView_General/Grid_General");
                        playGuideUI.CopyBtn.transform.SetAsFirstSibling();
                        playGuideUI.CopyBtn.gameObject.SetActive(false);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        UnityEngine.Object.Destroy(Button);
                        // UIButton.current is set first so that handlers reading it during
                        // EventDelegate.Execute see the real button as the sender.
                        UIButton.current = playGuideUI.CopyBtn.GetComponent<UIButton>();
                        EventDelegate.Execute(playGuideUI.CopyBtn.GetComponent<UIButton>().onClick);
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                case "ImmediatelyUpgradeAffirmBtn":
                    {
                        // Moves the overlay to layer 2 before entering the next step.
                        playGuideUI.SetLayer(2);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // Destroys the copy and shows the real hero item, saves the next step and hides
                // the guider. ClickButton is then sent to the host with the real item.
                case "HeroItem1":
                    {
                        UnityEngine.Object.DestroyImmediate(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                            playGuideUI.mainObject.SendMessage("ClickButton", playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);
                        }
                    }
                    break;
                case "WillPlatform":
                    {
                        // Re-enables the main city scroll view that steps 23 and 55 disabled.
                        UIScrollView circularSV = playGuideUI.copyBtnParent.GetComponent<UIScrollView>();

                        circularSV.enabled = true;
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                            // mainObject is the main city object for steps 23 and 55, so this
                            // removes it at once after the next step has been saved.
                            UnityEngine.Object.DestroyImmediate(playGuideUI.mainObject);

                        }
                    }
                    break;
                case "Button_GetHero":
                    {
                        // Destroys the copy and then the whole enlist result panel, hiding it
                        // first because Destroy only takes effect at the end of the frame.
                        UnityEngine.Object.DestroyImmediate(Button);
                        playGuideUI.copyBtnParent.SetActive(false);
                        UnityEngine.Object.Destroy(playGuideUI.copyBtnParent);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                case "Button_GetClose":
                    {
                        // Step 19's close: destroys the copy, forwards CloseOnbutton with the real
                        // button's widget and only saves step 20.
                        UnityEngine.Object.DestroyImmediate(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);

                        playGuideUI.mainObject.SendMessage("CloseOnbutton", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                case "Button_GetClose2":
                    {
                        // Step 44's close does the same but enters step 45 at once.
                        UnityEngine.Object.Destroy(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);

                        playGuideUI.mainObject.SendMessage("CloseOnbutton", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // Shared path for copied buttons whose host reacts to ClickButton: the copy is
                // destroyed, the real button shown and clicked through the host, and the next step
                // entered at once.
                case "ImmediatelyGoldOreUpgradeBtn":
                case "ImmediatelyGranaryUpgradeBtn":
                case "CoinUpgradeBtn":
                case "GoldOreUpgradeBtn":
                case "ChooseSoldierItem3":
                case "ChangeButton":
                case "UpgradeSkillBtn":
                case "SkillBtn":
                case "RefiningBtn":
                case "btnEquieUpClose":
                case "EquipBtn1":
                    {
                        UnityEngine.Object.DestroyImmediate(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        playGuideUI.mainObject.SendMessage("ClickButton", playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // Like the shared path, but it saves step 58 without entering it and then destroys
                // the overlay. BattleModelGuiderSetup enters step 58 once, through isUpStar1.
                case "ShengXingBtu":
                    {
                        UnityEngine.Object.DestroyImmediate(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        playGuideUI.mainObject.SendMessage("ClickButton", playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                            UnityEngine.Object.Destroy(playGuideUI.gameObject);
                        }
                    }
                    break;
                // The record is saved as step 63 before ClickButton is sent, so code run by the
                // host already reads the new step.
                case "MainCityUpgradeBtn":
                    {
                        UnityEngine.Object.DestroyImmediate(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                            playGuideUI.ShowGuider(false);
                        }
                        playGuideUI.mainObject.SendMessage("ClickButton", playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);
                    }
                    break;
                // These buttons need no host message. The next step is entered at once.
                case "GoldOre":
                case "Granary":
                case "ImmediatelyMainCityUpgradeBtn":
                    {
                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // Re-enables the main city scroll view locked by step 61 before entering step 62.
                case "MainCity":
                    {
                        UIScrollView circularSV = playGuideUI.copyBtnParent.GetComponent<UIScrollView>();
                        circularSV.enabled = true;

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                case "GoToBtn":
                    {
                        // Destroys the copy, sends OnClickButton with the real button, and enters
                        // the next step after 0.15 s.
                        UnityEngine.Object.Destroy(Button);
                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        playGuideUI.mainObject.SendMessage("OnClickButton", playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            playGuideUI.ShowGuider(false);
                            LeanTween.delayedCall(0.15f, delegate ()
                            {
                                InitNormalPanel(guideSetup);
                            });
                        }
                    }
                    break;
                case "MenuBtn":
                    {
                        playGuideUI.CopyBtn.gameObject.SetActive(true);
                        // Disabling the real menu button's collider blocks further taps during
                        // step 67, which turns it back on.
                        playGuideUI.CopyBtn.GetComponent<UnityEngine.BoxCollider>().enabled = false;

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            playGuideUI.ShowGuider(false);
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                case "OkBtn":
                    {
                        // Forwards the OK tap to the main city as ClickButtonCallback, destroys
                        // the overlay, and enters step 66 after 0.15 s on a freshly loaded
                        // overlay.
                        MainCityManarge.Instance.gameObject.SendMessage("ClickButtonCallback", playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);
                        UnityEngine.Object.Destroy(playGuideUI.gameObject);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup = guideSetup.setup + 1;
                            var guides = GameManager.Instance.LocalPBguide;
                            var dataGuide = guides.guideList.Find(a => a.ID == guideSetup.setup);
                            guideSetup.restart = dataGuide.spareID;
                            LeanTween.delayedCall(0.15f, delegate ()
                            {
                                InitNormalPanel(guideSetup);
                            });
                        }
                    }
                    break;
                // Unknown names fall through here after the wiring at the top has already been
                // undone; the saved step is left as it was.
                default:
                    break;
            }
        }
        #endregion
    }
}
