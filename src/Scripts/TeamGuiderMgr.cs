/*
 * Runs a team-matching tutorial whose steps are guide entries with IDs 800 to 809, and keeps the
 * current step for each user in PlayerPrefs so progress is not lost. AssertRestartGuide decides
 * whether to run it: a fresh record at step 1 starts at the first matching entry, while any saved
 * step above 1 is treated as a reconnect and the whole tutorial is marked finished.
 * EnterModelGuide builds a guide overlay around the real button for the stored step.
 * ClickButtonEffect reacts to clicks on those buttons by advancing the stored step, in some cases
 * forwarding the click to the real screen, and ending the tutorial on the prepare button. Steps
 * run 800, 801, 802, 803, 804: step 803 moves itself on to 804 without an overlay, and
 * BattleModelGuiderSetup enters each of 801 to 804 once per manager instance. The record,
 * formatted as setup|restart|totalCount, is read through GetModelGuideSetup and written through
 * SetModelGuideSetup.
 */
using UnityEngine;
using NewerGuider;
using XTool;
using GameData;
using System.Collections.Generic;

namespace NewerGuider
{
    public class TeamGuiderMgr : BaseModelGuider
    {

        /// <summary>
        /// When true, the constructor wipes saved progress, AssertRestartGuide skips the
        /// already-completed check, and a fresh start is forced to step minSetup.
        /// </summary>
        private bool isDebug = false;

        /// <summary>
        /// PlayerPrefs key holding this user's progress, built from the uid in the constructor; it
        /// is not assigned when the constructor returns early because the tutorial is already done.
        /// </summary>
        private string keyString=string.Empty;

        /// <summary>
        /// Number of guide entries in the 800 to 809 range; it stays 0 until AssertRestartGuide
        /// starts a fresh run, so records written before then carry 0 as their third field.
        /// </summary>
        private int totalCount ;

        /// <summary>
        /// One-shot flags for steps 801 to 804, so BattleModelGuiderSetup enters each step at most
        /// once per instance even if it is called repeatedly while the stored step is unchanged.
        /// </summary>
        private bool isSoilderGuider1;
        private bool isSoilderGuider2;
        private bool isSoilderGuider3;
        private bool isSoilderGuider4;


