using System.Collections.Generic;
using warprotocol;
using Xunit;

namespace Game.Tests
{
	// The guild (軍團), the shop, recharge and VIP, the auction, as a user plays them from the main city (the world's
	// part: stubs/GameServer/worlds/guild.json; the player is 副將軍 of the guild 桃園), and the rules their screens rest on.
	public class GuildTests
	{
		const string Screens = "UI Root/Camera/Anchor_Center/";
		const string Hall = Screens + "Panel_ArmyMain/";
		const string Members = Screens + "Panel_ArmyMemberList/";
		const string Guilds = Screens + "Panel_ArmyList/";
		const string Box = Screens + "RechargeBox/";

		static string OpenTheGuildHall()
		{
			string city = Session.MainCity();
			Session.Do("click " + city + "/CenterPanel/CenterScrollView/ArmyGroup");
			Session.WaitFor(Hall + "Label_ArmyName");
			Session.Do("wait 0.2");
			return city;
		}

		static void CloseTheGuildHall(string city)
		{
			Session.WaitFor(Hall + "Btn_Close");
			Session.Do("click " + Hall + "Btn_Close");
			Session.Do("wait 0.2");
			// Callers must close any screen they opened from the hall first, or the city check
			// here fails.
			Xunit.Assert.Null(Player.Program.Find(Hall));
			Xunit.Assert.NotNull(Player.Program.Find(city + "/TopPanel"));
		}

		// The guild building opens the player's guild: its name and emblem, the welfare that its level opens and the
		// red points of what is left to do; the member list shows each member's job and state, and the applicants: one
		// refused leaves the list, one approved moves from the applicants to the members.
		[Fact]
		public void GuildHallAndItsMembers()
		{
			string city = OpenTheGuildHall();
			// The constants end in '/' for building child paths, while the dump of the node itself
			// takes the path without it.
			string hall = Session.Do("dump " + Hall.TrimEnd('/'));
			// Expected strings hold the dump's newlines and two-space indents, so they pin the
			// nesting of the nodes as well as their text.
			Xunit.Assert.Contains("Label_ArmyName [label \"桃園\"]\n  Sprite_ArmyIcon [sprite 130004]", hall);
			Xunit.Assert.Contains("Btn_Feast [sprite ]\n          Sprite_Promp", hall);
			Xunit.Assert.Contains("Label_Unlock [label \"軍團4級開啟\"]", hall);
			Xunit.Assert.Contains("Label_Unlock [label \"軍團5級開啟\"]", hall);
			Xunit.Assert.Contains("Btn_ArmyMember\n        Sprite_Red\n      Welfare_red", hall);

			Session.Do("click " + Hall + "Logic/Top/Btn_ArmyMember");
			Session.WaitFor(Members + "Logic/MenberList/Sprite_Drag/Scroll View/Grid/MenberItem(Clone)");
			string members = Session.Do("dump " + Members + "Logic");
			Xunit.Assert.Contains("Label_Name [label \"Guanyu\"]\n            Label_Lv [label \"24\"]\n            Label_Job [label \"大將軍\"]\n            Label_State [label \"在線\"]", members);
			Xunit.Assert.Contains("Label_Name [label \"Xuande\"]\n            Label_Lv [label \"25\"]\n            Label_Job [label \"副將軍\"]", members);
			Xunit.Assert.Contains("Label_Name [label \"Zhangfei\"]\n            Label_Lv [label \"20\"]\n            Label_Job [label \"兵勇\"]\n            Label_State [label \"01:00:00前登錄\"]", members);
			Xunit.Assert.Contains("ApproveItem(Clone)\n            Sprite_PlayerHeadIcon [sprite 110002]\n            Label_Name [label \"Zhaoyun\"]", members);
			// The count is 3 of 30 before the approval, and the approval makes it 4.
			Xunit.Assert.Contains("Label_MemberNum [label \"3/30\"]\n  ApprovalRed", members);
			Xunit.Assert.Contains("Label_Name [label \"Machao\"]", members);
			// The path reaches the first applicant, which must be Machao for the refusal check
			// below. Once he leaves, the same path reaches Zhaoyun.
			Session.Do("click " + Members + "Logic/ApplyList/Sprite_Drag/Scroll View/Grid/ApproveItem(Clone)/Btn_Refuse");
			Session.Do("wait 0.5");
			Xunit.Assert.DoesNotContain("Machao", Session.Do("dump " + Members + "Logic"));
			Session.Do("click " + Members + "Logic/ApplyList/Sprite_Drag/Scroll View/Grid/ApproveItem(Clone)/Btn_OnApprove");
			Session.Do("wait 0.5");
			members = Session.Do("dump " + Members + "Logic");
			// The approved applicant is added after the existing members, so Zhangfei must come
			// before Zhaoyun in the dump.
			Xunit.Assert.Contains("Label_Name [label \"Zhangfei\"]", members.Substring(0, members.IndexOf("Label_Name [label \"Zhaoyun\"]")));
			Xunit.Assert.Contains("Label_Name [label \"Zhaoyun\"]\n            Label_Lv [label \"18\"]\n            Label_Job [label \"兵勇\"]", members);
			Xunit.Assert.DoesNotContain("ApproveItem", members);
			Xunit.Assert.Contains("Label_MemberNum [label \"4/30\"]", members);
			Session.Do("click " + Members + "Btn_Close");
			CloseTheGuildHall(city);
		}

