/*
 * Runs the Expedition beginner guide, a short chain of on-screen hints keyed by guide-table IDs
 * 900 to 909, and keeps the current step in PlayerPrefs under a per-user key as
 * "setup|restart|total". AssertRestartGuide decides at login whether to start the guide or abandon
 * one left half-done. InitNormalPanel saves a step and then EnterModelGuide builds that step's
 * overlay from the saved value. ClickButtonEffect forwards the player's click on the overlay's
 * copied button to the real UI and advances the saved step. Steps 901 and 902 are shown later
 * through BattleModelGuiderSetup rather than straight after the click that reaches them.
 */
using GameData;
using GameTool;
using System;
using System.Collections.Generic;
using UnityEngine;
using XTool;

namespace NewerGuider
{
    /// <summary>
    /// 远征新手指引
    /// </summary>
    public class ExpeditionGuiderMgr : BaseModelGuider
    {
        /// <summary>
        /// When true, the constructor wipes saved progress, AssertRestartGuide skips the
        /// already-completed check, and the first step is forced to 900.
        /// </summary>
        bool isDebug = false;
        /// <summary>
        /// Overlay for the current step; EnterModelGuide destroys any previous one before building
        /// the next, so only one exists at a time.
        /// </summary>
        PlayerOpenModelGuideUI playGuideUI;
        /// <summary>
        /// Stays empty unless the user had not completed this guide when the manager was built;
        /// every PlayerPrefs write in SetModelGuideSetup is skipped if this key was never created.
        /// </summary>
        string keyString = string.Empty;
        bool isSoilderGuider1;
        /// <summary>
        /// One-shot flags so BattleModelGuiderSetup shows steps 901 and 902 at most once each per
        /// manager instance.
        /// </summary>
        bool isSoilderGuider2;
        bool isSoilderGuider3;
        /// <summary>
        /// Number of guide-table entries with IDs 900 to 909, set only in AssertRestartGuide; it is
        /// 0 before that call.
        /// </summary>
        int totalCount = 0;