        public TeamGuiderMgr()
        {

            //当前整个新手指引的类别
            GuiderTypeID = 7;
            // Required guide level for this tutorial, looked up by type ID; a user whose guiderLv
            // has reached it counts as finished.
            GuiderLV = GameManager.Instance.LocalPBLeadProperty[GuiderTypeID].LV;
            minSetup = 800;

            
            XTool.XDebug.Log("==>> Enter Guider Lv:" + GameManager.Instance.UserInfo.guiderLv);
            // The shared setup data is replaced on every construction, before the completed check,
            // so it is reset even when no tutorial runs.
            GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup();

            // Already completed: the method returns here and no progress record is created.
            if(GameManager.Instance.UserInfo.guiderLv >= GuiderLV) {

                return;
            }

            
            keyString = string.Format("UnionGuider_Uid{0}", GameManager.Instance.UserInfo.uid);

            if (isDebug) {

                PlayerPrefs.DeleteKey(keyString);

            }

            // A missing record is seeded as step 1, restart 1; totalCount is still 0 at this
            // point, so the record reads 1|1|0. Step 1 is the value AssertRestartGuide treats as a
            // fresh start rather than a reconnect.
            if (!PlayerPrefs.HasKey(keyString)) {

                PlayerPrefs.SetString(keyString, string.Format("{0}|{1}|{2}",1,1,totalCount));

                PlayerPrefs.Save();

                XTool.XDebug.Log("@@@@@@@@@@@@@ UnionGuider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));


            }

            XTool.XDebug.Log("@@@@@@@@@@@@@ UnionGuider keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));

        }

        /// <summary>
        /// 执行进入指定场景的指引步骤
        /// </summary>
        /// <param name="setup"></param>
        public override void BattleModelGuiderSetup(int setup = 0)
        {

            // The setup argument is only logged; the step to show comes from the stored record.
            XTool.XDebug.Log("UnionGuider setup:" + setup);

            // Step 800 and any step outside 801 to 804 fall through with no action. Example: after
            // step 803 moves the record to 804 inside EnterModelGuide, the next call here sees 804
            // and builds its overlay.
            if(GetModelGuideSetup().setup == 801 && !isSoilderGuider1) {

                isSoilderGuider1 = true;

                EnterModelGuide(GetModelGuideSetup());

                return;

            }

            if (GetModelGuideSetup().setup == 802 && !isSoilderGuider2) {

                isSoilderGuider2 = true;

                EnterModelGuide(GetModelGuideSetup());

                return;

            }

            if (GetModelGuideSetup().setup == 803 && !isSoilderGuider3) {

                isSoilderGuider3 = true;

                EnterModelGuide(GetModelGuideSetup());

                return;

            }

            if (GetModelGuideSetup().setup == 804 && !isSoilderGuider4) {

                isSoilderGuider4 = true;

                EnterModelGuide(GetModelGuideSetup());

                return;

            }


        }

        /// <summary>
        /// 保存指引进度,为断开重连接作准备
        /// </summary>
        /// <param name="setup"></param>
        public override void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {

            // The step ID must match an entry in the guide list, because that entry's Guide field
            // is read directly as the sound name.
            PBguideProperty guidePro = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == setup);

            GameManager.Instance.PlayerGuideSetupData.soundName = guidePro.Guide;
            GameManager.Instance.PlayerGuideSetupData.module = type;
            GameManager.Instance.PlayerGuideSetupData.setup = setup;
            GameManager.Instance.PlayerGuideSetupData.restart = restart;


            // totalSetup is only filled while it is not positive, so the first positive totalCount
            // stays in place.
            if (GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0) {

                GameManager.Instance.PlayerGuideSetupData.totalSetup = totalCount;

            }

            string values = string.Format("{0}|{1}|{2}",setup,restart,totalCount);

            // The record is only overwritten when it already exists, so once the tutorial ends and
            // the key is deleted, further saves leave PlayerPrefs untouched.
            if (PlayerPrefs.HasKey(keyString)) {

                PlayerPrefs.SetString(keyString, values);

                PlayerPrefs.Save();

            }

            XTool.XDebug.Log("保存当前步骤===> type:" + type + ",setup:" + setup + ",restart:" + restart+",totalSetup:"+ GameManager.Instance.PlayerGuideSetupData.totalSetup);

        }

        public override PlayerGuideSetup GetModelGuideSetup()
        {

            // Defaults used when no record exists: step 1, restart 1.
            string[] sectors = new string[] {"1","1",totalCount.ToString()};


            if (PlayerPrefs.HasKey(keyString)) {
                string values = PlayerPrefs.GetString(keyString);

                // Only the first two fields of setup|restart|totalCount are parsed; totalSetup is
                // taken from the live totalCount field, not from the stored third value.
                sectors = values.Split('|');

            }
            
            PlayerGuideSetup guideMaster = new PlayerGuideSetup();


            guideMaster.module = GuideType.TeamGuider;
            // Example: a stored "801|801|5" gives setup 801 and restart 801, with totalSetup equal
            // to the current totalCount rather than 5.
            guideMaster.setup =int.Parse( sectors[0]);
            guideMaster.restart = int.Parse(sectors[1]);
            guideMaster.totalSetup = totalCount;



            //取得对应的音效名称
            PBguideProperty guidePro = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == guideMaster.setup);
            // As in SetModelGuideSetup, the stored step must exist in the guide list for this
            // sound lookup.
            guideMaster.soundName = guidePro.Guide;

            return guideMaster;

        }

