/*
 * Drives a quest panel with three tabs (main, routine, achievement) built from
 * GameManager.Instance.MissionList and the local quest table, plus a row of five activity chests
 * on the routine tab. MakeMissionList rebuilds the rows, the list of claimable ids and the tab
 * badges for one tab. OnClickButton sends claim requests or opens the screen a quest points to.
 * onMessageSuccessCallback then applies the rewards to UserInfo, shows them in the Reward popup
 * and rebuilds the current tab. The fields missionId, missionType, activeId and MissionIdList
 * carry state from the click that sends a request to the response that handles it, so one request
 * should finish before the next is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using warprotocol;
using GameTool;
using System.Linq;
using System;
using NewerGuider;
using XTool;

public class MissionManager : GameBehaviour
{
  
    /// <summary>
    /// Found by tag in Start and used as the parent and target for everything the GoTo buttons
    /// open. MakeMissionList never reads it, so the OnEnable rebuild can run before Start has set
    /// it.
    /// </summary>
    private Transform MainCityManarge;
    public GameObject MainMission;
    public GameObject RoutineMission;
    public GameObject MissionItem;
    private int missionId;
    private int missionNum;
    /// <summary>
    /// Read only by ReduceNum, together with PBItemProperty below. Neither is assigned anywhere in
    /// this class.
    /// </summary>
    private Transform tran;
    private PBItemProperty PBItemProperty;

    /// <summary>
    /// Tab currently shown (1 main, 2 routine, 3 achievement, matching the tab button cases). The
    /// reward handlers pass it back to MakeMissionList to redraw the same tab.
    /// </summary>
    private int missionType;
    /// <summary>
    /// One-based index of the chest being claimed. It is set from the button name before the
    /// request is sent and read again in the response to pick ActiveList[activeId - 1].
    /// </summary>
    private int activeId;
    /// <summary>
    /// Row objects made by the last MakeMissionList call. DestroyGameObject empties it before each
    /// rebuild.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>();
    /// <summary>
    /// Ids of quests on the current tab that are complete but not yet claimed. It is filled during
    /// the row build, sent as-is by AllReceiveBtn, and summed by the claim-all response.
    /// </summary>
    private List<int> MissionIdList = new List<int>();

    void Start()
    {
        MainCityManarge = GameObject.FindGameObjectWithTag("MainCityManarge").transform;
        NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(68);
    }


    /// <summary>
    /// Sets the three tab badges. The main badge lights only if the first unclaimed main quest, in
    /// questid order, is ready to claim. The routine badge lights if a routine quest is ready or
    /// any chest has been reached but not opened. The achievement badge lights if any type-3 quest
    /// is ready.
    /// </summary>
    public void MissionPromptJudge()
    {

        bool isMain = false;
        bool isDaily = false;
        bool isStar = false;
        int mainCount = 0;

        // Sorting by questid makes mainCount below count main quests in id order, which is what
        // lets only the lowest unclaimed one light the badge. The sorted list is written back to
        // the shared GameManager list.
        GameManager.Instance.MissionList = GameManager.Instance.MissionList.OrderBy(p => p.questid).ToList();

        foreach (OneQuest item in GameManager.Instance.MissionList)
        {
            // mainCount counts every unclaimed main quest seen so far, ready or not. It is 1 only
            // while the loop is on the first one.
            if (item.type == 1 && item.flag == 0)
            {
                mainCount++;
            }


            // Ready means the server marks it finished, progress has reached the target, and the
            // reward has not been taken (flag 0).
            if (item.finish==1&&item.val >= item.needval && item.flag == 0)
            {
                // Example: main quests 101 (unclaimed, not done) and 102 (unclaimed, done). At 102
                // mainCount is 2, so it is skipped and the main badge stays off.
                if(item.type==1&&mainCount>1)
                {
                    continue;
                }

                if (item.type == 1)
                {
                    isMain = true;
                }
                else if (item.type == 2)
                {
                    isDaily = true;
                }
                else if (item.type == 3)
                {
                    isStar = true;
                }
            }
        }
        // Chests 0 to 4 map to ActiveList entries 0 to 4, and activereceive stores them one-based.
        // Once isDaily is true the remaining tiers are not checked.
        for (int i = 0; i < 5; i++)
        {
            if (!isDaily)
            {                
                if (GameManager.Instance.UserInfo.activenum >= GameManager.Instance.LocalPBActive.ActiveList[i].num)
                {                    
                    // A chest that has been reached still lights the badge only if no
                    // activereceive entry carries its one-based index.
                    if (GameManager.Instance.UserInfo.activereceive.Find(x => (x.index == i + 1)) == null)
                    {
                        isDaily = true;
                    }
                }
            }
        }
        transform.Find("FramePanel/FramePanel/RightTab/MainMissionBtn/isCanUpgradeHandle").gameObject.SetActive(isMain);
        transform.Find("FramePanel/FramePanel/RightTab/RoutineMissionBtn/isCanUpgradeHandle").gameObject.SetActive(isDaily);
        transform.Find("FramePanel/FramePanel/RightTab/AchievementMissionBtn/isCanUpgradeHandle").gameObject.SetActive(isStar);
    }



    /// <summary>
    /// The panel always opens on the main tab and rebuilds every time it is re-enabled. In Unity
    /// this runs before Start on the first activation.
    /// </summary>
    void OnEnable()
    {
        MakeMissionList(1);
    }

    /// <summary>
    /// Single click entry for every button in the panel. Chest and PlusBtn clicks return early. Tab
    /// clicks first restyle the tab strip and then reach the switch on the button name below.
    /// </summary>
    public void OnClickButton(GameObject go)
    {

        // These three names are excluded from the generic click sound; CloseBtn plays its own
        // sound further down.
        if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.name != "ReduceNum")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
        }
        // Chest buttons are named "Chests" followed by a zero-based digit. Substring(6) strips the
        // six-letter prefix, so "Chests2" gives 2 and activeId 3.
        if (go.name.Contains("Chests"))
        {
            activeId = int.Parse(go.name.Substring(6)) + 1;
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendGetMissionActiveRewardReq(activeId);
            return;
        }
        // Tab styling: all three tabs are reset to the unselected sprite and colour, then the
        // clicked one is highlighted. There is no return here, so the switch below still runs and
        // rebuilds the matching list.
        if (go.transform.parent.name == "RightTab")
        {
            go.transform.parent.Find("MainMissionBtn/Label").GetComponent<UILabel>().color = new Color(251f / 255, 203f / 255, 146f / 255);
            go.transform.parent.Find("MainMissionBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("RoutineMissionBtn/Label").GetComponent<UILabel>().color = new Color(251f / 255, 203f / 255, 146f / 255);
            go.transform.parent.Find("RoutineMissionBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("AchievementMissionBtn/Label").GetComponent<UILabel>().color = new Color(251f / 255, 203f / 255, 146f / 255);
            go.transform.parent.Find("AchievementMissionBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.Find("Label").GetComponent<UILabel>().color = new Color(251f / 255, 217f / 255, 115f / 255);
            go.transform.Find("Background").GetComponent<UISprite>().spriteName = "TabYes";
        }

        // The PlusBtn parent name picks what the diamond conversion panel buys (1 for Coins, 6 for
        // Foods). Both confirm handlers are empty.
        if (go.name == "PlusBtn")
        {
            switch (go.transform.parent.name)
            {
                case "Coins":
                    DiamondConvertUIScene.buyType = 1;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>(
                   "Panel_DiamondConvert",
                   true,
                   false)._confirmHandler = () =>
                   {
                   };
                    break;
                case "Foods":
                    DiamondConvertUIScene.buyType = 6;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>(
                   "Panel_DiamondConvert",
                   true,
                   false)._confirmHandler = () =>
                   {
                   };
                    break;
            }
            return;
        }

        switch (go.name)
        {
            // The row's hidden Interface label holds the quest's Interface text from the quest
            // table, split on '|'. Which screen opens is chosen by substring, in the order tested
            // below. A text that matches none of them must be the exact name of a
            // RESOURCES_LOAD_PREFABS member.
            case "GoToBtn":
                string interfaceText = go.transform.parent.Find("Interface").GetComponent<UILabel>().text;
                string[] arr = interfaceText.Split('|');
                if (interfaceText.IndexOf("MainCityManarge") > -1)
                {
                    // arr[1] selects the building. Cases 1 to 3 open an upgrade UI; case 1 also
                    // resets the city scroll view to the origin first. Cases 4 and 5 scroll the
                    // city to a building, show its handle, and attach a guide effect that is
                    // destroyed after 5 seconds.
                    switch (arr[1])
                    {
                        case "1":
                            MainCityManarge.Find("CenterPanel/CenterScrollView").transform.localPosition = Vector2.zero;
                            MainCityManarge.Find("CenterPanel/CenterScrollView").GetComponent<UIPanel>().clipOffset = Vector2.zero;
                            MainCityManarge.GetComponent<MainCityManarge>().OpenMainCityUpgradeUI();
                            break;
                        case "2":
                            MainCityManarge.GetComponent<MainCityManarge>().OpenCityDefenceUpgradeUI();
                            break;
                        case "3":
                            MainCityManarge.GetComponent<MainCityManarge>().OpenBarracksUpgradeUI();
                            break;
                        case "4":
                            GameObject guideEffectPrefab1 = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.GuideEffect], MainCityManarge.Find("CenterPanel/CenterScrollView/GoldOre/Handle").GetChild(0));
                            guideEffectPrefab1.transform.localPosition = Vector3.zero;
                            Destroy(guideEffectPrefab1, 5);
                            // The scroll view's position and its clipOffset are set as negatives
                            // of each other, (7, -180) and (-7, 180), so the view stays aligned
                            // with the moved content.
                            MainCityManarge.Find("CenterPanel/CenterScrollView").transform.localPosition = new Vector2(7, -180);
                            MainCityManarge.Find("CenterPanel/CenterScrollView").GetComponent<UIPanel>().clipOffset = new Vector2(-7, 180);
                            MainCityManarge.Find("CenterPanel/CenterScrollView/GoldOre/Handle").gameObject.SetActive(true);
                            break;
                        case "5":
                            GameObject guideEffectPrefab2 = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.GuideEffect], MainCityManarge.Find("CenterPanel/CenterScrollView/Granary/Handle").GetChild(0));
                            guideEffectPrefab2.transform.localPosition = Vector3.zero;
                            Destroy(guideEffectPrefab2, 5);
                            MainCityManarge.Find("CenterPanel/CenterScrollView").transform.localPosition = new Vector2(7, 85);
                            MainCityManarge.Find("CenterPanel/CenterScrollView").GetComponent<UIPanel>().clipOffset = new Vector2(-7, -85);
                            MainCityManarge.Find("CenterPanel/CenterScrollView/Granary/Handle").gameObject.SetActive(true);
                            break;
                    }
                }
                else if (interfaceText.IndexOf("UICopy") > -1)
                {
                    // For UICopy texts, arr[1] is the tab id and arr[2] the copy type. Both go
                    // through int.Parse, so a missing or non-numeric part throws.
                    var tabID = int.Parse(arr[1]);
                    var type = int.Parse(arr[2]);

                    //暂时没有开放
                    if (type == 2 && !SectionUIScene.isOpenStoryCopy)
                    {
                        GameObject errorPromptPre = LoadPrefab(
                            "Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        errorPromptPre.GetComponent<ErrorPromptControl>().initErrorControl(null, ErrorType.warning, "劇情副本暫未開啟");
                        return;
                    }
                    if (type == 3 && !SectionUIScene.isOpenWorldOut)
                    {
                        GameObject errorPromptPre = LoadPrefab(
                            "Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        errorPromptPre.GetComponent<ErrorPromptControl>().initErrorControl(null, ErrorType.warning, "世外仙境暫未開啟");
                        return;
                    }

                    // These statics are set before the UICopy prefab loads so that PassUIScene can
                    // read which pass and type to show.
                    PassUIScene.skipPassId = tabID;
                    PassUIScene.passType = type;
                    GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                    PassUIScene.isPlay = true;
                    LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, MainCityManarge.gameObject);
                }
                else if (interfaceText.IndexOf("HeroManager") > -1)
                {

                    HeroManage.ThetitleType = -1;
                    LoadPrefab(RESOURCES_LOAD_PREFABS.HeroManager, MainCityManarge.gameObject);
                }
                else if (interfaceText.IndexOf("ArenaScene") > -1)
                {
                    // Arena, plunder and barracks are gated by the player level against LeadList
                    // entries 9, 5 and 2. When the level is too low a prompt box is shown and the
                    // return keeps this panel open.
                    if (GameManager.Instance.UserInfo.lv < GameManager.Instance.LocalPBLead.LeadList[9].LV)
                    {
                        PromptBox promptBox = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform).GetComponent<PromptBox>();
                        promptBox.Set(string.Format("主公達到{0}級開啟競技場", GameManager.Instance.LocalPBLead.LeadList[9].LV), 2, 27, true);
                        return;
                    }


                    PVPSystem.UIPVPHelp.Instance.LoadArenaScreenPanel() ;                  
                   
                }
                else if (interfaceText.IndexOf("PlunderManager") > -1)
                {
                    if (GameManager.Instance.UserInfo.lv < GameManager.Instance.LocalPBLead.LeadList[5].LV)
                    {
                        PromptBox promptBox = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform).GetComponent<PromptBox>();
                        promptBox.Set(string.Format("主公達到{0}級開啟掠奪", GameManager.Instance.LocalPBLead.LeadList[5].LV), 2, 27, true);
                        return;
                    }
                    // Plunder is reached through a scene change: the target is stored on
                    // SceneManager.GlobalScene and the Loading scene is loaded.
                    SceneManager.GlobalScene.NeedLoadScene =
                        SceneManager.SceneLoadName.Plunder;

                    Application.LoadLevel("Loading");
                }
                else if (interfaceText.IndexOf("UISoldier") > -1)
                {
                    if (GameManager.Instance.UserInfo.lv < GameManager.Instance.LocalPBLead.LeadList[2].LV)
                    {
                        PromptBox promptBox = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform).GetComponent<PromptBox>();
                        promptBox.Set(string.Format("主公達到{0}級開啟兵營", GameManager.Instance.LocalPBLead.LeadList[2].LV), 2, 27, true);
                        return;
                    }
                    UIManager.Instance.SetVisible("Panel_BZList", true, false);
                    MainCityManarge.gameObject.SetActive(false);
                    Destroy(gameObject);         
                }
                else
                {
                    // Enum.Parse throws ArgumentException when the whole Interface text is not a
                    // member name of RESOURCES_LOAD_PREFABS.
                    RESOURCES_LOAD_PREFABS type = (RESOURCES_LOAD_PREFABS)Enum.Parse(typeof(RESOURCES_LOAD_PREFABS), interfaceText);
                    LoadPrefab(type, MainCityManarge.gameObject);                    
                }
                // Every GoTo branch that did not return closes this panel after opening its
                // target.
                Destroy(gameObject);
                break;
            case "GetBtn":
                List<int> list = new List<int>();
                // The quest id comes from the "GetBtn/Id" label that MakeMissionList filled. A
                // non-zero missionId tells the response to handle one quest.
                missionId = int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text);
                list.Add(missionId);
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendGetMissionRewardReq(list);
                break;
            case "AllReceiveBtn":
                // missionId 0 marks a claim-all request. The response then pays out every id in
                // MissionIdList, the same list sent to the server.
                missionId = 0;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendGetMissionRewardReq(MissionIdList);
                break;
            case "MainMissionBtn":
                MakeMissionList(1);
                break;
            case "RoutineMissionBtn":
                MakeMissionList(2);
                break;
            case "AchievementMissionBtn":
                MakeMissionList(3);
                break;
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Close01);
                // Hides the button's parent object instead of destroying this panel.
                go.transform.parent.gameObject.SetActive(false);

                break;
            case "ReturnBtn":
                // Refreshes the main city's quest badge before this panel is destroyed.
                MainCityManarge.GetComponent<MainCityManarge>().MainMissionPromptJudge();
                Destroy(gameObject);
                break;

        }
    }

    /// <summary>
    /// Decrements the count in tran's NumLabel, clamps it to at least 1, and sets GetCoinText to
    /// SellPrice times the count. Example: 3 at price 50 becomes 2 and 100; 1 becomes 0, is clamped
    /// back to 1, and shows 50.
    /// </summary>
    void ReduceNum()
    {

        tran.Find("Content/NumLabel").GetComponent<UILabel>().text =
            (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) - 1).ToString();
        if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) < 1)
        {
            tran.Find("Content/NumLabel").GetComponent<UILabel>().text = "1";
        }
        tran.Find("Content/GetCoinText").GetComponent<UILabel>().text = (PBItemProperty.SellPrice * int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
    }

    /// <summary>
    /// Toggles the ChestsReward popup next to a chest. If it is shown, any click hides it. If it is
    /// hidden, it copies the clicked label's text and moves to the local position of that label's
    /// parent.
    /// </summary>
    public void ActiveDailyRewardDescribe(GameObject go)
    {
        Transform tran = go.transform.parent.parent.Find("ChestsReward");
        if (tran.gameObject.activeSelf)
        {
            tran.gameObject.SetActive(false);
        }
        else
        {
            tran.Find("RewardText").GetComponent<UILabel>().text = go.transform.GetComponent<UILabel>().text;
            tran.localPosition = go.transform.parent.localPosition;
            tran.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys the rows from the previous build. Clearing goList keeps the row count used by
    /// MakeMissionList from including old rows.
    /// </summary>
    void DestroyGameObject()
    {
        foreach (var item in goList)
        {
            Destroy(item);
        }
        goList.Clear();
    }
    /// <summary>
    /// Rebuilds one tab: 1 main, 2 routine, 3 achievement. It destroys old rows, re-sorts the
    /// shared MissionList, creates one row per matching quest that has a local config, fills
    /// MissionIdList with the claimable ids, then sets up the routine chests or resets the main
    /// scroll view, and finally refreshes the badges.
    /// </summary>
    public void MakeMissionList(int type)
    {
        DestroyGameObject();
        missionType = type;
        MissionIdList.Clear();
        // Routine uses its own container. Main and achievement share MainMission.
        if (type == 2)
        {
            RoutineMission.SetActive(true);
            MainMission.SetActive(false);
        }
        else
        {
            RoutineMission.SetActive(false);
            MainMission.SetActive(true);
        }

        if (type == 1)
        {
            GameManager.Instance.MissionList = GameManager.Instance.MissionList.OrderBy(p => p.questid).ToList();
        }
        else
        {
            // For routine and achievement, unclaimed quests (flag 0) come first, and among them
            // the finished ones (finish 1) come first, so claimable rows sit at the top.
            GameManager.Instance.MissionList = GameManager.Instance.MissionList.OrderBy(p => p.flag).
                ThenByDescending(p => p.finish).ToList();
        }

        // Rows are placed 120 apart, starting at y = 210: 210, 90, -30 and so on.
        float y = 210;
        foreach (OneQuest item in GameManager.Instance.MissionList)
        {
            // Claimed main quests are never shown.
            if (item.type == 1 && item.flag == 1)
            {
                continue;
            }
            if (item.type == type)
            {
                // A quest id missing from the local table is skipped, so the server list and the
                // rows can differ in count.
                if (!GameManager.Instance.LocalPBMissionDictionary.ContainsKey(item.questid))
                {
                    continue;
                }
                PBQuestProperty pBQuestProperty = GameManager.Instance.LocalPBMissionDictionary[item.questid];
                GameObject tran;
                if (type == 2)
                {
                    tran = NGUITools.AddChild(RoutineMission.transform.Find("ScrollView").gameObject, MissionItem);

                    // On the routine tab the GoTo button is clickable only when the quest level is
                    // strictly below the player level. At an equal level it gets the grey sprite,
                    // grey label colours and a disabled collider.
                    if (pBQuestProperty.lv < GameManager.Instance.UserInfo.lv)
                    {
                        tran.transform.Find("GoToBtn").GetComponent<UISprite>().spriteName = "200452";
                        tran.transform.Find("GoToBtn").GetComponent<BoxCollider>().enabled = true;
                        tran.transform.Find("GoToBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(196f / 255f, 92f / 255f, 20f / 255f, 128f / 255);
                        tran.transform.Find("GoToBtn").Find("Label").GetComponent<UILabel>().color = new Color(250f / 255f, 232f / 255f, 196f / 255f);
                    }
                    else
                    {
                        tran.transform.Find("GoToBtn").GetComponent<UISprite>().spriteName = "200602";
                        tran.transform.Find("GoToBtn").GetComponent<BoxCollider>().enabled = false;
                        tran.transform.Find("GoToBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(38f / 255f, 38f / 255f, 38f / 255f, 128f / 255);
                        tran.transform.Find("GoToBtn").Find("Label").GetComponent<UILabel>().color = new Color(216f / 255f, 216f / 255f, 216f / 255f);
                    }
                }
                else
                {
                    tran = NGUITools.AddChild(MainMission.transform.Find("ScrollView").gameObject, MissionItem);
                }
                tran.transform.Find("GetBtn/Id").GetComponent<UILabel>().text = item.questid.ToString();
                tran.transform.Find("MissionIcon").GetComponent<UISprite>().spriteName = pBQuestProperty.icon.ToString();
                tran.transform.Find("NameText").GetComponent<UILabel>().text = pBQuestProperty.Questname;
                tran.transform.Find("DescribeText").GetComponent<UILabel>().text = pBQuestProperty.Description;
                tran.transform.Find("Interface").GetComponent<UILabel>().text = pBQuestProperty.Interface;
                // Quests of gametype 25 with zero progress are given 1 progress. This writes into
                // the shared quest object, so the badge checks in MissionPromptJudge see the new
                // value too.
                if (pBQuestProperty.gametype == 25 && item.val == 0)
                {
                    item.val = 1;
                }
                // Unfinished quests show GoTo with "progress val/needval". Finished ones show
                // GetBtn. If already claimed they show Completed instead, otherwise the id is
                // added to MissionIdList and the progress text stays.
                if (item.val < item.needval)
                {
                    tran.transform.Find("GoToBtn").gameObject.SetActive(true);
                    UIEventListener.Get(tran.transform.Find("GoToBtn").gameObject).onClick = OnClickButton;
                    tran.transform.Find("ProgressText").GetComponent<UILabel>().text = string.Format("進度{0}/{1}", item.val, item.needval);
                }
                else
                {
                    tran.transform.Find("GetBtn").gameObject.SetActive(true); UIEventListener.Get(tran.transform.Find("GetBtn").gameObject).onClick = OnClickButton;
                    if (item.flag != 0)
                    {
                        tran.transform.Find("GetBtn").gameObject.SetActive(false);
                        tran.transform.Find("Completed").gameObject.SetActive(true);
                        tran.transform.Find("ProgressText").gameObject.SetActive(false);

                    }
                    else
                    {
                        MissionIdList.Add(item.questid);
                        tran.transform.Find("Completed").gameObject.SetActive(false);
                        tran.transform.Find("ProgressText").gameObject.SetActive(true);
                        tran.transform.Find("ProgressText").GetComponent<UILabel>().text = string.Format("進度{0}/{1}", item.val, item.needval);
                    }
                }


                // The reward string is '|'-separated "id:count" entries. At most three icons
                // (RewardsIcon0 to 2) are filled, and an empty entry, such as after a trailing
                // '|', is skipped. Example: "1:100|6:50" shows two icons labelled X100 and X50.
                string[] arr = pBQuestProperty.reward.Split('|');
                for (int i = 0; i < arr.Length; i++)
                {
                    // On the routine tab the last entry is never shown. With "1:100|6:50|10:5"
                    // only the first two icons appear.
                    if (missionType == 2 && i == arr.Length - 1)
                    {
                        break;
                    }
                    if (i >= 3)
                    {
                        break;
                    }
                    if (arr[i].Length > 0)
                    {
                        tran.transform.Find("RewardsIcon" + i).gameObject.SetActive(true);
                        // An entry without ':' makes IndexOf return -1, and Substring then throws.
                        // The id must also exist in LocalPBItemDictionary.
                        int ID = int.Parse(arr[i].Substring(0, arr[i].IndexOf(':')));
                        tran.transform.Find("RewardsIcon" + i).GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[ID].Icon;
                        tran.transform.Find("RewardsIcon" + i).Find("RewardsConut").GetComponent<UILabel>().text = string.Format("X{0}", arr[i].Substring(arr[i].IndexOf(':') + 1));
                    }
                }
                tran.transform.localPosition = new Vector3(0, y, 0);

                y -= 120;
                goList.Add(tran);
                // The claim-all button follows MissionIdList after each row. When no row is built
                // at all, the button keeps its previous state.
                if (MissionIdList.Count > 0)
                {
                    transform.Find("FramePanel/FramePanel/AllReceiveBtn").gameObject.SetActive(true);
                }
                else
                {
                    transform.Find("FramePanel/FramePanel/AllReceiveBtn").gameObject.SetActive(false);
                }
                // The main tab shows only one row: the first unclaimed main quest in questid order
                // that has a local config.
                if (type == 1)
                {
                    break;
                }
            }
        }
        // Scrolling on the MainMission list is switched off below five rows. This runs for every
        // tab, including routine, whose rows live in a different container.
        if (goList.Count < 5)
        {
            MainMission.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;            
        }
        else
        {
            MainMission.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
        if (type == 2)
        {
            // The progress bar is measured against the fifth chest's threshold. Example: activenum
            // 60 and ActiveList[4].num 100 give 0.6. Values above the top threshold give more than
            // 1.
            transform.Find("FramePanel/FramePanel/RoutineMission/RoutineMissionSlider").GetComponent<UISlider>().value = (float)GameManager.Instance.UserInfo.activenum / (float)GameManager.Instance.LocalPBActive.ActiveList[4].num;
            transform.Find("FramePanel/FramePanel/RoutineMission/CurrentActiveValueText").GetComponent<UILabel>().text = string.Format("當前活躍值:{0}", GameManager.Instance.UserInfo.activenum);
            for (int i = 0; i < 5; i++)
            {
                // Clearing tweenTarget stops UIButton from tinting the chest sprite, which this
                // loop sets directly.
                transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UIButton>().tweenTarget = null;
                transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).Find("ActiveValueText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBActive.ActiveList[i].num.ToString();
                // Each chest's hidden description lists its rewards, one "\nName xCount\n" block
                // per non-empty "id:count" entry.
                string[] arr = GameManager.Instance.LocalPBActive.ActiveList[i].reward.Split('|');
                string reward = string.Empty;
                foreach (var item in arr)
                {
                    if (item != null && item.Length > 0)
                    {
                        int id = int.Parse(item.Split(':')[0]);
                        PBItemProperty pBItemProperty = GameManager.Instance.LocalPBItemDictionary[id];
                        reward += string.Format("\n{0} x{1}\n", pBItemProperty.Name, item.Split(':')[1]);
                    }
                }
                transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).Find("RewardDescribeText").GetComponent<UILabel>().text = reward;
                // Chest states: reached and not opened gets the closed sprite for its tier, the
                // Guang glow and a clickable collider. Not reached gets the same sprite without
                // glow or click. Opened gets the tier's opened sprite and no click. Tiers are
                // chests 0 to 1, 2 to 3, and 4.
                if (GameManager.Instance.UserInfo.activenum >= GameManager.Instance.LocalPBActive.ActiveList[i].num
                    && GameManager.Instance.UserInfo.activereceive.Find(x => (x.index == i + 1)) == null)
                {
                    if (i < 2)
                    {
                        transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006037";
                    }
                    else if (i < 4)
                    {
                        transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006040";
                    }
                    else
                    {
                        transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006043";
                    }
                    transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).Find("Guang").gameObject.SetActive(true);
                    transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    if (GameManager.Instance.UserInfo.activereceive.Find(x => (x.index == i + 1)) == null)
                    {
                        if (i < 2)
                        {
                            transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006037";
                        }
                        else if (i < 4)
                        {
                            transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006040";
                        }
                        else
                        {
                            transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006043";
                        }
                        transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).Find("Guang").gameObject.SetActive(false);
                        transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<BoxCollider>().enabled = false;
                    }
                    else
                    {
                        if (i < 2)
                        {
                            transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006039";
                        }
                        else if (i < 4)
                        {
                            transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006042";
                        }
                        else
                        {
                            transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<UISprite>().spriteName = "2006045";                               
                        }
                        transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).Find("Guang").gameObject.SetActive(false);
                        transform.Find("FramePanel/FramePanel/RoutineMission/Chests" + i).GetComponent<BoxCollider>().enabled = false;
                    }
                }
            }
        }
        else
        {
            // Main and achievement reset the shared scroll view to its origin so a rebuilt list
            // starts at the top.
            MainMission.transform.Find("ScrollView").GetComponent<UIPanel>().clipOffset = Vector2.zero;
            MainMission.transform.Find("ScrollView").transform.localPosition = Vector2.zero;
        }
        // Badges are refreshed from the freshly sorted list and the current activity data.
        MissionPromptJudge();
        
    }

    /// <summary>
    /// Handles the success reply for the two requests this panel sends. Each case clears old reward
    /// items, applies the rewards to UserInfo locally, lays out new reward items centred in the
    /// Reward popup, replays its scale tween, then rebuilds the current tab and the main city
    /// badge.
    /// </summary>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_ACTIVE_GET_REQ:
                {
                SCActiveReceive sCActiveReceive = new SCActiveReceive();
                // Records the chest locally as opened, using the one-based activeId, so the
                // rebuild below draws it opened and the badge check stops counting it.
                sCActiveReceive.index = activeId;
                GameManager.Instance.UserInfo.activereceive.Add(sCActiveReceive);
                string[] ArrErys = GameManager.Instance.LocalPBActive.ActiveList[activeId - 1].reward.Split('|');
                int Xss = 0;
                // Centres the items: they are spaced 140 apart starting at -(n-1)*70, and a
                // trailing empty entry is not counted. Example: "1:100|2:5|" splits into 3 parts
                // with the last empty, so Xss starts at -70 and the items sit at -70 and 70.
                if (ArrErys[ArrErys.Length - 1].Length == 0)
                    Xss = (ArrErys.Length - 2) * -70;
                else
                    Xss = (ArrErys.Length - 1) * -70;

                // Destroy only takes effect at the end of the frame, so removing children while
                // iterating the transform does not disturb the loop.
                foreach (Transform T in transform.Find("FramePanel/FramePanel/Reward"))
                {
                    if (T.name == "RewardItem")
                        Destroy(T.gameObject);
                }
                for (int i = 0; i < ArrErys.Length; i++)
                {
                    if (ArrErys[i].Length > 0)
                    {
                        int id = int.Parse(ArrErys[i].Substring(0, ArrErys[i].IndexOf(':')));
                        int num = int.Parse(ArrErys[i].Substring(ArrErys[i].IndexOf(':') + 1));
                        GameObject tran = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], transform.Find("FramePanel/FramePanel/Reward"));
                        PBItemProperty pBItemProperty = GameManager.Instance.LocalPBItemDictionary[id];
                        tran.name = "RewardItem";
                        tran.transform.Find("NameText").GetComponent<UILabel>().text = pBItemProperty.Name;
                        tran.transform.Find("NumText").GetComponent<UILabel>().text = num.ToString();
                        tran.transform.Find("Icon").GetComponent<UISprite>().spriteName = pBItemProperty.Icon;
                        // Ids are routed by value: 1 gold, 2 diamond, 5 exp, 6 food. Ids from
                        // 151001 to 158006 go to ExtraHelper.PutItem, and all other ids go to
                        // InstantaItem. The bonus tool is notified for the gold, diamond, food and
                        // generic-item branches.
                        if (id == 1)
                        {
                            GameManager.Instance.UserInfo.gold += num;
                            ChannelManager.Instance.profilerTool.GiveCoinBonus(num);
                        }
                        else if (id == 2)
                        {
                            GameManager.Instance.UserInfo.diamond += num;
                            ChannelManager.Instance.profilerTool.GiveDiamonBonus(num, LanguageMgr.Get(R.Strings.txtAliveJL));
                        }
                        else if (id == 5)
                        {
                            // After exp is added, the level and the next-level exp are recomputed
                            // from the new total through LvByExp.
                            GameManager.Instance.UserInfo.exp += num;
                            PBUser pBUser = GameManager.Instance.UserInfo;
                            int nextExp = 0;
                            pBUser.lv = GameManager.Instance.LvByExp(pBUser.exp, ref nextExp, "UserExp");
                            pBUser.nextExp = nextExp;
                        }
                        else if (id == 6)
                        {
                            GameManager.Instance.UserInfo.food += num;
                            ChannelManager.Instance.profilerTool.GiveFoodBonus(num);
                        }
                        else if (id >= 151001 && id <= 158006)
                        {
                            int[] iclassArr = new int[] { id, num };
                            ExtraHelper.PutItem(iclassArr, false, string.Empty);
                        }
                        else
                        {
                            GameManager.Instance.InstantaItem(id, num);
                            ChannelManager.Instance.profilerTool.GiveItemBonus(id, num);
                        }
                        tran.transform.localPosition = new Vector2(Xss, 0);
                        Xss += 140;
                    }
                }
                // Enabling the TweenScale and resetting it before showing the popup makes the pop
                // animation replay on every claim.
                transform.Find("FramePanel/FramePanel/Reward").GetComponent<TweenScale>().enabled = true;
                transform.Find("FramePanel/FramePanel/Reward").GetComponent<TweenScale>().ResetToBeginning();
                transform.Find("FramePanel/FramePanel/Reward").gameObject.SetActive(true);
                // Rebuilding re-reads activereceive and activenum, so the chest sprites, slider
                // and badges show the claim.
                MakeMissionList(missionType);
                MainCityManarge.GetComponent<MainCityManarge>().MainMissionPromptJudge();
                break;
                }
            case CS_CMD.CS_REQ_CMD_QUEST_GET_REWARD_REQ:                
                foreach (Transform T in transform.Find("FramePanel/FramePanel/Reward"))
                {
                    if (T.name == "RewardItem")
                        Destroy(T.gameObject);
                }
                XDebug.Log("xxxx" + missionId);
                // missionId 0 is the claim-all marker set by AllReceiveBtn. Any other value is a
                // single quest from GetBtn.
                if (missionId == 0)
                {
                    // Counts are summed per item id across all claimed quests, so each item
                    // appears once. Example: "1:100|6:20" and "1:50" give {1:150, 6:20}: two items
                    // at -70 and 70.
                    Dictionary<int, int> RewardList = new Dictionary<int, int>();
                    for (int j = 0; j < MissionIdList.Count; j++)
                    {
                        if (!GameManager.Instance.LocalPBMissionDictionary.ContainsKey(MissionIdList[j]))
                        {
                            continue;
                        }
                        PBQuestProperty pBQuestProperty = GameManager.Instance.LocalPBMissionDictionary[MissionIdList[j]];
                        string[] ArrErys = pBQuestProperty.reward.Split('|');
                        for (int i = 0; i < ArrErys.Length; i++)
                        {
                            if (ArrErys[i].Length > 0)
                            {
                                int id = int.Parse(ArrErys[i].Substring(0, ArrErys[i].IndexOf(':')));
                                string num = ArrErys[i].Substring(ArrErys[i].IndexOf(':') + 1);
                                if (RewardList.ContainsKey(id))
                                {
                                    RewardList[id] += int.Parse(num);
                                }
                                else
                                {
                                    RewardList.Add(id, int.Parse(num));
                                }
                            }
                        }
                        // Marks each quest claimed in the shared list so the rebuild hides or
                        // completes it. Find returns null when the id is not in MissionList.
                        GameManager.Instance.MissionList.Find(x => (x.questid == MissionIdList[j])).flag = 1;
                    }
                    XDebug.Log("xxxx" + RewardList.Count);
                    // Here every dictionary key has a count, so the centring needs no
                    // trailing-entry adjustment.
                    int Xss = (RewardList.Count - 1) * -70;
                    foreach (var item in RewardList.Keys)
                    {
                        GameObject tran = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], transform.Find("FramePanel/FramePanel/Reward"));
                        PBItemProperty pBItemProperty = GameManager.Instance.LocalPBItemDictionary[item];
                        tran.name = "RewardItem";
                        tran.transform.Find("NameText").GetComponent<UILabel>().text = pBItemProperty.Name;
                        tran.transform.Find("NumText").GetComponent<UILabel>().text = RewardList[item].ToString();
                        tran.transform.Find("Icon").GetComponent<UISprite>().spriteName = pBItemProperty.Icon;
                        if (item == 1)
                        {
                            GameManager.Instance.UserInfo.gold += RewardList[item];
                            ChannelManager.Instance.profilerTool.GiveCoinBonus(RewardList[item]);
                        }
                        else if (item == 2)
                        {
                            GameManager.Instance.UserInfo.diamond += RewardList[item];
                            ChannelManager.Instance.profilerTool.GiveDiamonBonus(RewardList[item], LanguageMgr.Get(R.Strings.txtQuestGive));
                        }
                        else if (item == 5)
                        {
                            GameManager.Instance.UserInfo.exp += RewardList[item];
                            PBUser pBUser = GameManager.Instance.UserInfo;
                            int nextExp = 0;
                            pBUser.lv = GameManager.Instance.LvByExp(pBUser.exp, ref nextExp, "UserExp");
                            pBUser.nextExp = nextExp;
                        }
                        else if (item == 6)
                        {
                            GameManager.Instance.UserInfo.food += RewardList[item];
                            ChannelManager.Instance.profilerTool.GiveFoodBonus(RewardList[item]);
                        }
                        else if (item == 10)
                        {
                            // Id 10 raises the activity value that the chest thresholds are
                            // compared against. In claim-all, ids outside 1, 2, 5, 6 and 10 all go
                            // through InstantaItem, with no PutItem range.
                            GameManager.Instance.UserInfo.activenum += RewardList[item];
                        }
                        else
                        {
                            GameManager.Instance.InstantaItem(item, RewardList[item]);
                            ChannelManager.Instance.profilerTool.GiveItemBonus(item, RewardList[item]);
                        }
                        tran.transform.localPosition = new Vector2(Xss, 0);
                        Xss += 140;
                    }
                    transform.Find("FramePanel/FramePanel/AllReceiveBtn").gameObject.SetActive(true);
                }
                else
                {
                    // Finds the claimed id in MissionIdList, marks the quest claimed and removes
                    // the id, then pays out that quest's reward string. The break stops after the
                    // first match.
                    for (int i = 0; i < MissionIdList.Count; i++)
                    {
                        if (MissionIdList[i] == missionId)
                        {
                            GameManager.Instance.MissionList.Find(x => (x.questid == missionId)).flag = 1;
                            MissionIdList.RemoveAt(i);
                            if (!GameManager.Instance.LocalPBMissionDictionary.ContainsKey(missionId))
                            {
                                continue;
                            }
                            PBQuestProperty pBQuestProperty = GameManager.Instance.LocalPBMissionDictionary[missionId];
                            string[] ArrErys = pBQuestProperty.reward.Split('|');
                            // Same centring rule as the chest reward: a trailing empty entry is
                            // left out of the item count.
                            int Xss = 0;
                            if (ArrErys[ArrErys.Length - 1].Length == 0)
                                Xss = (ArrErys.Length - 2) * -70;
                            else
                                Xss = (ArrErys.Length - 1) * -70;
                            XDebug.Log("xxxxrewards长度" + ArrErys.Length);
                            for (int j = 0; j < ArrErys.Length; j++)
                            {
                                if (ArrErys[j].Length > 0)
                                {
                                    int id = int.Parse(ArrErys[j].Substring(0, ArrErys[j].IndexOf(':')));
                                    int num = int.Parse(ArrErys[j].Substring(ArrErys[j].IndexOf(':') + 1));
                                    GameObject tran = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], transform.Find("FramePanel/FramePanel/Reward"));

                                   
                                    PBItemProperty pBItemProperty = GameManager.Instance.LocalPBItemDictionary[id];
                                    tran.name = "RewardItem";
                                    tran.transform.Find("NameText").GetComponent<UILabel>().text = pBItemProperty.Name;
                                    tran.transform.Find("NumText").GetComponent<UILabel>().text = num.ToString();
                                    tran.transform.Find("Icon").GetComponent<UISprite>().spriteName = pBItemProperty.Icon;
                                    if (id == 1)
                                    {
                                        GameManager.Instance.UserInfo.gold += num;
                                        ChannelManager.Instance.profilerTool.GiveCoinBonus(num);
                                    }
                                    else if (id == 2)
                                    {
                                        GameManager.Instance.UserInfo.diamond += num;
                                        // The diamond bonus label starts with a prefix for main,
                                        // routine or achievement, taken from the quest's type.
                                        string bigTypeName = string.Empty;
                                        if (pBQuestProperty.type == 1)
                                        {
                                            bigTypeName = "主線";
                                        }
                                        else if (pBQuestProperty.type == 2)
                                        {
                                            bigTypeName = "日常";
                                        }
                                        else if (pBQuestProperty.type == 3)
                                        {
                                            bigTypeName = "成就";
                                        }
                                        ChannelManager.Instance.profilerTool.GiveDiamonBonus(num, string.Format("{0}{1}", bigTypeName, LanguageMgr.Get(R.Strings.txtQuestGive)));
                                    }
                                    else if (id == 5)
                                    {
                                        GameManager.Instance.UserInfo.exp += num;
                                        PBUser pBUser = GameManager.Instance.UserInfo;
                                        int nextExp = 0;
                                        pBUser.lv = GameManager.Instance.LvByExp(pBUser.exp, ref nextExp, "UserExp");
                                        pBUser.nextExp = nextExp;
                                    }
                                    else if (id == 6)
                                    {
                                        GameManager.Instance.UserInfo.food += num;
                                        ChannelManager.Instance.profilerTool.GiveFoodBonus(num);
                                    }
                                    else if (id == 10)
                                    {
                                        GameManager.Instance.UserInfo.activenum += num;
                                    }
                                    else if (id >= 151001 && id <= 158006)
                                    {
                                        int[] iclassArr = new int[] { id, num };                                        
                                        ExtraHelper.PutItem(iclassArr, false, string.Empty);
                                    }
                                    else
                                    {
                                        GameManager.Instance.InstantaItem(id, num);
                                        ChannelManager.Instance.profilerTool.GiveItemBonus(id, num);
                                    }
                                    tran.transform.localPosition = new Vector2(Xss, 0);
                                    Xss += 140;
                                }
                            }
                            break;
                        }
                    }
                }
                transform.Find("FramePanel/FramePanel/Reward").GetComponent<TweenScale>().enabled = true;
                transform.Find("FramePanel/FramePanel/Reward").GetComponent<TweenScale>().ResetToBeginning();
                transform.Find("FramePanel/FramePanel/Reward").gameObject.SetActive(true);
                // The rebuild re-sorts the list and recomputes MissionIdList from the updated
                // flags, so claimed rows change to Completed or disappear.
                MakeMissionList(missionType);
                MainCityManarge.GetComponent<MainCityManarge>().MainMissionPromptJudge();
                break;
        }

    }


    /// <summary>
    /// Drops references and asks Unity to unload assets that are no longer referenced once the
    /// panel is gone.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Nulls the serialized references and both lists. It runs only from OnDestroy; after it, any
    /// call to MakeMissionList or to the reward handler would meet null lists.
    /// </summary>
    private void ClearAll()
    {
        MainCityManarge = null;
        MainMission = null;
        RoutineMission = null;
        tran = null;
        MissionIdList = null;
        MissionItem = null;

        goList = null;
    }
}