		// Leaving the guild shows the guild list; a guild applied to shows it; a guild created (for gold) opens its hall,
		// with the player as its only member, and costs the gold. The world then holds the player in 桃園 again.
		[Fact]
		public void GuildLeaveListApplyAndCreate()
		{
			string city = OpenTheGuildHall();
			Session.Do("click " + Hall + "Logic/Top/Btn_ArmyMember");
			Session.WaitFor(Members + "Btn_ExitArmy");
			Session.Do("click " + Members + "Btn_ExitArmy");
			// Confirmations reuse the RechargeBox screen, and its Button_ToRecharge confirms.
			Session.WaitFor(Box + "Button_ToRecharge");
			Xunit.Assert.Contains("Content [label \"您將退出軍團!\"]", Session.Do("dump " + Box.TrimEnd('/')));
			Session.Do("click " + Box + "Button_ToRecharge");
			Session.WaitFor(Guilds + "Logic/ListInfo/ScrollView/Grid_Army/ArmyItem(Clone)");
			// Leaving the guild closes the hall.
			Xunit.Assert.Null(Player.Program.Find(Hall));
			string list = Session.Do("dump " + Guilds + "Logic/ListInfo/ScrollView/Grid_Army");
			Xunit.Assert.Contains("Label_ArmyName [label \"桃園\"]\n    Label_ArmyInitiate [label \"Guanyu\"]\n    Label_ArmyLv [label \"LV 3\"]\n    Label_ArmyPersonSum [label \"3\"]", list);
			Xunit.Assert.Contains("Label_ArmyName [label \"虎牢\"]\n    Label_ArmyInitiate [label \"Lvbu\"]\n    Label_ArmyLv [label \"LV 1\"]", list);
			Xunit.Assert.Contains("Label_GoldNum [label \"10000\"]\n  Label_DiamondNum [label \"200\"]", Session.Do("dump " + Guilds + "Logic/CreateArmyName"));

			Session.Do("click " + Guilds + "Logic/ListInfo/ScrollView/Grid_Army/ArmyItem(Clone)/JoinBtn");
			Session.Do("wait 0.5");
			// Only the first guild's button was clicked, and it now reads 已申請.
			Xunit.Assert.Contains("JoinBtn\n      Label_F [label \"已申請\"]", Session.Do("dump " + Guilds + "Logic/ListInfo/ScrollView/Grid_Army"));

			int gold = GameManager.Instance.UserInfo.gold;
			Session.Do("type " + Guilds + "Logic/CreateArmyName/Sprite_Input 蜀漢");
			Session.Do("click " + Guilds + "Btn_ArmsGoldCreate");
			Session.WaitFor(Box + "Button_ToRecharge");
			Xunit.Assert.Contains("Content [label \"即將創建軍團\"]", Session.Do("dump " + Box.TrimEnd('/')));
			Session.Do("click " + Box + "Button_ToRecharge");
			Session.WaitFor(Hall + "Label_ArmyName");
			Xunit.Assert.Null(Player.Program.Find(Guilds));
			Xunit.Assert.Contains("Label_ArmyName [label \"蜀漢\"]\n  Sprite_ArmyIcon [sprite 130036]", Session.Do("dump " + Hall.TrimEnd('/')));
			// Creating with gold costs the 10000 shown by Label_GoldNum; the diamond price shown
			// is 200.
			Xunit.Assert.Equal(gold - 10000, GameManager.Instance.UserInfo.gold);
			Session.Do("click " + Hall + "Logic/Top/Btn_ArmyMember");
			Session.WaitFor(Members + "Logic/MenberList/Sprite_Drag/Scroll View/Grid/MenberItem(Clone)");
			string members = Session.Do("dump " + Members + "Logic");
			// The creator becomes 大將軍 and is the only member.
			Xunit.Assert.Contains("Label_Name [label \"Xuande\"]\n            Label_Lv [label \"25\"]\n            Label_Job [label \"大將軍\"]", members);
			Xunit.Assert.Contains("Label_MemberNum [label \"1/30\"]", members);
			Session.Do("click " + Members + "Btn_Close");
			CloseTheGuildHall(city);
		}