        public override BaseModelGuider AssertRestartGuide()
        {


            // Only users exactly at the tutorial's level qualify; a missing GameManager also
            // yields null.
            if (GameManager.Instance == null || GameManager.Instance.UserInfo.lv != GuiderLV) {

                return null;
            }



            //大于当前指引

            if (!isDebug && GameManager.Instance.UserInfo.guiderLv >= GuiderLV) {

                return null;
            }



            //所有指引步骤
            List<PBguideProperty> guideList = GameManager.Instance.LocalPBguide.guideList.FindAll(a => a.ID >= minSetup && a.ID < minSetup + 10);




            //取得当前进度
            PlayerGuideSetup guideSetup = this.GetModelGuideSetup();

            // A saved step above 1 means the tutorial was already under way, for example 802 after
            // a reconnect. Instead of resuming, the tutorial is reported finished, recorded
            // locally, its record deleted and the helper closed, and the method still returns
            // this.
            if (guideSetup.setup > 1) {

                //通知服务器指引完毕
                GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(this.GuiderLV);
                GameManager.Instance.UserInfo.guiderLv = this.GuiderLV;
                PlayerPrefs.DeleteKey(keyString);

                PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();

                XTool.XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========");

            }
            else {

                // Fresh start: totalCount is captured here so later saves and reads carry it.
                // Example: if entries 800 to 804 exist, totalCount is 5 and the run starts at the
                // first of them, with restart set to the same ID. At least one entry in the range
                // is needed, since the first one is read without a check.
                totalCount = guideList != null ? guideList.Count : 0;

                guideSetup.module = GuideType.TeamGuider;
                guideSetup.setup = guideList[0].ID;
                guideSetup.restart = guideList[0].ID;
                guideSetup.totalSetup = totalCount;




                if (isDebug) {

                    // Debug runs always begin at 800, whatever the list order.
                    guideSetup.setup = minSetup;

                }

                InitNormalPanel(guideSetup);

            }


            return this;

        }

        /// <summary>
        /// Sets the step to 1 and then saves and enters it the same way as a normal start.
        /// EnterModelGuide has no case for step 1, so only that step's sound plays.
        /// </summary>
        private void InitRestartPanel(PlayerGuideSetup guideSetup)
        {
            XTool.XDebug.Log("进入断开重连步骤：" + guideSetup.restart);


            //取得当前指引记录的数据
            var guideData = GameManager.Instance.LocalPBguide;
            PBguideProperty guidePro = guideData.guideList.Find(a => a.ID == guideSetup.restart);

            //设置为重新指引时执行的步骤

            guideSetup.setup = 1;

            InitNormalPanel(guideSetup);

        }

        private void InitNormalPanel(PlayerGuideSetup guideSetup)
        {
            // Saving first matters: EnterModelGuide receives the setup re-read from PlayerPrefs,
            // so it sees the stored step, restart and sound name rather than the caller's object.
            // If no record exists, the re-read falls back to step 1.
            this.SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

            //进入指引
            this.EnterModelGuide(this.GetModelGuideSetup());

        }

        /// <summary>
        /// Overlay for the current step. EnterModelGuide destroys the previous one before building
        /// another, and ClickButtonEffect works on its CopyBtn and copyBtnParent.
        /// </summary>
        private PlayerOpenModelGuideUI playGuideUI;


        /// <summary>
        /// 当前解锁步骤
        /// </summary>
        /// <param name="guideSetup"></param>
        /// <returns></returns>
        public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            // Only one overlay exists at a time; the old one is hidden and then destroyed.
            if (this.playGuideUI != null) {

                this.playGuideUI.gameObject.SetActive(false);
                GameObject.Destroy(this.playGuideUI.gameObject);
            }




            XTool.XDebug.Log(string.Format("===>初始化第{0}步UI,sound:{1}", guideSetup.setup, guideSetup.soundName));



