using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		// The start as a user plays it (Session.MainCity: login, server, loading) reaches the main city showing the
		// player of the server stand-in's world. A new character (not yet named in the world) entering the city gets the
		// story's four pictures, then the naming window: a name drawn at random is a whole one of the name table, and the
		// name typed is the one sent and shown.
		[Fact]
		public void RegisterLogInChooseTheServerAndReachTheMainCity()
		{
			Session.MainCity();
			string city = Session.Arrival;
			Xunit.Assert.Contains("UserName [label \"Xuande\"]", city);
			Xunit.Assert.Contains("LV [label \"25\"]", city);
			Xunit.Assert.Contains("Coins\n    NumLabel [label \"52000\"]", city);
			Xunit.Assert.Contains("Gems\n    NumLabel [label \"860\"]", city);
			Xunit.Assert.Contains("Foods\n    NumLabel [label \"3400\"]", city);
			Xunit.Assert.Equal("", UnityEngine.PlayerPrefs.GetString("Password")); // the login keeps no password on the device

			var answers = Session.World.answers;
			var named = answers["CS_REQ_CMD_ACTORLIST"];
			warprotocol.SCPackage unnamed = ProtoBuf.Serializer.DeepClone(named[0]);
			unnamed.body.actorList.baseInfo.playerinfo.setnamenum = 0;
			answers["CS_REQ_CMD_ACTORLIST"] = new System.Collections.Generic.List<warprotocol.SCPackage> { unnamed };
			try
			{
				Session.Refresh();
				Session.EnterCityAnew();

				const string story = "UI Root/Camera/MainCityManarge/PlotGuideUI(Clone)/";
				Session.Do("wait 1");
				for (int picture = 1; picture <= 4; picture++) Session.Do("click " + story + "PlotPicture" + picture);
				const string naming = "UI Root/Camera/MainCityManarge/RandomNameUI(Clone)/";
				Session.WaitFor(naming + "NewNameInput/NewName");
				Session.Do("click " + naming + "RandomBtn");
				string drawn = System.Text.RegularExpressions.Regex.Match(Session.Do("dump " + naming + "NewNameInput"), "NewName \\[label \"(.*)\"\\]").Groups[1].Value;
				Xunit.Assert.True(drawn.Length > 1 && GameManager.Instance.LocalPBRandName.RandNameList.Exists(
					row => System.Array.IndexOf(new[] { row.Name, row.Name1, row.Name2, row.Name3, row.Name4 }, drawn) >= 0), "drawn: " + drawn);
				Session.Do("type " + naming + "NewNameInput 劉玄德");
				Session.Do("click " + naming + "OkAmendBtn");
				Session.Do("wait 1");
				Xunit.Assert.Null(Player.Program.Find(naming + "NewNameInput"));
				Xunit.Assert.Contains("UserName [label \"劉玄德\"]", Session.Do("dump UI Root/Camera/MainCityManarge/TopPanel/UserInfo"));
			}
			finally
			{
				answers["CS_REQ_CMD_ACTORLIST"] = named;
			}
		}

		// The hot update, from the program's start as the README runs it: the player's resource folder, made from the
		// tables with the notice changed, served by a plain file server. The game fetches the version list, downloads and
		// unzips the tables, shows the changed notice and loads the city from them; a second start downloads nothing;
		// with no resource server the game warns.
		[Fact]
		public void TheHotUpdateDownloadsTheChangedTablesOnceAndWarnsWithoutItsServer()
		{
			Session.MainCity(); // the server stand-in, and a data folder whose settings point at it
			string tables = Directory.CreateTempSubdirectory("hot-tables").FullName, resources = Directory.CreateTempSubdirectory("hot-resources").FullName;
			foreach (string table in Directory.GetFiles(Path.Combine(EngineLoop.DataPath, "StreamingAssets", "PBData"), "*.json"))
				File.WriteAllText(Path.Combine(tables, Path.GetFileName(table)), File.ReadAllText(table).Replace("開服公告", "維護公告"));
			Player.ConfigTables.Pack(tables, resources);
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			List<string> gets = new List<string>();
			using Process files = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory {resources}") { RedirectStandardError = true, RedirectStandardOutput = true });
			files.ErrorDataReceived += (sender, line) => { lock (gets) if (line.Data != null && line.Data.Contains("\"GET ")) gets.Add(line.Data); };
			files.BeginErrorReadLine();
			for (int tries = 0; ; tries++)
				try { using (new TcpClient("127.0.0.1", port)) break; }
				catch (SocketException) when (tries < 100) { Thread.Sleep(100); }
			string address = "http://127.0.0.1:" + port, persistent = Directory.CreateTempSubdirectory("hot-persistent").FullName;
			const string login = "UI Root/Camera/LogInPanelMgr/";
			try
			{
				string first = Play(address, persistent, "wait 5", "dump " + login + "NoticePanel(Clone)", "click " + login + "NoticePanel(Clone)/btnClose", "wait 1",
					"click " + login + "LogInPanel(Clone)/btnRegister", "type " + login + "RegisterPanel(Clone)/inputAccount xuande",
					"type " + login + "RegisterPanel(Clone)/inputPassword secret12", "click " + login + "RegisterPanel(Clone)/btnRegister", "wait 1",
					"click " + login + "ChangeAreaPanel(Clone)/StartButton", "wait 8", "dump UI Root/Camera/MainCityManarge/TopPanel");
				lock (gets)
				{
					Xunit.Assert.Contains("GET /android/version.txt ", gets[0]);
					Xunit.Assert.Contains(gets, line => line.Contains("GET /android/PBData/PBNotice.zip "));
					gets.Clear();
				}
				Xunit.Assert.Contains("txtContext [label \"維護公告\\n", first);
				Xunit.Assert.Contains("UserName [label \"Xuande\"]", first);

				string second = Play(address, persistent, "wait 1", "dump " + login + "NoticePanel(Clone)");
				Xunit.Assert.Contains("txtContext [label \"維護公告\\n", second);
				lock (gets) Xunit.Assert.Contains("GET /android/version.txt ", Xunit.Assert.Single(gets));
			}
			finally
			{
				files.Kill();
				files.WaitForExit();
			}
			Xunit.Assert.Contains("txtContent [label \"" + LanguageMgr.Get(R.Strings.warnText_DataProfileError) + "\"]", Play(address, persistent, "wait 1", "dump UI Root"));
		}

		// The program started anew (the player as its own process) with the hot update's resource server and phone folder.
		static string Play(string resources, string persistent, params string[] commands)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			start.ArgumentList.Add(typeof(Player.Program).Assembly.Location);
			start.Environment["UNITY_DATA_PATH"] = EngineLoop.DataPath;
			start.Environment["UNITY_PERSISTENT_DATA_PATH"] = persistent;
			start.Environment["RESOURCES_IP"] = resources;
			using Process player = Process.Start(start);
			player.BeginErrorReadLine();
			player.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
			player.StandardInput.Close();
			string output = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			return output.Replace("\r", "");
		}
	}
}
