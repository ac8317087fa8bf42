using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Game.Tests
{
	// One run of the game for the tests, as a user plays it: the server stand-in with the main world, the player's
	// start, and the commands of the touch screen. The first test to ask for the main city goes through the login.
	public static class Session
	{
		/// <summary>
		/// Null until the first MainCity call starts it; from then on the same server and its World
		/// serve every test in the process.
		/// </summary>
		static GameServer.Server server;
		// The world that the server answers from: a test may change it as the game's server changes (a week's event opening).
		public static GameServer.World World;
		static bool inCity;
		/// <summary>
		/// The test method that last had its Refresh, compared by reference, so each test gets one
		/// Refresh however often it and its helpers come back to the city.
		/// </summary>
		static System.Reflection.MethodBase refreshed;
		/// <summary>
		/// Each screen as the arrival left it, keyed by the GameObject itself, with its active
		/// flag. A screen missing from it is destroyed on the way home, so it must be rebuilt
		/// whenever a new city object appears.
		/// </summary>
		static readonly System.Collections.Generic.Dictionary<GameObject, bool> arrivalScreens = new System.Collections.Generic.Dictionary<GameObject, bool>();
		// The main city's top panel as the login left it, before any test's job changed it.
		public static string Arrival;

		/// <summary>
		/// Leave the argument out: the compiler fills it with this file's path, and two folders up
		/// from tests/Game.Tests is the repository root.
		/// </summary>
		public static string Repo([CallerFilePath] string self = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(self), "..", ".."));
		}

		public static string Do(string command)
		{
			StringWriter output = new StringWriter();
			Xunit.Assert.True(Player.Program.Run(command, output), command);
			// Carriage returns are dropped so expected dumps written with "\n" match on every
			// platform.
			return output.ToString().Replace("\r", "");
		}

		// Runs the game until the object at the path is on the screen (the server answers in real time).
		public static void WaitFor(string path, float seconds = 20f)
		{
			// The time is checked before each wait. With the default 20 s that allows 80 waits of
			// 0.25 s; 0.25 adds up exactly in a float, so the count does not drift.
			for (float waited = 0f; Player.Program.Find(path) == null; waited += 0.25f)
			{
				Xunit.Assert.True(waited < seconds, "not on the screen: " + path);
				Do("wait 0.25");
			}
		}

		// The screens: what is below UI Root, its Camera and the Camera's anchors.
		static System.Collections.Generic.List<GameObject> Screens()
		{
			var screens = new System.Collections.Generic.List<GameObject>();
			Transform root = UIRoot.list[0].transform;
			foreach (Transform child in root) screens.Add(child.gameObject);
			foreach (Transform child in root.Find("Camera"))
			{
				screens.Add(child.gameObject);
				// A panel under an Anchor_ object counts as a screen of its own, so one opened
				// there is caught even though its anchor was already present.
				if (child.name.StartsWith("Anchor_")) foreach (Transform screen in child) screens.Add(screen.gameObject);
			}
			return screens;
		}

		// Starts the server stand-in and the game's player, with the game's settings pointing at the server's port.
		public static void Start()
		{
			string repo = Repo();
			World = GameServer.World.Load(Path.Combine(repo, "stubs", "GameServer", "worlds", "main.json"));
			server = new GameServer.Server(World, 0);
			// The game's settings (Resources/Config) point at the server's port: a data folder of the run that has them.
			string assets = Directory.CreateTempSubdirectory("start-assets").FullName;
			string tables = Path.Combine(assets, "StreamingAssets", "PBData");
			Directory.CreateDirectory(tables);
			foreach (string table in Directory.GetFiles(Path.Combine(repo, "src", "Assets", "StreamingAssets", "PBData"), "*.json"))
				File.Copy(table, Path.Combine(tables, Path.GetFileName(table)));
			Directory.CreateDirectory(Path.Combine(assets, "Resources", "Config"));
			foreach (string config in new[] { "cfg_debug.xml", "localserver.xml" })
				File.WriteAllText(Path.Combine(assets, "Resources", "Config", config),
					File.ReadAllText(Path.Combine(repo, "src", "Assets", "Resources", "Config", config)).Replace("<port>9340</port>", "<port>" + server.Port + "</port>"));
			// Must be set before Player.Program.Start, which reads its settings from this folder.
			EngineLoop.DataPath = assets;
			Player.Program.Start();
		}

		// The main city, reached once as a user does: the login screen with its notice, an account registered and
		// logged in, the server list, the server entered, the tables loaded behind the loading screen.
		public static string MainCity()
		{
			// (again after a test's switch of account, which brings the login back)
			if (!inCity || GameObject.Find("UI Root/Camera/LogInPanelMgr") != null)
			{
				// Set before the login steps run. After a failed login, a later call only repeats
				// the login if the login screen is still shown.
				inCity = true;
				arrivalScreens.Clear();
				if (server == null) Start();
				const string login = "UI Root/Camera/LogInPanelMgr/";
				WaitFor(login + "NoticePanel(Clone)");
				Xunit.Assert.Contains("開服公告", Do("dump " + login + "NoticePanel(Clone)"));
				Do("click " + login + "NoticePanel(Clone)/btnClose");
				WaitFor(login + "LogInPanel(Clone)");
				Do("click " + login + "LogInPanel(Clone)/btnRegister");
				Do("type " + login + "RegisterPanel(Clone)/inputAccount xuande");
				Do("type " + login + "RegisterPanel(Clone)/inputPassword secret12");
				Do("click " + login + "RegisterPanel(Clone)/btnRegister");
				WaitFor(login + "ChangeAreaPanel(Clone)/txtServerName");
				Xunit.Assert.Contains("txtServerName [label \"S1\"]", Do("dump " + login + "ChangeAreaPanel(Clone)"));
				Do("click " + login + "ChangeAreaPanel(Clone)/StartButton");
				WaitFor("LoadingPanel(Clone)/FramePanel/Slider");
				Do("wait 1");
				// One second in, the bar must have moved past 0.1 but not reached 1, so a value
				// such as 0.35 matches while 0.05 or 1 does not.
				Xunit.Assert.Matches(@"Slider \[slider 0\.[1-9]", Do("dump LoadingPanel(Clone)"));
				WaitFor("UI Root/Camera/MainCityManarge/TopPanel");
				// Lets the server's answers fill the top panel before it is kept as Arrival.
				Do("wait 0.5");
				Arrival = Do("dump UI Root/Camera/MainCityManarge/TopPanel");
				foreach (GameObject screen in Screens()) arrivalScreens.Add(screen, screen.activeSelf);
			}
			else if (GameObject.Find("UI Root/Camera/MainCityManarge") is GameObject city && !arrivalScreens.ContainsKey(city))
			{
				// A job that went through the loading screen came back to a new main city: its screens are the arrival's now.
				arrivalScreens.Clear();
				foreach (GameObject screen in Screens()) arrivalScreens.Add(screen, screen.activeSelf);
			}
			else if (UIRoot.list.Count == 0 || UIRoot.list[0].transform.Find("Camera/MainCityManarge") == null)
			{
				// An earlier test left the game in another scene: the game's own way home.
				SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.MainCity;
				Application.LoadLevel("Loading");
				WaitFor("UI Root/Camera/MainCityManarge/TopPanel");
				Do("wait 0.5");
				arrivalScreens.Clear();
				foreach (GameObject screen in Screens()) arrivalScreens.Add(screen, screen.activeSelf);
			}
			else
			{
				// What an earlier test left open (when it failed before closing it) goes, as a user's way home would.
				foreach (GameObject screen in Screens())
				{
					// Destroy takes effect at the end of the frame, so the one frame below lets it
					// happen before the next lookup.
					if (!arrivalScreens.TryGetValue(screen, out bool active)) UnityEngine.Object.Destroy(screen);
					else if (screen.activeSelf != active) screen.SetActive(active);
				}
				Do("frames 1");
			}
			CloseGroups();
			// Once a test, when it first comes to the city (its helpers come back to it on the way).
			System.Reflection.MethodBase test = Array.Find(new System.Diagnostics.StackTrace().GetFrames(),
				frame => frame.GetMethod().IsDefined(typeof(Xunit.FactAttribute), false))?.GetMethod();
			if (test != refreshed)
			{
				refreshed = test;
				Refresh();
			}
			return "UI Root/Camera/MainCityManarge";
		}

		// The city asks the server for the player anew when it shows again or the app comes back to the front, once ten
		// seconds have passed since the last answer (the static world answers its own values): every test starts just
		// after such an answer, so that whether its job meets the next one does not hang on the tests before it (and a test
		// that changed the world's player asks anew). The time of the last answer set long past, the app comes back to the front.
		public static void Refresh()
		{
			// A zero time clears the ten-second gate and doubles as the flag watched below: an
			// answer sets it again.
			GameManager.Instance.UserInfo.nowtime = 0;
			EngineLoop.SendToAll("OnApplicationFocus", true);
			// Polls every 0.1 s, giving up after 100 polls (10 s).
			for (float waited = 0f; GameManager.Instance.UserInfo.nowtime == 0; waited += 0.1f)
			{
				Xunit.Assert.True(waited < 10f, "the city did not ask for the player anew");
				Do("wait 0.1");
			}
			Do("wait 0.5"); // the answers to the asks sent while the time stood long past
		}

		// The city entered anew through the loading screen (as after a battle), so that what it does on its start (the naming,
		// the guides) runs for the player last asked for.
		public static void EnterCityAnew()
		{
			SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.MainCity;
			Application.LoadLevel("Loading");
			// The level loads on the next frame. Without this frame, WaitFor could find the old
			// city's TopPanel straight away.
			Do("frames 1");
			WaitFor("UI Root/Camera/MainCityManarge/TopPanel");
			CloseGroups();
		}

		// An open button group of the city takes its next tap: closed as a user does, tapping its button again.
		public static void CloseGroups()
		{
			const string bottom = "UI Root/Camera/MainCityManarge/BottomGroup/";
			// Each pair is a group's object and the button that toggles it. A group that is
			// present is open, and its button closes it.
			foreach (string[] group in new[] { new[] { "MeleePlayGroup", "leftBtn/MeleePlayBtn" }, new[] { "ActivityGroup", "leftBtn/ActivityBtn" }, new[] { "MenuBtnGroup", "MenuBtn" } })
				if (Player.Program.Find(bottom + group[0]) != null) Do("click " + bottom + group[1]);
			Do("wait 0.5");
		}
	}
}