            // Each case attaches a FunctionGuidePanel prefab under a real screen and points it at
            // the button the player must press; the Vector3 arguments are fixed positions handed
            // to the overlay.
            switch (guideSetup.setup) {

                case 800://城主镇守新手引导

                    string copyTowerDefBtn = "Grid";

                    GameObject winBG = GameObject.Find("Panel_PlayerUpgrade");

                    // If the upgrade panel is not open, the step returns early and no sound plays.
                    if (winBG == null) return this;

                    GameObject freedomParent = winBG;

                    GameObject obj = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", winBG.transform);
                    this.playGuideUI = obj.GetComponent<PlayerOpenModelGuideUI>();
                    this.playGuideUI.mainObject = winBG;
                    this.playGuideUI.copyBtnParent = freedomParent;
                    // The highlighted target is the upgrade panel's child named Grid.
                    this.playGuideUI.CopyBtn = this.playGuideUI.copyBtnParent.transform.Find(copyTowerDefBtn);
                    this.playGuideUI.CopyFunctionGuidePage(guideSetup, this.playGuideUI.CopyBtn.name
                        , new Vector3(-264, -128, 0)
                        , new Vector3(197, 0, 0)
                       , new Vector3(-460, 82, 0));

                    //备份函数
                    UIEventListener.Get(this.playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                    // Btn_Into inside the overlay loses its UIButton at once and is wired to the
                    // helper's ClickButtonEffect; its name is what ClickButtonEffect matches for
                    // step 800.
                    GameObject go2 = this.playGuideUI.transform.
                    Find("FramePanel/Parent/Grid/ItemUnlock/Btn_Into").gameObject;

                    UIButton intoBtn = go2.transform.GetComponent<UIButton>();
                    if (intoBtn != null) {
                        GameObject.DestroyImmediate(intoBtn);
                    }
                    UIEventListener.Get(go2).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

                    break;
                case 801://进入副本界面（自由匹配）


                    string roomUIName = @"FramePanel/RoomUI";

                    // Step 801 points at the free matching button in the room screen.
                    // CopyTeamManager and its RoomUI must exist, because both lookups are used
                    // without a check.
                    GameObject goTemp = GameObject.Find("CopyTeamManager");

                    GameObject goTempparent = goTemp.transform.Find(roomUIName).gameObject;



                    GameObject objsss = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", goTempparent.transform);
                    playGuideUI = objsss.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = goTemp;
                    playGuideUI.copyBtnParent = goTempparent;
                    playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("FreedomMatchingBtn");
                    playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-567, 134, 0), new Vector3(0, 0, 0), new Vector3(601, 288, 0));

                    break;
                case 802://点击第一个小队

                    string parentName = @"FramePanel/FreedomMatchingUI/ScrollView";

                    GameObject goParentTemp = GameObject.Find("CopyTeamManager");

                    GameObject parent = goParentTemp.transform.Find(parentName).gameObject;


                    GameObject objsss2 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", parent.transform);

                    playGuideUI = objsss2.GetComponent<PlayerOpenModelGuideUI>();
                    playGuideUI.mainObject = goParentTemp;
                    playGuideUI.copyBtnParent = parent;

                    // Children whose isUnlock marker is active are skipped, and the first
                    // remaining child whose Id label is 10003 becomes the target with an arrow.
                    // CopyBtn is reassigned on every pass, so if none match it ends as the last
                    // child examined, with targetClick left at zero and no arrow.
                    int count = playGuideUI.copyBtnParent.transform.childCount;

                    Vector3 targetClick = Vector3.zero;

                    bool isSetArrow = false;

