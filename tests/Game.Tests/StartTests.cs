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
	}
}
