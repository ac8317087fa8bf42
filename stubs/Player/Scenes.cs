// Part of the Unity player's stand-in: the scene table. For each scene that the game loads, the root objects that
// the scene file would hold, with the game's scripts and the inspector values set on them, as few as the scripts
// ask for. As in a scene file, scripts and their fields are named (class and field names), so the table holds
// what the game has and builds whatever of it compiles. A prefab placed in a scene is loaded as the game loads
// prefabs (Resources.Load), so it comes as the engine stand-in's blank prefab carrying its script.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        // In build order: the index is the level number.
        public static readonly string[] Names =
        {
            "Launch", "Login", "Loading", "UI", "BattleScene", "ArenaScene", "PlunderScene", "ThroneScene", "StrongholdBattleScene", "UICopy"
        };

        static readonly Assembly game = typeof(GameData.PBConsumption).Assembly;

        // The project's Script Execution Order: the battle screen's skill buttons wake before the screen, whose Awake
        // finds them and hides the luck skills' panel; its Start gives them their skills.
        public static int ExecutionOrder(Type script)
        {
            return script.Name == "HeroSkillManager" ? -100 : 0;
        }

        public static void Build(string scene)
        {
            switch (scene)
            {
                case "Launch":
                    // What lives through the whole game (DontDestroyOnLoad). The channel: the company's own (LoLChannel),
                    // on the local settings (Resources/Config: cfg_debug, localserver). The hot update is on where
                    // $RESOURCES_IP names the resource server (README); resIP yueNan takes no fixed address in its stead.
                    string resources = Environment.GetEnvironmentVariable("RESOURCES_IP");
                    Script(new GameObject("HotUpdataManager"), "HotUpdata.HotUpdataManager", "openHotUpdata", resources != null,
                        "resIP", "yueNan", "resourcesIP", resources ?? "", "enableDebugLog", true);
                    Script(new GameObject("ResourcesManager"), "ResourcesManager");
                    Script(new GameObject("ChannelManager"), "ChannelManager", "channelID", "MyCompany", "networkIP", "Debug",
                        "channelType", "Internal", "platform", 1, "versionBigCode", 1, "versionSmallCode", 0, "versionModifyCode", 0, "localVersion", 1);
                    Script(new GameObject("LaunchManager"), "LaunchManager");
                    break;
                case "Login":
                    // The game's manager comes with the login (and anew with it after a switch of account, which destroys the last).
                    Script(new GameObject("GameManager"), "GameManager");
                    Script(Child(UIRoot(), "LogInPanelMgr"), "LogInPanelMgr");
                    break;
                case "Loading":
                    UIRoot();
                    GameObject panel = new GameObject("LoadingPanel(Clone)");
                    GameObject frame = Child(panel.transform, "FramePanel"), bg = Child(panel.transform, "BGPanel");
                    Child(frame.transform, "Slider").AddComponent<UISlider>();
                    Child(frame.transform, "loading").AddComponent<UILabel>();
                    Child(bg.transform, "BG1").AddComponent<UITexture>();
                    Script(panel, "SceneManager.SceneLoadingManager", "activeRoot", frame, "activeBG", bg);
                    break;
                case "UI":
                    // The main city: its control loads the main city's prefab under UI Root/Camera.
                    Script(UIRoot().parent.gameObject, "SummonerSystemControl");
                    GuideVoice();
                    break;
                case "ArenaScene":
                    // The arena: its screen (UIPVPView) with the five opponents' cards (UIPVPUserItem, Hero1-5, where the guide finds the fifth)
                    // that it finds below it.
                    GameObject arena = Blank(UIRoot(), "ArenaPanel");
                    Transform opponents = arena.transform.Find("FramePanel/MainPanel/Right/PvPUser");
                    for (int i = 1; i <= 5; i++) Script(Blank(opponents, "Hero" + i), "PVPSystem.UIPVPUserItem");
                    GameObject template = Blank(arena.transform, "addHeroItem");
                    template.SetActive(false);
                    Script(arena, "PVPSystem.UIPVPView", "addHeroItem", template);
                    GuideVoice();
                    break;
                case "BattleScene":
                    GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
                    camera.AddComponent<Camera>();
                    camera.AddComponent<tk2dCamera>();
                    Script(camera, "TouchCamera");
                    // The screens' root before the battle's control, whose waiting state may open a stage's bubble plot.
                    Transform ui = UIRoot();
                    Script(EngineLoop.NewBlank("BattleSystem"), "BattleSystemControl");
                    Script(Child(ui, "BattleSystemManager"), "BattleSystemManager");
                    // The battle screen (the prefab BattleUIPanel, its script UIBattleView) with its skill buttons: the lord's four
                    // (Skill0-Skill3, by the skill id's last digit), the four luck skills.
                    GameObject battleView = Blank(ui, "BattleUIPanel");
                    for (int type = 1; type <= 2; type++)
                        for (int slot = 0; slot <= 3; slot++)
                            Script(battleView.transform.Find("FramePanel/Frame/SkillPanel/SkillType" + type + "/Skill" + slot).gameObject, "HeroSkillManager");
                    // The luck spheres' effects (the inspector's array).
                    GameObject[] sphereEffects = new GameObject[4];
                    for (int i = 0; i < 4; i++)
                        sphereEffects[i] = battleView.transform.Find("FramePanel/Frame/SkillPanel/LuckSlider/LuckSphere" + (i + 1) + "/Effect").gameObject;
                    Script(battleView, "BattleSystemMachine.UIBattleView", "sprLuckSphereEffect", sphereEffects);
                    GuideVoice();
                    break;
                case "PlunderScene":
                    Prefab(UIRoot(), "Prefabs/PlunderManager/PlunderManager");
                    GuideVoice();
                    break;
                case "ThroneScene":
                    Prefab(UIRoot(), "Prefabs/ThroneManager/CampaignManager");
                    break;
                case "StrongholdBattleScene":
                    // The strongholds' map and, beside it, the (hidden) window of a stronghold's attackers and defenders.
                    Transform strongholds = UIRoot();
                    Prefab(strongholds, "Prefabs/StrongholdManager/StrongholdManager");
                    Blank(strongholds, "StrongholdAgainstUI").SetActive(false);
                    break;
                case "UICopy":
                    Prefab(UIRoot(), "cyletor/NewPrefabs/Copy/UICopy");
                    break;
                default:
                    Debug.LogError("The player has no scene " + scene);
                    break;
            }
        }

        // Screens whose prefab is named after its panel, not after its script: the script that the prefab carries.
        static readonly System.Collections.Generic.Dictionary<string, string> screens = new System.Collections.Generic.Dictionary<string, string>
        {
            { "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyList", "ArmyListUIScene" },
            { "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyMain", "ArmyMainUIScene" },
            { "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyMemberList", "ArmyMemberListUIScene" },
            { "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyDiscuss", "ArmyDiscussUIScene" },
            { "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyWelfare", "ArmyWelfareUIScene" },
            { "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyGreatGenerals", "ArmyGreatGeneralsUIScene" },
            { "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyStore", "ArmyStoreUIScene" },
            { "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyRanking", "ArmyRankingUIScene" },
            { "cyletor/NewPrefabs/GoldStore/Panel_GoldStore", "StoreUIScene" },
            { "cyletor/NewPrefabs/GoldStore/Panel_DiamondConvert", "DiamondConvertUIScene" },
            { "cyletor/NewPrefabs/Panel_WealthInfo", "WealthInfoUIScene" },
            { "cyletor/NewPrefabs/Panel_QuickPrompt", "QuickPromptUIScene" },
            { "Prefabs/Recharge/RechargePanel", "RechargeSystem.RechargeUIControl" },
            { "Prefabs/RankSystem/RankingSystemPanel", "RankingSystem.UIRankingSystem" },
            { "Prefabs/WorldBossManager/WorldBossPanel", "WorldBossUI" },
            { "Prefabs/WorldBossManager/WorldBossRankPanel", "WorldBossRankUI" },
            { "Prefabs/WorldBossManager/WorldBossRulePanel", "WorldBossRuleUI" },
            { "cyletor/NewPrefabs/CityDefend/Panel_CityDefendMain", "CityDefendMainUIScene" },
            { "cyletor/NewPrefabs/CityDefend/Panel_TowerBuild", "TowerBuildUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_Battle", "BattleUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_StarReward", "StarRewardUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_Win", "WinUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_Lose", "LoseUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_GoodLuckPack", "GoodLuckPackUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_BuyAttPromptBox", "PromptBoxUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_Defense", "DefenseUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_DefenseInfo", "DefenseInfoUIScene" },
            { "cyletor/NewPrefabs/BubblePlot/Panel_BubblePlot", "BubblePlotUIScene" },
            { "cyletor/NewPrefabs/Copy/Panel_BattleCartoon", "BattleCartoonUIScene" },
            { "Prefabs/MailPage/MailPanel", "MailSystem.MailUIControl" },
            { "cyletor/NewPrefabs/NewChat/Panel_NewContent", "ChatContentUIScene" },
            { "cyletor/NewPrefabs/NewChat/Panel_NewChat", "ChatUIScene" },
            { "cyletor/NewPrefabs/Friend/Panel_Friend", "FriendUIScene" },
            { "cyletor/NewPrefabs/Soldier/Panel_BZList", "BZListUIScene" },
            { "cyletor/NewPrefabs/Soldier/Panel_Advance", "AdvanceUIScene" },
            { "cyletor/NewPrefabs/Soldier/Panel_StudyObtain", "StudyObtainUIScene" },
            { "cyletor/NewPrefabs/Travel/Panel_TravelOuter", "TravelOuterUIScene" },
            { "cyletor/NewPrefabs/Travel/Panel_TravelInter", "TravelInterUIScene" },
            { "cyletor/NewPrefabs/Answer/Panel_Answer", "AnswerUIScene" },
            { "cyletor/NewPrefabs/BoxAnswer/Panel_BoxAnswer", "BoxAnswerUIScene" },
            { "cyletor/NewPrefabs/Tavern/Panel_TavernUIScene", "TavernUIScene" },
            { "cyletor/NewPrefabs/Tavern/Panel_EnlistSucceed", "EnlistSucceedUIScene" },
            { "cyletor/NewPrefabs/Panel_PlayerUpgrade", "PlayerUpgrade" },
            { "cyletor/NewPrefabs/DeityAnimal/Panel_DeityAnimal", "DeityAnimalUIScene" },
            { "cyletor/NewPrefabs/RedPacket/Panel_RedPacket", "RedPacketUIScene" },
            { "cyletor/NewPrefabs/PayActivity/Panel_PropConvert", "PropConvertUIScene" },
            { "cyletor/NewPrefabs/Recharge/Panel_FirstRecharge", "FirstRechargeUIScene" },
            { "cyletor/NewPrefabs/Recharge/Panel_OneOffGiftBag", "OneOffGiftBagUIScene" },
            { "cyletor/NewPrefabs/Activity520/Panel_Activity520", "Activity520UIScene" },
            { "cyletor/NewPrefabs/NowGenerals/Panel_NowGenerals", "NowGeneralsUIScene" },
            { "cyletor/NewPrefabs/PayActivity/Panel_PayActivity", "PayActivityUIScene" },
            // (the guides' panel: its script wakes as the copy is made, before the guide puts it below a hidden row of buttons)
            { "Prefabs/ModelGuider/FunctionGuidePanel", "NewerGuider.PlayerOpenModelGuideUI" },
        };

        // The prefabs whose scripts or inspector values the game depends on beyond what a blank gives (by path).
        public static void BuildPrefab(string path, GameObject prefab)
        {
            if (screens.TryGetValue(path, out string screen)) Script(prefab, screen);
            switch (path)
            {
                case "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyList":
                    // The guild list: the guilds in a scroll view, with the search's button and result and the list's frame, the new
                    // guild's name, icon and prices, and the tabs to join a guild or make one (toggles), in the screen's logic.
                    ScrollGrid(prefab, "Logic/ListInfo/ScrollView/Grid_Army", 600f, 100f);
                    Paths(prefab, "Logic/ListInfo/Btn_Check", "Logic/ListInfo/Sprite_23052", "Logic/ListInfo/Panel_SearchSingle/SearchSingle",
                        "Logic/CreateArmyName/Sprite_Input", "Logic/CreateArmyName/Sprite_Icon", "Logic/CreateArmyName/Label_GoldNum",
                        "Logic/CreateArmyName/Label_DiamondNum");
                    foreach (string tab in new[] { "Logic/Toggle_AddArmy", "Logic/Toggle_CreateArmy" })
                        prefab.transform.Find(tab).gameObject.AddComponent<UIToggle>();
                    break;
                case "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyMain":
                    // The guild's hall: the welfare buttons on their board, the member button with its red point.
                    Paths(prefab, "Logic/Top/Sprite_23074/Btn_GoodLuck", "Logic/Top/Sprite_23074/Btn_GodOfWealth", "Logic/Top/Sprite_23074/Btn_Feast",
                        "Logic/Top/Sprite_23074/Btn_Bumper", "Logic/Top/Sprite_23074/Btn_Explore", "Logic/Top/Sprite_23074/Btn_ChallengeBoss",
                        "Logic/Top/Btn_ArmyMember/Sprite_Red", "Logic/Top/Welfare_red");
                    break;
                case "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyMemberList":
                    // The members and the applicants, each in a scroll view whose buffer copies the item prefab (no child of the grid).
                    ScrollGrid(prefab, "Logic/MenberList/Sprite_Drag/Scroll View/Grid", 600f, 100f);
                    ScrollGrid(prefab, "Logic/ApplyList/Sprite_Drag/Scroll View/Grid", 600f, 100f);
                    Script(prefab.transform.Find("Logic/MenberList/Sprite_Drag/Scroll View/Grid").gameObject, "GridBuffer", "prefabGo", Resources.Load("cyletor/NewPrefabs/NewArmyGroup/MenberItem"));
                    Script(prefab.transform.Find("Logic/ApplyList/Sprite_Drag/Scroll View/Grid").gameObject, "GridBuffer", "prefabGo", Resources.Load("cyletor/NewPrefabs/NewArmyGroup/ApproveItem"));
                    break;
                case "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyRanking":
                    // The guilds' ranking in a scroll view.
                    ScrollGrid(prefab, "Logic/ListInfo/Sprite_Drag/Scroll View/Grid_Army", 600f, 100f);
                    break;
                case "cyletor/NewPrefabs/GoldStore/Panel_DiamondConvert":
                    // Buying gold or food with diamonds: the list of today's purchases starts from its first row.
                    Paths(prefab, "Texture_200960/Scroll View/Grid/Item");
                    break;
                case "Prefabs/MainCityUI/BidUI":
                    // The auction: each lot's bid button sends its click to OnClick_BidBtn, the close button to OnClick_CloseBtn.
                    Buttons(prefab, "OnClick_BidBtn", "FramePanel/BidContents/BidContent1/BidBtn", "FramePanel/BidContents/BidContent2/BidBtn");
                    Buttons(prefab, "OnClick_CloseBtn", "FramePanel/Top/CloseBtn");
                    break;
                case "Prefabs/VIPManager/VIPManager":
                    // VIP: its buttons send their clicks to its OnClickButton.
                    Buttons(prefab, "OnClickButton", "FramePanel/FramePanel/GetBtn", "FramePanel/FramePanel/PayBtn", "FramePanel/FramePanel/SelectLeftBtn",
                        "FramePanel/FramePanel/SelectRightBtn", "FramePanel/ReturnBtn");
                    break;
                case "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyStore":
                case "cyletor/NewPrefabs/GoldStore/Panel_GoldStore":
                    // The guild's store and the shop: the frame that buys an item, closed until an item is chosen.
                    Paths(prefab, "StoreBuyFrame/Button_Buy", "StoreBuyFrame/CloseBtn");
                    prefab.transform.Find("StoreBuyFrame").gameObject.SetActive(false);
                    break;
                case "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyDiscuss":
                    // The hall: the guild's log in a scroll view.
                    ScrollGrid(prefab, "Logic/Hall/Sprite_23060/Scroll View/Grid", 600f, 60f);
                    Paths(prefab, "Logic/Hall/Notice/Label_NoticeContext");
                    break;
                case "Prefabs/LogIn/ChangeAreaPanel":
                    // The server choice: its script tells its two buttons apart by their names in the prefab.
                    Script(prefab, "ChangeAreaPageControl", "btnStartGame", Blank(prefab.transform, "StartButton"),
                        "btnSelectArea", Blank(prefab.transform, "SelectArea"));
                    break;
                case "Prefabs/Common/MessageBox":
                    // The message box: its two buttons, cancel and OK, in its frame (where the main guide finds the OK).
                    Fields(prefab.GetComponent(game.GetType("MessageBox")), "btnLeft", prefab.transform.Find("FramePanel/FramePanel1/CancelBtn").gameObject,
                        "btnRight", prefab.transform.Find("FramePanel/FramePanel1/OkBtn").gameObject);
                    break;
                case "Prefabs/MailPage/MailPanel":
                    // The mails: a scroll view whose grid lays the mails (the item prefab) out from the top down.
                    Transform mails = prefab.transform.Find("FramePanel/FramePanel1/Scroll View/Grid");
                    mails.parent.gameObject.AddComponent<UIScrollView>();
                    Script(mails.gameObject, "MailSystem.MailScrollView", "itemParent", mails.gameObject, "itemPrefab", Resources.Load("Prefabs/MailPage/MailItem"),
                        "arrageDirection", "Up_to_Down", "space", 10f);
                    break;
                case "cyletor/NewPrefabs/NewChat/Panel_NewChat":
                    // The chat: its channel tabs (toggles of one group, plain buttons that the screen binds to its channel
                    // switch); the menu over a player's head and the settings are hidden until used.
                    foreach (string tab in new[] { "Btn_Any", "Btn_Army", "Btn_Team", "Btn_System", "Btn_SingleChat" })
                    {
                        GameObject toggle = Child(prefab.transform, tab);
                        toggle.AddComponent<UIToggle>().group = 1;
                        toggle.AddComponent<UIButton>();
                    }
                    prefab.transform.Find("Operation").gameObject.SetActive(false);
                    prefab.transform.Find("Plane_Set").gameObject.SetActive(false);
                    break;
                case "Prefabs/PlunderManager/PlunderManager":
                    // Plunder: the map with the player's city, and the enemy city (a prefab) that each enemy copies, its
                    // plunder button, shield time and red marks hidden until used; the frame's buttons call OnClickButton.
                    GameObject enemy = (GameObject)Resources.Load("Prefabs/PlunderManager/PlunderCity");
                    foreach (string hidden in new[] { "PlunderBtn", "ShieldTime", "PlunderGuardCity0/Masking", "PlunderGuardCity1/Masking", "PlunderGuardCity2/Masking" })
                        enemy.transform.Find(hidden).gameObject.SetActive(false);
                    Fields(prefab.GetComponent(game.GetType("PlunderManager")), "MapScrollView", prefab.transform.Find("FramePanel/MapScrollView").gameObject, "PlunderCity", enemy);
                    Buttons(prefab, "OnClickButton", "FramePanel/ReturnBtn", "FramePanel/RefreshBtn", "FramePanel/LocationBtn",
                        "FramePanel/MapScrollView/MyCity/MyGuardCity1", "FramePanel/MapScrollView/MyCity/MyGuardCity1/AwardIcon");
                    // The garrison button beside a guard city, hidden until one is tapped.
                    Buttons(prefab, "OnClickButton", "FramePanel/MapScrollView/MyCity/GarrisonBtn");
                    prefab.transform.Find("FramePanel/MapScrollView/MyCity/GarrisonBtn").gameObject.SetActive(false);
                    break;
                case "Prefabs/PlunderManager/BattlefieldReportManager":
                    // The war reports: the report (a prefab) that each report copies, a stronghold's report likewise; the tabs
                    // and the return button call OnClickButton.
                    Fields(prefab.GetComponent(game.GetType("BattlefieldReportManager")), "BattlefieldReportItem", Resources.Load("Prefabs/PlunderManager/BattlefieldReportItem"),
                        "StrongholdBattlefieldReportItem", Resources.Load("Prefabs/StrongholdManager/StrongholdBattlefieldReportItem"));
                    Buttons(prefab, "OnClickButton", "FramePanel/RightTab/DefendBtn", "FramePanel/RightTab/AttackBtn", "FramePanel/RightTab/StrongholdBtn", "FramePanel/ReturnBtn");
                    break;
                case "Prefabs/StrongholdManager/StrongholdManager":
                    // The strongholds' map: one stronghold a row of the stronghold table; its reward chest, the return button and
                    // the war reports' button call OnClickButton.
                    Transform points = prefab.transform.Find("FramePanel/Strongholds");
                    for (int i = 0; i < 2; i++) Blank(points, "Stronghold").transform.Find("RewardBtn").gameObject.AddComponent<BoxCollider>();
                    Buttons(prefab, "OnClickButton", "FramePanel/Down/ReturnBtn", "FramePanel/Strongholds/Stronghold/RewardBtn", "FramePanel/Down/BattlefieldReportBtn");
                    break;
                case "Prefabs/RankSystem/RankingSystemPanel":
                    // The rankings: a scroll view whose loop lays the ranking items out from the top down.
                    Transform loop = prefab.transform.Find("FramePanel/Content/SV/Scroll View/LoopCache");
                    loop.parent.gameObject.AddComponent<UIScrollView>();
                    Script(loop.gameObject, "RankingSystem.UIRankingScrollView", "itemParent", loop.gameObject, "arrageDirection", "Up_to_Down");
                    break;
                case "cyletor/NewPrefabs/NewChat/NewChatItem":
                    // A chat message: its text part (the voice length in its voice button) and the sender's head.
                    Transform said = Blank(prefab.transform, "Normal").transform;
                    Script(prefab, "ChatItem", "Label_VoiceTime", Blank(Blank(said, "Btn_Voice").transform, "Label_VoiceTime"),
                        "Label_SystemMsg", Blank(said, "Label_SystemMeg"), "Label_Context", Blank(said, "Label_Context"),
                        "Sprite_ContentView", Blank(said, "Sprite_ContentView"), "Sprite_Loading", Blank(said, "Sprite_Loading"),
                        "RedFlag", Blank(said, "Sprite_RedFlag"), "player_Icon", Blank(prefab.transform, "Btn_PlayerHeadIcon"));
                    break;
                case "cyletor/NewPrefabs/NewChat/Panel_NewContent":
                    // The main city's chat: the message (hidden) that each message copies: its text part, the voice length in
                    // a voice button.
                    GameObject line = Blank(prefab.transform, "ChatItem");
                    Transform text = Blank(line.transform, "Normal").transform;
                    foreach (string part in new[] { "Sprite_Chennel", "Label_Name", "Label_VIP", "Label_Time" }) Blank(text, part);
                    Script(line, "MainCityChatItem", "Label_VoiceTime", Blank(Blank(text, "Voice").transform, "Label_VoiceTime"),
                        "Label_Context", Blank(text, "Label_Context"), "Label_SystemMsg", Blank(text, "Label_SystemMsg"),
                        "Sprite_Loading", Blank(text, "Sprite_Loading"), "RedFlag", Blank(text, "Sprite_RedFlag"));
                    line.SetActive(false);
                    Fields(prefab.GetComponent(game.GetType("ChatContentUIScene")), "chatItemGo", line);
                    break;
                case "cyletor/NewPrefabs/Friend/Panel_Friend":
                    // The friends: the friend, request and found-player items (hidden) that each entry copies, and the menu
                    // over a friend's head and the prompt's box with its label, hidden until used.
                    foreach (string item in new[] { "FriendItem", "ApplyItem", "SearchItem", "Operation" }) Blank(prefab.transform, item).SetActive(false);
                    prefab.transform.Find("Sprite_Propmt/Label_Propmt").parent.gameObject.SetActive(false);
                    break;
                case "Prefabs/ThroneManager/SendBroadcastUI":
                    // The emperor's broadcast: the text typed shows in the input's label; the buttons call OnClickButton.
                    prefab.transform.Find("ContentTextInput").gameObject.AddComponent<UIInput>().label =
                        prefab.transform.Find("ContentTextInput/ContentText").GetComponent<UILabel>();
                    Buttons(prefab, "OnClickButton", "SendBroadcastBtn", "CloseBtn");
                    break;
                case "cyletor/NewPrefabs/Obtain":
                    // The rewards shown: a grid whose first item (its first label the count) is copied for each further reward.
                    Blank(Blank(prefab.transform.Find("Reward"), "RewardItem").transform, "Label_Num").AddComponent<UILabel>();
                    break;
                case "Prefabs/MailPage/MailShowPage":
                    // A mail: the attachment (hidden) that each of its attachments copies.
                    GameObject attachment = Blank(prefab.transform, "AttItem");
                    attachment.SetActive(false);
                    Fields(prefab.GetComponent(game.GetType("MailSystem.MailShowPage")), "attItem", attachment);
                    break;
                case "Prefabs/MissionManager/MissionManager":
                    // The quests: the main and the daily list in the frame, the item (a prefab) that each quest copies, its
                    // fetch and go buttons hidden until a quest shows one; the tabs, the fetch-all and return buttons, the daily
                    // chests and the reward's close button send their clicks to OnClickButton.
                    GameObject quest = (GameObject)Resources.Load("Prefabs/MissionManager/MissionItem");
                    quest.transform.Find("GetBtn").gameObject.SetActive(false);
                    quest.transform.Find("GoToBtn").gameObject.SetActive(false);
                    Transform frame = prefab.transform.Find("FramePanel/FramePanel");
                    Fields(prefab.GetComponent(game.GetType("MissionManager")), "MainMission", frame.Find("MainMission").gameObject,
                        "RoutineMission", frame.Find("RoutineMission").gameObject, "MissionItem", quest);
                    frame.Find("Reward").gameObject.SetActive(false);
                    Buttons(prefab, "OnClickButton", "FramePanel/FramePanel/RightTab/MainMissionBtn", "FramePanel/FramePanel/RightTab/RoutineMissionBtn",
                        "FramePanel/FramePanel/RightTab/AchievementMissionBtn", "FramePanel/FramePanel/AllReceiveBtn", "FramePanel/FramePanel/ReturnBtn",
                        "FramePanel/FramePanel/Reward/CloseBtn", "FramePanel/FramePanel/RoutineMission/Chests0", "FramePanel/FramePanel/RoutineMission/Chests1",
                        "FramePanel/FramePanel/RoutineMission/Chests2", "FramePanel/FramePanel/RoutineMission/Chests3", "FramePanel/FramePanel/RoutineMission/Chests4");
                    break;
                case "cyletor/NewPrefabs/RedPacket/Panel_RedPacket":
                    // The red packet: unopened, its prizes shown once opened.
                    prefab.transform.Find("Obtain").gameObject.SetActive(false);
                    break;
                case "cyletor/NewPrefabs/PayActivity/Panel_PropConvert":
                    // The prop exchange: the item each exchange copies (three costs, two gains), the tip closed.
                    GameObject exchange = prefab.transform.Find("DragCollider/Item").gameObject;
                    for (int i = 0; i < 3; i++) Blank(exchange.transform.Find("Consume"), "Prop" + i).AddComponent<UILabel>();
                    for (int i = 0; i < 2; i++) Blank(exchange.transform.Find("Convert"), "Prop" + i).AddComponent<UILabel>();
                    Script(exchange, "PropConvertItem");
                    prefab.transform.Find("Panel_Tips").gameObject.SetActive(false);
                    break;
                case "cyletor/NewPrefabs/Recharge/Panel_FirstRecharge":
                    // The first recharge: the rewards' grid with the first reward (its icon and count) that the others copy;
                    // the button's label; the frame's art.
                    Blank(prefab.transform.Find("Grid_Prop"), "Prop").AddComponent<UISprite>();
                    Blank(prefab.transform.Find("Btn_SumValueMoney"), "Label").AddComponent<UILabel>();
                    prefab.transform.Find("FramePanel/Top/Sprite").GetComponent<UISprite>().atlas = Resources.Load<UIAtlas>("AtlasPrefabs/RechargeAtlas");
                    break;
                case "cyletor/NewPrefabs/Recharge/Panel_OneOffGiftBag":
                    // The one-off gift bag: a head for each general offered and their two figures (hidden until filled); the
                    // button's label; the frame's art.
                    for (int i = 0; i < 2; i++) Blank(prefab.transform.Find("FramePanel/Content/Sprite_Head"), "Head" + i).SetActive(false);
                    prefab.transform.Find("Sprite_Title2").gameObject.SetActive(false);
                    prefab.transform.Find("Sprite_Title3").gameObject.SetActive(false);
                    Blank(prefab.transform.Find("btnEnlist"), "Label").AddComponent<UILabel>();
                    prefab.transform.Find("FramePanel/Top/Sprite").GetComponent<UISprite>().atlas = Resources.Load<UIAtlas>("AtlasPrefabs/RechargeAtlas");
                    break;
                case "cyletor/NewPrefabs/Activity520/Panel_Activity520":
                    // The 520 activity: the list's first conversion (a toggle) that the others copy.
                    Blank(prefab.transform.Find("Scroll View/Grid"), "Item");
                    break;
                case "cyletor/NewPrefabs/NowGenerals/Panel_NowGenerals":
                    // The generals of the moment: the ranking's and the rewards' rows (hidden until filled), the box that each
                    // score box copies, the ranking and reward lists (closed) with the row each entry copies.
                    Transform main = prefab.transform.Find("Main");
                    for (int i = 0; i < 3; i++)
                    {
                        Blank(main.Find("Ranking"), "Item" + i).SetActive(false);
                        Blank(main.Find("RewardSort"), "Item" + i).AddComponent<UILabel>().gameObject.SetActive(false);
                    }
                    main.Find("Box").gameObject.SetActive(false);
                    foreach (string list in new[] { "ScoreSortName", "ScoreRewardSort" })
                    {
                        prefab.transform.Find(list + "/Frame/DragCollider/Item").gameObject.SetActive(false);
                        prefab.transform.Find(list).gameObject.SetActive(false);
                    }
                    break;
                case "Prefabs/CarnivalManager/CarnivalManager":
                    // The carnival: a day's tab on the left for each of five days (its frame and lock), the day's page on the
                    // right with its two tabs (buttons), the achievement items (prefabs) that the pages copy and the reward icon
                    // that they copy; the tabs and buttons send their clicks to OnClickButton.
                    prefab.tag = "CarnivalManager";
                    Transform carnival = prefab.transform.Find("FramePanel/FramePanel/Content");
                    string[][] pageTabs = { new[] { "RankGrowthBtn", "UnifyWholeCountryBtn" }, new[] { "BlowUpgradeBtn", "BlowUpStarBtn" },
                        new[] { "RefiningEquipmentBtn", "RisingStarBtn" }, new[] { "ArenaPointsBtn", "ArenaRankingBtn" }, new[] { "CopyPlotBtn", "EarthlyParadiseBtn" } };
                    GameObject[] pages = new GameObject[5];
                    System.Collections.Generic.List<string> clicks = new System.Collections.Generic.List<string> { "FramePanel/ReturnBtn", "FramePanel/FramePanel/Content/TopBase/CarnivalGetBtn" };
                    for (int day = 1; day <= 5; day++)
                    {
                        Blank(carnival.Find("LeftTab"), "Day" + day + "Btn").transform.Find("Border").gameObject.SetActive(day == 1);
                        pages[day - 1] = carnival.Find("Right_Day" + day).gameObject;
                        pages[day - 1].SetActive(false);
                        clicks.Add("FramePanel/FramePanel/Content/LeftTab/Day" + day + "Btn");
                        foreach (string tab in pageTabs[day - 1])
                        {
                            pages[day - 1].transform.Find(tab).gameObject.AddComponent<UIButton>();
                            clicks.Add("FramePanel/FramePanel/Content/Right_Day" + day + "/" + tab);
                        }
                    }
                    GameObject[] achievements = Array.ConvertAll(new[] { 0, 1, 2 }, i => (GameObject)Resources.Load("Prefabs/CarnivalManager/FreeActivitysItem" + i));
                    foreach (GameObject achievement in achievements) achievement.transform.Find("Geted").gameObject.SetActive(false);
                    Fields(prefab.GetComponent(game.GetType("CarnivalManager")), "FreeActivitys", pages, "FreeActivitysItem", achievements,
                        "FreeActivityRewardItme", Resources.Load("Prefabs/CarnivalManager/FreeActivityRewardItme"));
                    Buttons(prefab, "OnClickButton", clicks.ToArray());
                    break;
                case "Prefabs/FreeActivityManager/FreeActivityManager":
                    // The free activities: a tab on the left for each (its frame; the login gift's on), its page on the right
                    // (the growth and collection pages with their tabs, buttons), the items (prefabs) that the pages copy and
                    // the reward icon they copy, the wishing tree's part; the tabs and buttons send clicks to OnClickButton.
                    prefab.tag = "FreeActivityManager";
                    Transform free = prefab.transform.Find("FramePanel/FramePanel");
                    string[] freeTabs = { "LoginGift", "DailyGift", "RapidGrowth", "CollectSoldiersWill" };
                    string[][] freePageTabs = { new string[0], new string[0], new[] { "GradeGiftBagBtn", "CoypTributeBtn", "PowerGrowBtn" }, new[] { "CollectHeroBtn", "CollectArmBtn" } };
                    GameObject[] freePages = new GameObject[4];
                    System.Collections.Generic.List<string> freeClicks = new System.Collections.Generic.List<string> { "FramePanel/ReturnBtn" };
                    for (int i = 0; i < 4; i++)
                    {
                        free.Find("LeftTab/" + freeTabs[i] + "Btn/Border").gameObject.SetActive(i == 0);
                        freeClicks.Add("FramePanel/FramePanel/LeftTab/" + freeTabs[i] + "Btn");
                        freePages[i] = free.Find("Right_" + freeTabs[i]).gameObject;
                        freePages[i].SetActive(false);
                        foreach (string tab in freePageTabs[i])
                        {
                            freePages[i].transform.Find(tab).gameObject.AddComponent<UIButton>();
                            freeClicks.Add("FramePanel/FramePanel/Right_" + freeTabs[i] + "/" + tab);
                        }
                    }
                    free.Find("LeftTab/WishingTreeBtn").gameObject.AddComponent<UIButton>();
                    // The wishing tree's page, closed until its tab is chosen: the first of the goods to wish for (a button
                    // that the others copy) and the icon of a chosen one (hidden, copied for each).
                    Transform tree = free.Find("Right_WishingTree");
                    tree.Find("Grid_Any/Goods").gameObject.AddComponent<UIButton>();
                    tree.Find("PropIcon").gameObject.SetActive(false);
                    tree.gameObject.SetActive(false);
                    GameObject[] freeItems = Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => (GameObject)Resources.Load("Prefabs/FreeActivityManager/FreeActivitysItem" + i));
                    foreach (GameObject item in freeItems) item.transform.Find("Geted").gameObject.SetActive(false);
                    Fields(prefab.GetComponent(game.GetType("FreeActivityManager")), "FreeActivitys", freePages, "FreeActivitysItem", freeItems,
                        "FreeActivityRewardItme", Resources.Load("Prefabs/FreeActivityManager/FreeActivityRewardItme"));
                    Script(prefab, "TreeFreeActivityContains");
                    Buttons(prefab, "OnClickButton", freeClicks.ToArray());
                    break;
                case "cyletor/NewPrefabs/PayActivity/Panel_PayActivity":
                    // The pay activities: a tab (toggle) for each activity, the gift bags first, and the gift bags' page (its
                    // first gift bag, with its first prop, that the others copy); the tip closed.
                    foreach (string activity in new[] { "Lot", "VIP_GiftBag", "GrowFund", "SumRecharge", "SingleRecharge", "EveryRecharge", "DotGoldHand",
                        "WeeklyCard", "SumConsum", "EveryConsum", "EveryWeekly", "ExtendPeople", "Lottery" })
                        Blank(prefab.transform.Find("Scroll View/Buttons"), "Btn_" + activity).AddComponent<UIToggle>().group = 1;
                    prefab.transform.Find("Panel_Tips").gameObject.SetActive(false);
                    foreach (string art in new[] { "Sprite_201020", "Sprite_200711", "Scroll View/Buttons/Btn_EveryRecharge" })
                        prefab.transform.Find(art).GetComponent<UISprite>().atlas = Resources.Load<UIAtlas>("AtlasPrefabs/PayActivityAtlas");
                    GameObject giftBag = Blank(prefab.transform.Find("Lot/Scroll View/Grid"), "Item");
                    Blank(giftBag.transform.Find("Props"), "Prop").AddComponent<UILabel>();
                    Script(giftBag, "LotItem");
                    break;
                case "Prefabs/MainCityUI/CashGiftBagUI":
                    // The gift code: its input shows the code typed in its text label (a hint until then).
                    UILabel code = prefab.transform.Find("CDkeyInput/InputText").GetComponent<UILabel>();
                    code.text = "在此處輸入兌換碼";
                    prefab.transform.Find("CDkeyInput").GetComponent<UIInput>().label = code;
                    break;
                case "Prefabs/SignInManager/SignInManager":
                    // The sign-in: the month's list and the item (a prefab) each day copies, its signed mark hidden; the total
                    // sign-in reward (goods or a general) with its fetch button; the reward windows closed. The buttons send
                    // their clicks to OnClickButton.
                    GameObject signDay = (GameObject)Resources.Load("Prefabs/SignInManager/GoodsItem");
                    signDay.transform.Find("IsGet").gameObject.SetActive(false);
                    Transform sign = prefab.transform.Find("FramePanel/FramePanel");
                    Fields(prefab.GetComponent(game.GetType("SignInManager")), "ScrollView", sign.Find("Goods/ScrollView").gameObject, "GoodsItem", signDay,
                        "ItemReward", sign.Find("AddupReward/ItemReward").gameObject, "HeroReward", sign.Find("AddupReward/HeroReward").gameObject);
                    sign.Find("Reward").gameObject.SetActive(false);
                    sign.Find("RewardHero").gameObject.SetActive(false);
                    Buttons(prefab, "OnClickButton", "FramePanel/ReturnBtn", "FramePanel/FramePanel/AddupReward/GetRewardBtn",
                        "FramePanel/FramePanel/Reward/CloseBtn", "FramePanel/FramePanel/RewardHero/CloseBtn");
                    break;
                case "Prefabs/MainCityUI/BackpackManager":
                    // The backpack: the goods' list and the item (a prefab) each good copies, the use and sell windows (closed);
                    // the goods' info slides in between two places. The tabs and the buttons send their clicks to OnClickButton.
                    Transform bag = prefab.transform.Find("FramePanel/FramePanel");
                    Fields(prefab.GetComponent(game.GetType("BackpackManager")), "ScrollView", bag.Find("ScrollView").gameObject,
                        "GoodsItem", Resources.Load("Prefabs/MainCityUI/GoodsItem"), "GoodsUse", bag.Find("GoodsUse").gameObject, "GoodsSell", bag.Find("GoodsSell").gameObject);
                    TweenTransform info = bag.Find("HeroGoodsInfo").gameObject.AddComponent<TweenTransform>();
                    info.from = bag.Find("TransformA");
                    info.to = bag.Find("TransformB");
                    info.duration = 0.2f;
                    info.enabled = false;
                    bag.Find("GoodsUse").gameObject.SetActive(false);
                    bag.Find("GoodsSell").gameObject.SetActive(false);
                    Buttons(prefab, "OnClickButton", "FramePanel/ReturnBtn", "FramePanel/FramePanel/RightTab/AllGoodsBtn", "FramePanel/FramePanel/RightTab/GeneralSoulBtn",
                        "FramePanel/FramePanel/RightTab/MaterialBtn", "FramePanel/FramePanel/RightTab/MedicineBtn", "FramePanel/FramePanel/RightTab/OtherBtn",
                        "FramePanel/FramePanel/HeroGoodsInfo/UseBtn", "FramePanel/FramePanel/HeroGoodsInfo/SellBtn", "FramePanel/FramePanel/GoodsUse/OkUseBtn",
                        "FramePanel/FramePanel/GoodsUse/CloseBtn", "FramePanel/FramePanel/GoodsUse/Content/ReduceNum", "FramePanel/FramePanel/GoodsUse/Content/PlusNumBtn",
                        "FramePanel/FramePanel/GoodsUse/Content/MaximumBtn", "FramePanel/FramePanel/GoodsSell/OkSellBtn", "FramePanel/FramePanel/GoodsSell/CloseBtn",
                        "FramePanel/FramePanel/GoodsSell/Content/ReduceNum", "FramePanel/FramePanel/GoodsSell/Content/PlusNumBtn", "FramePanel/FramePanel/GoodsSell/Content/MaximumBtn");
                    break;
                case "cyletor/NewPrefabs/Soldier/Panel_BZList":
                    // The barracks' soldiers in their scroll view: the list's first soldier (its script, its rank's five stars), copied
                    // for the others; the study button in its row.
                    GameObject soldier = Blank(prefab.transform.Find("Scroll View/Grid"), "SoldierItem");
                    Paths(prefab, "Buttons_Study/Button_SingleStudy");
                    for (int star = 0; star < 5; star++) Blank(soldier.transform.Find("Sprite_Type"), "Star" + star).AddComponent<UISprite>();
                    Script(soldier, "SoldierItem", "Label_state", soldier.transform.Find("Label_State").gameObject, "Label_StateFinish", soldier.transform.Find("Label_StateFinish").gameObject,
                        "bar_Skilled", soldier.transform.Find("Bar_Skilled").gameObject, "bar_Chip", soldier.transform.Find("Bar_SkilledNoObtain").gameObject,
                        "bzIcon", soldier.transform.Find("Sprite_BZIcon").gameObject, "message", soldier.transform.Find("Label_Message").gameObject,
                        "label_NowStage", soldier.transform.Find("Label_NowStage").gameObject, "Label_MaxStage", soldier.transform.Find("Label_MaxStage").gameObject,
                        "label_Cur", soldier.transform.Find("Bar_Skilled/Label_Cur").gameObject, "Label_NoObtain", soldier.transform.Find("Bar_SkilledNoObtain/Label_NoObtain").gameObject,
                        "soldierTypeIcon", soldier.transform.Find("Sprite_Type").gameObject, "flagIcon", soldier.transform.Find("flagIcon").gameObject);
                    break;
                case "Prefabs/TherionSkillManager/TherionSkillManager":
                    // The deity animal's four skills in their list (the guide finds the first by its name), each with its index and its
                    // rising star and icon buttons, which call OnClickButton as the return button does.
                    Transform therions = prefab.transform.Find("FramePanel/TherionSkills/TherionList");
                    for (int i = 0; i < 4; i++)
                    {
                        GameObject therion = Blank(therions, "TherionItme");
                        therion.transform.Find("Index").gameObject.AddComponent<UILabel>().text = i.ToString();
                        foreach (string button in new[] { "RisingStarBtn", "SkillIcon" })
                        {
                            UIButtonMessage message = therion.transform.Find(button).gameObject.AddComponent<UIButtonMessage>();
                            message.target = prefab;
                            message.functionName = "OnClickButton";
                        }
                    }
                    Buttons(prefab, "OnClickButton", "FramePanel/Top/ReturnBtn");
                    Fields(prefab.GetComponent(game.GetType("TherionSkillManager")), "TherionList", therions.gameObject);
                    break;
                case "cyletor/NewPrefabs/CityDefend/Panel_TowerBuild":
                    // The towers to build, in their scroll view.
                    Paths(prefab, "Scroll View/Grid_Tower");
                    break;
                case "cyletor/NewPrefabs/Soldier/Panel_Advance":
                    // A soldier's advance: the confirm button on its info.
                    Paths(prefab, "Panel_AdvanceInfo/Button_Confirm");
                    break;
                case "cyletor/NewPrefabs/Soldier/Panel_StudyObtain":
                    // A study's chips: the grid's first chip (the others are copies of the chip prefab), the two extra chips
                    // of a tenfold study, the buttons below the price.
                    Blank(prefab.transform.Find("Props/Grid_PropIcon"), "PropIcon_Chip");
                    for (int extra = 0; extra < 2; extra++) Blank(prefab.transform.Find("Props/ExtraObtainProp"), "PropIcon_Chip");
                    Paths(prefab, "Buttons/Button_ContinueStudy/Label_Diamond", "Buttons/Button_Confirm");
                    break;
                case "cyletor/NewPrefabs/Travel/Panel_TravelOuter":
                    // Travel: the list's first event (its script and its reward icon), which the screen copies for the others,
                    // its lock and finished marks hidden; the rules closed.
                    GameObject travelEvent = Blank(prefab.transform.Find("Scroll View/Grid"), "EventItem");
                    travelEvent.AddComponent<UISprite>();
                    Script(travelEvent, "UISceneWidget");
                    Script(travelEvent, "EventItem");
                    Blank(travelEvent.transform.Find("Grid_CanObtain"), "Icon").AddComponent<UISprite>();
                    foreach (string hidden in new[] { "Texture_UnOpen", "Label_SuprTaskTime3" }) travelEvent.transform.Find(hidden).gameObject.SetActive(false);
                    prefab.transform.Find("Rule").gameObject.SetActive(false);
                    Fields(prefab.GetComponent(game.GetType("TravelOuterUIScene")), "eventItem", travelEvent,
                        "label_toDaySurpNum", prefab.transform.Find("TravelBasicInfo/Label_SurpNum").gameObject);
                    break;
                case "cyletor/NewPrefabs/Travel/Panel_TravelInter":
                    // A travel event's dispatch: the reward icon that the screen copies, four places for generals (buttons) with the
                    // one-key and start buttons beside them, the rules closed.
                    Blank(prefab.transform.Find("Grid_ObtainReward"), "Reward").AddComponent<UISprite>();
                    Paths(prefab, "DisPatchGenerals/Btn_OneKey", "DisPatchGenerals/Btn_Start");
                    for (int place = 1; place <= 4; place++)
                    {
                        GameObject general = Blank(prefab.transform.Find("DisPatchGenerals/GeneralSelects"), "General" + place);
                        general.AddComponent<UIButton>();
                        general.transform.Find("Sprite_GeneralHead").gameObject.SetActive(false);
                    }
                    prefab.transform.Find("Rule").gameObject.SetActive(false);
                    break;
                case "Prefabs/CopyTeam/CopyTeamManager":
                    // The team copy: the rooms' list open, the other windows of the frame closed; the items (prefabs) that the
                    // rooms, copies, heroes and friends copy; the room's name and password inputs; the buttons call OnClickButton.
                    Transform team = prefab.transform.Find("FramePanel");
                    string[] windows = { "RoomUI", "FreedomMatchingUI", "MatchingWaitUI", "FormationChooseUI", "SetRoomInfo", "InviterFriend", "ExchangeRequest" };
                    foreach (string window in windows)
                    {
                        Fields(prefab.GetComponent(game.GetType("CopyTeamManager")), window, team.Find(window).gameObject);
                        team.Find(window).gameObject.SetActive(window == "RoomUI");
                    }
                    foreach (string item in new[] { "CopyRoomItem", "CopyTeamItme", "BattleHeroItem", "InviterFriendItem", "Army" })
                        Fields(prefab.GetComponent(game.GetType("CopyTeamManager")), item, Resources.Load("Prefabs/CopyTeam/" + item));
                    team.Find("RoomUI/InputRoomPassWard").gameObject.SetActive(false);
                    foreach (string input in new[] { "RoomName", "RoomPass" })
                        team.Find("SetRoomInfo/" + input + "Input").gameObject.AddComponent<UIInput>().label = team.Find("SetRoomInfo/" + input + "Input/" + input).GetComponent<UILabel>();
                    Buttons(prefab, "OnClickButton", "FramePanel/RoomUI/Top/ReturnBtn", "FramePanel/RoomUI/CreateRoomBtn", "FramePanel/RoomUI/FreedomMatchingBtn",
                        "FramePanel/RoomUI/RefreshBtn", "FramePanel/FreedomMatchingUI/BacktrackBtn", "FramePanel/MatchingWaitUI/CancelMatchBtn",
                        "FramePanel/SetRoomInfo/OkRoomNameBtn", "FramePanel/SetRoomInfo/CloseBtn", "FramePanel/FormationChooseUI/ReturnRoomUIBtn",
                        "FramePanel/FormationChooseUI/PrepareBtn", "FramePanel/FormationChooseUI/CrewsBtnGroups/InviteFriendsBtn", "FramePanel/InviterFriend/CloseBtn");
                    break;
                case "cyletor/NewPrefabs/Answer/Panel_Answer":
                case "cyletor/NewPrefabs/BoxAnswer/Panel_BoxAnswer":
                    // The quizzes: three answers (buttons); the quiz's two rewards and their conditions; the box quiz's reward
                    // icon (copied for each reward) and their grid.
                    for (int answer = 0; answer < 3; answer++)
                    {
                        GameObject button = Blank(prefab.transform.Find("Logic/SelectResultBtns"), "Answer" + (char)('A' + answer));
                        Script(button, "UISceneWidget");
                        button.AddComponent<BoxCollider>();
                    }
                    for (int reward = 0; reward < 4 && path.EndsWith("Panel_Answer"); reward++)
                    {
                        GameObject prop = Blank(prefab.transform.Find("Logic/RewardProps"), (reward < 2 ? "Prop" : "Condition") + reward % 2);
                        if (reward < 2) Script(prop, "UISceneWidget").gameObject.AddComponent<UISprite>();
                        else prop.AddComponent<UILabel>();
                    }
                    if (path.EndsWith("Panel_BoxAnswer"))
                    {
                        Script(Blank(prefab.transform.Find("Logic"), "Prop"), "UISceneWidget").gameObject.AddComponent<UISprite>();
                        prefab.transform.Find("Logic/Scroll View/RewardProps").gameObject.AddComponent<UIGrid>();
                    }
                    break;
                case "Prefabs/MainCityUI/AllServiceAwardUI":
                    // The emperor's awards: each award's button reads which award it is (1 to 3) from a label beside it.
                    for (int award = 1; award <= 3; award++) prefab.transform.Find("Content/AwardItem" + award + "/Id").GetComponent<UILabel>().text = award.ToString();
                    break;
                case "Prefabs/ThroneManager/TitlePrivilegeUI":
                    // The titles' privileges: a page a title, turned by two buttons.
                    Buttons(prefab, "OnClickButton", "SelectLeftBtn", "SelectRightBtn");
                    break;
                case "Prefabs/ThroneManager/CampaignManager":
                    // The throne's campaign: the march's queue (its tween's end calls QueueListTweenFinishing with the queue)
                    // with its arrows and rule hidden, the transition's tween (its end calls TweenTransitionLoadingFinishing),
                    // the ranking's own line and the fighting result closed; the buttons call OnClickButton.
                    Component campaign = prefab.GetComponent(game.GetType("CampaignManager"));
                    GameObject queue = prefab.transform.Find("FramePanel/QueueList").gameObject;
                    TweenPosition march = queue.AddComponent<TweenPosition>();
                    march.from = Vector3.zero;
                    march.to = new Vector3(300f, 200f, 0f);
                    march.enabled = false;
                    march.onFinished.Add(new EventDelegate((MonoBehaviour)campaign, "QueueListTweenFinishing", new EventDelegate.Parameter(queue)));
                    foreach (string hidden in new[] { "FramePanel/QueueList/Gongcheng_jianEffect", "FramePanel/QueueList/RuleText",
                        "FramePanel/RankingList/MyRankingItem", "FramePanel/FightingBalanceUI" })
                        prefab.transform.Find(hidden).gameObject.SetActive(false);
                    TweenAlpha transition = prefab.transform.Find("FramePanel/TransitionLoading").gameObject.AddComponent<TweenAlpha>();
                    transition.onFinished.Add(new EventDelegate((MonoBehaviour)campaign, "TweenTransitionLoadingFinishing"));
                    Buttons(prefab, "OnClickButton", "FramePanel/ShowRankingBtn", "FramePanel/RankingList/RankingListClose", "FramePanel/PrivilegesBtn",
                        "FramePanel/PlunderCity/AttackBtn", "FramePanel/FightingBalanceUI/CloseBtn", "FramePanel/ReturnBtn");
                    break;
                case "Prefabs/ThroneManager/FormationManager":
                    // The campaign's formation: its buttons call OnClickButton.
                    Buttons(prefab, "OnClickButton", "FramePanel/CampaignBtn", "FramePanel/ReturnBtn");
                    break;
                case "Prefabs/TurnBackManager/TurnBackManager":
                    // The turn back: the heroes who may turn back, or a prompt when none may; the return button.
                    Buttons(prefab, "OnClickButton", "FramePanel/ReturnBtn");
                    break;
                case "Prefabs/TurnBackManager/TurnBackInfoUI":
                    // A hero's turn back: before and after, the three materials (their descriptions hidden until tapped).
                    Buttons(prefab, "OnClickButton", "FramePanel/TurnBackBtn", "FramePanel/CloseBtn");
                    for (int material = 1; material <= 3; material++)
                    {
                        prefab.transform.Find("FramePanel/Content/Material" + material + "/ProomptText").gameObject.SetActive(false);
                        Buttons(prefab, "OnClickButton", "FramePanel/Content/Material" + material);
                    }
                    break;
                case "Prefabs/MainCityUI/OptionsUI":
                    // The player's options: the nickname and head windows are closed; the buttons call OnClickButton; the
                    // nickname's input shows in its label.
                    foreach (string window in new[] { "ChangeNickname", "ChangeHeadIcon" })
                    {
                        GameObject closed = Blank(prefab.transform, window);
                        Fields(prefab.GetComponent(game.GetType("OptionsUI")), window, closed);
                        closed.SetActive(false);
                    }
                    prefab.transform.Find("ChangeNickname/NewNameInput").gameObject.AddComponent<UIInput>().label =
                        prefab.transform.Find("ChangeNickname/NewNameInput/NewName").GetComponent<UILabel>();
                    Buttons(prefab, "OnClickButton", "OptionsInfo/Top/ChangeNameBtn", "OptionsInfo/Top/ChangeIconBtn", "OptionsInfo/Down/BackGroundMusicBtn",
                        "OptionsInfo/Down/BackGroundSoundBtn", "ChangeNickname/OkNicknameBtn", "ChangeNickname/CloseBtn", "ChangeHeadIcon/OkHeadBtn", "ChangeHeadIcon/CloseBtn",
                        "OptionsInfo/Down/ResourceNoticeBtn", "OptionsInfo/Down/ActivityNoticeBtn", "OptionsInfo/Down/DefenseNoticeBtn", "OptionsInfo/Down/VoiceChatNoticeBtn",
                        "OptionsInfo/Down/SwitchAccountBtn");
                    // The notices' ticks, shown (the loading sets the notices on).
                    foreach (string notice in new[] { "ResourceNoticeBtn", "ActivityNoticeBtn", "DefenseNoticeBtn", "VoiceChatNoticeBtn" })
                        Blank(prefab.transform.Find("OptionsInfo/Down/" + notice), "Gou");
                    // The heads to choose from (the generals' portraits), each a button.
                    foreach (string head in new[] { "110001", "110002", "110003" })
                    {
                        GameObject icon = Blank(prefab.transform.Find("ChangeHeadIcon/Heads"), "HeadIcon");
                        icon.AddComponent<UISprite>().spriteName = head;
                        UIButtonMessage tap = icon.AddComponent<UIButtonMessage>();
                        tap.target = prefab;
                        tap.functionName = "OnClickButton";
                    }
                    break;
                case "Prefabs/MainCityUI/RandomNameUI":
                    // The new character's naming: the name typed (or drawn) shows in the input's label.
                    prefab.transform.Find("NewNameInput").gameObject.AddComponent<UIInput>().label =
                        prefab.transform.Find("NewNameInput/NewName").GetComponent<UILabel>();
                    break;
                case "cyletor/NewPrefabs/Tavern/Panel_TavernUIScene":
                    // The three heroes for hire: each one's enlist button beside its price.
                    for (int i = 1; i <= 3; i++) prefab.transform.Find("General" + i + "/Label_GlodNum/Button_Enlist" + i);
                    break;
                case "Prefabs/MainCityUI/MainCityUpgradeUI":
                case "Prefabs/MainCityUI/CityDefenceUpgradeUI":
                case "Prefabs/MainCityUI/BarracksUpgradeUI":
                case "Prefabs/MainCityUI/GoldOreUpgradeUI":
                case "Prefabs/MainCityUI/GranaryUpgradeUI":
                    // A building's upgrade window: its buttons read which building it is (1 to 5) from a label of the prefab.
                    int building = Array.IndexOf(new[] { "MainCity", "CityDefence", "Barracks", "GoldOre", "Granary" }, path.Substring(19, path.Length - 28)) + 1;
                    Blank(prefab.transform, "BuildingTypeText").AddComponent<UILabel>().text = building.ToString();
                    break;
                case "Prefabs/HeroPrefabs/HeroMainUI/HeroManager":
                    // The heroes: the list (a scroll view) with the item (a prefab) each hero copies; the quality tabs and the
                    // return button send their clicks to ClickButton.
                    Script(prefab, "HeroManage", "ScrollView", prefab.transform.Find("FramePanel/FramePanel/Heros/Scroll View").gameObject,
                        "HeroPrefab", Resources.Load("Prefabs/HeroPrefabs/HeroMainUI/HeroItem"));
                    Buttons(prefab, "ClickButton", "FramePanel/FramePanel/RightTab/AllGeneralBtn", "FramePanel/FramePanel/RightTab/OrangeGeneralBtn",
                        "FramePanel/FramePanel/RightTab/VioletGeneralBtn", "FramePanel/FramePanel/RightTab/BuleGeneralBtn",
                        "FramePanel/FramePanel/RightTab/GreenGeneralBtn", "FramePanel/FramePanel/Top/ReturnBtn");
                    break;
                case "Prefabs/HeroPrefabs/HeroInfoManarge":
                    // A hero's info: the left side (picture, stars, equipment, level, title) and the right panels (soldier,
                    // soldier choice, skills) in the frame, the choice, the skills and the level-up window closed; the soldier's
                    // four counters, the four skills (each knows its place), the two fate skills, the equipment buttons (each
                    // knows its place), the level-up window's three potions. The tabs, the equipment, the skills' upgrade, the
                    // level, star and title buttons, the potions' use, the fate, turn back, previous and next hero and the
                    // return buttons call ClickButton (their UIButtons).
                    Transform heroFrame = prefab.transform.Find("FramePanel/FramePanel");
                    Fields(prefab.GetComponent(game.GetType("HeroInfoManarge")), "RightSoldierInfo", heroFrame.Find("RightSoldierInfo").gameObject,
                        "RightChoiceSoldier", heroFrame.Find("RightChoiceSoldier").gameObject, "RightSkill", heroFrame.Find("RightSkill").gameObject,
                        "HeroLeftAttribute", heroFrame.Find("HeroLeftAttribute").gameObject, "HeroUpgrade", heroFrame.Find("HeroUpgrade").gameObject,
                        "ChooseSoldierItem", Resources.Load("Prefabs/HeroPrefabs/ChooseSoldierItem"), "FateHeroItem", Resources.Load("Prefabs/HeroPrefabs/FateHeroItem"));
                    foreach (string closed in new[] { "RightChoiceSoldier", "RightSkill", "HeroUpgrade" }) heroFrame.Find(closed).gameObject.SetActive(false);
                    for (int i = 0; i < 4; i++)
                    {
                        Blank(heroFrame.Find("RightSoldierInfo/SoldierInfo/Down/RestraintType"), "Type" + i).AddComponent<UISprite>();
                        Blank(Blank(heroFrame.Find("RightSkill/Skills"), "SkillItem" + i).transform, "SkillIndex").AddComponent<UILabel>().text = i.ToString();
                        Blank(heroFrame.Find("HeroLeftAttribute/HeroEquip/EquipBtn" + (i + 1)), "Index").AddComponent<UILabel>().text = i.ToString();
                        ButtonClicks(prefab, "HeroInfoManarge", "ClickButton", "FramePanel/FramePanel/HeroLeftAttribute/HeroEquip/EquipBtn" + (i + 1),
                            "FramePanel/FramePanel/RightSkill/Skills/SkillItem" + i + "/UpgradeSkillBtn");
                    }
                    for (int i = 0; i < 2; i++) Blank(heroFrame.Find("RightSkill/FateSkills"), "FateSkill" + i).AddComponent<UISprite>();
                    for (int i = 0; i < 3; i++)
                    {
                        Blank(heroFrame.Find("HeroUpgrade/Right"), "Medicine" + i);
                        ButtonClicks(prefab, "HeroInfoManarge", "ClickButton", "FramePanel/FramePanel/HeroUpgrade/Right/Medicine" + i + "/UseMedicineBtn");
                    }
                    ButtonClicks(prefab, "HeroInfoManarge", "ClickButton", "FramePanel/FramePanel/Top/ReturnBtn", "FramePanel/FramePanel/RightTab/AttributeBtn", "FramePanel/FramePanel/RightTab/SkillBtn",
                        "FramePanel/FramePanel/RightTab/ChangeButton", "FramePanel/FramePanel/RightTab/SoulSourceBtn",
                        "FramePanel/FramePanel/HeroLeftAttribute/HeroGoUp/PlusWuJiangLevleBtn", "FramePanel/FramePanel/HeroLeftAttribute/HeroGoUp/ShengXingBtu",
                        "FramePanel/FramePanel/HeroLeftAttribute/HeroGoUp/JingJueBtu", "FramePanel/FramePanel/HeroLeftAttribute/HeroFateBtn",
                        "FramePanel/FramePanel/HeroLeftAttribute/TurnBackBtn", "FramePanel/FramePanel/SelectLeftBtn", "FramePanel/FramePanel/SelectRightBtn",
                        "FramePanel/FramePanel/HeroUpgrade/CloseBtn");
                    break;
                case "Prefabs/HeroPrefabs/RightSoulSource":
                    // A hero's soul sources: the stages that drop its souls, a row each (hidden until filled), tapped to go there.
                    for (int i = 0; i < 4; i++) Blank(prefab.transform.Find("Down/ScrollView"), "FallingCopy").SetActive(false);
                    break;
                case "cyletor/NewPrefabs/DeityAnimal/Panel_DeityAnimal":
                    // The deity animal: the reward (a hidden template) that the screen copies for each.
                    prefab.transform.Find("Prop").gameObject.SetActive(false);
                    break;
                case "cyletor/NewPrefabs/Foamation/Panel_Formation":
                    // The law: its nine places, the tabs of the two formations to break through to, the upgrade (closed) and
                    // break-through sides with their buttons, the four materials each shows and the attributes each lists
                    // (the current and the next, kept in order).
                    Script(prefab, "FormationUIScene");
                    for (int i = 1; i <= 9; i++) Script(Blank(prefab.transform.Find("FormationPoss"), "Pos" + i), "UISceneWidget");
                    for (int i = 1; i <= 2; i++)
                    {
                        GameObject tab = Blank(prefab.transform.Find("Container/Scroll View_Btns/Grid"), "Btn_Formation" + i);
                        tab.AddComponent<UISprite>();
                        tab.AddComponent<UIButtonScale>();
                        Script(tab, "UISceneWidget");
                    }
                    foreach (string side in new[] { "Upgrade", "Break" })
                        for (int i = 1; i <= 4; i++) Blank(prefab.transform.Find(side + "/Props"), "Prop" + i).AddComponent<UILabel>();
                    Script(prefab.transform.Find("Upgrade/Btn_Upgrade").gameObject, "UISceneWidget");
                    Script(prefab.transform.Find("Break/Btn_Break").gameObject, "UISceneWidget");
                    foreach (string attributes in new[] { "Attributes", "NextAttributes" })
                    {
                        string next = attributes == "Attributes" ? "" : "Next";
                        foreach (string label in new[] { "Att", "Defend", "HP", "IQ" })
                            Blank(prefab.transform.Find("Upgrade/" + attributes), "Label_" + next + label).AddComponent<UILabel>();
                        Script(prefab.transform.Find("Upgrade/" + attributes).gameObject, "ActivateSort");
                    }
                    prefab.transform.Find("Upgrade").gameObject.SetActive(false);
                    break;
                case "Prefabs/WorldBossManager/WorldBossRankPanel":
                    // The world boss's rankings: the players' and the guilds' tabs and the close button call the script's methods.
                    Buttons(prefab, "OnClickHonorButton", "FramePanel/BgContainer/HonorBtn");
                    Buttons(prefab, "OnClickGroupButton", "FramePanel/BgContainer/GroupBtn");
                    Buttons(prefab, "OnClickCloseButton", "FramePanel/BgContainer/CloseBtn");
                    break;
                case "Prefabs/WorldBossManager/WorldBossRulePanel":
                    // The world boss's rules: the item (a prefab) that each boss's killer copies; the close button calls OnClickClose.
                    Fields(prefab.GetComponent(game.GetType("WorldBossRuleUI")), "killerItem", Resources.Load("Prefabs/WorldBossManager/WorldBossKillerItem"));
                    Buttons(prefab, "OnClickClose", "FramePanel/BgContainer/CloseBtn");
                    break;
                case "Prefabs/TeamPanel/TeamPanel":
                    // The formation before a stage's battle shows the enemy's soldier types: nine places and four towers.
                    UISprite[] enemies = new UISprite[13];
                    for (int i = 0; i < enemies.Length; i++)
                    {
                        enemies[i] = prefab.transform.Find("EnemySoldierObj/Soldier" + i).gameObject.AddComponent<UISprite>();
                        enemies[i].gameObject.SetActive(false);
                    }
                    // The count of the heroes placed, on its own board (hidden for the world boss); the one-key and battle buttons
                    // (the guides find them by their names) at the bottom, the return button (its click is known by that name) at the top.
                    GameObject heroNum = prefab.transform.Find("AddHeroNum/txtAddHeroNum").gameObject;
                    heroNum.AddComponent<UILabel>();
                    Script(prefab, "UIHeroPartyView", "EnemySoldierArray", enemies, "txtAddHeroNum", heroNum,
                        "btnQuick", prefab.transform.Find("FramePanel/Frame/Widget/Bottom/btnOneKey").gameObject,
                        "btnBattle", prefab.transform.Find("FramePanel/Frame/Widget/Bottom/btnBattle").gameObject,
                        "btnClose", prefab.transform.Find("FramePanel/Frame/TopRight/btnReturn").gameObject);
                    break;
                case "cyletor/NewPrefabs/Copy/Panel_Battle":
                    // A stage's card: the defenders' grid holds one portrait that the others copy; the rewards' grid scrolls; the
                    // battle's button among the buttons of its frame.
                    prefab.transform.Find("Grid_General/Sprite_General").gameObject.AddComponent<UISprite>();
                    Paths(prefab, "Frame/Buttons/Button_Battle");
                    ScrollGrid(prefab, "Rewards/Grid_Reward", 90f, 90f, 0, UIScrollView.Movement.Horizontal);
                    Script(prefab.transform.Find("Rewards/Grid_Reward").gameObject, "DragScrollLimit");
                    break;
                case "cyletor/NewPrefabs/Copy/Panel_StarReward":
                    // A chapter's star boxes: fifteen in rows of five, the bars between the boxes of a row, and the list of a
                    // box's rewards (one line that the others copy), shown while a box is held.
                    prefab.transform.Find("Grid_Box").gameObject.AddComponent<UIGrid>().maxPerLine = 5;
                    for (int i = 1; i <= 15; i++) prefab.transform.Find("Grid_Box/Box" + i.ToString("00"));
                    for (int i = 1; i <= 12; i++) prefab.transform.Find("Grid_RateBar/Bar" + i.ToString("00"));
                    prefab.transform.Find("Sprite_200100").gameObject.AddComponent<UISprite>();
                    Paths(prefab, "Sprite_200100/Grid_Content/Label");
                    break;
                case "cyletor/NewPrefabs/Copy/Pass":
                    // A stage on the map: its attack and garrison buttons show when the stage is tapped.
                    Paths(prefab, "Buttons/Button_Attack", "Buttons/Button_Defend");
                    break;
                case "cyletor/NewPrefabs/Copy/Panel_Win":
                    // The win screen: its return, restart and next buttons in one group (whose colliders the screen turns on).
                    Paths(prefab, "Buttons/Button_Return", "Buttons/Button_Restart", "Buttons/Button_Next");
                    break;
                case "cyletor/NewPrefabs/Copy/Panel_GoodLuckPack":
                    // The lucky pack of a stage's three stars: five cards face down (each with its price, its free mark and the
                    // prize under it), turned by a tap.
                    for (int i = 1; i <= 5; i++)
                    {
                        Paths(prefab, "Grid/Playing" + i + "/Label", "Grid/Playing" + i + "/Label_free", "Grid/Playing" + i + "/Button_Playing/Sprite_PropIcon/Label_Name");
                        prefab.transform.Find("Grid/Playing" + i + "/Button_Playing").gameObject.AddComponent<BoxCollider>();
                    }
                    break;
                case "cyletor/NewPrefabs/Copy/Panel_Defense":
                    // A stage's garrison: the heroes free to send, a list that scrolls on its frame, the confirmation among the
                    // buttons (the guide finds them there).
                    ScrollGrid(prefab, "Sprite_201013/ScrollView_General/Grid_General", 100f, 100f, 0, UIScrollView.Movement.Horizontal);
                    Script(prefab.transform.Find("Sprite_201013/ScrollView_General/Grid_General").gameObject, "DragScrollLimit");
                    Paths(prefab, "Buttons/Button_Comfirm");
                    break;
                case "cyletor/NewPrefabs/Copy/Panel_DefenseInfo":
                    // The garrisoned stages, a list that scrolls.
                    ScrollGrid(prefab, "ScrollView/Grid", 500f, 110f);
                    Script(prefab.transform.Find("ScrollView/Grid").gameObject, "DragScrollLimit");
                    break;
                case "cyletor/NewPrefabs/Copy/UICopy":
                    // The campaign: the map of the chapter's stages (with the clouds' places, "(pos)*(rotation)*sprite:"), the
                    // chapter tabs over it (two anchors below the map's root), the buttons at the bottom left; the root has
                    // no script of its own. The chapters' stages stand in the map's scroll view (the guides find them there).
                    Paths(prefab, "Anchor_Center/Panel_Pass/ScrollView/OneWorld", "Anchor_Center/Panel_Pass/ScrollView/Cateran", "Anchor_Center/Panel_Pass/ScrollView/WorldOuter");
                    Script(prefab.transform.Find("Anchor_Center/Panel_Pass").gameObject, "PassUIScene",
                        "cloudPosAsset", new TextAsset("(-400,300,0)*(0,0,0)*cloud1:(500,-300,0)*(0,0,180)*cloud2:"));
                    Script(prefab.transform.Find("Anchor_Top/Panel_Section").gameObject, "SectionUIScene");
                    Script(prefab.transform.Find("Anchor_LeftBottom/Panel_InterfaceButton").gameObject, "InterfaceUIScene");
                    EngineLoop.Complete(prefab);
                    break;
                case "Prefabs/MainCityUI/MainCityManarge":
                    // The main city: the menu's and the activities' button groups are closed (the menu slides between two
                    // places, its tween's end calls MenuBtnGroupOpenFinishing); its buttons send their clicks to its ClickButton.
                    prefab.tag = "MainCityManarge";
                    // The buildings stand on the map, the city's scroll view (the script's references to them; the guides and
                    // the missions find them there).
                    const string map = "CenterPanel/CenterScrollView/";
                    foreach (string b in new[] { "MainCity", "CityDefence", "Barracks", "GoldOre", "Granary", "Pub", "Shop", "WillPlatform", "ArmyGroup" })
                        Fields(prefab.GetComponent(game.GetType("MainCityManarge")), b, Blank(prefab.transform.Find("CenterPanel/CenterScrollView"), b));
                    Transform bottom = prefab.transform.Find("BottomGroup");
                    TweenTransform slide = bottom.Find("MenuBtnGroup").gameObject.AddComponent<TweenTransform>();
                    slide.from = bottom.Find("TransformA");
                    slide.to = bottom.Find("TransformB");
                    slide.duration = 0.2f;
                    slide.enabled = false;
                    slide.onFinished.Add(new EventDelegate((EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback),
                        prefab.GetComponent(game.GetType("MainCityManarge")), "MenuBtnGroupOpenFinishing")));
                    foreach (string group in new[] { "MenuBtnGroup", "ActivityGroup", "MeleePlayGroup" }) bottom.Find(group).gameObject.SetActive(false);
                    // The online gift's button holds only its countdown and turning icon (its effect is added once the gift is due);
                    // it is off while the countdown runs.
                    GameObject gift = Child(bottom.Find("FootGroup/rightBtn"), "OnlineGiftBtn");
                    gift.AddComponent<UIButton>().enabled = false;
                    gift.AddComponent<UIButtonScale>().enabled = false;
                    Child(gift.transform, "Countdown").AddComponent<UILabel>();
                    Child(gift.transform, "Icon").AddComponent<TweenRotation>().enabled = false;
                    Buttons(prefab, "ClickButton", "BottomGroup/MenuBtn",
                        "BottomGroup/MenuBtnGroup/MissionBtn", "BottomGroup/MenuBtnGroup/BackpackBtn", "BottomGroup/FootGroup/rightBtn/OnlineGiftBtn",
                        "BottomGroup/leftBtn/ActivityBtn", "BottomGroup/ActivityGroup/SignInBtn", "BottomGroup/ActivityGroup/PayActivityBtn",
                        "BottomGroup/ActivityGroup/FreeActivityBtn", "BottomGroup/ActivityGroup/CarnivalBtn", "BottomGroup/TradeBtnGroup/FirstChargeBtn",
                        "BottomGroup/TradeBtnGroup/QuotaGiftBagBtn", "BottomGroup/FootGroup/rightBtn/ValentineDaylBtn", "BottomGroup/FootGroup/TimeGodWillBtn",
                        "BottomGroup/FootGroup/rightBtn/ExchangeBtn", "BottomGroup/leftBtn/RedEnvelopesBtn", "BottomGroup/ActivityGroup/GiftBagBtn",
                        map + "Pub", map + "WillPlatform", map + "Barracks", map + "Barracks/Handle/BarracksViewBtn", "BottomGroup/MenuBtnGroup/LawUpgradeBtn",
                        "BottomGroup/MenuBtnGroup/EmbattleBtn", "HolyBeastIcon", "BottomGroup/MenuBtnGroup/TherionSkillBtn",
                        "BottomGroup/MenuBtnGroup/EMailBtn", "BottomGroup/FootGroup/FriendBtn", "ThroneBeastIcon/Handle/EmperorBroadcastBtn");
                    // The buildings: the menu over each (the script's Handle), its upgrade bar and the collect icons are hidden
                    // until used; their buttons, the player's head (options), travel, the team copy and the turn back.
                    string[] buildings = { "MainCity", "CityDefence", "Barracks", "GoldOre", "Granary" };
                    GameObject[] handles = Array.ConvertAll(buildings, b => prefab.transform.Find(map + b + "/Handle").gameObject);
                    Fields(prefab.GetComponent(game.GetType("MainCityManarge")), "Handle", handles);
                    foreach (GameObject hidden in handles) hidden.SetActive(false);
                    foreach (string b in buildings) prefab.transform.Find(map + b + "/" + b + "UpgradeBar").gameObject.SetActive(false);
                    // An upgrade's bar holds its speed-up and cancel buttons.
                    foreach (string b in buildings) Buttons(prefab, "ClickButton", map + b + "/" + b + "UpgradeBar/Immediately" + b + "UpgradeBtn", map + b + "/" + b + "UpgradeBar/Cancel" + b + "UpgradeBtn");
                    prefab.transform.Find(map + "GoldOre/CollectGoldIcon").gameObject.SetActive(false);
                    prefab.transform.Find(map + "Granary/CollectFootIcon").gameObject.SetActive(false);
                    Buttons(prefab, "ClickButton", map + "MainCity", map + "MainCity/Handle/MainViewBtn", map + "MainCity/Handle/MainCityUpgradeBtn",
                        map + "CityDefence", map + "CityDefence/Handle/CityDefenceViewBtn", map + "CityDefence/Handle/CityDefenceUpgradeBtn",
                        map + "Barracks/Handle/BarracksUpgradeBtn", map + "GoldOre", map + "GoldOre/Handle/GoldOreUpgradeBtn", map + "GoldOre/Handle/GoldOreHarvestBtn",
                        map + "Granary", map + "Granary/Handle/GranaryUpgradeBtn", map + "Granary/Handle/GranaryHarvestBtn", "TopPanel/UserInfo/UserHead",
                        "BottomGroup/MenuBtnGroup/TravelBtn", "BottomGroup/leftBtn/MeleePlayBtn", "BottomGroup/MeleePlayGroup/CopyTeamBtn", "TurnBack",
                        "BottomGroup/leftBtn/InterestingAnswerBtn");
                    // A subject's buttons of the throne's menu: the titles' privileges and the kowtow; the emperor's: the awards.
                    Buttons(prefab, "ClickButton", "ThroneBeastIcon/Handle/LookPrivilegeBtn", "ThroneBeastIcon/Handle/SubjectsKowtowBtn", "ThroneBeastIcon/Handle/EmperorAwardBtn");
                    // The box quiz's boxes on the map (as many as a day's boxes, GameManager.AnswerInfoCount).
                    for (int box = 0; box < 3; box++)
                    {
                        GameObject quizBox = Blank(prefab.transform.Find("CenterPanel/CenterScrollView/ActiveProblemSolvings"), "ActiveProblemSolving" + box);
                        quizBox.AddComponent<UISprite>();
                        Buttons(prefab, "ClickButton", "CenterPanel/CenterScrollView/ActiveProblemSolvings/ActiveProblemSolving" + box);
                    }
                    // The guild, the shop, the auction, recharge and VIP; the resources' buttons beside their numbers.
                    Paths(prefab, "TopPanel/Coins/NumLabel", "TopPanel/Gems/NumLabel", "TopPanel/Foods/NumLabel", "TopPanel/SafeTimes/NumLabel");
                    Buttons(prefab, "ClickButton", map + "ArmyGroup", map + "Shop", "BottomGroup/FootGroup/rightBtn/BidBtn", "BottomGroup/TradeBtnGroup/PayBtn",
                        "TopPanel/Gems/PayBtn", "TopPanel/UserInfo/VipBtn", "TopPanel/Coins/AddCoins", "TopPanel/Foods/AddFoods", "TopPanel/SafeTimes/AddSafeTimes");
                    // The arena and its ranking, the world boss, the city's garrison, plunder with its war reports, the stronghold,
                    // the throne (its menu hidden until the icon is touched).
                    Buttons(prefab, "ClickButton", "BottomGroup/FootGroup/ArenaBtn", "BottomGroup/FootGroup/ArenaRankingBtn",
                        "BottomGroup/MenuBtnGroup/WorldBossBtn", map + "CityDefence/Handle/CityDefenceGarrisonBtn", "BottomGroup/MeleePlayGroup/PlunderBtn",
                        "BottomGroup/FootGroup/WarReportBtn", "BottomGroup/MeleePlayGroup/StrongholdBtn", "ThroneBeastIcon");
                    prefab.transform.Find("ThroneBeastIcon/Handle").gameObject.SetActive(false);
                    // The marquee: a broadcast runs across its text from the right edge, and the tween's end asks for the next.
                    Transform marquee = prefab.transform.Find("MarqueePanel/ContentText");
                    marquee.gameObject.AddComponent<TweenPosition>().from = new Vector3(230f, 0f, 0f);
                    marquee.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate((MonoBehaviour)Script(marquee.parent.gameObject, "MarqueePanelControl"), "FinishMarqueePush"));
                    // The campaign: the conquest of the realm, the bandits' and the outer world's chapters.
                    Buttons(prefab, "ClickButton", "BottomGroup/FootGroup/DominationBtn", "BottomGroup/MenuBtnGroup/SanguoBtn", "BottomGroup/MenuBtnGroup/ParadiseBtn");
                    // Only the buildings and the throne hold a menu (Handle): ClickButton closes the open menus unless the tapped
                    // button's own is open, and another button has none (a blank would make one on the asking, shown).
                    foreach (UIButtonMessage button in prefab.GetComponentsInChildren<UIButtonMessage>(true))
                        if (button.functionName == "ClickButton" && !button.transform.Cast<Transform>().Any(child => child.name == "Handle"))
                            Blank(button.transform, "Handle").SetActive(false);
                    break;
            }
        }

        // A list of a screen as NGUI lays one out: the grid at the path (that holds the rows) in the scroll view that is
        // its parent (a panel that clips the view, and the scroll view that drags it).
        static void ScrollGrid(GameObject prefab, string path, float cellWidth, float cellHeight, int maxPerLine = 0,
            UIScrollView.Movement movement = UIScrollView.Movement.Vertical)
        {
            Transform grid = prefab.transform.Find(path), view = grid.parent;
            view.gameObject.AddComponent<UIPanel>().SetRect(0f, 0f, 4f * cellWidth, 4f * cellHeight);
            view.gameObject.AddComponent<UIScrollView>().movement = movement;
            UIGrid layout = grid.gameObject.AddComponent<UIGrid>();
            layout.cellWidth = cellWidth;
            layout.cellHeight = cellHeight;
            layout.maxPerLine = maxPerLine;
        }

        // Objects of a prefab that its scripts find by name anywhere below it, where the prefab holds them.
        static void Paths(GameObject prefab, params string[] paths)
        {
            foreach (string path in paths) prefab.transform.Find(path);
        }

        // Buttons of a prefab whose UIButton's On Click calls a method of the prefab's script with the button: a guide's copy
        // of one, its UIButton removed, calls nothing.
        static void ButtonClicks(GameObject prefab, string script, string method, params string[] paths)
        {
            MonoBehaviour target = (MonoBehaviour)prefab.GetComponent(game.GetType(script));
            foreach (string path in paths)
            {
                GameObject button = prefab.transform.Find(path).gameObject;
                button.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method, new EventDelegate.Parameter(button)));
            }
        }

        // Buttons of a prefab (paths below it) whose clicks go to a method of the prefab's script (NGUI's UIButtonMessage).
        static void Buttons(GameObject prefab, string method, params string[] paths)
        {
            foreach (string path in paths)
            {
                UIButtonMessage message = prefab.transform.Find(path).gameObject.AddComponent<UIButtonMessage>();
                message.target = prefab;
                message.functionName = method;
            }
        }

        // NGUI's root of a scene's screens, "UI Root" with its "Camera" (UIRoot.list[0], "UI Root/Camera"): the Camera's transform.
        static Transform UIRoot()
        {
            GameObject root = new GameObject("UI Root");
            root.AddComponent<global::UIRoot>();
            GameObject camera = Child(root.transform, "Camera");
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            return camera.transform;
        }

        // The guides' voice (its clips are art: none), in each scene that a guide runs in.
        static void GuideVoice()
        {
            GameObject voice = new GameObject("PlayerOpenModelGuideSound");
            voice.AddComponent<AudioSource>();
            Script(voice, "NewerGuider.PlayerOpenModelGuideSound");
        }

        static GameObject Child(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        // A scene object of which the scene holds more than the table writes out: what its scripts look up below it
        // is made when they ask.
        static GameObject Blank(Transform parent, string name)
        {
            GameObject go = EngineLoop.NewBlank(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        static void Prefab(Transform parent, string path)
        {
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
            go.name = path.Substring(path.LastIndexOf('/') + 1);
            go.transform.SetParent(parent, false);
        }

        // Adds the game's script of that class to the object and sets its inspector values (field name, value, ...).
        static Component Script(GameObject go, string className, params object[] values)
        {
            Type type = game.GetType(className);
            if (type == null)
            {
                Debug.LogError("The player's scene table names a script the game doesn't have: " + className);
                return null;
            }
            return Fields(go.AddComponent(type), values);
        }

        // Sets inspector values of a script (field name, value, ...).
        static Component Fields(Component script, params object[] values)
        {
            Type type = script.GetType();
            for (int i = 0; i + 1 < values.Length; i += 2)
            {
                FieldInfo field = null;
                for (Type t = type; field == null && t != null; t = t.BaseType)
                    field = t.GetField((string)values[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                object value = values[i + 1];
                if (field.FieldType.IsEnum && value is string name) value = Enum.Parse(field.FieldType, name);
                else if (value is GameObject target && field.FieldType != typeof(GameObject))
                    value = field.FieldType == typeof(Transform) ? target.transform : target.GetComponent(field.FieldType);
                field.SetValue(script, value);
            }
            return script;
        }
    }
}