                    for (int i = 0; i < count; i++)
                    {

                        Transform go = playGuideUI.copyBtnParent.transform.GetChild(i);

                        playGuideUI.CopyBtn = go;

                        Transform isUnlock = go.Find("isUnlock");

                        if (isUnlock != null && isUnlock.gameObject.activeSelf)
                        {
                            continue;
                        }

                        UILabel labelId = go.Find("Id").GetComponent<UILabel>();
                        // The Id label text must be an integer, or int.Parse throws.
                        int id = int.Parse(labelId.text);

                        Debug.Log(id);

                        if (id == 10003)
                        {

                            targetClick = new Vector3(-420, -143, 0);

                            isSetArrow = true;

                            break;
                        }


                    }



                    // The copy is named CopyTeamItme, which is the name ClickButtonEffect matches
                    // for this step.
                    playGuideUI.CopyFunctionGuidePage(guideSetup, "CopyTeamItme", targetClick, new Vector3(0, 0, 0), new Vector3(190, -59.8f, 0));

                    playGuideUI.SetGridDirction(isSetArrow);

                    playGuideUI.ShowGuider(true);

                    // The background panel is attached to the scroll view's parent rather than to
                    // the scroll view itself.
                    playGuideUI.SetBGPanelParent(parent.transform.parent.gameObject);


                    UIScrollView scrollView = parent.transform.GetComponent<UIScrollView>();

                    scrollView.panel.SetRect(0, 0, 3000f, 2000f);


                    break;
                case 803://5点击开始组队
                    // Step 803 builds no overlay. It hides the cancel button of the matching wait
                    // screen and moves the record straight to 804, using entry 804's spareID as
                    // restart. The 804 overlay appears on the next BattleModelGuiderSetup call,
                    // and the sound played below is still 803's, since soundName is not updated.
                    GameObject startGo = GameObject.Find("CopyTeamManager/FramePanel/MatchingWaitUI/CancelMatchBtn");

                    startGo.gameObject.SetActive(false);

                    guideSetup.setup = guideSetup.setup + 1;
                    PBguide guideData22 = GameManager.Instance.LocalPBguide;


                    PBguideProperty guidePro222 = guideData22.guideList.Find(a => a.ID == guideSetup.setup);
                    guideSetup.restart = guidePro222.spareID;

                    SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);

                    break;
                case 804://进入组队界面，请尽快准备
                    // Step 804 highlights the prepare button in the formation screen, on layer 20
                    // with an arrow; pressing it ends the tutorial in ClickButtonEffect.
                    string name4 = @"FramePanel/FormationChooseUI";
                    GameObject teamMgrNoGo = GameObject.Find("CopyTeamManager");
                    GameObject copyTgo4 = teamMgrNoGo.transform.Find(name4).gameObject;