        public ExpeditionGuiderMgr()
        {
            GuiderTypeID = 12;
            // The level that marks this guide as finished comes from lead-property entry 12; users
            // whose guiderLv is already at or above it get no key and no guide.
            GuiderLV = GameManager.Instance.LocalPBLeadProperty[GuiderTypeID].LV; ;
            minSetup = 900;
            // Replaces the shared step record that SetModelGuideSetup fills in, so stale data from
            // another guide is not carried over.
            GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();
            if (GameManager.Instance.UserInfo.guiderLv < GuiderLV)
            {
                keyString = string.Format("Expedition_Uid{0}", GameManager.Instance.UserInfo.uid);
                if (isDebug)
                {
                    PlayerPrefs.DeleteKey(keyString);
                }
                if (!PlayerPrefs.HasKey(keyString))
                {
                    // Seeds progress as "1|1|0": setup 1 is the value AssertRestartGuide reads as
                    // not started, and totalCount is still 0 at this point.
                    PlayerPrefs.SetString(keyString, string.Format("{0}|{1}|{2}", 1, 1, totalCount));
                    PlayerPrefs.Save();
                    XDebug.Log("@@@@@@@@@@@@@ Expedition keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));

                }
                XDebug.Log("@@@@@@@@@@@@@ Expedition keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
            }
        }

        /// <summary>
        /// The setup argument is only logged; the step shown is read from saved progress, so this
        /// only opens 901 or 902 after a click has saved that step.
        /// </summary>
        public override void BattleModelGuiderSetup(int setup = 0)
        {
            XDebug.Log("Expedition setup:" + setup);
            if (GetModelGuideSetup().setup == 901 && !isSoilderGuider1)
            {
                isSoilderGuider1 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
            else if (GetModelGuideSetup().setup == 902 && !isSoilderGuider2)
            {
                isSoilderGuider2 = true;
                EnterModelGuide(GetModelGuideSetup());
            }
        }

        /// <summary>
        /// Copies the step into the shared GameManager record and persists it. The setup value must
        /// match an ID in the guide table, because its Guide entry supplies the sound name.
        /// </summary>
        public override void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {
            GameData.PBguideProperty item = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == setup);
            GameManager.Instance.PlayerGuideSetupData.soundName = item.Guide;
            GameManager.Instance.PlayerGuideSetupData.module = type;
            GameManager.Instance.PlayerGuideSetupData.setup = setup;
            GameManager.Instance.PlayerGuideSetupData.restart = restart;

            // totalSetup is filled in only while it is still zero or less, so a count set earlier
            // is kept.
            if (GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0)
            {
                GameManager.Instance.PlayerGuideSetupData.totalSetup = totalCount;
            }
            // For example, step 901 with restart 905 and four entries is saved as "901|905|4".
            string value = string.Format("{0}|{1}|{2}", setup, restart, totalCount);
            if (PlayerPrefs.HasKey(keyString))
            {
                PlayerPrefs.SetString(keyString, value);
                PlayerPrefs.Save();
            }
            XDebug.Log(string.Format("保存当前步骤===> type:{0},setup:{1},restart:{2},totalSetup:{3}", type, setup, restart, GameManager.Instance.PlayerGuideSetupData.totalSetup));
        }

        /// <summary>
        /// Rebuilds the step from the saved string, falling back to "1|1|totalCount" when no key
        /// exists. totalSetup always comes from the field, never from the stored third part. Stored
        /// "902|906|4" yields setup 902 and restart 906.
        /// </summary>
        public override PlayerGuideSetup GetModelGuideSetup()
        {
            string[] datas = new string[3] { "1", "1", totalCount.ToString() };
            if (PlayerPrefs.HasKey(keyString))
            {
                string value = PlayerPrefs.GetString(keyString);
                datas = value.Split('|');
            }
            PlayerGuideSetup guideSetup = new PlayerGuideSetup();
            guideSetup.module = GuideType.ExpeditionGuider;
            guideSetup.setup = int.Parse(datas[0]);
            guideSetup.restart = int.Parse(datas[1]);
            guideSetup.totalSetup = totalCount;
            GameData.PBguideProperty item = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == guideSetup.setup);
            guideSetup.soundName = item.Guide;
            return guideSetup;
        }

        /// <summary>
        /// Returns this manager when the guide should start now, or null when it does not apply:
        /// the user's level is not exactly GuiderLV, or the guide is already done outside debug
        /// mode.
        /// </summary>
        public override BaseModelGuider AssertRestartGuide()
        {
            if (GameManager.Instance == null || GameManager.Instance.UserInfo.lv != GuiderLV)
            {
                return null;
            }
            if (!isDebug && GameManager.Instance.UserInfo.guiderLv >= GuiderLV)
            {
                return null;
            }
            // Guide entries with IDs from minSetup up to minSetup+9, that is 900 to 909.
            List<GameData.PBguideProperty> localGuides = GameManager.Instance.LocalPBguide.guideList.FindAll(a => a.ID >= minSetup && a.ID < minSetup + 10);
            PlayerGuideSetup guideSetup = GetModelGuideSetup();
            // A saved step above 1 means the guide was interrupted, such as by a reconnect. It is
            // then ended outright: the server is told, the level is recorded locally, progress is
            // deleted and the helper is closed.
            if (guideSetup.setup > 1)
            {
                GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                GameManager.Instance.UserInfo.guiderLv = GuiderLV;
                PlayerPrefs.DeleteKey(keyString);
                PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========");
                return null;
            }
            else
            {
                // Starting fresh needs at least one entry in the 900 to 909 range, since its first
                // element supplies both setup and restart.
                totalCount = localGuides != null ? localGuides.Count : 0;
                guideSetup.module = GuideType.ExpeditionGuider;
                guideSetup.setup = localGuides[0].ID;
                guideSetup.restart = localGuides[0].ID;
                guideSetup.totalSetup = totalCount;
                if (isDebug)
                {
                    guideSetup.setup = 900;
                }
                InitNormalPanel(guideSetup);

            }

            return this;
        }

        /// <summary>
        /// Forces the step to 1, the not-started value, and goes through InitNormalPanel.
        /// EnterModelGuide has no case for 1, so only the sound for step 1 is played.
        /// </summary>
        void InitRestartPanel(PlayerGuideSetup guideSetup)
        {
            XDebug.Log("进入断开重连步骤：" + guideSetup.restart);
            GameData.PBguide allGuides = GameManager.Instance.LocalPBguide;
            GameData.PBguideProperty localGuide = allGuides.guideList.Find(a => a.ID == guideSetup.restart);
            guideSetup.setup = 1;
            InitNormalPanel(guideSetup);
        }

        /// <summary>
        /// Saving must come first: EnterModelGuide is given the step read back from PlayerPrefs,
        /// not the object passed in.
        /// </summary>
        void InitNormalPanel(PlayerGuideSetup guideSetup)
        {
            SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
            EnterModelGuide(GetModelGuideSetup());
        }

        /// <summary>
        /// Builds the overlay for the step ID. Each case loads FunctionGuidePanel under the target
        /// parent and points it at the real button to highlight. A step with no case builds nothing
        /// but still plays its sound.
        /// </summary>
        public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            if (playGuideUI != null)
            {
                playGuideUI.gameObject.SetActive(false);
                GameObject.Destroy(playGuideUI.gameObject);
            }

            XDebug.Log(string.Format("===>初始化第{0}步UI,sound:{1}", guideSetup.setup, guideSetup.soundName));
            switch (guideSetup.setup)
            {
                /// 远征-开始引导
                /// 出远征集结菱形框1，上面显示闪烁的关闭菱形框文本提示，返回至princess_hotel：主城-后院训练场-远征集结所在界面
                case 900:
                    string clickButtonName1 = "Grid";
                    GameObject BackGround = GameObject.Find("Panel_PlayerUpgrade");
                    if (BackGround == null)
                    {
                        // If the upgrade panel is not open, step 900 returns without an overlay
                        // and without playing the sound; the saved step is unchanged.
                        return this;
                    }
                    GameObject copyBtnParent = BackGround;
                    GameObject obj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", BackGround.transform);
                    playGuideUI = obj.GetComponent<PlayerOpenModelGuideUI>() as PlayerOpenModelGuideUI;
                    playGuideUI.mainObject = BackGround;
                    playGuideUI.copyBtnParent = copyBtnParent;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(clickButtonName1);
                    playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-264f, -128f, 0), new Vector3(197f, 0, 0f), new Vector3(-460f, 82f, 0f));
                    // The helper's click handler is taken off the original Grid button so only the
                    // overlay's Btn_Into reports the click.
                    UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                    GameObject btn = playGuideUI.transform.Find("FramePanel/Parent/Grid/ItemUnlock/Btn_Into").gameObject;
                    UIButton uibtn = btn.transform.GetComponent<UIButton>();
                    if (uibtn != null)
                    {
                        // Btn_Into loses its UIButton component and is wired directly to the
                        // helper's ClickButtonEffect, which routes back to this manager by button
                        // name.
                        GameObject.DestroyImmediate(uibtn);
                    }
                    UIEventListener.Get(btn).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
                    break;

