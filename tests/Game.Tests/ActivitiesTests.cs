using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	// The activities, the quests, the sign-in, the online gift and the backpack, from the main city as a user plays them.
	public class ActivitiesTests
	{
		const string Anchor = "UI Root/Camera/Anchor_Center/";
		const string Top = "UI Root/Camera/MainCityManarge/TopPanel/";

		static string City()
		{
			return Session.MainCity() + "/";
		}

		static int Number(string path)
		{
			Session.Do("wait 0.6"); // the city shows the resources anew each half second
			return int.Parse(Regex.Match(Session.Do("dump " + path), "\"(\\d+)").Groups[1].Value);
		}

		static int Coins() { return Number(Top + "Coins/NumLabel"); }

		static int Gems() { return Number(Top + "Gems/NumLabel"); }

		// Waits until the screen shows the object, then lets the screen finish its start.
		static void Shown(string path)
		{
			Session.WaitFor(path);
			Session.Do("wait 0.3");
		}

		static string Group(string city, string group)
		{
			Session.Do("click " + city + (group == "MenuBtnGroup" ? "BottomGroup/MenuBtn" : "BottomGroup/leftBtn/ActivityBtn"));
			Session.Do("wait 1"); // the group slides open; its button takes a tap again at the end
			return city + "BottomGroup/" + group + "/";
		}

		[Fact]
		public void TheQuestsShowTheMainQuestAndGiveItsReward()
		{
			string city = City();
			Session.Do("click " + Group(city, "MenuBtnGroup") + "MissionBtn");
			string quests = city + "MissionManager(Clone)/FramePanel/";
			Shown(quests + "FramePanel/MainMission/ScrollView/MissionItem(Clone)/GetBtn");
			string main = Session.Do("dump " + quests + "FramePanel/MainMission");
			Xunit.Assert.Contains("NameText [label \"初出茅廬\"]", main);
			Xunit.Assert.Contains("ProgressText [label \"進度1/1\"]", main);
			Xunit.Assert.Contains("RewardsConut [label \"X1000\"]", main);
			int coins = Coins();
			Session.Do("click " + quests + "FramePanel/MainMission/ScrollView/MissionItem(Clone)/GetBtn");
			Shown(quests + "FramePanel/Reward/RewardItem");
			Xunit.Assert.Contains("NumText [label \"1000\"]", Session.Do("dump " + quests + "FramePanel/Reward"));
			main = Session.Do("dump " + quests + "FramePanel/MainMission");
			Xunit.Assert.Contains("NameText [label \"招兵買馬\"]", main);
			Xunit.Assert.Contains("ProgressText [label \"進度1/2\"]", main);
			Xunit.Assert.DoesNotContain("初出茅廬", main);
			Xunit.Assert.Equal(coins + 1000, Coins());
			Session.Do("click " + quests + "FramePanel/Reward/CloseBtn");
			Session.Do("click " + quests + "FramePanel/ReturnBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(city + "MissionManager(Clone)"));
			GameManager.Instance.MissionList.Find(quest => quest.questid == 1).flag = 0; // the reward to take again, as a login's quests bring it
		}

		[Fact]
		public void TheBackpackUsesAGiftBagAndSellsOne()
		{
			string city = City();
			Session.Do("click " + Group(city, "MenuBtnGroup") + "BackpackBtn");
			string bag = "UI Root/Camera/BackpackManager/FramePanel/";
			Shown(bag + "FramePanel/ScrollView/GoodsItem");
			int coins = Number(bag + "FramePanel/Top/Coins/NumLabel");
			// The gift bags come first (by type) and the first is chosen.
			Xunit.Assert.Matches("GoodsItem \\[sprite 126001\\]\\n\\s+IsChoose\\n\\s+Id \\[label \"126001\"\\]\\n\\s+Num \\[label \"3\"\\]",
				Session.Do("dump " + bag + "FramePanel/ScrollView"));
			Xunit.Assert.Contains("GoodsName [label \"糧餉禮包\"]", Session.Do("dump " + bag + "FramePanel/HeroGoodsInfo"));
			Session.Do("click " + bag + "FramePanel/HeroGoodsInfo/UseBtn");
			Xunit.Assert.Contains("NumLabel [label \"1\"]", Session.Do("dump " + bag + "FramePanel/GoodsUse"));
			Session.Do("click " + bag + "FramePanel/GoodsUse/OkUseBtn");
			Shown(bag + "FramePanel/Reward(Clone)/RewardItem");
			string reward = Session.Do("dump " + bag + "FramePanel/Reward(Clone)");
			Xunit.Assert.Contains("NumText [label \"2000\"]", reward);
			Xunit.Assert.Contains("NumText [label \"100\"]", reward);
			Session.Do("click " + bag + "FramePanel/Reward(Clone)/CloseBtn");
			Xunit.Assert.Contains("HaveNum [label \"擁有 2 件\"]", Session.Do("dump " + bag + "FramePanel/HeroGoodsInfo"));
			Session.Do("click " + bag + "FramePanel/HeroGoodsInfo/SellBtn");
			string sell = Session.Do("dump " + bag + "FramePanel/GoodsSell");
			Xunit.Assert.Contains("SellPrice [label \"出售單價 10\"]", sell);
			Xunit.Assert.Contains("GetCoinText [label \"10\"]", sell);
			Session.Do("click " + bag + "FramePanel/GoodsSell/OkSellBtn");
			Session.Do("wait 1");
			Xunit.Assert.Null(Player.Program.Find(bag + "FramePanel/GoodsSell"));
			Xunit.Assert.Contains("HaveNum [label \"擁有 1 件\"]", Session.Do("dump " + bag + "FramePanel/HeroGoodsInfo"));
			Xunit.Assert.Equal(coins + 2010, Number(bag + "FramePanel/Top/Coins/NumLabel"));
			Session.Do("click " + bag + "ReturnBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/BackpackManager"));
			Session.CloseGroups();
		}

		[Fact]
		public void TheSignInSignsTodayAndGivesTheTotalReward()
		{
			string city = City();
			string activities = Group(city, "ActivityGroup");
			Xunit.Assert.NotNull(Player.Program.Find(activities + "SignInBtn/isCanHandle"));
			Session.Do("click " + activities + "SignInBtn");
			string sign = "UI Root/Camera/SignInManager/FramePanel/";
			Shown(sign + "FramePanel/Goods/ScrollView/GoodsItem");
			string month = Session.Do("dump " + sign + "FramePanel/Goods");
			Xunit.Assert.Contains("TitleText [label \"1月簽到介面\"]", month);
			Xunit.Assert.Matches("GoodsItem \\[sprite 200248\\]\\n\\s+Id \\[label \"1\"\\]\\n\\s+Num \\[label \"1000\"\\]", month);
			Xunit.Assert.Contains("GetCount [label \"當前次數3/3\"]", Session.Do("dump " + sign + "FramePanel/AddupReward"));
			Session.Do("click " + sign + "FramePanel/Goods/ScrollView/GoodsItem");
			Shown(sign + "FramePanel/Reward/RewardItem");
			Xunit.Assert.Contains("NumText [label \"1000\"]", Session.Do("dump " + sign + "FramePanel/Reward"));
			Xunit.Assert.Matches("GoodsItem\\n\\s+IsGet\\n\\s+Id \\[label \"1\"\\]", Session.Do("dump " + sign + "FramePanel/Goods"));
			Session.Do("click " + sign + "FramePanel/AddupReward/GetRewardBtn");
			Session.Do("wait 1");
			string reward = Session.Do("dump " + sign + "FramePanel/Reward");
			Xunit.Assert.Contains("NumText [label \"3000\"]", reward);
			Xunit.Assert.Contains("NumText [label \"20\"]", reward);
			// The next total reward: a general after 7 sign-ins.
			string next = Session.Do("dump " + sign + "FramePanel/AddupReward");
			Xunit.Assert.Contains("GetCount [label \"當前次數4/7\"]", next);
			Xunit.Assert.Contains("HeroName [label \"張飛\"]", next);
			Session.Do("click " + sign + "FramePanel/Reward/CloseBtn");
			// Its fetch button is off until the 7th: a second tap gives nothing.
			int coins = Number(sign + "FramePanel/Top/Coins/NumLabel");
			Session.Do("click " + sign + "FramePanel/AddupReward/GetRewardBtn");
			Session.Do("wait 1");
			Xunit.Assert.Null(Player.Program.Find(sign + "FramePanel/Reward"));
			Xunit.Assert.Contains("GetCount [label \"當前次數4/7\"]", Session.Do("dump " + sign + "FramePanel/AddupReward"));
			Xunit.Assert.Equal(coins, Number(sign + "FramePanel/Top/Coins/NumLabel"));
			Session.Do("click " + sign + "ReturnBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/SignInManager"));
			Session.CloseGroups();
		}

		[Fact]
		public void TheOnlineGiftIsTakenWhenDueAndTheNextCountsDown()
		{
			string city = City();
			string gift = city + "BottomGroup/FootGroup/rightBtn/OnlineGiftBtn";
			// Due: the gift's effect shows on its button.
			Shown(gift + "/OnlineGiftEffect");
			int gems = Gems();
			Session.Do("click " + gift);
			Shown(city + "Reward(Clone)/RewardItem");
			string reward = Session.Do("dump " + city + "Reward(Clone)");
			Xunit.Assert.Contains("NameText [label \"銅錢\"]", reward);
			Xunit.Assert.Contains("NumText [label \"10\"]", reward);
			Xunit.Assert.Equal(gems + 10, Gems());
			Xunit.Assert.Null(Player.Program.Find(gift + "/OnlineGiftEffect"));
			Xunit.Assert.Matches("Countdown \\[label \"1[45]:\\d\\d\"\\]", Session.Do("dump " + gift));
			Session.Do("click " + city + "Reward(Clone)/CloseBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(city + "Reward(Clone)"));
			// While it counts down, the button takes no tap.
			Session.Do("click " + gift);
			Session.Do("wait 1");
			Xunit.Assert.Null(Player.Program.Find(city + "Reward(Clone)"));
			Xunit.Assert.Equal(gems + 10, Gems());
		}

		[Fact]
		public void TheRedPacketOpensOncePerDay()
		{
			string city = City();
			Session.Do("click " + city + "BottomGroup/leftBtn/RedEnvelopesBtn");
			Shown(Anchor + "Panel_RedPacket/Btn_Open");
			int gems = Gems();
			Session.Do("click " + Anchor + "Panel_RedPacket/Btn_Open");
			Shown(Anchor + "Panel_RedPacket/Obtain");
			string prizes = Session.Do("dump " + Anchor + "Panel_RedPacket/Obtain");
			Xunit.Assert.Matches("Prop0 \\[sprite 200102\\]\\n.*\\n\\s+Label_Num \\[label \"88\"\\]", prizes);
			Xunit.Assert.Matches("Prop1 \\[sprite 125001\\]\\n.*\\n\\s+Label_Num \\[label \"3\"\\]", prizes);
			Xunit.Assert.Equal(gems + 88, Gems());
			Session.Do("click " + Anchor + "Panel_RedPacket/Bg_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_RedPacket"));
			Xunit.Assert.Null(Player.Program.Find(city + "BottomGroup/leftBtn/RedEnvelopesBtn"));
		}

		[Fact]
		public void ThePropExchangeTradesRosesAndCoinsForSouls()
		{
			string city = City();
			Session.Do("click " + city + "BottomGroup/FootGroup/rightBtn/ExchangeBtn");
			string item = Anchor + "Panel_PropConvert/DragCollider/Scroll View/Grid/Item(Clone)";
			Shown(item + "/Btn_Convert");
			int roses = Number(item + "/Consume/Prop0");
			string exchange = Session.Do("dump " + item);
			Xunit.Assert.Contains("Prop0 [label \"" + roses + "/5\"]", exchange);
			Xunit.Assert.Contains("Label_TipsStr [label \"集齊可升星張飛\"]", exchange);
			Xunit.Assert.Matches("Label_ActiTime \\[label \"\\d\\d:\\d\\d:\\d\\d\"\\]", Session.Do("dump " + Anchor + "Panel_PropConvert"));
			Session.Do("click " + item + "/Btn_Convert");
			Shown(Anchor + "Obtain/Reward/RewardItem");
			string obtained = Session.Do("dump " + Anchor + "Obtain/Reward");
			Xunit.Assert.Contains("Label_Name [label \"張飛魂魄\"]", obtained);
			Xunit.Assert.Contains("Label_Name [label \"突破石\"]", obtained);
			Xunit.Assert.Contains("Prop0 [label \"" + (roses - 5) + "/5\"]", Session.Do("dump " + item));
			Session.Do("click " + Anchor + "Obtain/Btn_Close");
			Session.Do("click " + Anchor + "Panel_PropConvert/Btn_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_PropConvert"));
		}

		[Fact]
		public void TheFirstRechargeShowsItsRewardsAndAsksForARecharge()
		{
			string city = City();
			Session.Do("click " + city + "BottomGroup/TradeBtnGroup/FirstChargeBtn");
			Shown(Anchor + "Panel_FirstRecharge/Grid_Prop");
			string shown = Session.Do("dump " + Anchor + "Panel_FirstRecharge");
			// The general is not in the grid; the goods are, each with its count.
			Xunit.Assert.Matches("Prop \\[sprite 200102\\]\\n\\s+Label_Num \\[label \"100\"\\]", shown);
			Xunit.Assert.Matches("Prop\\(Clone\\) \\[sprite 121001\\]\\n\\s+Label_Num \\[label \"5\"\\]", shown);
			Xunit.Assert.Equal(3, Regex.Matches(shown, "Prop(\\(Clone\\))? \\[sprite").Count);
			Xunit.Assert.Contains("Label [label \"花點小錢\"]", shown);
			Session.Do("click " + Anchor + "Panel_FirstRecharge/Btn_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_FirstRecharge"));
		}

		[Fact]
		public void TheOneOffGiftBagOffersTwoGeneralsForItsRecharge()
		{
			string city = City();
			Session.Do("click " + city + "BottomGroup/TradeBtnGroup/QuotaGiftBagBtn");
			Shown(Anchor + "Panel_OneOffGiftBag/btnEnlist");
			string shown = Session.Do("dump " + Anchor + "Panel_OneOffGiftBag");
			Xunit.Assert.Matches("Head0 \\[sprite \\d+\\]\\n\\s+Sprite_Icon \\[sprite 110002\\]", shown);
			Xunit.Assert.Matches("Head1 \\[sprite \\d+\\]\\n\\s+Sprite_Icon \\[sprite 110003\\]", shown);
			Xunit.Assert.Contains("Label [label \"張飛\"]", shown);
			Xunit.Assert.Contains("Label [label \"趙雲\"]", shown);
			Xunit.Assert.Contains("Label_Sum [label \"6\"]", shown);
			Xunit.Assert.Contains("Label [label \"我要招募\"]", shown);
			Session.Do("click " + Anchor + "Panel_OneOffGiftBag/Btn_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_OneOffGiftBag"));
		}

		[Fact]
		public void The520ActivityConvertsRosesIntoGenerals()
		{
			string city = City();
			Session.Do("click " + city + "BottomGroup/FootGroup/rightBtn/ValentineDaylBtn");
			string panel = Anchor + "Panel_Activity520/";
			Shown(panel + "Scroll View/Grid/Item");
			string shown = Session.Do("dump " + Anchor + "Panel_Activity520");
			Xunit.Assert.Contains("Label_G [label \"12月30日00:00-1月6日00:00\"]", shown);
			Xunit.Assert.Matches("Item \\[toggle on\\]\\n\\s+Label_ConverName \\[label \"桃園結義\"\\]", shown);
			Xunit.Assert.Contains("Label_ConverName [label \"五虎上將\"]", shown);
			Xunit.Assert.Contains("Label_consumeNum [label \"20\"]", shown);
			int roses = Number(panel + "RoseInfo/Label_HaveRoseNum");
			Session.Do("click " + panel + "Btn_Convert");
			Shown(Anchor + "Panel_EnlistSucceed");
			Xunit.Assert.Contains("張飛", Session.Do("dump " + Anchor + "Panel_EnlistSucceed"));
			Xunit.Assert.Equal(roses - 20, Number(panel + "RoseInfo/Label_HaveRoseNum"));
			Session.Do("click " + Anchor + "Panel_EnlistSucceed/Button_Continue");
			Session.Do("wait 0.5");
			Session.Do("click " + panel + "Btn_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_Activity520"));
		}

		[Fact]
		public void TheGeneralsOfTheMomentShowTheRankingBoxesAndRewards()
		{
			string city = City();
			Session.Do("click " + city + "BottomGroup/FootGroup/TimeGodWillBtn");
			string panel = Anchor + "Panel_NowGenerals/";
			Shown(panel + "Main/Ranking/Item0");
			string main = Session.Do("dump " + panel + "Main");
			Xunit.Assert.Matches("Item0\\n\\s+Label_Name \\[label \"Mengde\"\\]\\n\\s+Label_ScoreNum \\[label \"980\"\\]", main);
			Xunit.Assert.Contains("Label_MyScore [label \"220\"]", main);
			Xunit.Assert.Contains("Label_MySortIndex [label \"4\"]", main);
			Xunit.Assert.Contains("Label_SortNum [label \"第2-3名\"]", main);
			Xunit.Assert.Contains("Label_GeneralName [label \"張飛\"]", main);
			// Two of the three boxes are reached by the score (50 and 200 of 220).
			Xunit.Assert.Contains("[slider 0.67]", main);
			Xunit.Assert.Contains("Label_GlodNum1 [label \"10\"]", main);
			Session.Do("click " + panel + "Btn_RewardCheck");
			Xunit.Assert.Contains("Label_SortName [label \"第4-10名\"]", Session.Do("dump " + panel + "ScoreRewardSort"));
			Session.Do("click " + panel + "ScoreRewardSort/Btn_SecondClose");
			Session.Do("click " + panel + "Btn_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_NowGenerals"));
			Xunit.Assert.NotNull(Player.Program.Find(city + "TopPanel"));
		}

		[Fact]
		public void TheCarnivalGivesADaysAchievement()
		{
			string city = City();
			Session.Do("click " + Group(city, "ActivityGroup") + "CarnivalBtn");
			string content = "UI Root/Camera/CarnivalManager/FramePanel/FramePanel/Content/";
			Shown(content + "Right_Day1/ScrollView/FreeActivitysItem1(Clone)/GetBtn");
			string days = Session.Do("dump " + content + "LeftTab");
			// The carnival began two days ago: days 1 to 3 are open.
			Xunit.Assert.Matches("Day3Btn\\n\\s+Day4Btn\\n\\s+Mask", days);
			string day1 = Session.Do("dump " + content + "Right_Day1/ScrollView");
			Xunit.Assert.Contains("ProgressText [label \"25/25\"]", day1);
			Xunit.Assert.Contains("Label [label \"未完成\"]", day1);
			Xunit.Assert.Contains("Value [label \"0/4\"]", Session.Do("dump " + content + "TopBase"));
			Session.Do("click " + content + "Right_Day1/ScrollView/FreeActivitysItem1(Clone)/GetBtn");
			Shown("UI Root/Camera/CarnivalManager/FramePanel/FramePanel/Reward(Clone)/RewardItem");
			Xunit.Assert.Contains("NumText [label \"2000\"]", Session.Do("dump UI Root/Camera/CarnivalManager/FramePanel/FramePanel/Reward(Clone)"));
			Xunit.Assert.Contains("Value [label \"1/4\"]", Session.Do("dump " + content + "TopBase"));
			Xunit.Assert.Matches("FreeActivitysItem1\\(Clone\\)\\n\\s+Geted\\n\\s+Id \\[label \"101\"\\]", Session.Do("dump " + content + "Right_Day1/ScrollView"));
			Session.Do("click UI Root/Camera/CarnivalManager/FramePanel/FramePanel/Reward(Clone)/CloseBtn");
			Session.Do("click UI Root/Camera/CarnivalManager/FramePanel/ReturnBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/CarnivalManager"));
			Session.CloseGroups();
		}

		[Fact]
		public void TheFreeActivitiesGiveTheNextDaysLoginGift()
		{
			string city = City();
			Session.Do("click " + Group(city, "ActivityGroup") + "FreeActivityBtn");
			string login = "UI Root/Camera/FreeActivityManager/FramePanel/FramePanel/Right_LoginGift/ScrollView/";
			Shown(login + "FreeActivitysItem0(Clone)/GetLoginGiftBtn");
			string gifts = Session.Do("dump " + login.TrimEnd('/'));
			// Day 1 taken; days 2 and 3 can be taken.
			Xunit.Assert.Matches("Geted\\n\\s+Id \\[label \"31\"\\]", gifts);
			Xunit.Assert.Equal(2, Regex.Matches(gifts, "GetLoginGiftBtn \\[sprite 200601\\]").Count);
			Session.Do("click " + login + "FreeActivitysItem0(Clone)/GetLoginGiftBtn");
			Shown("UI Root/Camera/FreeActivityManager/FramePanel/FramePanel/Reward(Clone)/RewardItem");
			Xunit.Assert.Contains("NameText [label \"精煉石\"]", Session.Do("dump UI Root/Camera/FreeActivityManager/FramePanel/FramePanel/Reward(Clone)"));
			Xunit.Assert.Matches("Geted\\n\\s+Id \\[label \"32\"\\]", Session.Do("dump " + login.TrimEnd('/')));
			Session.Do("click UI Root/Camera/FreeActivityManager/FramePanel/FramePanel/Reward(Clone)/CloseBtn");
			Session.Do("click UI Root/Camera/FreeActivityManager/FramePanel/ReturnBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/FreeActivityManager"));
			Session.CloseGroups();
		}

		// The wishing tree (a free activity, open this week): five of its goods chosen and wished for; the wish is answered
		// and the button waits for the reward, which it gives after 3 o'clock of the next day.
		[Fact]
		public void TheWishingTreeTakesAWishOfFiveGoods()
		{
			string city = City();
			Session.Do("click " + Group(city, "ActivityGroup") + "FreeActivityBtn");
			string free = "UI Root/Camera/FreeActivityManager/FramePanel/FramePanel/";
			Shown(free + "LeftTab/WishingTreeBtn");
			Session.Do("click " + free + "LeftTab/WishingTreeBtn");
			string tree = free + "Right_WishingTree/";
			Shown(tree + "Btn_Wishing/Label");
			string goods = Session.Do("dump " + tree + "Grid_Any");
			Xunit.Assert.Equal(6, Regex.Matches(goods, "Goods(\\(Clone\\))? \\[sprite").Count);
			Xunit.Assert.Contains("Goods(Clone) [sprite 125001]\n    Label_Num [label \"5\"]", goods);
			Xunit.Assert.Contains("Label [label \"許願\"]", Session.Do("dump " + tree + "Btn_Wishing"));
			UnityEngine.Transform grid = Player.Program.Find(tree + "Grid_Any").transform;
			for (int i = 0; i < 5; i++)
				UICamera.Click(grid.GetChild(i).gameObject);
			Xunit.Assert.Equal(5, Regex.Matches(Session.Do("dump " + tree + "Grid_Select"), "Label_Num").Count);
			Session.Do("click " + tree + "Btn_Wishing");
			Session.WaitFor(Anchor + "RechargeBox/Button_ToRecharge");
			Xunit.Assert.Contains("主公確認許願嗎?", Session.Do("dump " + Anchor + "RechargeBox"));
			Session.Do("click " + Anchor + "RechargeBox/Button_ToRecharge");
			Shown(tree + "Btn_Wishing/Label_H");
			string wished = Session.Do("dump " + tree + "Btn_Wishing");
			Xunit.Assert.Contains("Btn_Wishing [sprite 200602]\n  Label_H [label \"領取\"]", wished);
			Session.Do("click " + tree + "Btn_Wishing");
			Session.WaitFor(Anchor + "Panel_QuickPrompt");
			Session.Do("wait 0.3");
			Xunit.Assert.Contains("淩晨3點後可領取獎勵", Session.Do("dump " + Anchor + "Panel_QuickPrompt"));
			Session.Do("click UI Root/Camera/FreeActivityManager/FramePanel/ReturnBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/FreeActivityManager"));
			Session.CloseGroups();
		}

		[Fact]
		public void ThePayActivitiesSellAGiftBagForDiamonds()
		{
			string city = City();
			Session.Do("click " + Group(city, "ActivityGroup") + "PayActivityBtn");
			string bags = Anchor + "Panel_PayActivity/Lot/Scroll View/Grid/";
			Shown(bags + "Item/Btn_Buy");
			string shown = Session.Do("dump " + bags.TrimEnd('/'));
			Xunit.Assert.Contains("Label_GiftBagName [label \"等級禮包：主公10級可領\"]", shown);
			Xunit.Assert.Contains("Label_CostDiamond [label \"300\"]", shown);
			Session.Do("click " + bags + "Item/Btn_Buy");
			Shown(Anchor + "Obtain/Reward/RewardItem");
			Xunit.Assert.Contains("Label_Num [label \"5000\"]", Session.Do("dump " + Anchor + "Obtain/Reward"));
			// The bag bought is marked and goes last.
			Xunit.Assert.Matches("Label_GiftBagName \\[label \"等級禮包：主公10級可領\"\\]\\n\\s+Label_YetBuy\\n?$", Session.Do("dump " + bags.TrimEnd('/')).TrimEnd());
			Session.Do("click " + Anchor + "Obtain/Btn_Close");
			Session.Do("click " + Anchor + "Panel_PayActivity/Btn_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_PayActivity"));
			Session.CloseGroups();
		}

		[Fact]
		public void TheGiftCodeRefusesAnEmptyOrShortCodeAndRedeemsAValidOne()
		{
			string city = City();
			Session.Do("click " + Group(city, "ActivityGroup") + "GiftBagBtn");
			string code = city + "CashGiftBagUI(Clone)/";
			Shown(code + "OkCDkeyBtn");
			Session.Do("click " + code + "OkCDkeyBtn");
			Xunit.Assert.Contains("Content [label \"請輸入兌換碼...\"]", Session.Do("dump " + city + "MessageBox(Clone)"));
			Session.Do("click " + city + "MessageBox(Clone)/CloseBtn");
			Session.Do("wait 0.2");
			Session.Do("type " + code + "CDkeyInput abc12");
			Session.Do("click " + code + "OkCDkeyBtn");
			Xunit.Assert.Contains("Content [label \"無效兌換碼...\"]", Session.Do("dump " + city + "MessageBox(Clone)"));
			Session.Do("click " + city + "MessageBox(Clone)/CloseBtn");
			Session.Do("wait 0.2");
			int gems = Gems();
			Session.Do("type " + code + "CDkeyInput SG2026NEWYEAR");
			Session.Do("click " + code + "OkCDkeyBtn");
			Shown(city + "Reward(Clone)/RewardItem");
			Xunit.Assert.Null(Player.Program.Find(city + "CashGiftBagUI(Clone)"));
			Xunit.Assert.Contains("NumText [label \"8888\"]", Session.Do("dump " + city + "Reward(Clone)"));
			Xunit.Assert.Equal(gems + 100, Gems());
			Session.CloseGroups();
			Session.Do("click " + city + "Reward(Clone)/CloseBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(city + "Reward(Clone)"));
		}

		[Fact]
		public void TheCountdownsAndUpgradeTimesAreFormatted()
		{
			Xunit.Assert.Equal("00:05", MainCityManarge.OnlineGiftTimeFormat(5));
			Xunit.Assert.Equal("00:45", MainCityManarge.OnlineGiftTimeFormat(45));
			Xunit.Assert.Equal("01:05", MainCityManarge.OnlineGiftTimeFormat(65));
			Xunit.Assert.Equal("15:00", MainCityManarge.OnlineGiftTimeFormat(900));
			Xunit.Assert.Equal("", MainCityManarge.OnlineGiftTimeFormat(3600));
			Xunit.Assert.Equal("60秒", MainCityManarge.TimeFormat(60));
			Xunit.Assert.Equal("1分30秒", MainCityManarge.TimeFormat(90));
			Xunit.Assert.Equal("1分", MainCityManarge.TimeFormat(90, false));
			Xunit.Assert.Equal("1時1分", MainCityManarge.TimeFormat(3700));
			Xunit.Assert.Equal("1天1時", MainCityManarge.TimeFormat(90000));
			Xunit.Assert.Equal("1天", MainCityManarge.TimeFormat(90000, false));
		}

		[Fact]
		public void TheWeeklyTableAndTheActivitiesOpenInTheirTimes()
		{
			Session.MainCity();
			// The world's day is a Thursday, 00:00: the red packet (every day) is open, the Sunday evening one is not,
			// one that the table lacks never is.
			Xunit.Assert.True(WeekTableUIScene.WeekTableOpenJudge((int)WeekTableType.RandomGift));
			Xunit.Assert.False(WeekTableUIScene.WeekTableOpenJudge(5));
			Xunit.Assert.False(WeekTableUIScene.WeekTableOpenJudge(99));
			// A time window holds its start and not its end.
			Xunit.Assert.True(cyletor.Tool.IsOpeningTime(100, 200, 100));
			Xunit.Assert.True(cyletor.Tool.IsOpeningTime(100, 200, 199));
			Xunit.Assert.False(cyletor.Tool.IsOpeningTime(100, 200, 200));
			Xunit.Assert.False(cyletor.Tool.IsOpeningTime(100, 200, 99));
			// An activity is open while its quest is listed; the one-off gift bag waits for its recharge.
			Xunit.Assert.True(ExtraHelper.IsQuestActiOpening(MissionType.Type_OneOff_Gifts));
			Xunit.Assert.False(ExtraHelper.IsQuestActiOpening(99));
			Xunit.Assert.False(OneOffGiftBagUIScene.CanReward());
			Xunit.Assert.False(ExtraHelper.IsAcitiOpening(99));
		}

		[Fact]
		public void AnExchangeNeedsEveryCostMet()
		{
			Session.MainCity();
			PBUser user = GameManager.Instance.UserInfo;
			int roses = GameManager.Instance.ItemDictionary[123002].num;
			Xunit.Assert.True(PropConvertUIScene.PropConvertIsMeet(new List<int[]>()));
			Xunit.Assert.True(PropConvertUIScene.PropConvertIsMeet(new List<int[]> { new[] { 1, user.gold }, new[] { 6, user.food }, new[] { 123002, roses } }));
			Xunit.Assert.False(PropConvertUIScene.PropConvertIsMeet(new List<int[]> { new[] { 1, user.gold }, new[] { 2, user.diamond + 1 } }));
			Xunit.Assert.False(PropConvertUIScene.PropConvertIsMeet(new List<int[]> { new[] { 123002, roses + 1 } }));
			Xunit.Assert.False(PropConvertUIScene.PropConvertIsMeet(new List<int[]> { new[] { 999999, 1 } }));
		}
	}
}