                    GameObject ps1go2 = GameTool.Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", copyTgo4.transform);
                    this.playGuideUI = ps1go2.GetComponent<PlayerOpenModelGuideUI>();
                    this.playGuideUI.mainObject = teamMgrNoGo;
                    this.playGuideUI.copyBtnParent = copyTgo4;
                    this.playGuideUI.CopyBtn = this.playGuideUI.copyBtnParent.transform.Find("PrepareBtn");
                    this.playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-603, 188, 0), new Vector3(0, 0, 0), new Vector3(601, 288, 0));

                    this.playGuideUI.SetLayer(20);

                    this.playGuideUI.SetGridDirction(true);

                    this.playGuideUI.ShowGuider(true);
                    break;

                default:
                    break;


            }


            // Every case that does not return early ends by playing the entered step's sound,
            // provided the sound player exists.
            if (PlayerOpenModelGuideSound.mInstance != null)
            {
                //进入ModelGuide,播放声音
                PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);
            }



            return this;

        }


        /// <summary>
        /// 响应点击回调
        /// </summary>
        /// <param name="Button"></param>
        public override void ClickButtonEffect(GameObject Button)
        {

            // The real button is moved back under its original parent and toggled off and on. Both
            // the highlighted button and the clicked object then drop the helper's handler, so the
            // click is not handled twice.
            this.playGuideUI.CopyBtn.transform.parent = this.playGuideUI.copyBtnParent.transform;
            this.playGuideUI.CopyBtn.gameObject.SetActive(false);
            this.playGuideUI.CopyBtn.gameObject.SetActive(true);
            //备份函数
            UIEventListener.Get(this.playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;

            //预防新手引导中心了绑定事件
            UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;



            // Each guided button advances the stored step by one and takes the new step's guide
            // entry spareID as restart. Example: a click on FreedomMatchingBtn while the record
            // holds 801 saves 802 with entry 802's spareID and then hides the overlay.
            switch (Button.name)
            {

                case "Btn_Into":

                    // The click is forwarded as a ClickButton message to the ItemUnlock child of
                    // the highlighted Grid; no error occurs if nothing receives it.
                    GameObject intoGo = this.playGuideUI.CopyBtn.transform.Find("ItemUnlock").gameObject;

                    intoGo.SendMessage("ClickButton", SendMessageOptions.DontRequireReceiver);

                    //音效引导
                    PlayerGuideSetup guideSetup = GetModelGuideSetup();


                    if (guideSetup != null)
                    {
                        // 800 becomes 801; the next entry must exist, because its spareID is read
                        // without a check.
                        guideSetup.setup += 1;
                        PBguide guideData22 = GameManager.Instance.LocalPBguide;

                        PBguideProperty guidePro22 = guideData22.guideList.Find(a => a.ID == guideSetup.setup);
                        guideSetup.restart = guidePro22.spareID;


                        SetModelGuideSetup(guideSetup.module, guideSetup.setup, guideSetup.restart);
                        this.playGuideUI.ShowGuider(false);
                    }

                    break;
                case "FreedomMatchingBtn":

                    PlayerGuideSetup guideSetup2 = GetModelGuideSetup();
                    if (guideSetup2 != null)
                    {
                        // 801 becomes 802.
                        guideSetup2.setup += 1;

                        PBguide guideData36 = GameManager.Instance.LocalPBguide;
                        PBguideProperty guidePro36 = guideData36.guideList.Find(a => a.ID == guideSetup2.setup);
                        guideSetup2.restart = guidePro36.spareID;


                        SetModelGuideSetup(guideSetup2.module, guideSetup2.setup, guideSetup2.restart);
                        this.playGuideUI.ShowGuider(false);
                    }


                    break;



                case "CopyTeamItme":

                    // The clicked copy is destroyed, and the main screen receives OnClickButton
                    // with the real list entry as its argument.
                    GameObject.Destroy(Button);

                    //替代
                    this.playGuideUI.mainObject.SendMessage("OnClickButton", this.playGuideUI.CopyBtn.gameObject, SendMessageOptions.DontRequireReceiver);


                    PlayerGuideSetup guideSetup3 = GetModelGuideSetup();
                    if (guideSetup3 != null)
                    {
                        // 802 becomes 803, which EnterModelGuide then moves on to 804 by itself.
                        guideSetup3.setup += 1;

                        PBguide guideData33 = GameManager.Instance.LocalPBguide;
                        PBguideProperty guidePro33 = guideData33.guideList.Find(a => a.ID == guideSetup3.setup);
                        guideSetup3.restart = guidePro33.spareID;


                        SetModelGuideSetup(guideSetup3.module, guideSetup3.setup, guideSetup3.restart);
                        this.playGuideUI.ShowGuider(false);
                    }


                    break;


                case "PrepareBtn":

                    //通知服务器指引完毕

                    GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(this.GuiderLV);
                    // Ending the tutorial: deleting the record makes later saves do nothing, and
                    // raising guiderLv to GuiderLV makes the constructor and AssertRestartGuide
                    // treat the tutorial as done. The overlay is destroyed immediately, before the
                    // helper closes the guide.
                    PlayerPrefs.DeleteKey(keyString);
                    GameManager.Instance.UserInfo.guiderLv = this.GuiderLV;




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