                /// 远征-派遣1-1
                /// 出远征界面按钮1，上面显示远征系统开放了， 目前是远征打怪玩法，共有7章关卡，主城-远征外按钮1
                case 901:
                    string clickButtonName2 = "Scroll View/Grid";
                    GameObject ExpeditionBG = GameObject.Find("Anchor_Center/Panel_TravelOuter");
                    GameObject copyBtnParent2 = ExpeditionBG.transform.Find(clickButtonName2).gameObject;
                    GameObject obj2 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyBtnParent2.transform);
                    playGuideUI = obj2.GetComponent<PlayerOpenModelGuideUI>() as PlayerOpenModelGuideUI;
                    playGuideUI.mainObject = ExpeditionBG;
                    playGuideUI.copyBtnParent = copyBtnParent2;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("EventItem");

                    // Unlike step 900, the copy is made as a clone of EventItem; the returned
                    // clone is then stripped below.
                    GameObject BtnClone = playGuideUI.CopyFunctionGuidePage(guideSetup, "EventItem", new Vector3(326, -165, 0), new Vector3(0, 0, 0f),new Vector3(601,288,0));
                    GameObject Btn_FlushTask = BtnClone.transform.Find("Btn_FlushTask").gameObject;

                    // The clone loses its EventItem and UISceneWidget scripts, and its
                    // Btn_FlushTask child loses its collider and UIScene. This leaves only the
                    // highlighted copy itself to take the click.
                    EventItem eScript = BtnClone.GetComponent<EventItem>();
                    if (eScript != null)
                    {
                        GameObject.Destroy(eScript);
                    }

