// Part of the Unity player's stand-in: the scene table. For each scene that the game loads, the root objects that
// the scene file would hold, with the game's scripts and the inspector values set on them, as few as the scripts
// ask for. As in a scene file, scripts and their fields are named (class and field names), so the table holds
// what the game has and builds whatever of it compiles. A prefab placed in a scene is loaded as the game loads
// prefabs (Resources.Load), so it comes as the engine stand-in's blank prefab carrying its script.
using System;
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

        public static void Build(string scene)
        {
            switch (scene)
            {
                case "Launch":
                    // What lives through the whole game (DontDestroyOnLoad). The channel: the company's own (LoLChannel),
                    // on the local settings (Resources/Config: cfg_debug, localserver).
                    Script(new GameObject("HotUpdataManager"), "HotUpdata.HotUpdataManager", "openHotUpdata", false, "enableDebugLog", true);
                    Script(new GameObject("ResourcesManager"), "ResourcesManager");
                    Script(new GameObject("GameManager"), "GameManager");
                    Script(new GameObject("ChannelManager"), "ChannelManager", "channelID", "MyCompany", "networkIP", "Debug",
                        "channelType", "Internal", "platform", 1, "versionBigCode", 1, "versionSmallCode", 0, "versionModifyCode", 0, "localVersion", 1);
                    Script(new GameObject("LaunchManager"), "LaunchManager");
                    break;
                case "Login":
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
                    break;
                case "ArenaScene":
                    // The arena: its screen (UIPVPView) with the five opponents' cards (UIPVPUserItem) that it finds below it.
                    GameObject arena = Blank(UIRoot(), "ArenaPanel");
                    Transform opponents = arena.transform.Find("FramePanel/MainPanel/Right/PvPUser");
                    for (int i = 1; i <= 5; i++) Script(Blank(opponents, "User" + i), "PVPSystem.UIPVPUserItem");
                    Script(arena, "PVPSystem.UIPVPView");
                    break;
                case "BattleScene":
                    GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
                    camera.AddComponent<Camera>();
                    camera.AddComponent<tk2dCamera>();
                    Script(camera, "TouchCamera");
                    Script(EngineLoop.NewBlank("BattleSystem"), "BattleSystemControl");
                    Transform ui = UIRoot();
                    Script(Child(ui, "BattleSystemManager"), "BattleSystemManager");
                    Script(Blank(ui, "UIBattleView"), "BattleSystemMachine.UIBattleView");
                    break;
                case "PlunderScene":
                    Prefab(UIRoot(), "Prefabs/PlunderManager/PlunderManager");
                    break;
                case "ThroneScene":
                    Prefab(UIRoot(), "Prefabs/ThroneManager/CampaignManager");
                    break;
                case "StrongholdBattleScene":
                    Prefab(UIRoot(), "Prefabs/StrongholdManager/StrongholdManager");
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
            { "Prefabs/MailPage/MailPanel", "MailSystem.MailUIControl" },
            { "cyletor/NewPrefabs/NewChat/Panel_NewContent", "ChatContentUIScene" },
            { "cyletor/NewPrefabs/NewChat/Panel_NewChat", "ChatUIScene" },
            { "cyletor/NewPrefabs/Friend/Panel_Friend", "FriendUIScene" },
            { "cyletor/NewPrefabs/Travel/Panel_TravelOuter", "TravelOuterUIScene" },
            { "cyletor/NewPrefabs/Travel/Panel_TravelInter", "TravelInterUIScene" },
            { "cyletor/NewPrefabs/Answer/Panel_Answer", "AnswerUIScene" },
            { "cyletor/NewPrefabs/BoxAnswer/Panel_BoxAnswer", "BoxAnswerUIScene" },
        };

        // The prefabs whose scripts or inspector values the game depends on beyond what a blank gives (by path).
        public static void BuildPrefab(string path, GameObject prefab)
        {
            if (screens.TryGetValue(path, out string screen)) Script(prefab, screen);
            switch (path)
            {
                case "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyList":
                    // The guild list: the guilds in a scroll view.
                    ScrollGrid(prefab, "ListInfo/Grid_Army", 600f, 100f);
                    break;
                case "Prefabs/LogIn/ChangeAreaPanel":
                    // The server choice: its script tells its two buttons apart by their names in the prefab.
                    Script(prefab, "ChangeAreaPageControl", "btnStartGame", Blank(prefab.transform, "StartButton"),
                        "btnSelectArea", Blank(prefab.transform, "SelectArea"));
                    break;
                case "Prefabs/MailPage/MailPanel":
                    // The mails: a scroll view whose grid lays the mails (the item prefab) out from the top down.
                    Transform mails = prefab.transform.Find("FramePanel/FramePanel1/Scroll View/Grid");
                    mails.parent.gameObject.AddComponent<UIScrollView>();
                    Script(mails.gameObject, "MailSystem.MailScrollView", "itemParent", mails.gameObject, "itemPrefab", Resources.Load("Prefabs/MailPage/MailItem"),
                        "arrageDirection", "Up_to_Down", "space", 10f);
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
                        "FramePanel/FramePanel/RightTab/AchievementMissionBtn", "FramePanel/FramePanel/AllReceiveBtn", "FramePanel/ReturnBtn",
                        "FramePanel/FramePanel/Reward/CloseBtn", "FramePanel/FramePanel/RoutineMission/Chests0", "FramePanel/FramePanel/RoutineMission/Chests1",
                        "FramePanel/FramePanel/RoutineMission/Chests2", "FramePanel/FramePanel/RoutineMission/Chests3", "FramePanel/FramePanel/RoutineMission/Chests4");
                    break;
                case "Prefabs/MainCityUI/OptionsUI":
                    // The player's options: the nickname and head windows are closed; the buttons call OnClickButton; the
                    // nickname's input shows in its label.
                    Component options = prefab.GetComponent(game.GetType("OptionsUI"));
                    foreach (string window in new[] { "ChangeNickname", "ChangeHeadIcon" })
                    {
                        GameObject closed = Blank(prefab.transform, window);
                        game.GetType("OptionsUI").GetField(window).SetValue(options, closed);
                        closed.SetActive(false);
                    }
                    prefab.transform.Find("ChangeNickname/NewNameInput").gameObject.AddComponent<UIInput>().label =
                        prefab.transform.Find("ChangeNickname/NewNameInput/NewName").GetComponent<UILabel>();
                    Buttons(prefab, "OnClickButton", "OptionsInfo/Top/ChangeNameBtn", "OptionsInfo/Top/ChangeIconBtn", "OptionsInfo/Down/BackGroundMusicBtn",
                        "OptionsInfo/Down/BackGroundSoundBtn", "ChangeNickname/OkNicknameBtn", "ChangeNickname/CloseBtn", "ChangeHeadIcon/OkHeadBtn", "ChangeHeadIcon/CloseBtn");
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
                    Script(prefab, "HeroManage", "ScrollView", prefab.transform.Find("FramePanel/FramePanel/ScrollView").gameObject,
                        "HeroPrefab", Resources.Load("Prefabs/HeroPrefabs/HeroMainUI/HeroItem"));
                    Buttons(prefab, "ClickButton", "FramePanel/FramePanel/RightTab/AllGeneralBtn", "FramePanel/FramePanel/RightTab/OrangeGeneralBtn",
                        "FramePanel/FramePanel/RightTab/VioletGeneralBtn", "FramePanel/FramePanel/RightTab/BuleGeneralBtn",
                        "FramePanel/FramePanel/RightTab/GreenGeneralBtn", "FramePanel/ReturnBtn");
                    break;
                case "cyletor/NewPrefabs/Tavern/Panel_TavernUIScene":
                    Script(prefab, "TavernUIScene");
                    break;
                case "Prefabs/MainCityUI/MainCityManarge":
                    // The main city: the menu's and the activities' button groups are closed (the menu slides between two
                    // places, its tween's end calls MenuBtnGroupOpenFinishing); its buttons send their clicks to its ClickButton.
                    prefab.tag = "MainCityManarge";
                    Transform bottom = prefab.transform.Find("BottomGroup");
                    TweenTransform slide = bottom.Find("MenuBtnGroup").gameObject.AddComponent<TweenTransform>();
                    slide.from = bottom.Find("TransformA");
                    slide.to = bottom.Find("TransformB");
                    slide.duration = 0.2f;
                    slide.enabled = false;
                    slide.onFinished.Add(new EventDelegate((EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback),
                        prefab.GetComponent(game.GetType("MainCityManarge")), "MenuBtnGroupOpenFinishing")));
                    foreach (string group in new[] { "MenuBtnGroup", "ActivityGroup", "MeleePlayGroup" }) bottom.Find(group).gameObject.SetActive(false);
                    Buttons(prefab, "ClickButton", "BottomGroup/MenuBtn",
                        "BottomGroup/MenuBtnGroup/MissionBtn", "BottomGroup/MenuBtnGroup/BackpackBtn", "BottomGroup/FootGroup/rightBtn/OnlineGiftBtn",
                        "BottomGroup/leftBtn/ActivityBtn", "BottomGroup/ActivityGroup/SignInBtn", "BottomGroup/ActivityGroup/PayActivityBtn",
                        "BottomGroup/ActivityGroup/FreeActivityBtn", "BottomGroup/ActivityGroup/CarnivalBtn", "BottomGroup/TradeBtnGroup/FirstChargeBtn",
                        "BottomGroup/TradeBtnGroup/QuotaGiftBagBtn", "BottomGroup/FootGroup/rightBtn/ValentineDaylBtn", "BottomGroup/FootGroup/TimeGodWillBtn",
                        "BottomGroup/FootGroup/rightBtn/ExchangeBtn", "BottomGroup/leftBtn/RedEnvelopesBtn",
                        "Pub", "WillPlatform", "Barracks", "Barracks/Handle/BarracksViewBtn", "BottomGroup/MenuBtnGroup/LawUpgradeBtn",
                        "BottomGroup/MenuBtnGroup/EmbattleBtn", "HolyBeastIcon",
                        "BottomGroup/MenuBtnGroup/EMailBtn", "BottomGroup/FootGroup/FriendBtn", "ThroneBeastIcon/Handle/EmperorBroadcastBtn");
                    // The buildings: the menu over each (the script's Handle), its upgrade bar and the collect icons are hidden
                    // until used; their buttons, the player's head (options), travel, the team copy and the turn back.
                    string[] buildings = { "MainCity", "CityDefence", "Barracks", "GoldOre", "Granary" };
                    GameObject[] handles = Array.ConvertAll(buildings, b => prefab.transform.Find(b + "/Handle").gameObject);
                    game.GetType("MainCityManarge").GetField("Handle").SetValue(prefab.GetComponent(game.GetType("MainCityManarge")), handles);
                    foreach (GameObject hidden in handles) hidden.SetActive(false);
                    foreach (string b in buildings) prefab.transform.Find(b + "/" + b + "UpgradeBar").gameObject.SetActive(false);
                    prefab.transform.Find("GoldOre/CollectGoldIcon").gameObject.SetActive(false);
                    prefab.transform.Find("Granary/CollectFootIcon").gameObject.SetActive(false);
                    Buttons(prefab, "ClickButton", "MainCity", "MainCity/Handle/MainViewBtn", "MainCity/Handle/MainCityUpgradeBtn",
                        "CityDefence", "CityDefence/Handle/CityDefenceViewBtn", "CityDefence/Handle/CityDefenceUpgradeBtn",
                        "Barracks/Handle/BarracksUpgradeBtn", "GoldOre", "GoldOre/Handle/GoldOreUpgradeBtn", "GoldOre/Handle/GoldOreHarvestBtn",
                        "Granary", "Granary/Handle/GranaryUpgradeBtn", "Granary/Handle/GranaryHarvestBtn", "TopPanel/UserInfo/UserHead",
                        "BottomGroup/MenuBtnGroup/TravelBtn", "BottomGroup/leftBtn/MeleePlayBtn", "BottomGroup/MeleePlayGroup/CopyTeamBtn", "TurnBack");
                    // The guild, the shop, the auction, recharge and VIP.
                    Buttons(prefab, "ClickButton", "ArmyGroup", "Shop", "BottomGroup/FootGroup/rightBtn/BidBtn", "BottomGroup/TradeBtnGroup/PayBtn",
                        "TopPanel/Gems/PayBtn", "TopPanel/UserInfo/VipBtn", "TopPanel/Coins/AddCoins", "TopPanel/Foods/AddFoods");
                    // The arena and its ranking, the world boss, the city's garrison, plunder with its war reports, the stronghold.
                    Buttons(prefab, "ClickButton", "BottomGroup/FootGroup/ArenaBtn", "BottomGroup/FootGroup/ArenaRankingBtn",
                        "BottomGroup/MenuBtnGroup/WorldBossBtn", "CityDefence/Handle/CityDefenceGarrisonBtn", "BottomGroup/MeleePlayGroup/PlunderBtn",
                        "BottomGroup/FootGroup/WarReportBtn", "BottomGroup/MeleePlayGroup/StrongholdBtn", "ThroneBeastIcon");
                    break;
            }
        }

        // A list of a screen: its grid (named by the path's last part) in a scroll view at the path, as NGUI lays out one
        // (a panel that clips the view, the scroll view that drags it, the grid that holds the rows).
        static void ScrollGrid(GameObject prefab, string path, float cellWidth, float cellHeight, int maxPerLine = 0,
            UIScrollView.Movement movement = UIScrollView.Movement.Vertical)
        {
            int cut = path.LastIndexOf('/');
            Transform parent = cut < 0 ? prefab.transform : prefab.transform.Find(path.Substring(0, cut));
            GameObject view = Blank(parent, "ScrollView");
            view.AddComponent<UIPanel>().SetRect(0f, 0f, 4f * cellWidth, 4f * cellHeight);
            view.AddComponent<UIScrollView>().movement = movement;
            UIGrid grid = Blank(view.transform, path.Substring(cut + 1)).AddComponent<UIGrid>();
            grid.cellWidth = cellWidth;
            grid.cellHeight = cellHeight;
            grid.maxPerLine = maxPerLine;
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
