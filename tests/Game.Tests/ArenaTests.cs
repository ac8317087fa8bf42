using System.Collections.Generic;
using GameData;
using PVPSystem;
using UnityEngine;
using warprotocol;
using Xunit;

namespace Game.Tests
{
	// The arena, the rankings, plunder, the city's defence, the world boss and the stronghold, as a user plays them from
	// the main city (the world's part: stubs/GameServer/worlds/arena.json; the arena's base data and the player's
	// cities come with the login's actor list), and the rules their screens rest on.
	public class ArenaTests
	{
		const string Arena = "UI Root/Camera/ArenaPanel/FramePanel/MainPanel/";

		const string City = "UI Root/Camera/MainCityManarge/";

		static void OpenArena()
		{
			Session.Do("click " + City + "BottomGroup/FootGroup/ArenaBtn");
			Session.WaitFor(Arena + "Right/PvPUser/Hero5/Name");
			Session.Do("wait 0.5");
		}

		// The arena's return button goes back through the loading screen to the main city.
		static void LeaveArena()
		{
			Session.Do("click " + Arena + "btnReturn");
			Session.WaitFor(City + "TopPanel/UserInfo/UserName");
			Session.Do("wait 1");
		}

		// The opponents in rank order with the player's rank and challenges left; an opponent's head shows their team;
		// the reports list the last fights.
		[Fact]
		public void ArenaShowsTheOpponentsAnOpponentsTeamAndTheReports()
		{
			Session.MainCity();
			OpenArena();
			string opponents = Session.Do("dump " + Arena + "Right");
			Xunit.Assert.Matches("Hero1\n +Lv \\[label \"29\"\\]\n +Icon \\[sprite 110001\\]\n +Name \\[label \"呂布\"\\]\n +Ranking \\[label \"25\"\\]", opponents);
			Xunit.Assert.Matches("Hero5\n +Lv \\[label \"24\"\\]\n +Icon \\[sprite 110002\\]\n +Name \\[label \"袁紹\"\\]\n +Ranking \\[label \"34\"\\]", opponents);
			Xunit.Assert.Contains("Remaining\n    Num [label \"5\"]", opponents);
			Xunit.Assert.Contains("Ranking\n    Num [label \"35\"]", Session.Do("dump " + Arena + "Up/UserHead"));

			Session.Do("click " + Arena + "Right/PvPUser/Hero1/Icon");
			Session.WaitFor("UI Root/EnemyTeamPanel(Clone)/FramePanel/Content/Team/Pos3");
			string team = Session.Do("dump UI Root/EnemyTeamPanel(Clone)/FramePanel/Content");
			Xunit.Assert.Contains("Name [label \"呂布\"]", team);
			Xunit.Assert.Contains("Team\n    Pos0\n      Icon [sprite 110001]\n      Lv [label \"Lv6\"]\n    Pos3\n      Icon [sprite 110003]\n      Lv [label \"Lv4\"]\n  btnClose", team);
			Session.Do("click UI Root/EnemyTeamPanel(Clone)/FramePanel/Content/btnClose");

			Session.Do("click " + Arena + "Up/btnInfo");
			Session.WaitFor("UI Root/BattleReport(Clone)/FramePanel/Content/SV/ScrollView/UIGrid/reportItemPrefab(Clone)/Right");
			string reports = Session.Do("dump UI Root/BattleReport(Clone)/FramePanel/Content/SV/ScrollView/UIGrid");
			Xunit.Assert.Contains("PlayerName [label \"袁紹\"]", reports);
			Xunit.Assert.Matches("PlayerName \\[label \"呂布\"\\](.|\n)*WinFont \\[sprite 200574\\]", reports);
			Session.Do("click UI Root/BattleReport(Clone)/FramePanel/Content/btnClose");
			Xunit.Assert.Null(Player.Program.Find("UI Root/EnemyTeamPanel(Clone)"));

			Session.Do("click " + Arena + "Up/btnRanking");
			Session.WaitFor("UI Root/RankingPanel(Clone)/FramePanel/Content/SV/Scroll View/LoopCache/RankingItem(Clone)/UserHead");
			Session.Do("wait 0.2");
			Xunit.Assert.Matches("sprRanking \\[sprite 200583\\](.|\n)*Name \\[label \"諸葛亮\"\\](.|\n)*sprRanking \\[sprite 200585\\](.|\n)*Name \\[label \"呂布\"\\](.|\n)*txtLV \\[label \"4\"\\]",
				Session.Do("dump UI Root/RankingPanel(Clone)/FramePanel/Content/SV"));
			Session.Do("click UI Root/RankingPanel(Clone)/FramePanel/Content/btnClose");

			// The defence team's setting, kept as it is, goes back to the arena.
			Session.Do("click " + Arena + "Left/btnSet");
			Session.WaitFor("UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.Do("wait 0.5");
			Session.Do("click UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.WaitFor(Arena + "Right/PvPUser/Hero1/Name");
			Xunit.Assert.Null(Player.Program.Find("UI Root/TeamPanel(Clone)"));
			LeaveArena();
		}

		// The store sells its goods for honor (the one bought is marked sold) and refreshes free while the VIP level's
		// free refreshes last.
		[Fact]
		public void ArenaStoreSellsForHonorAndRefreshesFree()
		{
			const string store = "UI Root/ShopPanel(Clone)/FramePanel/FramePanel/";
			Session.MainCity();
			OpenArena();
			Session.Do("click " + Arena + "Up/btnShop");
			Session.WaitFor(store + "widget/itemPrefab(Clone)/Icon/Name");
			int honor = GameManager.Instance.PVPBaseData.PvpHonors;
			Xunit.Assert.Contains("btnRefresh [label \"免費刷新\"]", Session.Do("dump " + store.TrimEnd('/')));
			Xunit.Assert.Matches("itemPrefab\\(Clone\\)\n +Icon \\[sprite 121002\\]\n +Name \\[label \"張飛魂魄\"\\]\n +scoreImg \\[sprite 200500\\]\n +Num \\[label \"200\"\\]", Session.Do("dump " + store + "widget"));

			Session.Do("click " + store + "widget/itemPrefab(Clone)");
			Xunit.Assert.Contains("Label_Name [label \"【張飛魂魄】\"]", Session.Do("dump UI Root/Camera/ArenaPanel/ShopBuyBox(Clone)"));
			Session.Do("click UI Root/Camera/ArenaPanel/ShopBuyBox(Clone)/StoreBuyFrame/Button_Buy");
			Session.WaitFor("UI Root/Camera/Anchor_Center/Obtain/Reward/RewardItem");
			Xunit.Assert.Contains("Label_Name [label \"張飛魂魄\"]", Session.Do("dump UI Root/Camera/Anchor_Center/Obtain/Reward"));
			Session.Do("click UI Root/Camera/Anchor_Center/Obtain/Btn_Close");
			Xunit.Assert.Equal(honor - 200, GameManager.Instance.PVPBaseData.PvpHonors);
			Xunit.Assert.Contains("score\n    Num [label \"" + (honor - 200) + "\"]", Session.Do("dump " + store.TrimEnd('/')));
			Xunit.Assert.NotNull(Player.Program.Find(store + "widget/itemPrefab(Clone)/NoExistFlag"));

			Session.Do("click " + store + "btnRefresh");
			Session.Do("wait 1");
			Xunit.Assert.Matches("itemPrefab\\(Clone\\)\n +Icon \\[sprite 122001\\]\n +Name \\[label \"經驗丹\"\\]\n +scoreImg \\[sprite 200500\\]\n +Num \\[label \"80\"\\]\n +Num \\[label \"x2\"\\]\n +itemPrefab\\(Clone\\)", Session.Do("dump " + store + "widget"));
			Session.Do("click " + store + "btnReturn");
			LeaveArena();
		}

		// A challenge: the opponent's team from the server (its two heroes at their places) fights the arena's team; with
		// less power than the constant's share of the opponent's the fight is lost: the fail screen's honor and score,
		// then the arena again with a challenge fewer.
		[Fact]
		public void ArenaChallengeIsFoughtToTheResultAndBackToTheArena()
		{
			const string fail = "UI Root/BattleFailPanel(Clone)/";
			Session.MainCity();
			UIPVPBaseData data = GameManager.Instance.PVPBaseData;
			int left = data.PvpBattleNum, fought = data.PvpBattleEndNum, honors = data.PvpHonors, scores = data.PvpScores;
			OpenArena();
			Session.Do("click " + Arena + "Right/PvPUser/Hero1/btnBattle");
			Session.WaitFor("BattleSystem/EnemyPoints/3/EnemyHero3");
			Xunit.Assert.NotNull(Player.Program.Find("BattleSystem/EnemyPoints/0/EnemyHero0"));
			Xunit.Assert.Null(Player.Program.Find("BattleSystem/EnemyPoints/1"));
			for (int frames = 0; Player.Program.Find(fail + "FramePanel/btnOK") == null; frames += 160)
			{
				Xunit.Assert.True(frames < 6000, "the battle did not end");
				Session.Do("frames 160");
			}
			Session.Do("wait 0.5");
			string result = Session.Do("dump " + fail.TrimEnd('/'));
			Xunit.Assert.Contains("sprItem1 [sprite 200500] [label \"5\"]\n  sprItem2 [sprite ] [label \"積分：2\"]", result);

			Session.Do("click " + fail + "FramePanel/btnOK");
			Session.WaitFor(Arena + "Right/PvPUser/Hero5/Name");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("Remaining\n    Num [label \"" + (left - 1) + "\"]", Session.Do("dump " + Arena + "Right"));
			Xunit.Assert.Equal(honors + 5, data.PvpHonors);
			LeaveArena();
			data.PvpBattleNum = left;
			data.PvpBattleEndNum = fought;
			data.PvpHonors = honors;
			data.PvpScores = scores;
		}

		// An opponent's hero whose soldier type the start's soldier list lacks is left out of the arena battle (as one with no
		// arms entry is), the others placed.
		[Fact]
		public void ArenaBattleLeavesOutAnOpponentsHeroWithoutSoldiers()
		{
			Session.MainCity();
			SCArenaStartInfo start = ProtoBuf.Serializer.DeepClone(Session.World.cases.Find(c => c.cmd == "CS_REQ_CMD_ARENA_START_COMBAT_REQ").answer[0].body.arenaop.startcombat);
			start.soldierlist.RemoveAll(soldier => soldier.typeid == 3);
			BattleSystemHelper.Instance.InitArenaEnemyBattle(start);
			Xunit.Assert.Equal(new[] { 110001 }, GameManager.Instance.battleSystemData.EnemyActorProperty[0].ConvertAll(actor => actor.HeroProperty.ID));
		}

		// With no challenge left a fight is refused with the error table's text; a challenge is bought for the diamonds
		// of the consumption table's first purchase.
		[Fact]
		public void ArenaWithNoChallengeLeftRefusesTheFightAndSellsAChallenge()
		{
			Session.MainCity();
			UIPVPBaseData data = GameManager.Instance.PVPBaseData;
			int endNum = data.PvpBattleEndNum;
			data.PvpBattleEndNum = 7;
			data.PvpBattleNum = 0;
			int diamonds = GameManager.Instance.UserInfo.diamond;
			OpenArena();
			Xunit.Assert.Contains("Remaining\n    Num [label \"0\"]", Session.Do("dump " + Arena + "Right"));
			Session.Do("click " + Arena + "Right/PvPUser/Hero1/btnBattle");
			Xunit.Assert.Contains("ErrorPrompt(Clone) [label \"競技次數不足\"]", Session.Do("dump UI Root/Camera/ArenaPanel"));

			Session.Do("click " + Arena + "Right/btnBuy");
			string ask = Session.Do("dump UI Root/Camera/MessageBox(Clone)");
			Xunit.Assert.Contains("是否花費20鑽石？", ask);
			Session.Do("click UI Root/Camera/MessageBox(Clone)/FramePanel/FramePanel1/OkBtn");
			Session.Do("wait 1");
			Xunit.Assert.Contains("Remaining\n    Num [label \"1\"]", Session.Do("dump " + Arena + "Right"));
			Xunit.Assert.Equal(diamonds - 20, GameManager.Instance.UserInfo.diamond);
			LeaveArena();
			data.PvpBattleEndNum = endNum;
			data.buyPvpBattleNum = 0;
			GameManager.Instance.UserInfo.diamond = diamonds;
		}

		// The arena's base data: the challenges left are the constant's count and the VIP level's bonus less those
		// fought (never below none), the store keeps its first eight goods, the team's places count from one, and the
		// opponents are sorted by rank.
		[Fact]
		public void ArenaBaseDataCountsTheChallengesAndSortsTheOpponents()
		{
			Session.MainCity();
			UIPVPBaseData saved = GameManager.Instance.PVPBaseData;
			try
			{
				SCArenaInfo info = new SCArenaInfo { honor = 30, attnum = 4 };
				for (int pos = 0; pos < 10; pos++) info.arenastore.Add(new OneArenaStore { pos = pos });
				info.heropos.Add(new SCHeroPos { heroid = 110002, pos = 3 });
				UIPVPHelp.Instance.SetPvpBaseData(info);
				UIPVPBaseData data = GameManager.Instance.PVPBaseData;
				Xunit.Assert.Equal(5 + 2 - 4, data.PvpBattleNum);
				Xunit.Assert.Equal(8, data.ShopDataList.Count);
				Xunit.Assert.Equal(4, data.HeroPos[110002].pos);

				info.attnum = 9;
				UIPVPHelp.Instance.SetPvpBaseData(info);
				Xunit.Assert.Equal(0, GameManager.Instance.PVPBaseData.PvpBattleNum);

				SCArenaPlayerList list = new SCArenaPlayerList { nowrank = 12 };
				foreach (int rank in new[] { 9, 3, 11 }) list.oneplayerinfo.Add(new OnePlayerInfo { id = 200000 + rank, rank = rank });
				UIPVPHelp.Instance.SetPvpPlayerList(list);
				Xunit.Assert.Equal(new[] { 3, 9, 11 }, GameManager.Instance.PVPBaseData.PvpUserInfoList.ConvertAll(a => a.Ranking));
				Xunit.Assert.Equal(12, GameManager.Instance.PVPBaseData.NewRanking);
			}
			finally
			{
				GameManager.Instance.PVPBaseData = saved;
			}
		}

		// The store's refresh is free while the VIP level's free refreshes last; then each costs the consumption
		// table's price for that refresh, the last price once past the table; a refreshed store keeps eight goods.
		[Fact]
		public void ArenaStoreRefreshIsFreeForTheVipThenPaidByTheTable()
		{
			Session.MainCity();
			PBUser user = GameManager.Instance.UserInfo;
			UIPVPBaseData saved = GameManager.Instance.PVPBaseData;
			int freeUsed = user.arenashopfreeflushnum, diamonds = user.diamond;
			GameObject go = new GameObject("ArenaModel");
			try
			{
				GameManager.Instance.PVPBaseData = new UIPVPBaseData();
				UIPVPModel model = go.AddComponent<UIPVPModel>();
				SCArenaShopInfo shop = new SCArenaShopInfo();
				for (int pos = 0; pos < 9; pos++) shop.arenashopinfo.Add(new OneArenaStore { pos = pos });

				user.arenashopfreeflushnum = 1;
				Xunit.Assert.True(model.IsShopFreeUpdata());
				model.SetArenaShopItemData(shop);
				Xunit.Assert.Equal(2, user.arenashopfreeflushnum);
				Xunit.Assert.Equal(diamonds, user.diamond);
				Xunit.Assert.Equal(8, GameManager.Instance.PVPBaseData.ShopDataList.Count);

				Xunit.Assert.False(model.IsShopFreeUpdata());
				model.SetArenaShopItemData(shop);
				Xunit.Assert.Equal(diamonds - 10, user.diamond);
				GameManager.Instance.PVPBaseData.ShopRefreshNum = 5;
				model.SetArenaShopItemData(shop);
				Xunit.Assert.Equal(diamonds - 10 - 50, user.diamond);
			}
			finally
			{
				Object.Destroy(go);
				GameManager.Instance.PVPBaseData = saved;
				user.arenashopfreeflushnum = freeUsed;
				user.diamond = diamonds;
			}
		}

		// The rankings: the arena's, the heroes' power with the player's own row, and the emperors' sorted by power with
		// their offices.
		[Fact]
		public void RankingsListTheArenaTheHeroesAndTheEmperorsByPower()
		{
			const string panel = "UI Root/RankingSystemPanel(Clone)/FramePanel/";
			Session.MainCity();
			Session.Do("click " + City + "BottomGroup/FootGroup/ArenaRankingBtn");
			Session.WaitFor(panel + "Content/SV/Scroll View/LoopCache/RankingItem(Clone)/UserHead");
			Session.Do("wait 0.2");
			Xunit.Assert.Matches("Name \\[label \"諸葛亮\"\\](.|\n)*UnionName \\[label \"蜀漢\"\\](.|\n)*Name \\[label \"呂布\"\\](.|\n)*txtLV \\[label \"4\"\\]",
				Session.Do("dump " + panel + "Content/SV"));

			Session.Do("click " + panel + "Content/Left/btnHero");
			Session.Do("wait 1");
			Xunit.Assert.Contains("lv [label \"9\"]\n  UserBG\n    lv [label \"Lv 25\"]\n    name [label \"Xuande\"]", Session.Do("dump " + panel + "Content/bg/MyRanking"));

			Session.Do("click " + panel + "Content/Left/btnKing");
			Session.Do("wait 1");
			string kings = Session.Do("dump " + panel + "Content");
			Xunit.Assert.Matches("Name \\[label \"周瑜\"\\](.|\n)*皇帝(.|\n)*Name \\[label \"司馬懿\"\\](.|\n)*丞相(.|\n)*Name \\[label \"Xuande\"\\](.|\n)*BattleNum \\[label \"2100\"\\]\n +UnionName \\[label \"大將軍\"\\]", kings);
			Xunit.Assert.Contains("BattleNum [label \"傷害\"]", kings);
			Xunit.Assert.Contains("lv [label \"3\"]", Session.Do("dump " + panel + "Content/bg/MyRanking"));
			Session.Do("click " + panel + "Top/btnClose");
			Xunit.Assert.Null(Player.Program.Find("UI Root/RankingSystemPanel(Clone)"));
		}

		// Plunder: the map shows the player's city with its guards and the enemies from the server (a robot's from the
		// robot table, a player's with the shield time left); a guard city whose time is up gives its reward.
		[Fact]
		public void PlunderMapShowsTheEnemiesAndAGuardCityGivesItsReward()
		{
			Session.MainCity();
			const string map = "UI Root/Camera/PlunderManager/FramePanel/MapScrollView/";
			Session.Do("click " + City + "BottomGroup/leftBtn/MeleePlayBtn");
			Session.Do("wait 1");
			Session.Do("click " + City + "BottomGroup/MeleePlayGroup/PlunderBtn");
			Session.WaitFor(map + "PlunderCity(Clone)/Uid");
			Session.Do("wait 0.5");
			string cities = Session.Do("dump " + map.TrimEnd('/'));
			Xunit.Assert.Contains("SignatureText [label \"桃園結義\"]", cities);
			Xunit.Assert.Contains("UserName [label \"山賊頭目\"]\n    SignatureText [label \"此城防守嚴密\"]\n    ArmyGroup [label \"[未加入軍團]\"]", cities);
			Xunit.Assert.Matches("ShieldTime \\[label \"1時(29|30)分\"\\](.|\n)*UserName \\[label \"袁紹\"\\]\n +SignatureText \\[label \"四世三公\"\\]\n +ArmyGroup \\[label \"河北\"\\]", cities);
			Xunit.Assert.Contains("4次[", Session.Do("dump UI Root/Camera/PlunderManager/FramePanel/ResidueDegreeText"));

			int coins = GameManager.Instance.UserInfo.gold;
			Session.Do("click " + map + "MyCity/MyGuardCity1/AwardIcon");
			Session.Do("wait 1");
			Xunit.Assert.Contains("Num [label \"500\"]", Session.Do("dump " + map + "MyCity/MyGuardCity1/CityIcon"));
			Xunit.Assert.Null(Player.Program.Find(map + "MyCity/MyGuardCity1/AwardIcon"));
			Xunit.Assert.Equal(coins + 500, GameManager.Instance.UserInfo.gold);
			Session.Do("click UI Root/Camera/PlunderManager/FramePanel/ReturnBtn");
			Session.WaitFor(City + "TopPanel/UserInfo/UserName");
			Session.Do("wait 1");
		}

		// A plunder battle: 袁紹's guard city (his hero from the server) is fought through the formation and won; the win
		// screen shows the coins and food taken (the world's), which the player gets, and the map shows again.
		[Fact]
		public void PlunderBattleIsWonAndTakesCoinsAndFood()
		{
			const string map = "UI Root/Camera/PlunderManager/FramePanel/MapScrollView/";
			const string win = "UI Root/Camera/Anchor_Center/BattleWinPanel/";
			Session.MainCity();
			int coins = GameManager.Instance.UserInfo.gold, food = GameManager.Instance.UserInfo.food;
			Session.Do("click " + City + "BottomGroup/leftBtn/MeleePlayBtn");
			Session.Do("wait 0.5");
			Session.Do("click " + City + "BottomGroup/MeleePlayGroup/PlunderBtn");
			Session.WaitFor(map + "PlunderCity(Clone)#2/Uid");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("UserName [label \"袁紹\"]", Session.Do("dump " + map + "PlunderCity(Clone)#2"));
			Session.Do("click " + map + "PlunderCity(Clone)#2/PlunderGuardCity1");
			Session.Do("click " + map + "PlunderCity(Clone)#2/PlunderBtn");
			Session.WaitFor("UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.Do("wait 0.5");
			Session.Do("click UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnOneKey");
			Session.Do("click UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.WaitFor("BattleSystem/EnemyPoints/0/EnemyHero0");
			for (int frames = 0; Player.Program.Find(win + "btnOK") == null; frames += 160)
			{
				Xunit.Assert.True(frames < 6000, "the battle did not end");
				Session.Do("frames 160");
			}
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("txtGold [label \"1500\"]\n  txtFood [label \"400\"]", Session.Do("dump " + win.TrimEnd('/')));
			Xunit.Assert.Equal(coins + 1500, GameManager.Instance.UserInfo.gold);
			Xunit.Assert.Equal(food + 400, GameManager.Instance.UserInfo.food);

			Session.Do("click " + win + "btnOK");
			const string again = "UI Root/Camera/Anchor_Center/PlunderManager/FramePanel/";
			Session.WaitFor(again + "MapScrollView/PlunderCity(Clone)#3/Uid");
			Xunit.Assert.Contains("Coins\n    NumLabel [label \"" + (coins + 1500) + "\"]", Session.Do("dump " + again + "Top"));
			Session.Do("click " + again + "ReturnBtn");
			Session.WaitFor(City + "TopPanel/UserInfo/UserName");
			Session.Do("wait 1");
		}

		// Plunder's war reports: the defences and, on their tab, the attacks, newest first, a robot named from the robot
		// table, each with the coins and food taken; on the strongholds' tab, the stronghold fights from the server.
		[Fact]
		public void PlunderWarReportsListTheDefencesAndTheAttacksNewestFirst()
		{
			const string reports = "UI Root/Camera/BattlefieldReportManager/";
			Session.MainCity();
			Session.Do("click " + City + "BottomGroup/FootGroup/WarReportBtn");
			Session.WaitFor(reports + "ScrollView/BattlefieldReportItem(Clone)/Left/PlayerName");
			Xunit.Assert.Matches("UId \\[label \"100318\"\\](.|\n)*CoinNumLable \\[label \"1200\"\\](.|\n)*Left \\[sprite 200591\\]\n +PlayerName \\[label \"袁紹\"\\]",
				Session.Do("dump " + reports + "ScrollView"));
			Session.Do("click " + reports + "FramePanel/RightTab/AttackBtn");
			Xunit.Assert.Matches("UId \\[label \"100318\"\\](.|\n)*UId \\[label \"2\"\\](.|\n)*CoinNumLable \\[label \"800\"\\](.|\n)*PlayerName \\[label \"黃巾餘黨\"\\]\n +Levle \\[label \"lv 8\"\\]",
				Session.Do("dump " + reports + "ScrollView"));
			Session.Do("click " + reports + "FramePanel/RightTab/StrongholdBtn");
			Session.WaitFor(reports + "ScrollView/StrongholdBattlefieldReportItem(Clone)/Id");
			Xunit.Assert.Matches("Id \\[label \"9001\"\\](.|\n)*PlayerName \\[label \"呂布\"\\]\n +ArmyNameText \\[label \"涼州\"\\](.|\n)*PlayerName \\[label \"Xuande\"\\]",
				Session.Do("dump " + reports + "ScrollView"));
			Session.Do("click " + reports + "FramePanel/ReturnBtn");
			Session.WaitFor(City + "TopPanel/UserInfo/UserName");
		}

		// A stronghold that no guild holds yet (the server's list of holders empty) is joined through the formation for the
		// constant's food: its map shows the points from the server; its war reports' button lists the fights, one is
		// replayed to its result, and the game comes back to the map with the reports.
		[Fact]
		public void StrongholdIsJoinedAndAReportReplayed()
		{
			const string map = "UI Root/Camera/StrongholdManager/";
			const string reports = map + "BattlefieldReportManager(Clone)/";
			Session.MainCity();
			List<SCPackage> holders = Session.World.answers["CS_REQ_CMD_POINT_WIN_REQ"];
			Session.World.answers["CS_REQ_CMD_POINT_WIN_REQ"] = new List<SCPackage> { new SCPackage() };
			try
			{
				int food = GameManager.Instance.UserInfo.food;
				Session.Do("click " + City + "BottomGroup/leftBtn/MeleePlayBtn");
				Session.Do("wait 0.5");
				Session.Do("click " + City + "BottomGroup/MeleePlayGroup/StrongholdBtn");
				Session.WaitFor(City + "StrongholdBattleUI(Clone)/ScrollView/StrongholdItem");
				Xunit.Assert.DoesNotContain("IsOccupied", Session.Do("dump " + City + "StrongholdBattleUI(Clone)/ScrollView"));
				Session.Do("click " + City + "StrongholdBattleUI(Clone)/ScrollView/StrongholdItem");
				Session.WaitFor("UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
				Session.Do("wait 0.5");
				Session.Do("click UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnOneKey");
				Session.Do("click UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
				Session.WaitFor(map + "FramePanel/Top/CurrentParticipationText");
				Session.Do("wait 0.5");
				Xunit.Assert.Equal(food - 10, GameManager.Instance.UserInfo.food);
				string points = Session.Do("dump " + map + "FramePanel");
				Xunit.Assert.Contains("CurrentParticipationText [label \"當前參與人數: 12\"]", points);
				Xunit.Assert.Matches("StrongholdName \\[label \"洛陽\"\\](.|\n)*DefendValue \\[label \"2/5\"\\](.|\n)*AttackValue \\[label \"1/5\"\\]", points);

				Session.Do("click " + map + "FramePanel/Down/BattlefieldReportBtn");
				Session.WaitFor(reports + "ScrollView/StrongholdBattlefieldReportItem(Clone)/Right/PlaybackBtn");
				Xunit.Assert.Contains("TiitelText [label \"據點戰報\"]", Session.Do("dump " + reports + "FramePanel"));
				Session.Do("click " + reports + "ScrollView/StrongholdBattlefieldReportItem(Clone)/Right/PlaybackBtn");
				Session.WaitFor("BattleSystem/EnemyPoints/0/EnemyHero0");
				for (int frames = 0; Player.Program.Find("UI Root/RecordWinPanel(Clone)/btnOK") == null; frames += 160)
				{
					Xunit.Assert.True(frames < 6000, "the replay did not end");
					Session.Do("frames 160");
				}
				Session.Do("wait 0.5");
				Xunit.Assert.Contains("txtHeroLv [label \"Lv:25\"]", Session.Do("dump UI Root/RecordWinPanel(Clone)"));
				Session.Do("click UI Root/RecordWinPanel(Clone)/btnOK");
				Session.WaitFor(reports + "ScrollView/StrongholdBattlefieldReportItem(Clone)/Id");
				Session.Do("click " + reports + "FramePanel/ReturnBtn");
				Session.Do("wait 0.5");
				Session.Do("click " + map + "FramePanel/Down/ReturnBtn");
				Session.WaitFor(City + "TopPanel/UserInfo/UserName");
				Session.Do("wait 1");
			}
			finally
			{
				Session.World.answers["CS_REQ_CMD_POINT_WIN_REQ"] = holders;
			}
		}

		// The city's defence: the city defence level opens two of the four places; a tower built there costs its coins
		// and shows its attack and its life raised by the level's bonus.
		[Fact]
		public void CityDefenceBuildsATowerOnAnOpenPlace()
		{
			const string anchor = "UI Root/Camera/Anchor_Center/";
			Session.MainCity();
			Session.Do("click " + City + "CenterPanel/CenterScrollView/CityDefence");
			Session.Do("click " + City + "CenterPanel/CenterScrollView/CityDefence/Handle/CityDefenceGarrisonBtn");
			Session.WaitFor(anchor + "Panel_CityDefendMain/Tower1_State");
			string places = Session.Do("dump " + anchor + "Panel_CityDefendMain");
			Xunit.Assert.Contains("Tower1_State [sprite 200526]\n  Tower2_State [sprite 200526]\n  Tower3_State [sprite 200525]\n  Tower4_State [sprite 200525]", places);

			int coins = GameManager.Instance.UserInfo.gold;
			Session.Do("click " + anchor + "Panel_CityDefendMain/Tower1_State");
			Session.WaitFor(anchor + "Panel_TowerBuild/Scroll View/Grid_Tower/TowerItem(Clone)");
			Xunit.Assert.Matches("Label_TowerName \\[label \"箭塔\"\\](.|\n)*Label_GoldNum \\[label \"3000\"\\](.|\n)*Label_TowerName \\[label \"弩塔\"\\]", Session.Do("dump " + anchor + "Panel_TowerBuild"));
			Session.Do("click " + anchor + "Panel_TowerBuild/Scroll View/Grid_Tower/TowerItem(Clone)");
			Session.Do("wait 1");
			Xunit.Assert.Null(Player.Program.Find(anchor + "Panel_TowerBuild"));
			Xunit.Assert.Matches("Tower1 \\[sprite 151031\\](.|\n)*Sprite_Att\n +Label \\[label \"40\"\\]\n +Sprite_HP\n +Label \\[label \"960\"\\]", Session.Do("dump " + anchor + "Panel_CityDefendMain"));
			Xunit.Assert.Equal(coins - 3000, GameManager.Instance.UserInfo.gold);
			Session.Do("click " + anchor + "Panel_CityDefendMain/Btn_Close");
			Session.WaitFor(City + "TopPanel");
		}

		// The world boss outside its daily hours says when it opens, from the boss table.
		[Fact]
		public void WorldBossOutsideItsHoursSaysWhenItOpens()
		{
			Session.MainCity();
			Session.Do("click " + City + "BottomGroup/MenuBtn");
			Session.Do("wait 0.5");
			Session.Do("click " + City + "BottomGroup/MenuBtnGroup/WorldBossBtn");
			Xunit.Assert.Matches("ErrorPrompt\\(Clone\\) \\[label \"不在開放時間內\\(\\d+:00-\\d+:00\\)\"\\]", Session.Do("dump UI Root/Camera"));
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/WorldBossManager"));
			Session.Do("click " + City + "BottomGroup/MenuBtn");
			Session.Do("wait 3");
		}

		// The world boss in its hours: the menu's button opens its screen with the day's two bosses from the server (their
		// names from the boss table, the life left, the attacks made), its damage rankings, the players' and the guilds',
		// its rules with the rank rewards of the reward table, its shop selling for boss coins; the small boss, attacked
		// through the formation (it shows the day's hot heroes; one
		// key places the heroes), is beaten: the win screen, then the boss screen again with an attack more, and the city.
		[Fact]
		public void WorldBossIsAttackedThroughTheFormationAndBeaten()
		{
			const string boss = "UI Root/Camera/Anchor_Center/WorldBossManager/FramePanel/";
			const string win = "UI Root/Camera/Anchor_Center/BattleWinPanel/";
			Session.MainCity();
			PBUser user = GameManager.Instance.UserInfo;
			int now = user.nowtime, attacks = GameManager.Instance.worldBossBaseInfo.smalltimes;
			user.nowtime = now - now % 86400 + 13 * 3600;
			Session.Do("click " + City + "BottomGroup/MenuBtn");
			Session.Do("wait 0.5");
			Session.Do("click " + City + "BottomGroup/MenuBtnGroup/WorldBossBtn");
			Session.WaitFor(boss + "SmallBoss/Name");
			string bosses = Session.Do("dump " + boss.TrimEnd('/'));
			Xunit.Assert.Contains("Describe [label \"每日12點至14點，討伐呂布\"]", bosses);
			Xunit.Assert.Contains("BigBoss\n    Name [label \"呂布\"]\n    Hp [label \"480000\"]\n    Times [label \"" + GameManager.Instance.worldBossBaseInfo.bigtimes + "\"]", bosses);
			Xunit.Assert.Contains("SmallBoss\n    Name [label \"華雄\"]\n    Hp [label \"600\"]\n    Times [label \"" + attacks + "\"]", bosses);

			const string rank = "UI Root/WorldBossRankPanel(Clone)/FramePanel/BgContainer/";
			Session.Do("click " + boss + "btnRank");
			Session.WaitFor(rank + "SelfRankList/Grid/killerItemaA10001");
			Xunit.Assert.Matches("NameLabel \\[label \"呂布\"\\](.|\n)*HurtLabel \\[label \"52000\"\\](.|\n)*NameLabel \\[label \"Xuande\"\\]", Session.Do("dump " + rank + "SelfRankList"));
			Session.Do("click " + rank + "GroupBtn");
			Xunit.Assert.Contains("NameLabel [label \"<桃園>  LV 3\"]\n      GroupLabel [label \"團長 Xuande\"]", Session.Do("dump " + rank + "GroupRankList"));
			Session.Do("click " + rank + "CloseBtn");

			const string rule = "UI Root/WorldBossRulePanel(Clone)/FramePanel/BgContainer/";
			Session.Do("click " + boss + "btnRule");
			Session.WaitFor(rule + "RewardView/Grid/1/KillerLabel");
			string rules = Session.Do("dump " + rule.TrimEnd('/'));
			Xunit.Assert.Contains("NameLabel [label \"呂布\"]\n        KillerLabel [label \"擊殺者諸葛亮\"]", rules);
			Xunit.Assert.Contains("PrivateRankLabel [label \"我的排名：2\"]\n        GroupRankLabel [label \"我的軍團排名：1\"]", rules);
			Xunit.Assert.Matches("ItemGridP2\n +RankLabel \\[label \"第2-10名\"\\]\n +Grid\n +Item1\n +Icon \\[sprite 201058\\]\n +NumLabel \\[label \"200  \"\\]", rules);
			Xunit.Assert.Contains("RankLabel [label \"第3001-5000名\"]", rules);
			Session.Do("click " + rule + "CloseBtn");

			// The boss coins (the rank rewards' item 19) that no message of the server's carries: the player's as the rewards left them.
			const string shop = "UI Root/ShopPanel(Clone)/FramePanel/";
			int coins = GameManager.Instance.worldBossBaseInfo.coin;
			GameManager.Instance.worldBossBaseInfo.coin = 300;
			Session.Do("click " + boss + "btnShop");
			Session.WaitFor(shop + "FramePanel/widget/itemPrefab(Clone)/Icon/Name");
			Xunit.Assert.Contains("Label [label \"世界商店\"]", Session.Do("dump " + shop + "img"));
			Xunit.Assert.Matches("Name \\[label \"經驗丹\"\\]\n +scoreImg \\[sprite 301058\\]\n +Num \\[label \"100\"\\]", Session.Do("dump " + shop + "FramePanel/widget"));
			Session.Do("click " + shop + "FramePanel/widget/itemPrefab(Clone)");
			Session.WaitFor("UI Root/Camera/Anchor_Center/Panel_GoldStore/StoreBuyFrame/Button_Buy");
			Session.Do("click UI Root/Camera/Anchor_Center/Panel_GoldStore/StoreBuyFrame/Button_Buy");
			Session.WaitFor("UI Root/Camera/Anchor_Center/Obtain/Reward/RewardItem");
			Session.Do("click UI Root/Camera/Anchor_Center/Obtain/Btn_Close");
			Xunit.Assert.Equal(200, GameManager.Instance.worldBossBaseInfo.coin);
			Xunit.Assert.Contains("score [sprite 301058]\n    Num [label \"200\"]", Session.Do("dump " + shop.TrimEnd('/')));
			Session.Do("click " + shop + "FramePanel/btnReturn");
			Session.WaitFor(boss + "SmallBoss/Name");
			Session.Do("wait 0.5");
			GameManager.Instance.worldBossBaseInfo.coin = coins;

			Session.Do("click " + boss + "SmallBoss/btnAttack");
			Session.WaitFor("UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.Do("wait 0.5");
			Session.Do("click UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnOneKey");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("todayHotPointRoot\n    txtContext [label \"每日12點至14點，討伐呂布\"]", Session.Do("dump UI Root/TeamPanel(Clone)"));
			Xunit.Assert.Contains("Slot1\n    Actor110005(Clone)", Session.Do("dump UI Root/TeamPanel(Clone)/FramePanel/Frame/HeroStorage/Grid"));
			Session.Do("click UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.WaitFor("BattleSystem/EnemyPoints");
			for (int frames = 0; Player.Program.Find(win + "btnOK") == null; frames += 160)
			{
				Xunit.Assert.True(frames < 6000, "the battle did not end");
				Session.Do("frames 160");
			}
			Session.Do("wait 0.5");
			Xunit.Assert.Matches("gridRoot\n +heroItem\\(Clone\\) \\[sprite 110005\\](.|\n)*heroItem\\(Clone\\) \\[sprite 110003\\]", Session.Do("dump " + win.TrimEnd('/')));
			Session.Do("click " + win + "btnOK");
			Session.WaitFor(boss + "SmallBoss/Name");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("Times [label \"" + (attacks + 1) + "\"]", Session.Do("dump " + boss + "SmallBoss"));
			Session.Do("click " + boss + "btnReturn");
			Session.WaitFor(City + "TopPanel/UserInfo/UserName");
			Session.Do("wait 0.5");
			Session.CloseGroups();
			user.nowtime = now;
			GameManager.Instance.worldBossBaseInfo.smalltimes = attacks;
		}

		// The strongholds: the list shows each with its weekly hours and the guild that holds it; the guild's own
		// stronghold opens its map, where a chest whose time is up gives its reward and starts its time again.
		[Fact]
		public void StrongholdHeldByTheGuildGivesItsChest()
		{
			const string map = "UI Root/Camera/StrongholdManager/FramePanel/";
			Session.MainCity();
			Session.Do("click " + City + "BottomGroup/leftBtn/MeleePlayBtn");
			Session.Do("wait 1");
			Session.Do("click " + City + "BottomGroup/MeleePlayGroup/StrongholdBtn");
			Session.WaitFor(City + "StrongholdBattleUI(Clone)/ScrollView/StrongholdItem");
			string list = Session.Do("dump " + City + "StrongholdBattleUI(Clone)/ScrollView");
			Xunit.Assert.Contains("NameText [label \"據點戰\"]\n    ArmyidText [label \"501\"]\n    IsOccupied\n      ArmyGroupNameText [label \"桃園\"]\n    TimeText [label \"每週一、三、五開啟\\n20:00-22:00\"]", list);
			Xunit.Assert.Contains("TimeText [label \"每週六、日開啟\\n12:00-14:00\"]", list);

			Session.Do("click " + City + "StrongholdBattleUI(Clone)/ScrollView/StrongholdItem");
			Session.WaitFor(map + "Strongholds/Stronghold/RewardBtn");
			Session.Do("wait 0.5");
			string points = Session.Do("dump " + map.TrimEnd('/'));
			Xunit.Assert.Contains("TopTimer [label \"桃園占領\"]", points);
			Xunit.Assert.Matches("RewardTime \\[label \"29分5\\d秒\"\\]\n +Id \\[label \"2\"\\]\n +StrongholdName \\[label \"洛陽\"\\]", points);
			Session.Do("click " + map + "Strongholds/Stronghold/RewardBtn");
			Session.Do("wait 1");
			Xunit.Assert.Contains("RewardItem\n    NameText [label \"銅錢\"]\n    NumText [label \"2000\"]", Session.Do("dump " + map + "Reward(Clone)"));
			Xunit.Assert.Matches("RewardTime \\[label \"59分5\\d秒\"\\]", Session.Do("dump " + map + "Strongholds/Stronghold"));
			Session.Do("click " + map + "Down/ReturnBtn");
			Session.WaitFor(City + "TopPanel/UserInfo/UserName");
			Session.Do("wait 1");
		}
	}
}