                    UISceneWidget scttr = BtnClone.GetComponent<UISceneWidget>();
                    if (scttr != null)
                    {
                        GameObject.Destroy(scttr);
                    }

                    BoxCollider box = Btn_FlushTask.GetComponent<BoxCollider>();
                    if (box != null)
                    {
                        GameObject.Destroy(box);
                    }

                    UIScene sce = Btn_FlushTask.GetComponent<UIScene>();
                    if (sce != null)
                    {
                        GameObject.Destroy(sce);
                    }

                    // Re-parents the overlay's background to the outer expedition panel; false
                    // picks the grid direction used for this step only.
                    playGuideUI.SetBGPanelParent(playGuideUI.mainObject);
                    playGuideUI.SetGridDirction(false);
                    break;

                /// 派遣-2
                /// 出远征选择天气，上面显示选择目标城池进行征讨，敌军兵力和自身兵力，主城-远征-天气一键派遣按钮1
                case 902:
                    string clickButtonName3 = "DisPatchGenerals";
                    GameObject Panel_TravelInter = GameObject.Find("Panel_TravelInter");
                    GameObject copyBtnParent3 = Panel_TravelInter.transform.Find(clickButtonName3).gameObject;
                    GameObject obj3 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyBtnParent3.transform);
                    playGuideUI = obj3.GetComponent<PlayerOpenModelGuideUI>() as PlayerOpenModelGuideUI;
                    playGuideUI.mainObject = Panel_TravelInter;
                    playGuideUI.copyBtnParent = copyBtnParent3;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Btn_OneKey");
                    playGuideUI.CopyFunctionGuidePage(guideSetup, "Btn_OneKey", new Vector3(-524, 115, 0f), new Vector3(0f, 0, 0), new Vector3(601, 288, 0));
                    playGuideUI.SetGridDirction(true);
                    break;

                //点击开始按钮的引导
                case 903:
                    string clickButtonName4 = "DisPatchGenerals";
                    GameObject Panel_TravelInter2 = GameObject.Find("Panel_TravelInter");
                    GameObject copyBtnParent4 = Panel_TravelInter2.transform.Find(clickButtonName4).gameObject;
                    GameObject obj4 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyBtnParent4.transform);
                    playGuideUI = obj4.GetComponent<PlayerOpenModelGuideUI>() as PlayerOpenModelGuideUI;
                    playGuideUI.mainObject = Panel_TravelInter2;
                    playGuideUI.copyBtnParent = copyBtnParent4;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("Btn_Start");
                    playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-524, 178, 0f), new Vector3(0, 0, 0f), new Vector3(601, 288, 0));
                    playGuideUI.SetGridDirction(true);
                    break;
            }
            PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);

            return this;
        }

        /// <summary>
        /// Entered through the helper when an overlay button is clicked. First it puts CopyBtn back
        /// under its original parent, toggles it off and on, and detaches the click handlers from
        /// both buttons. Only then does it act on the clicked button's name; an unknown name stops
        /// after this cleanup.
        /// </summary>
        public override void ClickButtonEffect(GameObject Button)
        {
            playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform;
            playGuideUI.CopyBtn.gameObject.SetActive(false);
            playGuideUI.CopyBtn.gameObject.SetActive(true);
            UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
            switch (Button.name)
            {
                //远征 - 开始引导
                case "Btn_Into":
                    GameObject parentCopyBtn = playGuideUI.CopyBtn.transform.Find("ItemUnlock").gameObject;
                    // RequireReceiver makes Unity log an error if nothing on ItemUnlock handles
                    // ClickButton.
                    parentCopyBtn.SendMessage("ClickButton", SendMessageOptions.RequireReceiver);
                    PlayerGuideSetup guideSetupBtn = GetModelGuideSetup();
                    if (guideSetupBtn != null)
                    {
                        // Advances by one ID (900 becomes 901) and takes restart from the next
                        // entry's spareID. The step is saved and the overlay hidden; 901 itself
                        // appears later via BattleModelGuiderSetup.
                        guideSetupBtn.setup = guideSetupBtn.setup + 1;
                        GameData.PBguide allGuides = GameManager.Instance.LocalPBguide;
                        GameData.PBguideProperty guide = allGuides.guideList.Find(a => a.ID == guideSetupBtn.setup);
                        guideSetupBtn.restart = guide.spareID;
                        SetModelGuideSetup(guideSetupBtn.module, guideSetupBtn.setup, guideSetupBtn.restart);
                        playGuideUI.ShowGuider(false);
                    }
                    break;

                //远征 - 派遣1-1
                case "EventItem":
                    playGuideUI.CopyBtn.gameObject.SetActive(true);
                    // Reactivates the real EventItem and passes ButtonOnClick its UISceneWidget,
                    // then removes the overlay. Step 902 is only saved here, and
                    // BattleModelGuiderSetup later shows it.
                    playGuideUI.CopyBtn.SendMessage("ButtonOnClick", playGuideUI.CopyBtn.gameObject.GetComponent<UISceneWidget>(), SendMessageOptions.RequireReceiver);
                    GameObject.DestroyImmediate(playGuideUI.gameObject);
                    PlayerGuideSetup guideSetupEventItem = GetModelGuideSetup();
                    if (guideSetupEventItem != null)
                    {
                        guideSetupEventItem.setup = guideSetupEventItem.setup + 1;
                        GameData.PBguide allGuides = GameManager.Instance.LocalPBguide;
                        GameData.PBguideProperty guide = allGuides.guideList.Find(a => a.ID == guideSetupEventItem.setup);
                        guideSetupEventItem.restart = guide.spareID;
                        SetModelGuideSetup(guideSetupEventItem.module, guideSetupEventItem.setup, guideSetupEventItem.restart);
                    }
                    break;

                //远征-派遣2-3
                case "Btn_OneKey":
                    GameObject.Destroy(Button);
                    // The clicked copy is destroyed and the outer travel panel receives
                    // ButtonOnClick with the real button's UISceneWidget.
                    playGuideUI.mainObject.SendMessage("ButtonOnClick", playGuideUI.CopyBtn.gameObject.GetComponent<UISceneWidget>(), SendMessageOptions.RequireReceiver);
                    PlayerGuideSetup guideSetupBtnOneKey = GetModelGuideSetup();
                    if (guideSetupBtnOneKey != null)
                    {
                        guideSetupBtnOneKey.setup = guideSetupBtnOneKey.setup + 1;
                        GameData.PBguide allGuides = GameManager.Instance.LocalPBguide;
                        GameData.PBguideProperty guide = allGuides.guideList.Find(a => a.ID == guideSetupBtnOneKey.setup);
                        guideSetupBtnOneKey.restart = guide.spareID;
                        // Unlike the earlier steps, InitNormalPanel saves the next step (903) and
                        // shows it at once.
                        InitNormalPanel(guideSetupBtnOneKey);
                    }
                    break;

                case "Btn_Start":
                    // Final step: tells the server the guide is done, deletes saved progress,
                    // records the level locally, removes the overlay and closes the helper, the
                    // same end path as an interrupted guide.
                    GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
                    PlayerPrefs.DeleteKey(keyString);
                    GameManager.Instance.UserInfo.guiderLv = GuiderLV;
                    if (playGuideUI != null)
                    {
                        GameObject.DestroyImmediate(playGuideUI.gameObject);
                    }
                    PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
                    break;
                default:
                    break;
            }
        }
    }
}
