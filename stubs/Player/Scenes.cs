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
                case "BattleScene":
                case "ArenaScene":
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

        // The prefabs whose scripts or inspector values the game depends on beyond what a blank gives (by path).
        public static void BuildPrefab(string path, GameObject prefab)
        {
            switch (path)
            {
                case "Prefabs/LogIn/ChangeAreaPanel":
                    // The server choice: its script tells its two buttons apart by their names in the prefab.
                    Script(prefab, "ChangeAreaPageControl", "btnStartGame", Blank(prefab.transform, "StartButton"),
                        "btnSelectArea", Blank(prefab.transform, "SelectArea"));
                    break;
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
            Component script = go.AddComponent(type);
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