		// A guild's name is checked before it is created: given, at most five characters, no special characters, no
		// banned word, not the name of a guild in the list. Each refusal is prompted and nothing is sent.
		[Fact]
		public void GuildNameRules()
		{
			string city = Session.MainCity();
			// This is the list the duplicate-name check reads; 虎牢 is put in it before the screen
			// opens.
			ArmyListUIScene.listArmyGroupInfo = new List<SCArmyGroupInfo> { new SCArmyGroupInfo { id = 502, armygroupname = "虎牢", name = "Lvbu" } };
			UIManager.Instance.SetVisible<ArmyListUIScene>("Panel_ArmyList");
			Session.WaitFor(Guilds + "Btn_ArmsDiamondCreate");
			// The banned word is taken from the loaded table, so the test follows the table. The 大
			// before it shows that a banned word is found inside a longer name.
			string banned = GameManager.Instance.LocalPBshield.shieldList[0].name;
			// "五虎上將軍" has exactly five characters and passes every check, shown by its null
			// prompt. One more character is refused.
			var refusals = new Dictionary<string, string>
			{
				{ "", "請輸入名字" },
				{ "五虎上將軍", null },
				{ "五虎上將大軍", "軍團名字不能超過5個字" },
				{ "蜀,漢", "名字不能包含特殊字符" },
				{ "大" + banned, "名字不能使用非法詞" },
				{ "虎牢", "已存在此軍團名字" },
			};
			foreach (KeyValuePair<string, string> name in refusals)
			{
				// Nothing is typed for the empty name, so it must be tried while the input is
				// still empty. Every other name replaces the input's text.
				if (name.Key != "") Session.Do("type " + Guilds + "Logic/CreateArmyName/Sprite_Input " + name.Key);
				Session.Do("click " + Guilds + "Btn_ArmsDiamondCreate");
				Session.Do("wait 0.2");
				// A name that passes reaches the create confirmation, which is closed here so no
				// guild is created.
				if (name.Value == null)
				{
					Xunit.Assert.Contains("Content [label \"即將創建軍團\"]", Session.Do("dump " + Box.TrimEnd('/')));
					Session.Do("click " + Box + "CloseBtn");
					continue;
				}
				Xunit.Assert.Contains("Content [label \"" + name.Value + "\"]", Session.Do("dump UI Root/Camera/MessageBox(Clone)"));
				Session.Do("click UI Root/Camera/MessageBox(Clone)/CloseBtn");
				// A refused name never reaches the create confirmation.
				Xunit.Assert.Null(Player.Program.Find(Box));
			}
			Session.Do("click " + Guilds + "Btn_Close");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find(Guilds));
			Xunit.Assert.NotNull(Player.Program.Find(city + "/TopPanel"));
		}

