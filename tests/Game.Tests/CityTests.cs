using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	// The main city's own jobs, from the city as a user plays them: the buildings, the collections, the options, travel,
	// the team copy, the quizzes, the turn back, the titles and the guides.
	public class CityTests
	{
		const string Anchor = "UI Root/Camera/Anchor_Center/";

		static string City()
		{
			return Session.MainCity() + "/";
		}

		// The coins on the top panel (it shows the player's every half second), once the answers on their way have come.
		static int Coins()
		{
			Session.Do("wait 1");
			return int.Parse(Regex.Match(Session.Do("dump " + City() + "TopPanel/Coins/NumLabel"), "\"(\\d+)\"").Groups[1].Value);
		}

		// The city defence's upgrade, then sped up with diamonds; the barracks' upgrade cancelled, its coins given back.
		[Fact]
		public void TheMainCityAtItsTopShowsItsInfoAndTheCityDefenceUpgradesWithCoins()
		{
			string city = City();
			Session.Do("click " + city + "CenterPanel/CenterScrollView/MainCity");
			Xunit.Assert.Null(Player.Program.Find(city + "CenterPanel/CenterScrollView/MainCity/Handle/MainCityUpgradeBtn"));
			Session.Do("click " + city + "CenterPanel/CenterScrollView/MainCity/Handle/MainViewBtn");
			Xunit.Assert.Contains("Lv [label \"3\"]", Session.Do("dump " + city + "MainCityInfoUI(Clone)"));
			Session.Do("click " + city + "MainCityInfoUI(Clone)/CloseBtn");

			int coins = Coins();
			Session.Do("click " + city + "CenterPanel/CenterScrollView/CityDefence");
			Session.Do("click " + city + "CenterPanel/CenterScrollView/CityDefence/Handle/CityDefenceUpgradeBtn");
			string window = Session.Do("dump " + city + "CityDefenceUpgradeUI(Clone)");
			Xunit.Assert.Contains("Lv [label \"2\"]", window);
			Xunit.Assert.Contains("UpgradeTime [label \"升級時間:2分\"]", window);
			Xunit.Assert.Contains("PriceText [label \"1600\"]", window);
			Session.Do("click " + city + "CityDefenceUpgradeUI(Clone)/CoinUpgradeBtn");
			Session.WaitFor(city + "CenterPanel/CenterScrollView/CityDefence/CityDefenceUpgradeBar");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(city + "CityDefenceUpgradeUI(Clone)"));
			Xunit.Assert.Matches("value \\[label \"[12]分\\d+秒\"\\]", Session.Do("dump " + city + "CenterPanel/CenterScrollView/CityDefence/CityDefenceUpgradeBar"));
			Xunit.Assert.Equal(coins - 1600, Coins());
			Session.Do("click " + city + "CenterPanel/CenterScrollView/CityDefence/CityDefenceUpgradeBar/ImmediatelyCityDefenceUpgradeBtn");
			Xunit.Assert.Contains("主公您將花費2鑽石進行升級", Session.Do("dump UI Root/Camera/MessageBox(Clone)"));
			Session.Do("click UI Root/Camera/MessageBox(Clone)/FramePanel/FramePanel1/OkBtn");
			Session.Do("wait 1");
			Xunit.Assert.Contains("Lv [label \"3\"]", Session.Do("dump " + city + "CenterPanel/CenterScrollView/CityDefence"));
			Xunit.Assert.Null(Player.Program.Find(city + "CenterPanel/CenterScrollView/CityDefence/CityDefenceUpgradeBar"));
			Xunit.Assert.Contains("NumLabel [label \"858\"]", Session.Do("dump " + city + "TopPanel/Gems"));

			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks");
			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks/Handle/BarracksUpgradeBtn");
			Session.Do("click " + city + "BarracksUpgradeUI(Clone)/CoinUpgradeBtn");
			Session.WaitFor(city + "CenterPanel/CenterScrollView/Barracks/BarracksUpgradeBar");
			Xunit.Assert.Equal(coins - 3200, Coins());
			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks/BarracksUpgradeBar/CancelBarracksUpgradeBtn");
			Xunit.Assert.Contains("確定取消本次升級嗎?", Session.Do("dump UI Root/Camera/MessageBox(Clone)"));
			Session.Do("click UI Root/Camera/MessageBox(Clone)/FramePanel/FramePanel1/OkBtn");
			Xunit.Assert.Equal(coins - 1600, Coins());
			Xunit.Assert.Null(Player.Program.Find(city + "CenterPanel/CenterScrollView/Barracks/BarracksUpgradeBar"));
			Xunit.Assert.Contains("Lv [label \"2\"]", Session.Do("dump " + city + "CenterPanel/CenterScrollView/Barracks"));
		}

		[Fact]
		public void TheGoldMineGivesItsHourOfCoins()
		{
			string city = City();
			Session.WaitFor(city + "CenterPanel/CenterScrollView/GoldOre/CollectGoldIcon");
			int coins = Coins();
			Session.Do("click " + city + "CenterPanel/CenterScrollView/GoldOre");
			Session.Do("wait 1");
			Xunit.Assert.Contains("Num [label \"200\"]", Session.Do("dump " + city + "CenterPanel/CenterScrollView/GoldOre/BuildingTypeText"));
			Xunit.Assert.Null(Player.Program.Find(city + "CenterPanel/CenterScrollView/GoldOre/CollectGoldIcon"));
			Xunit.Assert.Equal(coins + 200, Coins());
		}

		// The options: the player, the music off and on, a notice (ticked, as all four) turned off and on (the game keeps it), a head chosen from the list, a
		// refused nickname, and the account switched: back to the login (which the next test's session goes through again).
		[Fact]
		public void TheOptionsShowThePlayerAndTurnTheMusicOff()
		{
			string city = City(), options = city + "OptionsUI(Clone)/";
			Session.Do("click " + city + "TopPanel/UserInfo/UserHead");
			string shown = Session.Do("dump " + options + "OptionsInfo/Top");
			Xunit.Assert.Contains("LV [label \"LV.25\"]", shown);
			Xunit.Assert.Contains("UIDText [label \"10001\"]", shown);
			Xunit.Assert.Contains("value [label \"30500/32500\"]", shown);
			Session.Do("click " + options + "OptionsInfo/Down/BackGroundMusicBtn");
			Xunit.Assert.Null(Player.Program.Find(options + "OptionsInfo/Down/BackGroundMusicBtn/Gou"));
			Session.Do("click " + options + "OptionsInfo/Down/BackGroundMusicBtn");
			Xunit.Assert.NotNull(Player.Program.Find(options + "OptionsInfo/Down/BackGroundMusicBtn/Gou"));
			Session.Do("click " + options + "OptionsInfo/Down/ResourceNoticeBtn");
			Xunit.Assert.Null(Player.Program.Find(options + "OptionsInfo/Down/ResourceNoticeBtn/Gou"));
			Xunit.Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("ResourceNotice"));
			Xunit.Assert.NotNull(Player.Program.Find(options + "OptionsInfo/Down/VoiceChatNoticeBtn/Gou"));
			Session.Do("click " + options + "OptionsInfo/Down/ResourceNoticeBtn");
			Xunit.Assert.NotNull(Player.Program.Find(options + "OptionsInfo/Down/ResourceNoticeBtn/Gou"));
			Xunit.Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("ResourceNotice"));
			// The heads: the player's own is ticked; another chosen becomes the player's.
			Session.Do("click " + options + "OptionsInfo/Top/ChangeIconBtn");
			Xunit.Assert.Contains("HeadIcon [sprite 110001]\n      Gou\n    HeadIcon [sprite 110002]\n", Session.Do("dump " + options + "ChangeHeadIcon"));
			UICamera.Click(Player.Program.Find(options + "ChangeHeadIcon/Heads").transform.GetChild(1).gameObject);
			Session.Do("click " + options + "ChangeHeadIcon/OkHeadBtn");
			Session.Do("wait 1");
			Xunit.Assert.Null(Player.Program.Find(options + "ChangeHeadIcon"));
			Xunit.Assert.Contains("PlayerIcon [sprite 110002]", Session.Do("dump " + options + "OptionsInfo/Top"));
			Xunit.Assert.Contains("UserHead [sprite 110002]", Session.Do("dump " + city + "TopPanel/UserInfo"));
			// A nickname with a word of the shield table is refused before anything is sent.
			Session.Do("click " + options + "OptionsInfo/Top/ChangeNameBtn");
			Xunit.Assert.Contains("NewName [label \"Xuande\"]", Session.Do("dump " + options + "ChangeNickname"));
			Session.Do("type " + options + "ChangeNickname/NewNameInput 系統主公");
			Session.Do("click " + options + "ChangeNickname/OkNicknameBtn");
			Xunit.Assert.Contains("暱稱包含敏感詞彙.", Session.Do("dump UI Root"));
			Xunit.Assert.Contains("UserName [label \"Xuande\"]", Session.Do("dump " + city + "TopPanel/UserInfo"));
			Session.Do("click " + options + "CloseBtn");
			Session.Do("wait 2");
			Xunit.Assert.Null(Player.Program.Find(city + "OptionsUI(Clone)"));
			Session.Do("click " + city + "TopPanel/UserInfo/UserHead");
			Session.Do("click " + options + "OptionsInfo/Down/SwitchAccountBtn");
			Session.WaitFor("UI Root/Camera/LogInPanelMgr/NoticePanel(Clone)");
			Xunit.Assert.Null(Player.Program.Find(city.TrimEnd('/')));
		}

		// Travel: the second event refreshed in its place (the first's reward still waiting), the finished event's reward (its
		// general free again), then the new event in its place dispatched with the generals.
		[Fact]
		public void ATravelEventsRewardIsTakenAndTheNextEventStarted()
		{
			string city = City();
			if (Player.Program.Find(city + "BottomGroup/MenuBtnGroup") == null) Session.Do("click " + city + "BottomGroup/MenuBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.NotNull(Player.Program.Find(city + "BottomGroup/MenuBtnGroup/TravelBtn/RedPoint"));
			Session.Do("click " + city + "BottomGroup/MenuBtnGroup/TravelBtn");
			string outer = Anchor + "Panel_TravelOuter/";
			Session.WaitFor(outer + "Scroll View/Grid");
			string events = Session.Do("dump " + outer + "Scroll View/Grid");
			Xunit.Assert.Contains("Label_TaskType [label \"拜訪名士\"]", events);
			Xunit.Assert.Contains("Label_UnEventName [label \"遊歷6級開啟\"]", events);
			Xunit.Assert.Contains("Label_TravelLevel [label \"遊歷3級\"]", Session.Do("dump " + outer + "TravelBasicInfo"));
			Xunit.Assert.Contains("尋訪古跡", Regex.Split(events, "\n  (?=EventItem)")[2]);
			UICamera.Click(Player.Program.Find(outer + "Scroll View/Grid").transform.GetChild(1).Find("Btn_FlushTask").gameObject);
			Session.Do("wait 1");
			string[] refreshed = Regex.Split(Session.Do("dump " + outer + "Scroll View/Grid"), "\n  (?=EventItem)");
			Xunit.Assert.Contains("Label_TaskType [label \"拜訪名士\"]", refreshed[2]);
			Xunit.Assert.Contains("Label_FlushUseDiamond [label \"15\"]", refreshed[2]);
			Xunit.Assert.Contains("Sprite_FlushTask", refreshed[1]);

			TravelOuterUIScene.travelInfo.oneevent[0].oneeventid.RemoveAt(1); // the finished event's own id alone, with no box event
			Session.Do("click " + outer + "Scroll View/Grid/EventItem");
			Xunit.Assert.False(TravelOuterUIScene.dispaGenerasSodlider.ContainsKey(110003)); // its general no longer dispatched
			Session.WaitFor(Anchor + "Obtain/Reward");
			Xunit.Assert.Contains("[label \"2000\"]", Session.Do("dump " + Anchor + "Obtain/Reward"));
			Session.Do("click " + Anchor + "Obtain/Btn_Close");
			Session.Do("wait 1");
			Xunit.Assert.Contains("Label_TaskType [label \"尋訪古跡\"]", Session.Do("dump " + outer + "Scroll View/Grid/EventItem"));

			Session.Do("click " + outer + "Scroll View/Grid/EventItem");
			string inter = Anchor + "Panel_TravelInter/";
			Session.WaitFor(inter + "DisPatchGenerals/Btn_OneKey");
			Session.Do("click " + inter + "DisPatchGenerals/Btn_OneKey");
			Xunit.Assert.Contains("Label_VipOpen [label \"等級 30\"]", Session.Do("dump " + inter + "DisPatchGenerals"));
			Session.Do("click " + inter + "DisPatchGenerals/Btn_Start");
			Session.WaitFor(outer + "Scroll View/Grid/EventItem/Label_SuprTaskTime2");
			Xunit.Assert.Contains("執行中00:", Session.Do("dump " + outer + "Scroll View/Grid/EventItem"));
			Xunit.Assert.Contains("今日剩餘次數 9", Session.Do("dump " + outer + "TravelBasicInfo"));
			Session.Do("click " + outer + "Btn_Close");
			Session.WaitFor(city + "TopPanel");
			Session.CloseGroups();
		}

		// The team copy: the rooms open to join (a full one can't be), a room of one's own with its invite's friends, its fight
		// (a hero chosen, ready: the server starts it) won with the drops the server deals from the copy's rewards, and a free
		// match called off.
		[Fact]
		public void TheTeamCopyListsRoomsMakesOneAndMatches()
		{
			string city = City();
			if (Player.Program.Find(city + "BottomGroup/MeleePlayGroup") == null) Session.Do("click " + city + "BottomGroup/leftBtn/MeleePlayBtn");
			Session.Do("wait 1");
			Session.Do("click " + city + "BottomGroup/MeleePlayGroup/CopyTeamBtn");
			string team = "UI Root/Camera/CopyTeamManager/FramePanel/";
			Session.WaitFor(team + "RoomUI/ScrollView/CopyRoomItem(Clone)");
			string rooms = Session.Do("dump " + team + "RoomUI/ScrollView");
			Xunit.Assert.Contains("RoomName [label \"張飛創建的房間\"]", rooms);
			Xunit.Assert.Contains("HeorCount [label \"3/3\"]", rooms);
			Xunit.Assert.Contains("Label [label \"已滿\"]", rooms);
			Xunit.Assert.Contains("ToDaySurplusCountText [label \"x3\"]", Session.Do("dump " + team + "RoomUI"));
			// The open room joined: its owner's hero and the player in their places, then left.
			Session.Do("click " + team + "RoomUI/ScrollView/CopyRoomItem(Clone)/JoinBtn");
			Session.WaitFor(team + "FormationChooseUI/ArmyFormation/Army0/PlayerInfo/UserName");
			string joined = Session.Do("dump " + team + "FormationChooseUI");
			Xunit.Assert.Contains("UserHead0 [sprite 110002]\n      isHouseOwner\n    UserHead1 [sprite 110001]", joined);
			Xunit.Assert.Contains("UserName [label \"張飛\"]", joined);
			Session.Do("click " + team + "FormationChooseUI/ReturnRoomUIBtn");
			Session.WaitFor(team + "RoomUI/ScrollView/CopyRoomItem(Clone)");

			Session.Do("click " + team + "RoomUI/CreateRoomBtn");
			Session.Do("click " + team + "FreedomMatchingUI/ScrollView/CopyTeamItme");
			Xunit.Assert.Contains("RoomName [label \"Xuande創建的房間\"]", Session.Do("dump " + team + "SetRoomInfo"));
			Session.Do("click " + team + "SetRoomInfo/OkRoomNameBtn");
			Session.WaitFor(team + "FormationChooseUI/HeroList/ScrollView/BattleHeroItem");
			Session.Do("wait 1");
			string room = Session.Do("dump " + team + "FormationChooseUI");
			Xunit.Assert.Contains("UserHead0 [sprite 110001]\n      isHouseOwner", room);
			Xunit.Assert.Contains("Name [label \"關羽\"]", room);
			Session.Do("click " + team + "FormationChooseUI/CrewsBtnGroups/InviteFriendsBtn");
			Session.WaitFor(team + "InviterFriend/ScrollView/InviterFriendItem(Clone)");
			string friends = Session.Do("dump " + team + "InviterFriend");
			Xunit.Assert.Contains("TitleText [label \"邀請好友\"]", friends);
			Xunit.Assert.Matches("PlayerName \\[label \"Guanyu\"\\]\\s+PlayerLevle \\[label \"24\"\\]", friends);
			Xunit.Assert.Contains("PlayerName [label \"Zhangfei\"]", friends);
			Session.Do("click " + team + "InviterFriend/CloseBtn");
			Session.Do("click " + team + "FormationChooseUI/HeroList/ScrollView/BattleHeroItem");
			Session.Do("wait 0.5");
			Session.Do("click " + team + "FormationChooseUI/PrepareBtn");
			const string win = "UI Root/Camera/Anchor_Center/BattleWinPanel/";
			Session.WaitFor("BattleSystem/EnemyPoints");
			for (int frames = 0; Player.Program.Find(win + "btnOK") == null; frames += 160)
			{
				Xunit.Assert.True(frames < 6000, "the battle did not end");
				Session.Do("frames 160");
			}
			Session.Do("wait 0.5");
			Xunit.Assert.Matches("dropRoot\n +dropItem\\(Clone\\) \\[sprite 121001\\]\n +Num \\[label \"2\"\\](.|\n)*dropItem\\(Clone\\) \\[sprite 125001\\]\n +Num \\[label \"5\"\\]",
				Session.Do("dump " + win.TrimEnd('/')));
			Session.Do("click " + win + "btnOK");
			team = "UI Root/Camera/Anchor_Center/CopyTeamManager/FramePanel/";
			Session.WaitFor(team + "RoomUI/ScrollView/CopyRoomItem(Clone)");

			Session.Do("click " + team + "RoomUI/FreedomMatchingBtn");
			Xunit.Assert.Contains("TitleText [label \"虎牢關\"]", Session.Do("dump " + team + "FreedomMatchingUI"));
			Session.Do("click " + team + "FreedomMatchingUI/ScrollView/CopyTeamItme");
			Session.WaitFor(team + "MatchingWaitUI");
			Session.Do("wait 1.1");
			Xunit.Assert.Matches("自動匹配中,請稍候\\.\\.\\.[1-3]秒", Session.Do("dump " + team + "MatchingWaitUI"));
			Session.Do("click " + team + "MatchingWaitUI/CancelMatchBtn");
			Session.WaitFor(team + "FreedomMatchingUI/BacktrackBtn");
			Session.Do("click " + team + "FreedomMatchingUI/BacktrackBtn");
			Session.Do("wait 0.5");
			Session.Do("click " + team + "RoomUI/Top/ReturnBtn");
			Session.WaitFor(city + "TopPanel");
			Session.CloseGroups();
		}

		// The quiz: one of three questions answered before; an answer counts the reward it is worth.
		[Fact]
		public void TheQuizAsksItsNextQuestionAndCountsTheAnswer()
		{
			Session.Do("click " + City() + "BottomGroup/leftBtn/InterestingAnswerBtn");
			string quiz = Anchor + "Panel_Answer/Logic/";
			Session.WaitFor(quiz + "Label_AnswerContent");
			string asked = Session.Do("dump " + quiz.TrimEnd('/'));
			Xunit.Assert.Contains("Label_AnswerIndex [label \"第2/3題\"]", asked);
			Xunit.Assert.Contains("Label_Exact [label \"1/1\"]", asked);
			Xunit.Assert.Contains("Label_RewardGoldNum [label \"1000\"]", asked);
			Xunit.Assert.Contains("Condition1 [label \"答對2題獲得\"]", asked);
			// The two questions left have their right answer first (A) and second (B): answering A is right for one only.
			bool right = asked.Contains("三顧茅廬");
			Session.Do("click " + quiz + "SelectResultBtns/AnswerA");
			Session.WaitFor(quiz + "SelectResultBtns/AnswerA/Sprite_Result");
			string answered = Session.Do("dump " + quiz.TrimEnd('/'));
			Xunit.Assert.Contains("Label_RewardGoldNum [label \"" + (right ? 2000 : 1200) + "\"]", answered);
			Xunit.Assert.Contains("Sprite_Result [sprite " + (right ? 25061 : 25060) + "]", answered);
			Xunit.Assert.Equal(!right, answered.Contains("正確答案:B"));
			Session.Do("wait 2.5");
			Xunit.Assert.Contains("Label_AnswerIndex [label \"第3/3題\"]", Session.Do("dump " + quiz + "Label_AnswerIndex"));
			Session.Do("click " + Anchor + "Panel_Answer/Btn_Close");
			Session.WaitFor(City() + "TopPanel");
		}

		// The box quiz: the boxes of the day on the map but the one already opened; a box's question, then its reward.
		[Fact]
		public void AQuizBoxOnTheMapIsOpenedByItsQuestion()
		{
			string boxes = City() + "CenterPanel/CenterScrollView/ActiveProblemSolvings/";
			Xunit.Assert.NotNull(Player.Program.Find(boxes + "ActiveProblemSolving0"));
			Xunit.Assert.Null(Player.Program.Find(boxes + "ActiveProblemSolving2"));
			Session.Do("click " + boxes + "ActiveProblemSolving0");
			string quiz = Anchor + "Panel_BoxAnswer/Logic/";
			Session.WaitFor(quiz + "Label_AnswerContent");
			Xunit.Assert.Contains("草船借箭的是？", Session.Do("dump " + quiz + "Label_AnswerContent"));
			Session.Do("click " + quiz + "SelectResultBtns/AnswerA");
			Session.WaitFor(Anchor + "Obtain/Reward");
			Xunit.Assert.Contains("關羽魂魄", Session.Do("dump " + Anchor + "Obtain/Reward"));
			Session.Do("click " + Anchor + "Obtain/Btn_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_BoxAnswer"));
			Xunit.Assert.Null(Player.Program.Find(boxes + "ActiveProblemSolving0"));
			Xunit.Assert.NotNull(Player.Program.Find(boxes + "ActiveProblemSolving1"));
		}

		// The turn back: only the hero with the king's title and level 50 is listed (the lower ones are not); its materials
		// are enough, the turn back is done, and the list prompts again (a hero turns back once).
		[Fact]
		public void TheTurnBackListsTheTitledFiftiethLevelHeroAndTurnsItBack()
		{
			Session.Do("click " + City() + "TurnBack");
			string turnBack = "UI Root/Camera/TurnBackManager/FramePanel/";
			Session.WaitFor(turnBack + "Heros/Scroll View/HeroItem");
			string heroes = Session.Do("dump " + turnBack + "Heros");
			Xunit.Assert.Single(Regex.Matches(heroes, "HeroItem"));
			Xunit.Assert.Contains("Levle [label \"Lv50\"]", heroes);
			Xunit.Assert.Contains("Name [label \"馬超\"]", heroes);
			Xunit.Assert.DoesNotContain("PromptLabel", heroes);
			Session.Do("click " + turnBack + "Heros/Scroll View/HeroItem");
			string info = "UI Root/Camera/TurnBackInfoUI(Clone)/FramePanel/";
			Session.WaitFor(info + "Content");
			string materials = Session.Do("dump " + info + "Content");
			Xunit.Assert.Contains("NameText [label \"錦馬超\"]", materials);
			Xunit.Assert.Contains("Num [label \"25/20\"]", materials);
			Session.Do("click " + info + "TurnBackBtn");
			Session.WaitFor(turnBack + "Heros/PromptLabel");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/TurnBackInfoUI(Clone)"));
			Xunit.Assert.DoesNotContain("HeroItem", Session.Do("dump " + turnBack + "Heros"));
			Xunit.Assert.NotNull(Player.Program.Find(turnBack + "TurnBackEffect(Clone)"));
			Session.Do("click " + turnBack + "ReturnBtn");
			Session.WaitFor(City() + "TopPanel");
		}

		// The throne's campaign, opened by the server while the city is up (after the subject's kowtow to the emperor): from the
		// throne, the march on the palace and the damage it did; the formation, where the campaign closes again with the player
		// the emperor, and back to the city, whose throne gives the emperor's broadcast and awards.
		[Fact]
		public void TheThroneCampaignMarchesOnThePalaceAndShowsItsDamage()
		{
			string city = City();
			Session.Do("click " + city + "ThroneBeastIcon");
			Session.Do("click " + city + "ThroneBeastIcon/Handle/SubjectsKowtowBtn");
			Session.WaitFor(Anchor + "Obtain/Reward");
			Xunit.Assert.Matches("Label_Num \\[label \"1000\"\\]\\s+Label_Name \\[label \"銅錢\"\\]", Session.Do("dump " + Anchor + "Obtain/Reward"));
			Session.Do("click " + Anchor + "Obtain/Btn_Close");
			Session.Do("click " + city + "ThroneBeastIcon");
			Campaign(3600, 1);
			Session.Do("click " + city + "ThroneBeastIcon");
			string campaign = "UI Root/Camera/CampaignManager/FramePanel/";
			Session.WaitFor(campaign + "PlunderCity/AttackBtn");
			Session.Do("wait 0.5");
			string top = Session.Do("dump " + campaign + "Top");
			Xunit.Assert.Contains("RuleText [label \"規則：每周六20：00開啟,每周日22：00結束，單次攻打皇城傷害最高的玩家將獲得天子特權利。\"]", top);
			Xunit.Assert.Matches("TopTimerText \\[label \"59分\\d+秒\"\\]", top);
			Session.Do("click " + campaign + "PlunderCity/AttackBtn");
			Session.WaitFor(campaign + "QueueList/Actor110001(Clone)");
			Xunit.Assert.Null(Player.Program.Find(campaign + "PlunderCity/AttackBtn"));
			Session.WaitFor(campaign + "FightingBalanceUI/FightingText");
			Xunit.Assert.Contains("FightingText [label \"2350\"]", Session.Do("dump " + campaign + "FightingBalanceUI"));
			Xunit.Assert.Null(Player.Program.Find(campaign + "QueueList/Actor110001(Clone)"));
			Session.Do("click " + campaign + "FightingBalanceUI/CloseBtn");
			Session.Do("click " + campaign + "ReturnBtn");
			string formation = "UI Root/Camera/FormationManager/FramePanel/";
			Session.WaitFor(formation + "RulesDescription/BattleWarriorText");
			Xunit.Assert.Contains("BattleWarriorText [label \"4/60\"]", Session.Do("dump " + formation + "RulesDescription"));
			Campaign(0, 0);
			Session.Do("click " + formation + "ReturnBtn");
			Session.WaitFor(city + "TopPanel");
			Session.Do("click " + city + "ThroneBeastIcon");
			Xunit.Assert.NotNull(Player.Program.Find(city + "ThroneBeastIcon/Handle/EmperorBroadcastBtn"));
			Session.Do("click " + city + "ThroneBeastIcon/Handle/EmperorAwardBtn");
			string awards = city + "AllServiceAwardUI(Clone)/";
			Session.WaitFor(awards + "Top/AwardText");
			Xunit.Assert.Contains("AwardText [label \"2\"]", Session.Do("dump " + awards + "Top"));
			Session.Do("click " + awards + "Content/AwardItem1/AwardBtn");
			Session.Do("wait 1");
			Xunit.Assert.Contains("AwardText [label \"1\"]", Session.Do("dump " + awards + "Top"));
			Session.Do("click " + awards + "CloseBtn");
			Session.Do("click " + city + "ThroneBeastIcon");
		}

		// The server's next heartbeat (the game sends one each ten seconds) brings the player's info anew, with the time left
		// of the throne's campaign and the player's rank (0 the emperor); then the heartbeat is answered plainly again.
		static void Campaign(int lefttime, int rank)
		{
			var answers = Session.World.answers;
			warprotocol.SCPlayerInfo player = ProtoBuf.Serializer.DeepClone(answers["CS_REQ_CMD_ACTORLIST"][0].body.actorList.baseInfo.playerinfo);
			player.emperorinfo.lefttime = lefttime;
			player.emperorinfo.rank = rank;
			player.nowtime = GameManager.Instance.NowTime;
			player.monsterinfo = null;
			var heartbeat = answers["CS_REQ_CMD_HEATBEAT"];
			answers["CS_REQ_CMD_HEATBEAT"] = new System.Collections.Generic.List<warprotocol.SCPackage> { new warprotocol.SCPackage(),
				new warprotocol.SCPackage { head = new warprotocol.SCPackageHead { cmd = warprotocol.CS_CMD.CS_REQ_CMD_ACTORLIST },
					body = new warprotocol.SCPackageBody { actorList = new warprotocol.SCActorList { baseInfo = new warprotocol.SCBaseInfo { playerinfo = player } } } } };
			Session.Do("frames 330");
			Session.Do("wait 0.5");
			answers["CS_REQ_CMD_HEATBEAT"] = heartbeat;
		}

		// The titles' privileges, a page a title, turn round both ways (the window that a subject opens from the throne's menu,
		// loaded as the city loads it: the world's player is the emperor's minister, whose menu holds the broadcast instead).
		[Fact]
		public void TheTitlesPrivilegesTurnRoundPageByPage()
		{
			UnityEngine.Transform city = Player.Program.Find(Session.MainCity()).transform;
			GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TitlePrivilegeUI], city);
			Session.Do("frames 1");
			string titles = City() + "TitlePrivilegeUI(Clone)/";
			string page = Session.Do("dump " + titles.TrimEnd('/'));
			Xunit.Assert.Contains("TitleText [label \"皇帝\"]", page);
			Xunit.Assert.Contains("ContentText [label \"全軍攻擊+5%\\n全軍防禦+5%\\n銅錢產量+10%\\n每日賞賜次數3\\n每日巡遊次數2\\n\"]", page);
			Session.Do("click " + titles + "SelectLeftBtn");
			Xunit.Assert.Contains("TitleText [label \"大將軍\"]", Session.Do("dump " + titles + "TitleText"));
			Xunit.Assert.Contains("ContentText [label \"全軍防禦+5%\\n\"]", Session.Do("dump " + titles + "ContentText"));
			Session.Do("click " + titles + "SelectRightBtn");
			Session.Do("click " + titles + "SelectRightBtn");
			Xunit.Assert.Contains("TitleText [label \"丞相\"]", Session.Do("dump " + titles + "TitleText"));
			Session.Do("click " + titles + "CloseBtn");
			Session.Do("frames 1");
			Xunit.Assert.Null(Player.Program.Find(titles.TrimEnd('/')));
		}

		// The guides: the world's player is past them, so none starts, in the city or in the screens that ask for one.
		[Fact]
		public void NoGuideStartsForAPlayerPastThem()
		{
			string city = City();
			Xunit.Assert.DoesNotContain("FunctionGuidePanel", Session.Do("dump UI Root"));
			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks");
			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks/Handle/BarracksViewBtn");
			Session.WaitFor(Anchor + "Panel_BZList/Scroll View/Grid/SoldierItem");
			Session.Do("wait 0.5");
			Xunit.Assert.DoesNotContain("FunctionGuidePanel", Session.Do("dump UI Root"));
			Xunit.Assert.Equal(-1, NewerGuider.PlayerOpenModelGuideHelp.mInstance.GetGuideSetup());
			Session.Do("click " + Anchor + "Panel_BZList/Btn_Close");
			Session.WaitFor(city + "TopPanel");
		}

		const string Guide = "FunctionGuidePanel(Clone)/FramePanel/Parent/";

		// A guide's step: its hint (the guide table's row of the step) beside the button it leads to, which is tapped.
		static void Step(string guide, string button, int step)
		{
			Session.WaitFor(guide + button);
			Session.Do("wait 0.3"); // a user's tap comes after the screen has started
			Xunit.Assert.Contains("Context [label \"" + GameManager.Instance.LocalPBguide.guideList.Find(row => row.ID == step).content + "\"]",
				Session.Do("dump " + guide + "MovePoint/BG"));
			Session.Do("click " + guide + button);
		}

		// The world's player changed for a test (its answer to the ask for the player); the change undone by the returned action.
		static System.Action WorldPlayer(System.Action<warprotocol.SCBaseInfo> change)
		{
			var answers = Session.World.answers;
			var world = answers["CS_REQ_CMD_ACTORLIST"];
			warprotocol.SCPackage player = ProtoBuf.Serializer.DeepClone(world[0]);
			change(player.body.actorList.baseInfo);
			answers["CS_REQ_CMD_ACTORLIST"] = new System.Collections.Generic.List<warprotocol.SCPackage> { player };
			return () => answers["CS_REQ_CMD_ACTORLIST"] = world;
		}

		// A new player's main guide (the world's newguide 0, a level-4 player, the tavern's three heroes for hire, 關羽's souls
		// enough for a star, the main city of the first rank) starts as the city is entered: to the tavern, its three enlistments,
		// back to the city, the campaign's first stage attacked with the one-key formation, the lord's skill in the battle (tapped
		// at once), the lucky pack's two cards (the second a hero, as the server deals it), the level-up, back to the map and to the city
		// (steps 1-22); the hero platform, the first hero's equipment refined, a skill raised, its soldier changed, back to the
		// city (23-33); the second stage attacked, the lucky skill used in its battle, won in less than 40 seconds (three stars),
		// its lucky pack's two cards, back to the map (34-45); the first stage garrisoned, the campaign's first star box opened,
		// back to the city (46-54); the hero platform again, 關羽 raised a star, back to the city (55-60); the main city upgraded
		// with coins, the upgrade's speed-up and its diamonds' box (61-65); the menu's quests, the main quest's reward, back to
		// the city (66-70); the campaign's third stage (71-72), where the guide ends and sends its end to the server (73).
		[Fact]
		public void TheMainGuideLeadsANewPlayerThroughItsStepsToItsEnd()
		{
			string city = City();
			System.Action undo = WorldPlayer(info =>
			{
				info.playerinfo.newguide = 0;
				info.playerinfo.exp = 990; // a level-4 player whom the first stage's win brings to level 5
				foreach (warprotocol.SCHousePos house in info.houseinfo.pos) house.flag = 0;
				info.iteminfo.Find(item => item.id == 121001).num = 20; // 關羽's souls, enough for his next star
				info.cityinfo.Find(building => building.type == 1).id = 190101; // a new player's main city, of the first rank
			});
			System.Collections.Generic.List<warprotocol.SCHousePos> houses = DataManager.Instanta.housePos;
			int starBoxes = StarRewardUIScene.dicStarPos[1]; // the conquest's star boxes opened, which the game keeps (the server sends none)
			StarRewardUIScene.dicStarPos[1] = 0; // a new player's: none
			var answers = Session.World.answers;
			System.Collections.Generic.List<warprotocol.SCPackage> pack = answers["CS_REQ_CMD_COPY_OPEN_PACK"];
			warprotocol.SCPackage dealt = ProtoBuf.Serializer.DeepClone(pack[0]);
			dealt.body.copyop.copyopenpack.pos = 4; // the fifth prize, a hero, as a new player's server deals it
			answers["CS_REQ_CMD_COPY_OPEN_PACK"] = new System.Collections.Generic.List<warprotocol.SCPackage> { dealt };
			try
			{
				Session.Refresh();
				TavernUIScene.ReceiveHouseFlush(Session.World.answers["CS_REQ_CMD_ACTORLIST"][0]); // the tavern's heroes as a login brings them
				Session.EnterCityAnew();
				Step(city + "CenterPanel/CenterScrollView/" + Guide, "Pub", 1);
				const string tavern = Anchor + "Panel_TavernUIScene/";
				for (int hero = 1; hero <= 3; hero++)
				{
					Step(tavern + "General" + hero + "/Label_GlodNum/" + Guide, "Button_Enlist" + hero, 2 * hero);
					Session.Do("wait 1"); // the enlistment answered, the hero shown
					Session.Do("click " + Anchor + "Panel_EnlistSucceed/Button_Continue");
				}
				Step(tavern + Guide, "Button_Close", 8);
				string campaign = city + "BottomGroup/FootGroup/" + Guide;
				Session.WaitFor(campaign + "DominationBtn");
				Xunit.Assert.Contains("Context [label \"點擊征戰，出兵平亂\"]", Session.Do("dump " + campaign + "MovePoint/BG"));
				Step(campaign, "DominationBtn", 9);
				const string stages = "UI Root/Camera/UICopy/Anchor_Center/Panel_Pass/ScrollView/OneWorld/";
				const string lucky = Anchor + "Panel_GoodLuckPack/";
				// A stage attacked as the guide leads (its icon, the attack, the card's battle, the one-key formation, the battle), a
				// skill used in the battle, the lucky pack's first card turned and the hero it gives taken: steps first to first + 8.
				void FightAStage(string pass, string skills, int first)
				{
					Step(stages + pass + "/" + Guide, "Button_CityIcon", first);
					Step(stages + pass + "/Buttons/" + Guide, "Button_Attack", first + 1);
					Step(Anchor + "Panel_Battle/Frame/Buttons/" + Guide, "Button_Battle", first + 2);
					const string team = "UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/" + Guide;
					Step(team, "btnOneKey", first + 3);
					Step(team, "btnBattle", first + 4);
					string skill = "UI Root/Camera/BattleUIPanel/FramePanel/Frame/SkillPanel/" + skills + "/" + Guide;
					if (first == 10)
					{
						// the first battle's skill tapped at once, before the guide has paused the battle for it: the battle goes on
						Session.WaitFor(skill + "Skill0/Icon");
						Session.Do("wait 0.1");
						Session.Do("click " + skill + "Skill0/Icon");
					}
					else Step(skill, "Skill0/Icon", first + 5);
					// the battle won (in less than 40 seconds: three stars), its lucky pack dealt
					Session.WaitFor(lucky + "Grid/" + Guide + "Playing1/Button_Playing", 90f);
					Session.Do("wait 1.6"); // the cards turned face down
					Step(lucky + "Grid/" + Guide, "Playing1/Button_Playing", first + 6);
					Step(lucky + "Grid/" + Guide, "Playing1/Button_Playing1", first + 7);
					Step(Anchor + "Panel_EnlistSucceed/" + Guide, "Button_GetHero", first + 8);
				}
				FightAStage("Pass", "SkillType1", 10);
				Step(lucky + Guide, "Button_GetClose", 19);
				Session.WaitFor(Anchor + "Panel_PlayerUpgrade/Btn_Close"); // the level-up, its guide (20) with no hint
				answers["CS_REQ_CMD_ACTORLIST"][0].body.actorList.baseInfo.playerinfo.exp = GameManager.Instance.UserInfo.exp; // kept by the server
				Session.Do("wait 0.5");
				Session.Do("click " + Anchor + "Panel_PlayerUpgrade/Btn_Close");
				Step(Anchor + "Panel_Win/Buttons/" + Guide, "Button_Return", 21);
				Step("UI Root/Camera/UICopy/Anchor_LeftBottom/Panel_InterfaceButton/" + Guide, "Button_ReturnCity", 22);
				Session.WaitFor(city + "TopPanel");
				Step(city + "CenterPanel/CenterScrollView/" + Guide, "WillPlatform", 23);
				const string heroes = "UI Root/Camera/HeroManager/FramePanel/FramePanel/";
				Step(heroes + "Heros/Scroll View/" + Guide, "HeroItem1", 24);
				const string info = "UI Root/Camera/HeroInfoManarge/FramePanel/FramePanel/";
				Step(info + "HeroLeftAttribute/HeroEquip/" + Guide, "EquipBtn1", 25);
				Step(info + "HeroEquip(Clone)/Content/Down/" + Guide, "RefiningBtn", 26);
				Step(info + "HeroEquip(Clone)/" + Guide, "btnEquieUpClose", 27);
				Step(info + "RightTab/" + Guide, "SkillBtn", 28);
				Step(info + "RightSkill/Skills/SkillItem0/" + Guide, "UpgradeSkillBtn", 29);
				Step(info + "RightTab/" + Guide, "ChangeButton", 30);
				Step(info + "RightChoiceSoldier/ChoiceSoldier/Scroll View/" + Guide, "ChooseSoldierItem3", 31);
				Step(info + "Top/" + Guide, "ReturnBtn", 32);
				Step(heroes + "Top/" + Guide, "ReturnBtn", 33);
				Step(campaign, "DominationBtn", 34);
				FightAStage("Pass#2", "SkillType2", 35); // the lucky skill
				Step(lucky + Guide, "Button_GetClose2", 44);
				Step(Anchor + "Panel_Win/Buttons/" + Guide, "Button_Return1", 45);
				Step(stages + "Pass/" + Guide, "Button_CityIcon", 46);
				Step(stages + "Pass/Buttons/" + Guide, "Button_Defend", 47);
				Step(Anchor + "Panel_Defense/" + Guide, "Button_General", 48);
				Step(Anchor + "Panel_Defense/Buttons/" + Guide, "Button_Comfirm", 49);
				const string buttons = "UI Root/Camera/UICopy/Anchor_LeftBottom/Panel_InterfaceButton/";
				Step(buttons + Guide, "Button_StarReward", 50);
				Step(Anchor + "Panel_StarReward/" + Guide, "Button_Box", 51);
				Step(Anchor + "Obtain/" + Guide, "Btn_Close", 52);
				Step(Anchor + "Panel_StarReward/" + Guide, "Button_Close", 53);
				Step(buttons + Guide, "Button_ReturnCity", 54);
				Session.WaitFor(city + "TopPanel");
				Step(city + "CenterPanel/CenterScrollView/" + Guide, "WillPlatform", 55);
				Step(heroes + "Heros/Scroll View/" + Guide, "HeroItem1", 56);
				Step(info + "HeroLeftAttribute/HeroGoUp/" + Guide, "ShengXingBtu", 57);
				Session.WaitFor(info + "HeroStarLevel(Clone)/CloseBtn"); // the star's window, its guide (58) with no hint
				Session.Do("wait 0.5");
				Session.Do("click " + info + "HeroStarLevel(Clone)/CloseBtn");
				Step(info + "Top/" + Guide, "ReturnBtn", 59);
				Step(heroes + "Top/" + Guide, "ReturnBtn", 60);
				Step(city + "CenterPanel/CenterScrollView/" + Guide, "MainCity", 61);
				Step(city + "CenterPanel/CenterScrollView/MainCity/Handle/" + Guide, "MainCityUpgradeBtn", 62);
				Step(city + "MainCityUpgradeUI(Clone)/" + Guide, "CoinUpgradeBtn", 63);
				Step(city + "CenterPanel/CenterScrollView/MainCity/MainCityUpgradeBar/" + Guide, "ImmediatelyMainCityUpgradeBtn", 64);
				string box = "UI Root/Camera/MessageBox(Clone)/FramePanel/FramePanel1/" + Guide + "OkBtn"; // the diamonds asked for: the guide's
				Session.WaitFor(box); // finger (65) with no hint
				Session.Do("wait 0.3");
				Session.Do("click " + box);
				Step(city + "BottomGroup/" + Guide, "MenuBtn", 66);
				Step(city + "BottomGroup/MenuBtnGroup/" + Guide, "MissionBtn", 67);
				string missions = city + "MissionManager(Clone)/FramePanel/FramePanel/";
				Step(missions + "MainMission/ScrollView/MissionItem(Clone)/" + Guide, "GetBtn", 68);
				Session.WaitFor(missions + "Reward/CloseBtn"); // the quest's reward, its guide (69) with no hint
				Session.Do("wait 0.5");
				Session.Do("click " + missions + "Reward/CloseBtn");
				Step(missions + Guide, "ReturnBtn", 70);
				Step(campaign, "DominationBtn", 71);
				Step(stages + "Pass#3/" + Guide, "Button_CityIcon", 72);
				Session.Do("wait 0.5");
				Xunit.Assert.DoesNotContain("FunctionGuidePanel", Session.Do("dump UI Root"));
				Xunit.Assert.False(GameManager.Instance.UserInfo.isNewGuider);
			}
			finally
			{
				undo();
				answers["CS_REQ_CMD_COPY_OPEN_PACK"] = pack;
				DataManager.Instanta.housePos = houses;
				StarRewardUIScene.dicStarPos[1] = starBoxes;
				DataManager.Instanta.dicDefendTime.Remove(1); // the first stage's garrison time, which the next ask for the player does not clear
				GameManager.Instance.MissionList.Find(quest => quest.questid == 1).flag = 0; // the main quest's reward, which only a login's quests bring back
				NewerGuider.PlayerOpenModelGuideHelp.mInstance.baseModelGuider?.AssertRestartGuide();
				GameManager.Instance.LoadUserInfo(Session.World.answers["CS_REQ_CMD_ACTORLIST"][0].body.actorList.baseInfo.playerinfo); // as the next ask brings it
				Session.EnterCityAnew();
				Session.Refresh(); // the world's player (its heroes and items) as the next ask brings it
			}
			Xunit.Assert.Equal(-1, NewerGuider.PlayerOpenModelGuideHelp.mInstance.GetGuideSetup());
		}

		// A level-7 player (the world's exp 2790 of level 8's 2800, its guides done up to level 5) wins a stage of the campaign:
		// the level-up shows plunder opened with its guide, which leads to the plunder map, a guard city's garrison, the
		// formation's one-key placing and its confirmation; then the guide is over, done up to level 8.
		[Fact]
		public void ReachingLevelEightLeadsThroughThePlunderGuide()
		{
			string city = City();
			System.Action undo = WorldPlayer(info =>
			{
				info.playerinfo.exp = 2790;
				info.playerinfo.newguide = 5;
			});
			try
			{
				Session.Refresh();
				Session.Do("click " + city + "BottomGroup/FootGroup/DominationBtn");
				const string stage = "UI Root/Camera/UICopy/Anchor_Center/Panel_Pass/ScrollView/OneWorld/Pass/";
				Session.WaitFor(stage + "Button_CityIcon");
				Session.Do("wait 0.5");
				Session.Do("click " + stage + "Button_CityIcon");
				Session.Do("wait 0.5");
				Session.Do("click " + stage + "Buttons/Button_Attack");
				Session.WaitFor(Anchor + "Panel_Battle/Frame/Buttons/Button_Battle");
				Session.Do("click " + Anchor + "Panel_Battle/Frame/Buttons/Button_Battle");
				const string formation = "UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle";
				Session.WaitFor(formation);
				Session.Do("wait 0.5");
				Session.Do("click " + formation);
				string levelUp = Anchor + "Panel_PlayerUpgrade/" + Guide;
				for (int frames = 0; Player.Program.Find(levelUp + "Grid/ItemUnlock/Btn_Into") == null; frames += 160)
				{
					Xunit.Assert.True(frames < 8000, "no level-up with its guide");
					Session.Do("frames 160");
				}
				Xunit.Assert.Contains("Label_UnlockName [label \"掠奪系統開啟\"]", Session.Do("dump " + levelUp + "Grid"));
				Step(levelUp, "Grid/ItemUnlock/Btn_Into", 700);
				string map = Anchor + "PlunderManager/FramePanel/MapScrollView/MyCity/" + Guide;
				Step(map, "MyGuardCity2", 701);
				Step(map, "GarrisonBtn", 702);
				string team = Anchor + "TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/" + Guide;
				Step(team, "btnOneKey", 703);
				Step(team, "btnBattle", 704);
				Session.Do("wait 0.5");
				Xunit.Assert.DoesNotContain("FunctionGuidePanel", Session.Do("dump UI Root"));
				Xunit.Assert.Equal(8, GameManager.Instance.UserInfo.guiderLv);
				Xunit.Assert.Equal(-1, NewerGuider.PlayerOpenModelGuideHelp.mInstance.GetGuideSetup());
			}
			finally
			{
				undo();
				GameManager.Instance.LoadUserInfo(Session.World.answers["CS_REQ_CMD_ACTORLIST"][0].body.actorList.baseInfo.playerinfo); // as the next ask brings it
			}
		}

		// The times that the city writes: building upgrades and resource boosts, the online gift's countdown, and the days of
		// the week that a limited activity opens.
		[Fact]
		public void TheCitysTimesAndWeekdaysAreWrittenOut()
		{
			Session.MainCity();
			Xunit.Assert.Equal("60秒", MainCityManarge.TimeFormat(60));
			Xunit.Assert.Equal("1分1秒", MainCityManarge.TimeFormat(61));
			Xunit.Assert.Equal("59分", MainCityManarge.TimeFormat(3599, false));
			Xunit.Assert.Equal("1時0分", MainCityManarge.TimeFormat(3600));
			Xunit.Assert.Equal("2時", MainCityManarge.TimeFormat(7300, false));
			Xunit.Assert.Equal("1天1時", MainCityManarge.TimeFormat(90000));
			Xunit.Assert.Equal("00:05", MainCityManarge.OnlineGiftTimeFormat(5));
			Xunit.Assert.Equal("00:59", MainCityManarge.OnlineGiftTimeFormat(59));
			Xunit.Assert.Equal("01:05", MainCityManarge.OnlineGiftTimeFormat(65));
			Xunit.Assert.Equal("10:00", MainCityManarge.OnlineGiftTimeFormat(600));
			string days = null;
			MainCityManarge.JudgeWeek("1|3|5", ref days);
			Xunit.Assert.Equal("一、三、五", days);
			MainCityManarge.JudgeWeek("0|", ref days);
			Xunit.Assert.Equal("日", days);
		}
	}
}
