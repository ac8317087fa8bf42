using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The heroes (their list and a hero's info), the tavern, the formation, the law, the barracks and the deity animal,
	// as a user plays them from the main city (the world's part: stubs/GameServer/worlds/heroes.json), and the rules
	// their screens rest on.
	public class HeroesTests
	{
		const string Screens = "UI Root/Camera/Anchor_Center/";
		const string Heroes = "UI Root/Camera/HeroManager/FramePanel/";
		const string Info = "UI Root/Camera/HeroInfoManarge/FramePanel/";
		const string Tavern = Screens + "Panel_TavernUIScene/";
		const string Team = "UI Root/TeamPanel(Clone)/";
		const string Law = Screens + "Panel_Formation/";

		static string City()
		{
			return Session.MainCity() + "/";
		}

		static string Menu(string button)
		{
			string city = City();
			Session.Do("click " + city + "BottomGroup/MenuBtn");
			Session.Do("wait 0.5");
			Session.Do("click " + city + "BottomGroup/MenuBtnGroup/" + button);
			return city;
		}

		static int Number(string path)
		{
			return int.Parse(Regex.Match(Session.Do("dump " + path), "\"(\\d+)\"").Groups[1].Value);
		}

		// The hero list (the general platform) shows each hero; a hero's info shows its level, stars, title and
		// equipment, and its skills: one upgraded with the skill point that its level gives, the next refused; a hero's
		// skills past the skill table's last level count against its points too.
		[Fact]
		public void HeroListAHerosInfoAndASkillUpgraded()
		{
			string city = City();
			Session.Do("click " + city + "CenterPanel/CenterScrollView/WillPlatform");
			Session.WaitFor(Heroes + "FramePanel/Heros/Scroll View/HeroItem1/Name");
			Xunit.Assert.Contains("Levle [label \"Lv8\"]", Session.Do("dump " + Heroes + "FramePanel/Heros/Scroll View/HeroItem1"));
			Session.Do("click " + Heroes + "FramePanel/Heros/Scroll View/HeroItem1");
			Session.WaitFor(Info + "FramePanel/HeroLeftAttribute/HeroName");
			string hero = Session.Do("dump " + Info + "FramePanel/HeroLeftAttribute").Replace("\n", " ");
			Xunit.Assert.Matches("HeroName \\[label \"關羽\"\\]", hero);
			Xunit.Assert.Matches("JueWeiIcon \\[sprite juewei2\\] +Star0 +Star1 ", hero);
			Xunit.Assert.Matches("EquipBtn1 +Index \\[label \"0\"\\] +Icon \\[sprite 131001\\] +Id \\[label \"131001\"\\] +Star0 +Star1 +Star2 ", hero);
			Xunit.Assert.Matches("LevleText \\[label \"LV.8\"\\] +LvBar \\[slider 0.25\\] +value \\[label \"100/400\"\\]", hero);
			Xunit.Assert.Matches("StarLevelBar \\[slider 0.60\\] +value \\[label \"12/20\"\\]", hero);

			Session.Do("click " + Info + "FramePanel/RightTab/SkillBtn");
			const string skills = Info + "FramePanel/RightSkill/";
			Xunit.Assert.Matches("SkillName \\[label \"青龍斬\"\\] +Lv \\[label \"3\"\\] +SkillIcon \\[sprite Skill_140001\\] +CoinText \\[label \"3000\"\\]",
				Session.Do("dump " + skills + "Skills/SkillItem0").Replace("\n", " "));
			Xunit.Assert.Contains("\"1\"", Session.Do("dump " + skills + "UsableCountText"));
			Session.Do("click " + skills + "Skills/SkillItem0/UpgradeSkillBtn");
			Session.WaitFor(skills + "Skills/SkillItem0/OccupiedLevelIcon");
			Xunit.Assert.Contains("Lv [label \"4\"]", Session.Do("dump " + skills + "Skills/SkillItem0"));
			Xunit.Assert.Contains("\"0\"", Session.Do("dump " + skills + "UsableCountText"));
			Session.Do("click " + skills + "Skills/SkillItem1/UpgradeSkillBtn");
			Xunit.Assert.Contains("技能點數不夠", Session.Do("dump UI Root/Camera/ErrorPrompt(Clone)"));
			Session.Do("click UI Root/Camera/ErrorPrompt(Clone)");

			// 馬超's first two skills are past the skill table's last level: their levels still count against his points.
			Session.Do("click " + Info + "FramePanel/Top/ReturnBtn");
			Session.WaitFor(Heroes + "FramePanel/Top/ReturnBtn");
			Session.Do("click " + Heroes + "FramePanel/Heros/Scroll View/" + Item(Heroes + "FramePanel/Heros/Scroll View/", "馬超"));
			Session.WaitFor(Info + "FramePanel/HeroLeftAttribute/HeroName");
			Session.Do("click " + Info + "FramePanel/RightTab/SkillBtn");
			Xunit.Assert.Contains("\"11\"", Session.Do("dump " + skills + "UsableCountText")); // level 50's 25 less 5+4+3+2

			Session.Do("click " + Info + "FramePanel/Top/ReturnBtn");
			Session.WaitFor(Heroes + "FramePanel/Top/ReturnBtn");
			Session.Do("click " + Heroes + "FramePanel/Top/ReturnBtn");
			Session.Do("wait 0.2");
			Xunit.Assert.NotNull(Player.Program.Find(city + "TopPanel"));
		}

		// A hero levelled with the experience potion the player has (its experience from the item table), the used-up
		// potion refused; a star refused for too few souls (their sources shown); the next hero raised a star for its
		// souls and a title for its feats, and back to the previous hero.
		[Fact]
		public void AHeroLevelledWithAPotionAndTheNextRaisedAStarAndATitle()
		{
			string city = City();
			Session.Do("click " + city + "CenterPanel/CenterScrollView/WillPlatform");
			Session.WaitFor(Heroes + "FramePanel/Heros/Scroll View/HeroItem1/Name");
			Session.Do("click " + Heroes + "FramePanel/Heros/Scroll View/HeroItem1");
			const string left = Info + "FramePanel/HeroLeftAttribute/";
			Session.WaitFor(left + "HeroName");
			Session.Do("click " + left + "HeroGoUp/PlusWuJiangLevleBtn");
			const string potion = Info + "FramePanel/HeroUpgrade/Right/Medicine2/";
			Xunit.Assert.Matches("Name \\[label \"初級經驗藥\"\\] +GoodsIcon +Num \\[label \"1\"\\]", Session.Do("dump " + potion.TrimEnd('/')).Replace("\n", " "));
			Xunit.Assert.Contains("Num [label \"0\"]", Session.Do("dump " + Info + "FramePanel/HeroUpgrade/Right/Medicine0"));
			for (int use = 0; use < 2; use++)
			{
				Session.Do("click " + potion + "UseMedicineBtn");
				Session.Do("wait 1");
				Xunit.Assert.Matches("LevleText \\[label \"LV.9\"\\] +LvBar \\[slider 0.44\\] +value \\[label \"200/450\"\\]", Session.Do("dump " + left + "HeroGoUp").Replace("\n", " "));
				Xunit.Assert.Contains("Num [label \"0\"]", Session.Do("dump " + potion + "GoodsIcon"));
			}
			Session.Do("click " + Info + "FramePanel/HeroUpgrade/CloseBtn");

			Session.Do("click " + left + "HeroGoUp/ShengXingBtu");
			Xunit.Assert.Contains("將魂不足，快去收集吧", Session.Do("dump UI Root/Camera/ErrorPrompt(Clone)"));
			Session.Do("click UI Root/Camera/ErrorPrompt(Clone)");
			Xunit.Assert.Matches("CopyName \\[label \"黃巾起義\"\\](.*\n)*.*CopyName \\[label \"討伐董卓\"\\](.*\n)*.*NameText \\[label \"關羽魂魄\"\\]",
				Session.Do("dump " + Info + "FramePanel/RightSoulSource(Clone)"));

			Session.Do("click " + Info + "FramePanel/SelectRightBtn");
			string hero = Session.Do("dump " + left.TrimEnd('/')).Replace("\n", " ");
			Xunit.Assert.Contains("HeroName [label \"張飛\"]", hero);
			Xunit.Assert.Matches("StarLevelBar \\[slider 1.00\\] +value \\[label \"10/10\"\\] +NobilityLevelBar \\[slider 1.00\\] +value \\[label \"100/100\"\\]", hero);
			Session.Do("click " + left + "HeroGoUp/ShengXingBtu");
			Session.WaitFor(Info + "FramePanel/HeroStarLevel(Clone)/Name");
			Xunit.Assert.Matches("OldText \\[label \"血量 20\"\\] +NewText \\[label \"血量 40\"\\]", Session.Do("dump " + Info + "FramePanel/HeroStarLevel(Clone)").Replace("\n", " "));
			Session.Do("click " + Info + "FramePanel/HeroStarLevel(Clone)/CloseBtn");
			Session.Do("click " + left + "HeroGoUp/JingJueBtu");
			Session.WaitFor(Info + "FramePanel/HeroPeerage(Clone)/Name");
			Xunit.Assert.Contains("NewNobility [sprite juewei2]", Session.Do("dump " + Info + "FramePanel/HeroPeerage(Clone)"));
			Session.Do("click " + Info + "FramePanel/HeroPeerage(Clone)/CloseBtn");
			hero = Session.Do("dump " + left.TrimEnd('/')).Replace("\n", " ");
			Xunit.Assert.Matches("StarLevelBar \\[slider 0.00\\] +value \\[label \"0/20\"\\] +NobilityLevelBar \\[slider 0.50\\] +value \\[label \"100/200\"\\]", hero);
			Xunit.Assert.Matches("JueWeiIcon \\[sprite juewei2\\] +Star0 +Star1 +HeroName", hero);

			Session.Do("click " + Info + "FramePanel/SelectLeftBtn");
			Xunit.Assert.Matches("HeroName \\[label \"關羽\"\\]", Session.Do("dump " + left + "HeroName"));
			Xunit.Assert.Contains("LV.9", Session.Do("dump " + left + "HeroGoUp/LevleText"));
			Session.Do("click " + Info + "FramePanel/Top/ReturnBtn");
			Session.WaitFor(Heroes + "FramePanel/Top/ReturnBtn");
			Session.Do("click " + Heroes + "FramePanel/Top/ReturnBtn");
			Session.Do("wait 0.2");
			Xunit.Assert.NotNull(Player.Program.Find(city + "TopPanel"));
		}

		// The list puts the heroes in the formation first, then by title, fighting capacity and level, the heroes not
		// yet recruited after them (marked); a quality's tab shows only the heroes of that quality. A hero taken out of the
		// formation is no longer marked as in it.
		[Fact]
		public void HeroListSortsTheFormationFirstAndFiltersByQuality()
		{
			string city = City();
			Session.Do("click " + city + "CenterPanel/CenterScrollView/WillPlatform");
			Session.WaitFor(Heroes + "FramePanel/Heros/Scroll View/HeroItem3/Name");
			string all = Session.Do("dump " + Heroes + "FramePanel/Heros/Scroll View");
			string first = Session.Do("dump " + Heroes + "FramePanel/Heros/Scroll View/HeroItem1");
			Xunit.Assert.Contains("Name [label \"關羽\"]", first);
			Xunit.Assert.Contains("HeroState", first);
			Xunit.Assert.True(all.IndexOf("關羽") < all.IndexOf("張飛") && all.IndexOf("張飛") < all.IndexOf("趙雲"), all);
			Xunit.Assert.Contains("HeroItem4", all);
			Xunit.Assert.Equal(!GameManager.Instance.HeroDictionary.ContainsKey(110004), all.Contains("isHave"));

			Session.Do("click " + Heroes + "FramePanel/RightTab/OrangeGeneralBtn");
			Session.Do("wait 0.2");
			string orange = Session.Do("dump " + Heroes + "FramePanel/Heros/Scroll View");
			Xunit.Assert.Contains("關羽", orange);
			Xunit.Assert.DoesNotContain("HeroItem2", orange);
			Session.Do("click " + Heroes + "FramePanel/RightTab/VioletGeneralBtn");
			Session.Do("wait 0.2");
			string violet = Session.Do("dump " + Heroes + "FramePanel/Heros/Scroll View");
			Xunit.Assert.DoesNotContain("關羽", violet);
			Xunit.Assert.Contains("張飛", violet);
			Xunit.Assert.Contains("趙雲", violet);
			Xunit.Assert.Contains("TabYes", Session.Do("dump " + Heroes + "FramePanel/RightTab/VioletGeneralBtn"));

			Session.Do("click " + Heroes + "FramePanel/Top/ReturnBtn");
			Session.Do("wait 0.2");
			Xunit.Assert.NotNull(Player.Program.Find(city + "TopPanel"));

			// 張飛 taken out of the formation is no longer marked in the list, then put back.
			Formation(() => TakeOut("Slot2"));
			Session.Do("click " + City() + "CenterPanel/CenterScrollView/WillPlatform");
			Session.WaitFor(Heroes + "FramePanel/Heros/Scroll View/HeroItem3/Name");
			string left = Session.Do("dump " + Heroes + "FramePanel/Heros/Scroll View");
			Xunit.Assert.Contains("Name [label \"關羽\"]\n    HeroState", left);
			Xunit.Assert.Contains("Name [label \"張飛\"]\n    HeroIconBord", left);
			Session.Do("click " + Heroes + "FramePanel/Top/ReturnBtn");
			Session.Do("wait 0.2");
			Formation(() => Session.Do("click " + TeamList + Item(TeamList, "張飛")));
		}

		const string TeamList = Team + "FramePanel/Frame/Widget/Bottom/ScrollViewBG/Scroll View/Grid/";
		const string TeamSlots = Team + "FramePanel/Frame/HeroStorage/Grid/";

		// The hero in a formation's slot dragged out onto the list.
		static void TakeOut(string slot)
		{
			UICamera.Notify(Player.Program.Find(TeamSlots + slot), "OnDrag", Vector2.one);
			UICamera.Notify(Player.Program.Find(Team + "FramePanel/Frame/Widget/Bottom/ScrollViewBG"), "OnDrop", null);
		}

		// The formation from the city's menu, changed and closed (sent to the server).
		static void Formation(System.Action change)
		{
			string city = Menu("EmbattleBtn");
			Session.WaitFor(Team + "AddHeroNum/txtAddHeroNum");
			Session.Do("wait 0.5");
			change();
			Session.Do("click " + Team + "FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.WaitFor(city + "TopPanel");
		}

		// The tavern (the pub) offers three heroes with their attributes and price, the one already enlisted marked, and
		// counts down to its free refresh; a hero enlisted for coins joins the player's heroes (the system's refresh that
		// follows enlists no one again); a refresh costs what it shows.
		[Fact]
		public void TavernOffersHeroesAndEnlistsOne()
		{
			string city = City();
			Session.Do("click " + city + "CenterPanel/CenterScrollView/Pub");
			Session.WaitFor(Tavern + "General1/Label_GeneralName");
			string pub = Session.Do("dump " + Tavern.TrimEnd('/'));
			Xunit.Assert.Matches("General1\n +Label_GlodNum \\[label \"2000\"\\]\n +Button_Enlist1\n.*\n +Label_Defend \\[label \"70\"\\]\n.*\n +Label_Att \\[label \"100\"\\]\n.*\n +Label_GeneralName \\[label \"黃忠\"\\]", pub);
			Xunit.Assert.Matches("General2\n(.*\n){5} +Label_YetEnlist\n +Label_GeneralName \\[label \"張飛\"\\]", pub);
			Xunit.Assert.Matches("Label_FreeRefreshTime \\[label \"0[01]:\\d\\d:\\d\\d後免費刷新\"\\]", pub);
			int coins = Number(Screens + "Panel_WealthInfo/Gold/Label_Value");

			Session.Do("click " + Tavern + "General1/Label_GlodNum/Button_Enlist1");
			Session.WaitFor(Screens + "Panel_EnlistSucceed/Label_Name");
			Xunit.Assert.Contains("黃忠", Session.Do("dump " + Screens + "Panel_EnlistSucceed/Label_Name"));
			Xunit.Assert.Equal(coins - 2000, Number(Screens + "Panel_WealthInfo/Gold/Label_Value"));
			Xunit.Assert.True(GameManager.Instance.HeroDictionary.ContainsKey(110004));
			Session.Do("click " + Screens + "Panel_EnlistSucceed/Button_Continue");
			Xunit.Assert.Contains("Label_YetEnlist", Session.Do("dump " + Tavern + "General1"));
			// The system's refresh at three o'clock, next, enlists no one again.
			DataManager.Instanta.suprHouseRefreshTime[0] = 1;
			Session.Do("wait 2");
			Xunit.Assert.Null(Player.Program.Find(Screens + "Panel_EnlistSucceed"));
			Xunit.Assert.Equal(coins - 2000, Number(Screens + "Panel_WealthInfo/Gold/Label_Value"));
			// A refresh (the common one not yet free) takes the diamonds that its button shows.
			foreach (string refresh in new[] { "Common", "Extreme" })
			{
				int diamonds = Number(Screens + "Panel_WealthInfo/Diamond/Label_Value"), price = Number(Tavern + "Sprite_" + refresh + "/Label_DiamondNum");
				Session.Do("click " + Tavern + "Button_" + refresh);
				Session.Do("wait 1");
				Xunit.Assert.Equal(diamonds - price, Number(Screens + "Panel_WealthInfo/Diamond/Label_Value"));
			}
			Xunit.Assert.Contains("趙雲", Session.Do("dump " + Tavern + "General1"));

			Session.Do("click " + Tavern + "Button_Close");
			Session.Do("wait 0.2");
			Xunit.Assert.NotNull(Player.Program.Find(city + "TopPanel"));
		}

		// The tavern's timers: the system refresh at three o'clock (the time left, and whether a refresh time lies in an
		// earlier tavern day), and the pub's red point once the free refresh is due.
		[Fact]
		public void TavernRefreshesAtThreeAndShowsItsRedPointWhenFree()
		{
			Xunit.Assert.Equal(2 * 3600 - 61, cyletor.Tool.GetSurpTime(new DateTime(2026, 1, 1, 1, 1, 1), 3));
			Xunit.Assert.Equal(23 * 3600, cyletor.Tool.GetSurpTime(new DateTime(2026, 1, 1, 4, 0, 0), 3));
			DateTime fix = new DateTime(2015, 1, 1, 3, 0, 0);
			Xunit.Assert.False(cyletor.Tool.IsCanFree(new DateTime(2026, 1, 1, 4, 0, 0), new DateTime(2026, 1, 2, 2, 59, 0), fix));
			Xunit.Assert.True(cyletor.Tool.IsCanFree(new DateTime(2026, 1, 1, 4, 0, 0), new DateTime(2026, 1, 2, 3, 0, 0), fix));

			Session.MainCity();
			DataManager data = DataManager.Instanta;
			int[] kept = (int[])data.suprHouseRefreshTime.Clone();
			data.recordTime = Time.realtimeSinceStartup;
			data.suprHouseRefreshTime[1] = 600;
			Xunit.Assert.False(TavernUIScene.ShowRed());
			data.suprHouseRefreshTime[1] = 0;
			Xunit.Assert.True(TavernUIScene.ShowRed());
			kept.CopyTo(data.suprHouseRefreshTime, 0);
		}

		// The formation from the city's menu: a hero tapped in the list joins the first free slot, heroes dragged from
		// their slots onto the list leave; the fate skill of 關羽 and 張飛 shows while both are in; closed, the
		// formation goes to the server.
		[Fact]
		public void FormationTakesAndGivesBackHeroes()
		{
			Formation(() =>
			{
				Xunit.Assert.Contains("\"2/9\"", Session.Do("dump " + Team + "AddHeroNum/txtAddHeroNum"));
				Xunit.Assert.Contains("桃園結義", Session.Do("dump " + Team + "heroLuckSkill"));
				Session.Do("click " + TeamList + Item(TeamList, "趙雲"));
				Xunit.Assert.Contains("\"3/9\"", Session.Do("dump " + Team + "AddHeroNum/txtAddHeroNum"));
				Xunit.Assert.Contains("趙雲", Session.Do("dump " + TeamSlots + "Slot3"));

				TakeOut("Slot3");
				TakeOut("Slot2");
				Xunit.Assert.Contains("\"1/9\"", Session.Do("dump " + Team + "AddHeroNum/txtAddHeroNum"));
				Xunit.Assert.DoesNotContain("桃園結義", Session.Do("dump " + Team + "heroLuckSkill"));
				Session.Do("click " + TeamList + Item(TeamList, "張飛"));
				Xunit.Assert.Contains("桃園結義", Session.Do("dump " + Team + "heroLuckSkill"));
			});
			Xunit.Assert.Null(Player.Program.Find(Team));
			Xunit.Assert.Equal(2, GameManager.Instance.HeroPos.Count);

			// A hero whose soldier type has no soldier data is not offered (a battle leaves such a hero out); the others are.
			Hero zhao = GameManager.Instance.HeroDictionary[110003];
			int soldier = zhao.soldiertypeid;
			zhao.soldiertypeid = 0;
			try
			{
				Formation(() =>
				{
					string heroes = Session.Do("dump " + TeamList.TrimEnd('/'));
					Xunit.Assert.Contains("張飛", heroes);
					Xunit.Assert.DoesNotContain("趙雲", heroes);
				});
			}
			finally
			{
				zhao.soldiertypeid = soldier;
			}
			City();
		}

		// The hero list item that shows the hero of that name (its Name among the item's own lines).
		static string Item(string list, string name)
		{
			return Regex.Match(Session.Do("dump " + list.TrimEnd('/')), "(HeroItem\\d+)\n(    .*\n)*?    Name \\[label \"" + name + "\"\\]").Groups[1].Value;
		}

		// The law (陣法) from the city's menu: its nine places with their levels, which can still be upgraded, the
		// formation's break-through waiting for all places at level 10; a place upgraded for its coins up to level 10.
		[Fact]
		public void LawShowsItsPlacesAndUpgradesOneForCoins()
		{
			string city = Menu("LawUpgradeBtn");
			Session.WaitFor(Law + "FormationPoss/Pos9/Label_Lv");
			string law = Session.Do("dump " + Law.TrimEnd('/'));
			Xunit.Assert.Matches("Pos1\n +Label_Upgrade\n +Label_Lv \\[label \"Lv 2\"\\]\n +Pos2\n +Label_Upgrade\n +Label_Lv \\[label \"Lv 1\"\\]", law);
			Xunit.Assert.Contains("Label_Des [label \"需要鋒矢陣所有陣位滿10級後才才可進行突破\"]", law);
			Xunit.Assert.DoesNotContain("Btn_Break", law);
			Xunit.Assert.Contains("Label_CurFormationName [label \"鋒矢陣\"]", law);
			int coins = Number(Screens + "Panel_WealthInfo/Gold/Label_Value");

			Session.Do("click " + Law + "FormationPoss/Pos2");
			string place = Session.Do("dump " + Law + "Upgrade");
			Xunit.Assert.Contains("Label_NameAndLv [label \"陣位2 Lv1\"]", place);
			Xunit.Assert.Contains("Label_NextNameAndLv [label \"陣位2 Lv2\"]", place);
			Xunit.Assert.Matches("Label_ConsumeGold \\[label \"500\"\\]", place);
			Session.Do("click " + Law + "Upgrade/Btn_Upgrade");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("Lv [label \"Lv 2\"]", Session.Do("dump " + Law + "FormationPoss/Pos2"));
			Xunit.Assert.Equal(coins - 500, Number(Screens + "Panel_WealthInfo/Gold/Label_Value"));
			// Up to the table's top (level 10, the break-through's), each level for its coins; there the upgrade goes.
			for (int lv = 2; lv < 10; lv++)
			{
				Session.Do("click " + Law + "Upgrade/Btn_Upgrade");
				Session.Do("wait 0.5");
			}
			place = Session.Do("dump " + Law + "Upgrade");
			Xunit.Assert.Contains("Label_NameAndLv [label \"陣位2 Lv10\"]", place);
			Xunit.Assert.DoesNotContain("Btn_Upgrade", place);
			Xunit.Assert.Contains("Lv [label \"Lv 10\"]", Session.Do("dump " + Law + "FormationPoss/Pos2"));
			Xunit.Assert.Equal(coins - 500 * 45, Number(Screens + "Panel_WealthInfo/Gold/Label_Value"));

			Session.Do("click " + Law + "Btn_Close");
			Session.Do("wait 0.2");
			Xunit.Assert.NotNull(Player.Program.Find(city + "TopPanel"));
			City();
		}

		// The barracks' soldiers: the barracks' level and how many kinds it advances at once, each kind of soldier (the
		// towers are the city defence's): those the player has (the login's) with their skill, the one not had with its
		// chips; the cost of a study. A study (free once a day) gives chips of the one not had; a chat that the server
		// pushes while the study waits goes to the chat, not to the study. First the barracks is upgraded at once for diamonds.
		[Fact]
		public void BarracksListTheKindsOfSoldiers()
		{
			string city = City();
			// The barracks (level 2) upgraded at once for diamonds.
			int gems = Number(city + "TopPanel/Gems/NumLabel");
			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks");
			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks/Handle/BarracksUpgradeBtn");
			Xunit.Assert.Contains("Lv [label \"2\"]", Session.Do("dump " + city + "BarracksUpgradeUI(Clone)"));
			int price = Number(city + "BarracksUpgradeUI(Clone)/GemUpgradeBtn/PriceText");
			Session.Do("click " + city + "BarracksUpgradeUI(Clone)/GemUpgradeBtn");
			Session.Do("click UI Root/Camera/MessageBox(Clone)/FramePanel/FramePanel1/OkBtn");
			Session.Do("wait 1");
			Xunit.Assert.Contains("Lv [label \"3\"]", Session.Do("dump " + city + "CenterPanel/CenterScrollView/Barracks"));
			Xunit.Assert.Equal(gems - price, Number(city + "TopPanel/Gems/NumLabel"));

			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks");
			Session.Do("click " + city + "CenterPanel/CenterScrollView/Barracks/Handle/BarracksViewBtn");
			Session.WaitFor(Screens + "Panel_BZList/Label_BarracksLV");
			Session.Do("wait 0.2");
			string barracks = Session.Do("dump " + Screens + "Panel_BZList");
			Xunit.Assert.Contains("Label_BarracksLV [label \"3級\"]", barracks);
			Xunit.Assert.Contains("Label_AdvanceCount [label \"3\"]", barracks);
			Xunit.Assert.Matches("Sprite_BZIcon \\[sprite 151001\\](.*\n)*.*Sprite_BZIcon \\[sprite 151011\\](.*\n)*.*Sprite_BZIcon \\[sprite 151021\\]", barracks);
			Xunit.Assert.DoesNotContain("151031", barracks);
			Xunit.Assert.Contains("Label_MultipleConsume [label \"90\"]", barracks);
			Xunit.Assert.Matches("Label_Cur \\[label \"\\d+/1000\"\\]\n        Sprite_BZIcon \\[sprite 151001\\]", barracks);
			Xunit.Assert.Contains("Label_NoObtain [label \"研究產出\"]\n          Label_MaxExp [label \"/10\"]\n          Label_CurrentExp [label \"0\"]\n        Sprite_BZIcon [sprite 151041]", barracks);

			Session.Do("click " + Screens + "Panel_BZList/Buttons_Study/Button_SingleStudy");
			Session.WaitFor(Screens + "Panel_StudyObtain/Buttons/Button_Confirm");
			Xunit.Assert.Contains("PropIcon_Chip [sprite Item_151041]\n      Label_Num [label \"3\"]\n      Label_Name [label \"藤甲兵碎片\"]", Session.Do("dump " + Screens + "Panel_StudyObtain/Props"));
			Session.Do("click " + Screens + "Panel_StudyObtain/Buttons/Button_Confirm");
			Session.Do("wait 0.2");
			Xunit.Assert.Contains("Bar_SkilledNoObtain [slider 0.30]\n      Label_NoObtain [label \"研究產出\"]\n      Label_MaxExp [label \"/10\"]\n      Label_CurrentExp [label \"3\"]", Session.Do("dump " + Screens + "Panel_BZList/Scroll View/Grid"));

			Session.Do("click " + Screens + "Panel_BZList/Btn_Close");
			Session.Do("wait 0.2");
			Xunit.Assert.Contains("Label_Context [label \"兄長研究兵法？\"]", Session.Do("dump " + Screens + "Panel_NewContent/Btn_Content"));
			Xunit.Assert.NotNull(Player.Program.Find(city + "TopPanel"));
		}

		// The deity animal that the player found (the world's player record) shows on the city; it opens with its
		// blood left, the player's attacks left and its rewards, asks the others for help and is attacked; its skills rise.
		[Fact]
		public void DeityAnimalShowsItsBloodAndAsksForHelp()
		{
			string city = City();
			Session.Do("click " + city + "HolyBeastIcon");
			Session.WaitFor(Screens + "Panel_DeityAnimal/Logic/Slider_Blood/Label_Percent");
			string beast = Session.Do("dump " + Screens + "Panel_DeityAnimal");
			Xunit.Assert.Contains("Slider_Blood [slider 0.75]\n      Label_Percent [label \"75%\"]", beast);
			Xunit.Assert.Contains("Label_SurpAttckNum [label \"3\"]", beast);
			Xunit.Assert.Contains("Sprite_Icon [sprite 125001]", beast);
			Session.Do("click " + Screens + "Panel_DeityAnimal/Btn_SeekHelp");
			Session.WaitFor(Screens + "Panel_QuickPrompt");
			Xunit.Assert.Contains("分享成功...", Session.Do("dump " + Screens + "Panel_QuickPrompt"));

			// Attacked: a battle with the deity animal (its blood left), won, drives it away.
			Session.Do("click " + Screens + "Panel_DeityAnimal/Btn_Att");
			Session.WaitFor("UI Root/Camera/BattleUIPanel/totalProgress/TotalEnemy");
			Xunit.Assert.Contains("TotalEnemy [slider 0.75]", Session.Do("dump UI Root/Camera/BattleUIPanel/totalProgress"));
			Session.WaitFor(Screens + "BattleWinPanel/btnOK", 60f);
			Session.Do("click " + Screens + "BattleWinPanel/btnOK");
			Session.WaitFor(city + "TopPanel");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("Content [label \"神獸已被擊退\"]", Session.Do("dump UI Root/Camera/MessageBox(Clone)"));
			Session.Do("click UI Root/Camera/MessageBox(Clone)/CloseBtn");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/MessageBox(Clone)"));

			// Its skills, from the menu: a star raised costs the souls (125001) that the next asks for; a skill short of
			// them leads to the team copy, which deals them, and back.
			Menu("TherionSkillBtn");
			const string skills = "UI Root/Camera/TherionSkillManager/FramePanel/";
			Session.WaitFor(skills + "TherionSkills/TherionList/TherionItme/SkillNameText");
			Xunit.Assert.Contains("SkillNameText [label \"神獸之力\"]", Session.Do("dump " + skills + "TherionSkills/TherionList/TherionItme"));
			Session.Do("click " + skills + "TherionSkills/TherionList/TherionItme/RisingStarBtn");
			Session.Do("wait 0.5");
			string raised = Session.Do("dump " + skills + "TherionSkills/TherionList");
			Xunit.Assert.Contains("value [label \"0/30\"]\n    Top\n      Stars\n        Star0\n        Star1\n", raised);
			Xunit.Assert.Contains("Name [label \"前往\"]", raised);
			Session.Do("click " + skills + "TherionSkills/TherionList/TherionItme#2/RisingStarBtn");
			Session.WaitFor("UI Root/Camera/CopyTeamManager/FramePanel/RoomUI/Top/ReturnBtn");
			Session.Do("click UI Root/Camera/CopyTeamManager/FramePanel/RoomUI/Top/ReturnBtn");
			Session.WaitFor(skills + "Top/ReturnBtn");
			Session.Do("click " + skills + "Top/ReturnBtn");
			City();
		}
	}
}
