/*
 * Runs the city-defence tutorial and keeps each user's progress in PlayerPrefs as a
 * "setup|restart|total" string. AssertRestartGuide decides at start-up: if a step past 1 is
 * already stored, it gives up on the tutorial and marks it complete, otherwise it stores the first
 * config step (ID 400–409) and shows it. EnterModelGuide builds a guide overlay over a copy of the
 * target button for the stored step. ClickButtonEffect takes the clicked overlay button, replays
 * the real button's action and stores the next step. Steps 401, 402 and 404 are shown when
 * BattleModelGuiderSetup finds them stored, 403 is shown straight after 402's click, and the 404
 * click ends the tutorial.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using System.Text;
using GameTool;
using XTool;

namespace NewerGuider
{
    /// <summary>
    /// 主城防御新手指引
    /// </summary>
    public class CityDefendGuiderMgr : BaseModelGuider
    {
        /// <summary>
        /// When true, the constructor wipes saved progress, AssertRestartGuide skips the "already
        /// finished" check, and the first step is forced to 400.
        /// </summary>
        private bool isDebug = false;

        /// <summary>
        /// Stays 0 until the fresh-start branch of AssertRestartGuide sets it to the number of
        /// config entries with IDs 400–409; it is written as the third stored field, but
        /// GetModelGuideSetup reads the live field instead.
        /// </summary>
        private int totalCount = 0;

        /// <summary>
        /// Per-user PlayerPrefs key for this tutorial's progress record; once the key is deleted,
        /// SetModelGuideSetup no longer writes progress.
        /// </summary>
        private string keyString = string.Empty;
        /// <summary>
        /// Overlay for the current step; EnterModelGuide destroys it before building the next one,
        /// and ClickButtonEffect reads the copied button and its original parent from it.
        /// </summary>
        private PlayerOpenModelGuideUI playGuideUI;

        /// <summary>
        /// These three flags make BattleModelGuiderSetup open steps 401, 402 and 404 at most once
        /// each per instance, even if it is called again while the same step is still stored.
        /// </summary>
        private bool isSoilderGuider1 = false;
        private bool isSoilderGuider2 = false;
        private bool isSoilderGuider3 = false;

        /// <summary>
        /// Resets the shared PlayerGuideSetupData and, only for a player who has not finished this
        /// tutorial, builds the key and seeds a record if none exists.
        /// </summary>
        public CityDefendGuiderMgr()
        {
            this.GuiderTypeID = 4;
            this.GuiderLV = GameManager.Instance.LocalPBLeadProperty[GuiderTypeID].LV;
            GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();

            // A player whose guiderLv already reaches this tutorial's level leaves here, before
            // keyString is built, so no record is seeded.
            if (GameManager.Instance.UserInfo.guiderLv >= GuiderLV)
            {
                return;
            }

            keyString = string.Format("CityTD_Uid{0}", GameManager.Instance.UserInfo.uid);
            if (this.isDebug)
            {
                PlayerPrefs.DeleteKey(keyString);
            }

            // The seed is "1|1|0", because totalCount is still 0 here; a stored setup of 1 is what
            // AssertRestartGuide treats as "not started".
            if (!PlayerPrefs.HasKey(keyString))
            {
                //初始化
                PlayerPrefs.SetString(keyString, string.Format("{0}|{1}|{2}", 1, 1, this.totalCount));
                PlayerPrefs.Save();

                XDebug.Log("@@@@@@@@@@@@@ CityTD keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
            }

            XDebug.Log("@@@@@@@@@@@@@ CityTD keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
        }

        /// <summary>
        /// The argument is only logged; the decision uses the stored step, so a step opens here
        /// only after a click has stored it (401 after 400, 402 after 401, 404 after 403).
        /// </summary>
        public override void BattleModelGuiderSetup(int setup = 0)
        {
            XDebug.Log("CityTD setup:" + setup);
            // GetModelGuideSetup re-reads PlayerPrefs on every call, so each check sees the
            // current stored step.
            if (GetModelGuideSetup().setup == 401 && !isSoilderGuider1)
            {
                isSoilderGuider1 = true;
                EnterModelGuide(GetModelGuideSetup());
                return;
            }

            if (GetModelGuideSetup().setup == 402 && !isSoilderGuider2)
            {
                isSoilderGuider2 = true;
                EnterModelGuide(GetModelGuideSetup());
                return;
            }

            if (GetModelGuideSetup().setup == 404 && !isSoilderGuider3)
            {
                isSoilderGuider3 = true;
                EnterModelGuide(GetModelGuideSetup());
                return;
            }
        }

        /// <summary>
        /// Copies the step into the shared PlayerGuideSetupData and persists it; the sound name
        /// comes from the config entry whose ID equals setup.
        /// </summary>
        public override void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {
            PBguideProperty guid = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == setup);
            GameManager.Instance.PlayerGuideSetupData.soundName = guid.Guide;

            GameManager.Instance.PlayerGuideSetupData.module = type;
            GameManager.Instance.PlayerGuideSetupData.setup = setup;
            GameManager.Instance.PlayerGuideSetupData.restart = restart;
            // totalSetup is only filled when it is not yet positive, so a count set earlier is
            // kept.
            if (GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0)
            {
                GameManager.Instance.PlayerGuideSetupData.totalSetup = totalCount;
            }

            string str = string.Format("{0}|{1}|{2}", setup, restart, totalCount);
            // Progress is written only while the key exists, so after the final step or an abandon
            // deletes it, later calls update memory but not PlayerPrefs.
            if (PlayerPrefs.HasKey(keyString))
            {
                PlayerPrefs.SetString(keyString, str);
                PlayerPrefs.Save();
            }

            XDebug.Log("保存当前步骤===> type:" + type + ",setup:" + setup + ",restart:" + restart + ",totalSetup:" + GameManager.Instance.PlayerGuideSetupData.totalSetup);
        }

        /// <summary>
        /// Returns a new object built from the stored record, or from the defaults "1","1" when no
        /// record exists.
        /// </summary>
        public override PlayerGuideSetup GetModelGuideSetup()
        {
            string[] array = new string[3] { "1", "1", totalCount.ToString() };

            if (PlayerPrefs.HasKey(keyString))
            {
                string strValue = PlayerPrefs.GetString(keyString);
                // Example: a stored "402|0|5" gives setup 402 and restart 0; the third field is
                // split out but not used.
                array = strValue.Split('|');
            }

            PlayerGuideSetup guideSetup = new PlayerGuideSetup();
            // Module is always SoliderGuider here, so ClickButtonEffect passes that module when it
            // persists the next step, whatever module was stored before.
            guideSetup.module = GuideType.SoliderGuider;

            guideSetup.setup = int.Parse(array[0]);
            guideSetup.restart = int.Parse(array[1]);
            // Takes totalCount from the field, not from the stored string.
            guideSetup.totalSetup = totalCount;
            PBguideProperty guid = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == guideSetup.setup);
            guideSetup.soundName = guid.Guide;

            return guideSetup;
        }

        /// <summary>
        /// Returns null when the tutorial does not apply; otherwise it returns this after it has
        /// either abandoned started progress or started step one.
        /// </summary>
        public override BaseModelGuider AssertRestartGuide()
        {
            // The player's level must equal GuiderLV exactly; a higher or lower level skips the
            // tutorial.
            if (GameManager.Instance == null || GameManager.Instance.UserInfo.lv != GuiderLV)
            {
                return null;
            }

            if (!this.isDebug && GameManager.Instance.UserInfo.guiderLv >= GuiderLV)
            {
                //指引完成
                return null;
            }

            // Collects the config steps for this tutorial, IDs 400 through 409, in config list
            // order.
            List<PBguideProperty> list = GameManager.Instance.LocalPBguide.guideList.FindAll(a => a.ID >= 400 && a.ID < 410);

            PlayerGuideSetup guideSetup = GetModelGuideSetup();
            // Setup 1 is the unstarted seed or default; anything larger means a step was stored in
            // an earlier session, so the tutorial is reported as ended to the server, marked done
            // locally and its record removed.
            if (guideSetup.setup > 1)
            {
                //这种情况下已经开始指引，可能是来自断开重连的，或者是其他情况

                GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                GameManager.Instance.UserInfo.guiderLv = this.GuiderLV;
                PlayerPrefs.DeleteKey(keyString);
                PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========");
            }
            else
            {
                // totalCount is set before InitNormalPanel so that it is written into the stored
                // string.
                this.totalCount = list != null ? list.Count : 0;
                guideSetup.module = GuideType.CityTDGuider;
                // Both setup and restart start at the first collected entry's ID.
                guideSetup.setup = list[0].ID;
                guideSetup.restart = list[0].ID;
                guideSetup.totalSetup = totalCount;

                if (this.isDebug)
                {
                    guideSetup.setup = 400;
                }

                InitNormalPanel(guideSetup);
            }

            return this;
        }

        /// <summary>
        /// Resets the step to 1 and goes through the normal persist-and-enter path; EnterModelGuide
        /// has no case for 1, so only the step's sound is played.
        /// </summary>
        private void InitRestartPanel(PlayerGuideSetup guideSetup)
        {
            XDebug.Log("进入断开重连步骤：" + guideSetup.restart);

            GameData.PBguide guideCfg = GameManager.Instance.LocalPBguide;
            PBguideProperty cfg = guideCfg.guideList.Find(a => a.ID == guideSetup.restart);

            guideSetup.setup = 1;

            InitNormalPanel(guideSetup);
        }

        /// <summary>
        /// Persists before reading back, so EnterModelGuide gets the step just written; the
        /// read-back still returns the requested step only if the key exists.
        /// </summary>
        private void InitNormalPanel(PlayerGuideSetup guideSetup)
        {
            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
            this.EnterModelGuide(GetModelGuideSetup());
        }

        /// <summary>
        /// Builds the overlay for the stored step; each case loads FunctionGuidePanel under a
        /// target panel, points CopyBtn at the real control and passes a name that matches a case
        /// in ClickButtonEffect.
        /// </summary>
        public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            // Removes the previous step's overlay so that only one exists at a time.
            if (playGuideUI != null)
            {
                playGuideUI.gameObject.SetActive(false);
                GameObject.Destroy(playGuideUI.gameObject);
            }
            XDebug.Log(string.Format("===>初始化第{0}步UI,sound:{1}", guideSetup.setup, guideSetup.soundName));

            switch (guideSetup.setup)
            {
                // Step 400 is on the player-upgrade panel; if that panel is not in the scene, the
                // method returns without UI or sound.
                case 400:
                    {
                        string btnName = "Grid";
                        GameObject panelTrans = GameObject.Find("Panel_PlayerUpgrade");
                        if (panelTrans == null)
                            return this;
                        GameObject btnParentTrans = panelTrans;
                        GameObject explainPanel = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", panelTrans.transform);
                        playGuideUI = explainPanel.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = panelTrans;
                        playGuideUI.copyBtnParent = btnParentTrans;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(btnName);
                        playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-264f, -128f, 0f), new Vector3(197f, 0, 0), new Vector3(-460f, 82, 00f));
                        // The copy's handler is detached here and attached instead to the
                        // overlay's Btn_Into, so the click that ClickButtonEffect handles comes
                        // from "Btn_Into".
                        UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                        GameObject btnObj = playGuideUI.transform.Find("FramePanel/Parent/Grid/ItemUnlock/Btn_Into").gameObject;
                        UIButton btn = btnObj.transform.GetComponent<UIButton>();
                        // DestroyImmediate removes the UIButton at once, before the click handler
                        // is added on the next lines.
                        if (btn != null)
                            GameObject.DestroyImmediate(btn);

                        UIEventListener.Get(btnObj).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                    }
                    break;
                case 401: //进入战场提示怪物正在走到主城
                    {
                        string btnName = "Tower1_State";
                        GameObject panelTrans = GameObject.Find("Anchor_Center/Panel_CityDefendMain");
                        GameObject btnParentTrans = panelTrans;
                        GameObject explainPanel = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", panelTrans.transform);
                        playGuideUI = explainPanel.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = panelTrans;
                        playGuideUI.copyBtnParent = btnParentTrans;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(btnName);
                        // "Tower_State" is the name ClickButtonEffect switches on for this step,
                        // not the child name "Tower1_State" looked up above.
                        playGuideUI.CopyFunctionGuidePage(guideSetup, "Tower_State", new Vector3(148f, -119f, 0), new Vector3(0, 0, 0), new Vector3(601, 288, 00f));

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 402: //识破伪装士兵！给一个提示伪装兵在第2灯塔
                    {
                        // Steps 402 and 404 target the first child of the tower grid inside the
                        // tower-build panel.
                        string btnName = "Scroll View/Grid_Tower";
                        GameObject panelTrans = GameObject.Find("Anchor_Center/Panel_TowerBuild");
                        GameObject btnParentTrans = panelTrans.transform.Find(btnName).gameObject;
                        GameObject explainPanel = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", panelTrans.transform);
                        playGuideUI = explainPanel.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = panelTrans;
                        playGuideUI.copyBtnParent = btnParentTrans;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.GetChild(0);
                        GameObject obj = playGuideUI.CopyFunctionGuidePage(guideSetup, "TowerItem", new Vector3(-54f, -116f, 0), new Vector3(-332f, -29f, 0), new Vector3(601, 288, 00f));
                        // Sets the returned object to the same position as the second vector
                        // passed above.
                        obj.transform.localPosition = new Vector3(-332f, -29f, 0);

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 403: //通灵模式下伪装兵出现
                    {
                        string btnName = "Tower2_State";
                        GameObject panelTrans = GameObject.Find("Anchor_Center/Panel_CityDefendMain");
                        GameObject btnParentTrans = panelTrans;
                        GameObject explainPanel = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", panelTrans.transform);
                        playGuideUI = explainPanel.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = panelTrans;
                        playGuideUI.copyBtnParent = btnParentTrans;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(btnName);
                        playGuideUI.CopyFunctionGuidePage(guideSetup, "Tower2_State", new Vector3(-515f, 114f, 0), new Vector3(0, 0, 0), new Vector3(601, 288, 00f));

                        // Step 403 is the only step that calls SetGridDirction with true.
                        playGuideUI.SetGridDirction(true);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
                case 404: //伪装兵点了炸馈的灯塔*新手引导
                    {
                        string btnName = "Scroll View/Grid_Tower";
                        GameObject panelTrans = GameObject.Find("Anchor_Center/Panel_TowerBuild");
                        GameObject btnParentTrans = panelTrans.transform.Find(btnName).gameObject;
                        GameObject explainPanel = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", panelTrans.transform);
                        playGuideUI = explainPanel.GetComponent<PlayerOpenModelGuideUI>();
                        playGuideUI.mainObject = panelTrans;
                        playGuideUI.copyBtnParent = btnParentTrans;
                        playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.GetChild(0);
                        GameObject obj = playGuideUI.CopyFunctionGuidePage(guideSetup, "TowerItemOver", new Vector3(-54f, -116f, 0), new Vector3(-332f, -29f, 0), new Vector3(601, 288, 00f));
                        obj.transform.localPosition = new Vector3(-332f, -29f, 0);

                        playGuideUI.SetGridDirction(false);
                        playGuideUI.ShowGuider(true);
                    }
                    break;
            }

            // Plays the step's sound for any setup value, including one with no case, except when
            // step 400 returned early.
            PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);

            return this;
        }

        /// <summary>
        /// Puts the copied button back under its original parent, detaches the guide handlers, then
        /// acts by the clicked button's name: it replays the real action and stores or shows the
        /// next step.
        /// </summary>
        public override void ClickButtonEffect(GameObject Button)
        {
            playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;
            // Turning the object off and on re-runs Unity's OnDisable/OnEnable on its components
            // after the re-parenting.
            playGuideUI.CopyBtn.gameObject.SetActive(false);
            playGuideUI.CopyBtn.gameObject.SetActive(true);
            UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

            switch (Button.name)
            {
                case "Btn_Into":
                    {
                        GameObject collectObj = this.playGuideUI.CopyBtn.Find("ItemUnlock").gameObject;
                        collectObj.SendMessage("ClickButton", SendMessageOptions.DontRequireReceiver);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            // Example: from 400 the stored step becomes 401, and restart takes
                            // 401's spareID; the next UI is opened later by
                            // BattleModelGuiderSetup, not here.
                            guideSetup.setup++;//跳转到下一步
                            GameData.PBguide guideCfg = GameManager.Instance.LocalPBguide;
                            PBguideProperty cfg = guideCfg.guideList.Find(a => a.ID == guideSetup.setup);

                            guideSetup.restart = cfg.spareID;

                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                case "Tower_State":
                    {
                        GameObject.Destroy(Button);
                        // Passes the real widget to the main panel's ButtonOnClick, so the panel
                        // reacts as if the real tower state was clicked; 401 then advances to 402.
                        playGuideUI.mainObject.SendMessage("ButtonOnClick", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup++;//跳转到下一步
                            GameData.PBguide guideCfg = GameManager.Instance.LocalPBguide;
                            PBguideProperty cfg = guideCfg.guideList.Find(a => a.ID == guideSetup.setup);

                            guideSetup.restart = cfg.spareID;

                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                case "Tower2_State":
                    {
                        GameObject.Destroy(Button);
                        playGuideUI.mainObject.SendMessage("ButtonOnClick", playGuideUI.CopyBtn.GetComponent<UISceneWidget>(), SendMessageOptions.DontRequireReceiver);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        if (guideSetup != null)
                        {
                            guideSetup.setup++;//跳转到下一步
                            GameData.PBguide guideCfg = GameManager.Instance.LocalPBguide;
                            PBguideProperty cfg = guideCfg.guideList.Find(a => a.ID == guideSetup.setup);

                            guideSetup.restart = cfg.spareID;

                            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                            playGuideUI.ShowGuider(false);
                        }
                    }
                    break;
                // Step 402, unlike the other steps, opens the next step at once: InitNormalPanel
                // stores 403 and shows it, because BattleModelGuiderSetup has no 403 case.
                case "TowerItem":
                    {
                        GameObject.Destroy(Button);
                        // UIButton.current is set before the real button's onClick delegates run,
                        // so handlers that read it see the real button.
                        UIButton.current = playGuideUI.CopyBtn.GetComponent<UIButton>();
                        EventDelegate.Execute(UIButton.current.onClick);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();

                        if (guideSetup != null)
                        {
                            guideSetup.setup++;//跳转到下一步
                            GameData.PBguide guideCfg = GameManager.Instance.LocalPBguide;
                            PBguideProperty cfg = guideCfg.guideList.Find(a => a.ID == guideSetup.setup);

                            guideSetup.restart = cfg.spareID;
                            InitNormalPanel(guideSetup);
                        }
                    }
                    break;
                // The last step: reports the end to the server and deletes the record before
                // replaying the real click, so later progress writes find no key.
                case "TowerItemOver":
                    {
                        GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                        PlayerPrefs.DeleteKey(keyString);

                        GameObject.Destroy(Button);
                        UIButton.current = playGuideUI.CopyBtn.GetComponent<UIButton>();
                        EventDelegate.Execute(UIButton.current.onClick);

                        PlayerGuideSetup guideSetup = GetModelGuideSetup();
                        // Setting guiderLv to GuiderLV makes the constructor and
                        // AssertRestartGuide treat the tutorial as finished from now on.
                        GameManager.Instance.UserInfo.guiderLv = this.GuiderLV;

                        if (playGuideUI != null)
                            GameObject.DestroyImmediate(playGuideUI.gameObject);

                        PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                    }
                    break;
            }
        }
    }
}