		// The welfare of worshipping the god of wealth: the times left today (the table's and the VIP's), used once
		// for the guild coins that the server gives.
		[Fact]
		public void GuildWelfareWorshipTheGodOfWealth()
		{
			string city = OpenTheGuildHall();
			Session.Do("click " + Hall + "Logic/Top/Sprite_23074/Btn_GodOfWealth");
			Session.WaitFor(Screens + "Panel_ArmyWelfare/Btn_UseWelfare");
			Session.Do("wait 0.2");
			// Today's times are the table's 3 plus the VIP's 1, less those the login has used.
			// With one used, 3 are left, and after one worship 2.
			int left = 3 + 1 - ArmyMainUIScene.listOneNum[1].num;
			string welfare = Session.Do("dump " + Screens + "Panel_ArmyWelfare");
			Xunit.Assert.Contains("Label_SurpNum [label \"剩餘次數  " + left + "\"]", welfare);
			Xunit.Assert.Contains("Btn_UseWelfare [sprite 200593]\n    Label [label \"參拜財神\"]", welfare);
			Session.Do("click " + Screens + "Panel_ArmyWelfare/Btn_UseWelfare");
			Session.WaitFor(Screens + "Obtain/Reward/RewardItem");
			Session.Do("wait 1");
			Xunit.Assert.Contains("Label_Num [label \"100\"]\n    Label_Name [label \"軍團幣\"]", Session.Do("dump " + Screens + "Obtain/Reward"));
			// One worship uses one of the times left.
			Xunit.Assert.Contains("Label_SurpNum [label \"剩餘次數  " + (left - 1) + "\"]", Session.Do("dump " + Screens + "Panel_ArmyWelfare"));
			Session.Do("click " + Screens + "Obtain/Btn_Close");
			Session.Do("click " + Screens + "Panel_ArmyWelfare/Btn_Close");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find(Screens + "Panel_ArmyWelfare"));
			CloseTheGuildHall(city);
		}

		// The guild store lists the goods of the server's slots from the store table, and the player's guild money (the
		// login's); one bought is marked as had and paid for; a refresh (the last free one of the VIP level's two, the login
		// counting one used) gives other goods, and the next is paid.
		[Fact]
		public void GuildStoreBuyAndRefresh()
		{
			string city = OpenTheGuildHall();
			// The shop is put under UI Root, outside the camera's anchor, so its paths don't start
			// from Screens.
			const string Shop = "UI Root/ShopPanel(Clone)/FramePanel/";
			Session.Do("click " + Hall + "Texture_Store");
			Session.WaitFor(Shop + "FramePanel/widget/itemPrefab(Clone)");
			string goods = Session.Do("dump " + Shop + "FramePanel/widget");
			Xunit.Assert.Contains("Name [label \"突破石\"]\n    scoreImg [sprite 2006064]\n      Num [label \"100\"]\n    Num [label \"x1\"]", goods);
			Xunit.Assert.Contains("Name [label \"經驗丹\"]\n    scoreImg [sprite 2006064]\n      Num [label \"150\"]", goods);
			Xunit.Assert.Contains("Name [label \"精煉石\"]\n    scoreImg [sprite 2006064]\n      Num [label \"50\"]\n    Num [label \"x5\"]", goods);
			Xunit.Assert.Contains("Label [label \"軍團商店\"]", Session.Do("dump " + Shop + "img"));
			Xunit.Assert.Contains("Num [label \"450\"]", Session.Do("dump " + Shop + "score"));

			Session.Do("click " + Shop + "FramePanel/widget/itemPrefab(Clone)");
			Session.WaitFor(Screens + "Panel_ArmyStore/StoreBuyFrame");
			Xunit.Assert.Contains("Label_Name [label \"【突破石】\"]\n  Des [label \"裝備突破材料\"]", Session.Do("dump " + Screens + "Panel_ArmyStore/StoreBuyFrame"));
			Session.Do("click " + Screens + "Panel_ArmyStore/StoreBuyFrame/Button_Buy");
			Session.WaitFor(Screens + "Obtain/Reward/RewardItem");
			Xunit.Assert.Contains("Label_Name [label \"突破石\"]", Session.Do("dump " + Screens + "Obtain/Reward"));
			Session.Do("click " + Screens + "Obtain/Btn_Close");
			// NoExistFlag after the count marks a bought item, and a refresh clears it.
			Xunit.Assert.Contains("Num [label \"x1\"]\n    NoExistFlag", Session.Do("dump " + Shop + "FramePanel/widget"));
			// The guild coins are 450 less the 100 that 突破石 costs.
			Xunit.Assert.Contains("Num [label \"350\"]", Session.Do("dump " + Shop + "score"));

			// The login counts one of the VIP level's two free refreshes as used, so this is the
			// last free one. Afterwards the button reads 刷新 and refreshes are paid.
			Xunit.Assert.Contains("btnRefresh [label \"免費刷新\"]", Session.Do("dump " + Shop + "FramePanel"));
			Session.Do("click " + Shop + "FramePanel/btnRefresh");
			Session.Do("wait 0.5");
			goods = Session.Do("dump " + Shop + "FramePanel/widget");
			Xunit.Assert.Contains("Name [label \"趙雲魂魄\"]\n    scoreImg [sprite 2006064]\n      Num [label \"300\"]", goods);
			Xunit.Assert.Contains("Name [label \"初級經驗藥\"]", goods);
			Xunit.Assert.DoesNotContain("NoExistFlag", goods);
			Xunit.Assert.Contains("btnRefresh [label \"刷新\"]", Session.Do("dump " + Shop + "FramePanel"));
			Session.Do("click " + Shop + "FramePanel/btnReturn");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find("UI Root/ShopPanel(Clone)"));
			CloseTheGuildHall(city);
		}

		// The guilds' ranking sorts by experience, then by members, and shows the player's guild's place; the hall's
		// notice board shows the notice, the guild's level and experience, and its log; a notice edited shows its text.
		[Fact]
		public void GuildRankingAndNoticeBoard()
		{
			string city = OpenTheGuildHall();
			Session.Do("click " + Hall + "Btn_ArmySort");
			Session.WaitFor(Screens + "Panel_ArmyRanking/Logic/ListInfo/Label_ArmySort");
			string ranking = Session.Do("dump " + Screens + "Panel_ArmyRanking/Logic/ListInfo");
			// In .NET regular expressions "." stops at a newline, so each "\n.*" stands for
			// exactly one dumped line. These patterns pin how many lines lie between an item and
			// its guild's name.
			Xunit.Assert.Matches("ArmyItem\\(Clone\\) \\[sprite 23034\\]\n.*\n.*Label_ArmyLv \\[label \"LV 5\"\\]\n.*Label_ArmyName \\[label \"官渡\"\\]", ranking);
			Xunit.Assert.Matches("ArmyItem\\(Clone\\) \\[sprite 23035\\]\n.*\n.*\n.*Label_ArmyName \\[label \"赤壁\"\\]", ranking);
			Xunit.Assert.Matches("ArmyItem\\(Clone\\) \\[sprite 23036\\]\n.*\n.*\n.*Label_ArmyName \\[label \"桃園\"\\]", ranking);
			Xunit.Assert.Matches("ArmyItem\\(Clone\\) \\[sprite 23037\\]\n.*Label_NameSort \\[label \"4\"\\]\n.*\n.*Label_ArmyName \\[label \"虎牢\"\\]", ranking);
			// The player's guild's place must match 桃園's position, third in the sorted list.
			Xunit.Assert.Contains("Label_ArmySort [label \"3\"]", ranking);
			Session.Do("click " + Screens + "Panel_ArmyRanking/Btn_Close");

			Session.Do("click " + Hall + "Texture_Discuss");
			Session.WaitFor(Screens + "Panel_ArmyDiscuss/Logic/Hall/Sprite_23060/Scroll View/Grid/LogItem(Clone)");
			string board = Session.Do("dump " + Screens + "Panel_ArmyDiscuss/Logic/Hall");
			Xunit.Assert.Contains("Label_NoticeContext [label \"兄弟同心\"]", board);
			// The slider is the experience's share of the level, rounded to two places: 100/600 is
			// about 0.167, shown as 0.17.
			Xunit.Assert.Contains("Label_ArmyLv [label \"LV.3\"]\n  Foregound [slider 0.17]\n    Label_B [label \"100/600\"]", board);
			Xunit.Assert.Contains("Label_BattleForce [label \"13900\"]", board);
			// Labels are dumped with their color markup, so the expected text includes it.
			Xunit.Assert.Contains("LogItem(Clone) [sprite 200305]\n          Label_Des [label \"[5F381E]12月31日 0:0[821E1E]【Zhangfei】[-]加入了軍團\"]", board);
			Xunit.Assert.Contains("【Guanyu】[5f381e]被[f00f0f]【Lvbu】[5f381e]成功掠奪!", board);
			Session.Do("click " + Screens + "Panel_ArmyDiscuss/Logic/Hall/Notice");
			// The edit box opens filled with the current notice.
			Xunit.Assert.Contains("Changenotice\n    NoticeInputBox\n      label [label \"兄弟同心\"]", Session.Do("dump " + Screens + "Panel_ArmyDiscuss/Logic/Hall/Notice"));
			Session.Do("type " + Screens + "Panel_ArmyDiscuss/Logic/Hall/Notice/Changenotice/NoticeInputBox 明日攻城");
			Session.Do("click " + Screens + "Panel_ArmyDiscuss/Btn_ChangeComfirm");
			Session.Do("wait 0.5");
			// This is an exact match: after the confirm, the edit box is gone and only the new
			// notice stays.
			Xunit.Assert.Equal("Notice\n  Label_NoticeContext [label \"明日攻城\"]\n", Session.Do("dump " + Screens + "Panel_ArmyDiscuss/Logic/Hall/Notice"));
			Session.Do("click " + Screens + "Panel_ArmyDiscuss/Btn_Close");
			CloseTheGuildHall(city);
		}

		// The guild's red points: the applicants' one for a general or higher only; the welfare's while today's times
		// (the table's and the VIP's) are left at a guild level that opens it.
		[Fact]
		public void GuildRedPoints()
		{
			// The screens' lists are static and shared with the other tests of the session. They
			// are saved here and put back in the finally block.
			List<OneMember> members = ArmyMemberListUIScene.listMenber, applicants = ArmyMemberListUIScene.listApplyMenber;
			OneMember me = ArmyMemberListUIScene.myMember;
			List<OneNum> used = ArmyMainUIScene.listOneNum;
			string city = null;
			try
			{
				// With an applicant waiting, job 2 gives the point and job 1 doesn't. With no
				// applicants, none does.
				ArmyMemberListUIScene.myMember = new OneMember { id = 10001, job = 2 };
				ArmyMemberListUIScene.listApplyMenber = new List<OneMember> { new OneMember { id = 10004 } };
				Xunit.Assert.True(ArmyMemberListUIScene.ApprovePropm());
				ArmyMemberListUIScene.myMember.job = 1;
				Xunit.Assert.False(ArmyMemberListUIScene.ApprovePropm());
				ArmyMemberListUIScene.myMember.job = 3;
				ArmyMemberListUIScene.listApplyMenber = new List<OneMember>();
				Xunit.Assert.False(ArmyMemberListUIScene.ApprovePropm());

				city = OpenTheGuildHall();
				// Seven zeroed counts give one per welfare index, so each index reads only the
				// count set below.
				ArmyMainUIScene.listOneNum = new List<OneNum>();
				for (int i = 0; i < 7; i++) ArmyMainUIScene.listOneNum.Add(new OneNum { num = 0 });
				ArmyMainUIScene.listOneNum[0].num = 1;
				// Four used is all of the 3 + 1 times of the god of wealth, so index 1 shows no
				// point. Index 0 still prompts with one used and stops at two.
				ArmyMainUIScene.listOneNum[1].num = 4;
				Xunit.Assert.True(ArmyMainUIScene.IsWelfarePrompt(0));
				Xunit.Assert.False(ArmyMainUIScene.IsWelfarePrompt(1));
				Xunit.Assert.True(ArmyMainUIScene.IsWelfarePrompt(2));
				// No times are used at index 3, yet no point shows, so the count alone doesn't
				// open it.
				Xunit.Assert.False(ArmyMainUIScene.IsWelfarePrompt(3));
				ArmyMainUIScene.listOneNum[0].num = 2;
				Xunit.Assert.False(ArmyMainUIScene.IsWelfarePrompt(0));
			}
			finally
			{
				ArmyMemberListUIScene.listMenber = members;
				ArmyMemberListUIScene.listApplyMenber = applicants;
				ArmyMemberListUIScene.myMember = me;
				ArmyMainUIScene.listOneNum = used;
			}
			CloseTheGuildHall(city);
		}

		// The shop building opens the shop: the goods of the server's slots from the coin store table, priced in
		// diamonds or gold; one bought costs its price and is marked as had; a refresh (paid: the login counts the VIP
		// level's free ones used) costs the consumption table's first price and gives other goods; the return goes back
		// to the main city.
		[Fact]
		public void ShopBuyAndRefresh()
		{
			string city = Session.MainCity();
			const string Shop = "UI Root/ShopPanel(Clone)/FramePanel/";
			Session.Do("click " + city + "/CenterPanel/CenterScrollView/Shop");
			Session.WaitFor(Shop + "FramePanel/widget/itemPrefab(Clone)");
			// The shop replaces the city while open. The return brings the city back, and it is
			// waited for below before its numbers are read.
			Xunit.Assert.Null(Player.Program.Find(city));
			string goods = Session.Do("dump " + Shop + "FramePanel/widget");
			Xunit.Assert.Contains("Name [label \"銅錢\"]\n    scoreImg [sprite 201058]\n      Num [label \"20\"]\n    Num [label \"x10000\"]", goods);
			Xunit.Assert.Contains("Name [label \"糧食\"]\n    scoreImg [sprite 201058]\n      Num [label \"40\"]\n    Num [label \"x200\"]", goods);
			Xunit.Assert.Contains("Name [label \"經驗丹\"]\n    scoreImg [sprite 201057]\n      Num [label \"2000\"]", goods);
			Xunit.Assert.Contains("Label [label \"商店\"]", Session.Do("dump " + Shop + "img"));

			int diamond = GameManager.Instance.UserInfo.diamond;
			Session.Do("click " + Shop + "FramePanel/widget/itemPrefab(Clone)");
			Session.WaitFor(Screens + "Panel_GoldStore/StoreBuyFrame");
			Xunit.Assert.Contains("Label_Name [label \"【銅錢】\"]\n  Des [label \"建造、升級與招募所需的貨幣\"]\n  Label_Prop [label \"10000\"]", Session.Do("dump " + Screens + "Panel_GoldStore/StoreBuyFrame"));
			Session.Do("click " + Screens + "Panel_GoldStore/StoreBuyFrame/Button_Buy");
			Session.WaitFor(Screens + "Obtain/Reward/RewardItem");
			Session.Do("click " + Screens + "Obtain/Btn_Close");
			// The coins cost the 20 diamonds priced on their item.
			Xunit.Assert.Equal(diamond - 20, GameManager.Instance.UserInfo.diamond);
			Xunit.Assert.Contains("Diamond\n    Label_Value [label \"" + (diamond - 20) + "\"]", Session.Do("dump " + Screens + "Panel_WealthInfo"));
			Xunit.Assert.Contains("Num [label \"x10000\"]\n    NoExistFlag", Session.Do("dump " + Shop + "FramePanel/widget"));
			Xunit.Assert.Contains("btnRefresh [label \"刷新\"]", Session.Do("dump " + Shop + "FramePanel"));

			Session.Do("click " + Shop + "FramePanel/btnRefresh");
			Session.Do("wait 0.5");
			goods = Session.Do("dump " + Shop + "FramePanel/widget");
			Xunit.Assert.Contains("Name [label \"銅錢\"]\n    scoreImg [sprite 201058]\n      Num [label \"40\"]\n    Num [label \"x20000\"]", goods);
			Xunit.Assert.Contains("Name [label \"精煉石\"]", goods);
			Session.Do("click " + Shop + "FramePanel/btnReturn");
			Session.WaitFor(city + "/TopPanel");
			Session.Do("wait 0.6");
			Xunit.Assert.Null(Player.Program.Find("UI Root/ShopPanel(Clone)"));
			// The diamonds are down 20 for the coins bought and 10 for the paid refresh, the
			// consumption table's first price.
			Xunit.Assert.Contains("NumLabel [label \"" + (diamond - 20 - 10) + "\"]", Session.Do("dump " + city + "/TopPanel/Gems/NumLabel"));
		}

		// Recharge: the pay button lists the recharge table's offers; paying goes to the channel, whose payment is a
		// service this machine lacks: it answers "not paid" (the recharge isn't open) and no diamond comes.
		[Fact]
		public void RechargeAnswersNotPaid()
		{
			string city = Session.MainCity();
			const string Recharge = "UI Root/RechargePanel(Clone)/FramePanel/";
			int diamond = GameManager.Instance.UserInfo.diamond;
			Session.Do("click " + city + "/TopPanel/Gems/PayBtn");
			Session.WaitFor(Recharge + "Content/sv/Scroll View/RechargeItem(Clone)");
			string offers = Session.Do("dump " + Recharge + "Content");
			Xunit.Assert.Contains("VIPDay [label \"2\"]", offers);
			Xunit.Assert.Contains("txtName [label \"月卡\"]\n        txtDefaultMoney [label \"￥30\"]\n        txtNewMoney [label \"￥30\"]\n        txtInfo [label \"獲得300鑽石\"]", offers);
			Xunit.Assert.Contains("txtName [label \"60鑽石\"]\n        txtDefaultMoney [label \"￥6\"]", offers);
			Xunit.Assert.Contains("txtName [label \"首充加倍\"]\n        txtDefaultMoney [label \"￥30\"]\n        txtNewMoney [label \"￥30\"]\n        txtInfo [label \"首次充值雙倍返還\"]", offers);
			Session.Do("click " + Recharge + "Content/sv/Scroll View/RechargeItem(Clone)");
			Session.WaitFor("UI Root/Camera/MessageBox(Clone)/btnCenter");
			Xunit.Assert.Contains("txtContent [label \"充值暫未開放\"]", Session.Do("dump UI Root/Camera/MessageBox(Clone)"));
			Session.Do("click UI Root/Camera/MessageBox(Clone)/btnCenter");
			Session.Do("click " + Recharge + "Top/btnClose");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find("UI Root/RechargePanel(Clone)"));
			// With the payment unanswered, no diamond is added.
			Xunit.Assert.Equal(diamond, GameManager.Instance.UserInfo.diamond);
		}

		// VIP: the player's level and the next one from the VIP experience, the level's privileges and gift; the gift
		// taken gives its diamonds and gold; the return goes back to the main city.
		[Fact]
		public void VipLevelAndGift()
		{
			string city = Session.MainCity();
			const string Vip = "UI Root/Camera/VIPManager/FramePanel/";
			int diamond = GameManager.Instance.UserInfo.diamond, gold = GameManager.Instance.UserInfo.gold;
			Session.Do("click " + city + "/TopPanel/UserInfo/VipBtn");
			Session.WaitFor(Vip + "FramePanel/CurrVIPText");
			string vip = Session.Do("dump " + Vip + "FramePanel");
			Xunit.Assert.Contains("CurrVIPText [label \"2\"]\n  NextVIPText [label \"3\"]\n  RMBText [label \"700\"]\n  EXPBar [slider 0.30]", vip);
			Xunit.Assert.Contains("PrivilegeDescribeTextItem(Clone) [label \"VIP2特權\"]", vip);
			Xunit.Assert.Contains("NumText [label \"150\"]", vip);
			Xunit.Assert.Contains("NumText [label \"15000\"]", vip);
			Xunit.Assert.Contains("GetBtn", vip);
			Session.Do("click " + Vip + "FramePanel/GetBtn");
			Session.Do("wait 0.5");
			vip = Session.Do("dump " + Vip + "FramePanel");
			// The gift is taken once, so its button gives way to the taken state.
			Xunit.Assert.Contains("RewardState\n    Label [label \"已領取\"]", vip);
			Xunit.Assert.DoesNotContain("GetBtn", vip);
			Xunit.Assert.Equal(diamond + 150, GameManager.Instance.UserInfo.diamond);
			Xunit.Assert.Equal(gold + 15000, GameManager.Instance.UserInfo.gold);
			Session.Do("click " + Vip + "ReturnBtn");
			Session.WaitFor(city + "/TopPanel");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/VIPManager"));
		}

		// Gold for diamonds (點金): the price and the gold of today's next purchase grow with the purchases made; one
		// bought adds its gold; past the VIP's number of purchases, or without the diamonds, it is refused. Food likewise.
		[Fact]
		public void DiamondConvertBuysGoldWithinTheLimits()
		{
			string city = Session.MainCity();
			const string Convert = Screens + "Panel_DiamondConvert/";
			int bought = DiamondConvertUIScene.convertGoldNum, gold = GameManager.Instance.UserInfo.gold, diamond = GameManager.Instance.UserInfo.diamond;
			// The price is the consumption table's row at the number already bought. The table
			// therefore needs a row past it for the next price read below.
			int price = GameManager.Instance.LocalPBConsumption.ConsumptionList[bought].Change;
			Session.Do("click " + city + "/TopPanel/Coins/AddCoins");
			Session.WaitFor(Convert + "Label_YetBuyValue");
			string offer = Session.Do("dump " + Convert.TrimEnd('/'));
			Xunit.Assert.Contains("Title [label \"點 金\"]", offer);
			// Gold bought is the diamond price times 100, so a price of 10 gives 1000. The 5 is
			// the VIP's number of purchases a day.
			Xunit.Assert.Contains("Label_YetBuyValue [label \"" + bought + "/5\"]\n  Label_DiamondUse [label \"" + price + "\"]\n  Label_ConvertNum [label \"" + price * 100 + "\"]", offer);
			Session.Do("click " + Convert + "Button_Buy");
			Session.Do("wait 0.5");
			Xunit.Assert.Equal(gold + price * 100, GameManager.Instance.UserInfo.gold);
			Xunit.Assert.Equal(diamond - price, GameManager.Instance.UserInfo.diamond);
			int next = GameManager.Instance.LocalPBConsumption.ConsumptionList[bought + 1].Change;
			Xunit.Assert.Contains("Label_YetBuyValue [label \"" + (bought + 1) + "/5\"]\n  Label_DiamondUse [label \"" + next + "\"]", Session.Do("dump " + Convert.TrimEnd('/')));
			Session.Do("click " + Convert + "Button_Cancel");
			Session.Do("wait 0.2");

			try
			{
				// This sets the diamonds one short of the next price, to reach the
				// lack-of-diamonds refusal without touching the count.
				GameManager.Instance.UserInfo.diamond = next - 1;
				Session.Do("click " + city + "/TopPanel/Coins/AddCoins");
				Session.WaitFor(Convert + "Button_Buy");
				Session.Do("click " + Convert + "Button_Buy");
				Session.Do("wait 0.2");
				Xunit.Assert.Contains("鑽石不足,請儲值", Session.Do("dump " + Screens + "Panel_QuickPrompt"));
				GameManager.Instance.UserInfo.diamond = diamond;
				// With the count at the VIP's limit of 5, the next purchase is refused whatever
				// the diamonds.
				DiamondConvertUIScene.convertGoldNum = 5;
				Session.Do("click " + Convert + "Button_Cancel");
				Session.Do("wait 0.2");
			Session.Do("wait 0.2");
				Session.Do("click " + city + "/TopPanel/Coins/AddCoins");
				Session.WaitFor(Convert + "Button_Buy");
				Session.Do("click " + Convert + "Button_Buy");
				Session.Do("wait 0.2");
				Xunit.Assert.Contains("購買次數用完,請升級VIP等級", Session.Do("dump " + Screens + "Panel_QuickPrompt"));
				// Neither refusal gives gold: the total is still that of the one purchase.
				Xunit.Assert.Equal(gold + price * 100, GameManager.Instance.UserInfo.gold);
			}
			finally
			{
				// This leaves the state as after the one real purchase, so the food part and later
				// tests of the session start from matching numbers.
				GameManager.Instance.UserInfo.diamond = diamond - price;
				DiamondConvertUIScene.convertGoldNum = bought + 1;
			}
			Session.Do("click " + Convert + "Button_Cancel");
			Session.Do("wait 0.2");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find(Convert));

			// Food (購買糧食) bought twice: each purchase listed, the food and the diamonds shown on the city.
			int food = GameManager.Instance.UserInfo.food, foodBought = DiamondConvertUIScene.convertFoodNum;
			diamond = GameManager.Instance.UserInfo.diamond;
			int first = GameManager.Instance.LocalPBConsumption.ConsumptionList[foodBought].Change, second = GameManager.Instance.LocalPBConsumption.ConsumptionList[foodBought + 1].Change;
			Session.Do("click " + city + "/TopPanel/Foods/AddFoods");
			Session.WaitFor(Convert + "Button_Buy");
			Session.Do("click " + Convert + "Button_Buy");
			Session.Do("wait 0.5");
			Session.Do("click " + Convert + "Button_Buy");
			Session.Do("wait 1");
			string foods = Session.Do("dump " + Convert.TrimEnd('/'));
			Xunit.Assert.Contains("Title [label \"購買糧食\"]", foods);
			Xunit.Assert.Contains("Label_YetBuyValue [label \"" + (foodBought + 2) + "/5\"]", foods);
			// The second purchase's price shows on its listed item.
			Xunit.Assert.Contains("Item(Clone)\n          Sprite_TpyeIcon3 [sprite 201059]\n          Label_DiamondNum [label \"" + second + "\"]", foods);
			string top = Session.Do("dump " + city + "/TopPanel");
			// Each diamond buys 10 food. Prices of 10 and 20 would add (10 + 20) * 10 = 300 food.
			Xunit.Assert.Contains("Foods\n    NumLabel [label \"" + (food + (first + second) * 10) + "\"]", top);
			Xunit.Assert.Contains("Gems\n    NumLabel [label \"" + (diamond - first - second) + "\"]", top);
			Session.Do("click " + Convert + "Button_Cancel");
			Session.Do("wait 0.2");
		}

		// The auction (open on the days of its table's row): the two lots with their prices, the next bid (price and
		// step) and the time left; the lot the player leads shows so; a bid costs its diamonds; the close ends it.
		[Fact]
		public void AuctionBid()
		{
			string city = Session.MainCity();
			string auction = city + "/BidUI/FramePanel/";
			Session.Do("click " + city + "/BottomGroup/FootGroup/rightBtn/BidBtn");
			Session.WaitFor(auction + "BidContents/BidContent1/NameText");
			Session.Do("wait 0.2");
			string lots = Session.Do("dump " + auction + "BidContents");
			// The next bid is the current price plus the step: 120 + 10 = 130, which is what the
			// bid then costs.
			Xunit.Assert.Contains("BidBtn\n    CurrentPriceText [label \"120\"]\n    ADDPriceRangeText [label \"10\"]\n    ConsumePriceText [label \"130\"]", lots);
			Xunit.Assert.Contains("NameText [label \"趙雲魂魄\"]\n    NumText [label \"x5\"]", lots);
			// BidState follows the lot whose next bid is 320, the one the player already leads.
			Xunit.Assert.Contains("ConsumePriceText [label \"320\"]\n    BidState", lots);
			Xunit.Assert.Contains("NameText [label \"突破石\"]\n    NumText [label \"x10\"]", lots);
			Xunit.Assert.Contains("RemainingTimeText [label \"1時30分\"]", Session.Do("dump " + auction + "Top"));
			int diamond = GameManager.Instance.UserInfo.diamond;
			Session.Do("click " + auction + "BidContents/BidContent1/BidBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Equal(diamond - 130, GameManager.Instance.UserInfo.diamond);
			// The bid effect plays on the lot that was bid for.
			Xunit.Assert.Contains("BidEffect(Clone)", Session.Do("dump " + auction + "BidContents/BidContent1"));
			Session.Do("click " + auction + "Top/CloseBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(city + "/BidUI"));
		}
	}
}
