/*
 * Drives a one-time PVP tutorial of steps 500 to 505 for the local user. The current step is kept
 * in PlayerPrefs under a per-uid key as "setup|restart|total". AssertRestartGuide decides whether
 * to start: if a stored step is already past 1 it ends the guide at once, otherwise it writes the
 * first table step and builds its overlay. EnterModelGuide builds one FunctionGuidePanel overlay
 * per step on top of a named scene panel, and ClickButtonEffect advances the stored step according
 * to the clicked button's name. Steps 501 and 502 are stored on click and shown later by
 * BattleModelGuiderSetup, while steps 503 to 505 are built right after the click.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NewerGuider
{
    public class PVPGuiderMgr : BaseModelGuider
    {
        /// <summary>
        /// When true, the constructor clears the stored progress, AssertRestartGuide skips the
        /// already-finished check, and the first step is forced to 500.
        /// </summary>
        private bool isDebug = false;
        /// <summary>
        /// Number of guide table rows with IDs from minSetup up to minSetup+9; it stays 0 until
        /// AssertRestartGuide counts them, so the constructor's default record stores 0 as its
        /// third field.
        /// </summary>
        private int totalCount;
        /// <summary>
        /// PlayerPrefs key for this user's progress; it stays empty when the constructor returns
        /// early for a user who already passed this guide level.
        /// </summary>
        private string keyString = string.Empty;
        /// <summary>
        /// Overlay of the step on screen; EnterModelGuide destroys it before building the next one,
        /// so at most one exists at a time.
        /// </summary>
        PlayerOpenModelGuideUI playGuideUI;
        /// <summary>
        /// Set once step 501 or 502 has been shown by BattleModelGuiderSetup, so repeated calls at
        /// the same stored step do not rebuild the overlay.
        /// </summary>
        private bool isSoilderGuider1 = false;
        private bool isSoilderGuider2 = false;
        private bool isSoilderGuider3 = false;

        /// <summary>
        /// Reads the level that unlocks this guide from table entry 10 and replaces the shared
        /// PlayerGuideSetupData before the early return, so a fresh object exists either way. If
        /// the user's guiderLv already reaches that level, no key is built and nothing is stored.
        /// </summary>
        public PVPGuiderMgr()
        {
            GuiderTypeID = 10;
            minSetup = 500;
            GuiderLV = GameManager.Instance.LocalPBLeadProperty[GuiderTypeID].LV;
            GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();
            if (GameManager.Instance.UserInfo.guiderLv >= GuiderLV) return;

            keyString = string.Format("PVPGuider_Uid{0}", GameManager.Instance.UserInfo.uid);
            if (isDebug) PlayerPrefs.DeleteKey(keyString);
            // Only a missing record is seeded, with step 1 and restart 1, so progress from an
            // earlier session survives construction.
            if (!PlayerPrefs.HasKey(keyString))
            {
                PlayerPrefs.SetString(keyString, string.Format("{0}|{1}|{2}", 1, 1, totalCount));
                PlayerPrefs.Save();
                XTool.XDebug.Log("@@@@@@@@@@@@@ PVPGuider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
            }
            XTool.XDebug.Log("@@@@@@@@@@@@@ PVPGuider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
        }

        /// <summary>
        /// The setup argument is only logged; the step comes from the stored record. Only 501 and
        /// 502 are handled here, because ClickButtonEffect stores those steps and hides the overlay
        /// without building the next one.
        /// </summary>
        public override void BattleModelGuiderSetup(int setup = 0)
        {
            XTool.XDebug.Log("PVPGuider setup:" + setup);
            if (GetModelGuideSetup().setup == 501 && isSoilderGuider1 == false)
            {
                isSoilderGuider1 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GetModelGuideSetup().setup == 502 && isSoilderGuider2 == false)
            {
                isSoilderGuider2 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            
        }

        /// <summary>
        /// Copies the step, its restart id and the table row's Guide sound name into the shared
        /// PlayerGuideSetupData, then persists "setup|restart|total". The record is written only
        /// while the key exists, so after the guide ends and the key is deleted nothing recreates
        /// it.
        /// </summary>
        public override void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {
            GameData.PBguideProperty pbGuide = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == setup);
            GameManager.Instance.PlayerGuideSetupData.soundName = pbGuide.Guide;
            GameManager.Instance.PlayerGuideSetupData.module = type;
            GameManager.Instance.PlayerGuideSetupData.setup = setup;
            GameManager.Instance.PlayerGuideSetupData.restart = restart;
            // totalSetup is filled only once; a positive value set earlier is kept.
            if (GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0)
            {
                GameManager.Instance.PlayerGuideSetupData.totalSetup = totalCount;
            }
            string upData = string.Format("{0}|{1}|{2}", setup, restart, totalCount);
            if (PlayerPrefs.HasKey(keyString))
            {
                PlayerPrefs.SetString(keyString, upData);
                PlayerPrefs.Save();
            }
            XTool.XDebug.Log("保存当前步骤===> type:" + type + ",setup:" + setup + ",restart:" + restart + ",totalSetup:" + GameManager.Instance.PlayerGuideSetupData.totalSetup);
        }

        /// <summary>
        /// Rebuilds a new PlayerGuideSetup from PlayerPrefs on each call, so changes to a returned
        /// object are not saved until passed to SetModelGuideSetup. Without a record it reports
        /// step 1, restart 1.
        /// </summary>
        public override PlayerGuideSetup GetModelGuideSetup()
        {
                string[] strArr = new string[] { "1", "1", totalCount.ToString() };
            if (PlayerPrefs.HasKey(keyString))
            {
                string guiderStr = PlayerPrefs.GetString(keyString);

              // Only the first two fields are parsed below; totalSetup is taken from the field,
              // not from the stored third value.
              strArr = guiderStr.Split('|');
            }

            PlayerGuideSetup tempData = new PlayerGuideSetup();
            tempData.module = GuideType.PVPGuider;
            tempData.setup = int.Parse(strArr[0]);
            tempData.restart = int.Parse(strArr[1]);
            tempData.totalSetup = totalCount;

            // The sound name comes from the table row whose ID equals the stored step.
            GameData.PBguideProperty pbGuide = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == tempData.setup);
            tempData.soundName = pbGuide.Guide;

            return tempData;
        }

        /// <summary>
        /// Returns null and does nothing unless the user's level equals GuiderLV exactly and,
        /// outside debug, the guide level has not been reached yet; otherwise returns this after
        /// either ending or starting the guide.
        /// </summary>
        public override BaseModelGuider AssertRestartGuide()
        {
            if ((GameManager.Instance == null) || (GameManager.Instance.UserInfo.lv != GuiderLV)) return null;

            if ((!isDebug) && (GameManager.Instance.UserInfo.guiderLv >= GuiderLV)) return null;

            // With minSetup at 500, rows 500 to 509 form this guide.
            List<GameData.PBguideProperty> dataList = GameManager.Instance.LocalPBguide.guideList.FindAll(a => (a.ID >= minSetup) && (a.ID < (minSetup + 10)));
            PlayerGuideSetup tempData = GetModelGuideSetup();
            // A stored step above 1 means a step was saved in an earlier session; instead of
            // resuming, the guide is reported finished to the server, marked done locally and its
            // key removed. A record starting "503|" ends the guide here.
            if (tempData.setup > 1)
            {
                GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                GameManager.Instance.UserInfo.guiderLv = GuiderLV;
                PlayerPrefs.DeleteKey(keyString);
                PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                XTool.XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========");
            }
            else
            {
                // With rows 500 to 505 in the table, totalCount becomes 6, and both setup and
                // restart take the first listed row's ID, which is first in list order rather than
                // necessarily the smallest ID.
                totalCount = dataList != null ? dataList.Count : 0;
                tempData.module = GuideType.CityTDGuider;
                tempData.setup = dataList[0].ID;
                tempData.restart = dataList[0].ID;
                tempData.totalSetup = totalCount;
                if (isDebug) tempData.setup = 500;
                // Persists the first step and builds its overlay.
                InitNormalPanel(tempData);
            }
            
            return this;
        }

        /// <summary>
        /// Forces the step to 1 and then follows the normal path, so the stored record becomes step
        /// 1 with the given restart id; step 1 matches no case in EnterModelGuide, so only the old
        /// overlay is removed and the sound played.
        /// </summary>
        void InitRestartPanel(PlayerGuideSetup guideSetup)
        {
            XTool.XDebug.Log("进入断开重连步骤：" + guideSetup.restart);
            GameData.PBguide allGuideData = GameManager.Instance.LocalPBguide;
            GameData.PBguideProperty guideData = allGuideData.guideList.Find(a => a.ID == guideSetup.restart);
            guideSetup.setup = 1;
            InitNormalPanel(guideSetup);
        }

        /// <summary>
        /// Saving comes before reading, so EnterModelGuide receives the new step together with its
        /// sound name as read back from PlayerPrefs.
        /// </summary>
        void InitNormalPanel(PlayerGuideSetup guideSetup)
        {
            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
            EnterModelGuide(GetModelGuideSetup());
        }

        public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            // Remove the previous step's overlay.
            if (playGuideUI != null)
            {
                playGuideUI.gameObject.SetActive(false);
                GameObject.Destroy(playGuideUI.gameObject);
            }
            XTool.XDebug.Log(string.Format("===>初始化第{0}步UI,sound:{1}", guideSetup.setup, guideSetup.soundName));
            string rootName;
            GameObject mainObject;
            switch (guideSetup.setup)
            {
                // Step 500 overlays the Grid of Panel_PlayerUpgrade and is the only case that
                // checks for its panel; if that panel is absent it returns before the sound plays.
                case 500:
                    rootName = "Grid";
                    mainObject = GameObject.Find("Panel_PlayerUpgrade");

                    if (mainObject == null) return this;

                    GameObject copyBtnParent = mainObject;

                    GameObject gameObj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", mainObject.transform);
                    playGuideUI = gameObj.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = mainObject;
                    playGuideUI.copyBtnParent = copyBtnParent;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(rootName);
                    // This page is copied from the Grid by name, unlike the other steps, which use
                    // InitFunctionGuidePage.
                    playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-264f, -128f, 0f), new Vector3(197f, 0f, 0f), new Vector3(-460f, 82f, 0f));
                    // The copied Grid loses the help click handler; clicks are routed through the
                    // prefab's own Btn_Into below instead.
                    UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                    GameObject btn = playGuideUI.transform.Find("FramePanel/Parent/Grid/ItemUnlock/Btn_Into").gameObject;
                    UIButton buttonCtrl = btn.transform.GetComponent<UIButton>();
                    if (buttonCtrl != null)
                    {
                        // The UIButton is removed from Btn_Into, leaving the UIEventListener
                        // handler added next as its click response; the name Btn_Into selects the
                        // first case in ClickButtonEffect.
                        Object.DestroyImmediate(buttonCtrl);
                    }
                    UIEventListener.Get(btn).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                    break;
                // Steps 501 to 505 each find a named panel, attach the prefab under one of its
                // child nodes and mark the child button the player must press; that button's name
                // picks the branch in ClickButtonEffect.
                case 501:
                    string bottomName = "FramePanel/MainPanel/Left";
                    GameObject panelArena = GameObject.Find("ArenaPanel");
                    GameObject copyLeft = panelArena.transform.Find(bottomName).gameObject;

                    gameObj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyLeft.transform);
                    playGuideUI = gameObj.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = panelArena;
                    playGuideUI.copyBtnParent = copyLeft;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnSet");
                    playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(120f, -167f, 0f), Vector3.zero, Vector3.zero);
                    // Only steps 501 and 502 set a grid direction and show the guider here.
                    playGuideUI.SetGridDirction(false);
                    playGuideUI.ShowGuider(true);
                    break;
                case 502:
                    string teamPanelBottom = "FramePanel/Frame/Widget/Bottom";
                    GameObject teamPanel = GameObject.Find("TeamPanel(Clone)");
                    GameObject _copy = teamPanel.transform.Find(teamPanelBottom).gameObject;

                    gameObj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", _copy.transform);
                    playGuideUI = gameObj.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = teamPanel;
                    playGuideUI.copyBtnParent = _copy;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnOneKey");
                    playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-502.082f, 247.643f, 0f), new Vector3(-5f, 4f, 0f), new Vector3(371.082f, -311.643f, 0f));
                    playGuideUI.SetGridDirction(true);
                    playGuideUI.ShowGuider(true);
                    break;
                case 503:
                    string bottomName2 = "FramePanel/Frame/Widget/Bottom";
                    GameObject mainObject2 = GameObject.Find("TeamPanel(Clone)");
                    GameObject copyBtnParent2 = mainObject2.transform.Find(bottomName2).gameObject;

                    gameObj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyBtnParent2.transform);
                    playGuideUI = gameObj.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = mainObject2;
                    playGuideUI.copyBtnParent = copyBtnParent2;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnBattle");
                    playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-684f, 206.17f, 0f), new Vector3(-5f, 4f, 0f), new Vector3(553f, -270.17f, 0f));
                    break;
                case 504:
                    string bottomName3 = "FramePanel/Frame/TopRight";
                    GameObject mainObject3 = GameObject.Find("TeamPanel(Clone)");
                    GameObject copyBtnParent3 = mainObject3.transform.Find(bottomName3).gameObject;

                    gameObj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyBtnParent3.transform);
                    playGuideUI = gameObj.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = mainObject3;
                    playGuideUI.copyBtnParent = copyBtnParent3;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnReturn");
                    playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-511f, -169f, 0f), new Vector3(-5f, -5f, 0f), Vector3.zero);
                    break;
                case 505:
                    string bottomName4 = "FramePanel/MainPanel/Right/PvPUser/Hero5";
                    GameObject panelArena2 = GameObject.Find("ArenaPanel");
                    GameObject copyPVP = panelArena2.transform.Find(bottomName4).gameObject;

                    gameObj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyPVP.transform);
                    playGuideUI = gameObj.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = panelArena2;
                    playGuideUI.copyBtnParent = copyPVP;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("btnBattle");
                    // Renaming the battle button makes its click take the PVPGuiderOver branch in
                    // ClickButtonEffect instead of the btnBattle one.
                    playGuideUI.CopyBtn.gameObject.name = "PVPGuiderOver";
                    playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-491f, 127f, 0f), Vector3.zero, Vector3.zero);
                    break;


            }

            // Plays for any step, including steps outside 500 to 505 for which no overlay is
            // built.
            PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);

            return this;
        }

        /// <summary>
        /// Each advancing case reads the stored step, adds one, and sets restart to that next row's
        /// spareID; the cases differ in when and whether the next overlay is built.
        /// </summary>
        public override void ClickButtonEffect(GameObject Button)
        {
            // Put CopyBtn back under its original parent and switch it off and on, which fires its
            // OnDisable and OnEnable.
            playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;
            playGuideUI.CopyBtn.gameObject.SetActive(false);
            playGuideUI.CopyBtn.gameObject.SetActive(true);
            // Both the marked button and the clicked one drop the help handler, so a second click
            // is not handled until a new overlay subscribes again.
            UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            switch (Button.name)
            {
                // The marked button's ItemUnlock child receives ClickButton; DontRequireReceiver
                // avoids an error if nothing on it handles the message.
                case "Btn_Into":
                    GameObject buttonEvent = playGuideUI.CopyBtn.transform.Find("ItemUnlock").gameObject;
                    buttonEvent.SendMessage("ClickButton", SendMessageOptions.DontRequireReceiver);

                    PlayerGuideSetup tempData = GetModelGuideSetup();
                    if (tempData != null)
                    {
                        // From 500 this stores 501 and only hides the overlay;
                        // BattleModelGuiderSetup builds step 501 later.
                        tempData.setup++;
                        GameData.PBguide allGuideData = GameManager.Instance.LocalPBguide;
                        GameData.PBguideProperty guideData = allGuideData.guideList.Find(a => a.ID == tempData.setup);
                        tempData.restart = guideData.spareID;
                        SetModelGuideSetup(tempData.module, tempData.setup, tempData.restart);
                        playGuideUI.ShowGuider(false);
                    }
                    break;

                case "btnSet":
                    PlayerGuideSetup tempData1 = GetModelGuideSetup();
                    if (tempData1 != null)
                    {
                        // From 501 this stores 502 and hides the overlay, leaving
                        // BattleModelGuiderSetup to show step 502.
                        tempData1.setup++;
                        GameData.PBguide allGuideData = GameManager.Instance.LocalPBguide;
                        GameData.PBguideProperty guideData = allGuideData.guideList.Find(a => a.ID == tempData1.setup);
                        tempData1.restart = guideData.spareID;
                        SetModelGuideSetup(tempData1.module, tempData1.setup, tempData1.restart);
                        playGuideUI.ShowGuider(false);
                    }
                    break;

                case "btnReturn":
                    PlayerGuideSetup tempData2 = GetModelGuideSetup();
                    if (tempData2 != null)
                    {
                        tempData2.setup++;
                        GameData.PBguide allGuideData = GameManager.Instance.LocalPBguide;
                        GameData.PBguideProperty guideData = allGuideData.guideList.Find(a => a.ID == tempData2.setup);
                        tempData2.restart = guideData.spareID;
                        // From 504 this moves to 505 after a 0.1 second LeanTween delay;
                        // InitNormalPanel saves and builds the step only when the delay runs.
                        LeanTween.delayedCall(0.1f, () => InitNormalPanel(tempData2));
                    }
                    break;

                // Moves on at once: btnOneKey at 502 builds 503, and btnBattle at 503 builds 504.
                case "btnOneKey":
                case "btnBattle":
                    PlayerGuideSetup tempData3 = GetModelGuideSetup();
                    if (tempData3 != null)
                    {
                        tempData3.setup++;
                        GameData.PBguide allGuideData = GameManager.Instance.LocalPBguide;
                        GameData.PBguideProperty guideData = allGuideData.guideList.Find(a => a.ID == tempData3.setup);
                        tempData3.restart = guideData.spareID;
                        InitNormalPanel(tempData3);
                    }
                    break;
                case "PVPGuiderOver":
                    // Final step: tells the server this guide level is done, deletes the progress
                    // record so SetModelGuideSetup stops writing, marks the level locally and
                    // removes the overlay.
                    GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                    PlayerPrefs.DeleteKey(keyString);
                    GameManager.Instance.UserInfo.guiderLv = GuiderLV;
                    if (playGuideUI != null) Object.DestroyImmediate(playGuideUI.gameObject);
                    PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                    break;
            }
        }
    }
}
