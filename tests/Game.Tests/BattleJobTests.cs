using System.Text.RegularExpressions;
using UnityEngine;
using warprotocol;
using Xunit;

namespace Game.Tests
{
	// The campaign from the main city as a user plays it: the chapters' maps and their stages, a stage's card, the battle
	// through the formation (won: the win screen's stars and drops; lost: the fail screen), a sweep with its lucky pack,
	// the chapter's star boxes, a garrison, and back to the city. The world's player has passed 黃巾起義 with three stars
	// (so the bandits' chapter is open).
	public class BattleJobTests
	{
		/// <summary>
		/// The campaign's screens sit under UICopy, the stage cards and result screens under
		/// Anchor_Center. These prefixes end in "/", so a path is only ever built by appending to
		/// them.
		/// </summary>
		const string Copy = "UI Root/Camera/UICopy/";
		const string Map = Copy + "Anchor_Center/Panel_Pass/ScrollView/";
		const string Anchor = "UI Root/Camera/Anchor_Center/";
		const string City = "UI Root/Camera/MainCityManarge/";

		// The campaign's map of the conquest (the city's DominationBtn).
		static void OpenCampaign()
		{
			Session.MainCity();
			Session.Do("click " + City + "BottomGroup/FootGroup/DominationBtn");
			Session.WaitFor(Map + "OneWorld/Pass");
			Session.Do("wait 0.5");
		}

		// Back to the city by the campaign's return button, its menu closed as the other jobs find it.
		static void ReturnToCity()
		{
			Session.WaitFor(Copy + "Anchor_LeftBottom/Panel_InterfaceButton/Button_ReturnCity");
			Session.Do("click " + Copy + "Anchor_LeftBottom/Panel_InterfaceButton/Button_ReturnCity");
			Session.WaitFor(City + "TopPanel");
			Session.CloseGroups();
		}

		// The n-th stage of the conquest's map tapped (its attack button shows) and attacked: its card.
		static string AttackStage(int n)
		{
			// n counts from 1: AttackStage(1) opens 黃巾起義 and AttackStage(2) opens 討伐董卓. The icon
			// is tapped first, because the attack button sits under the stage's Buttons and is
			// clicked only after it.
			Session.Do("click " + Map + "OneWorld/Pass#" + n + "/Button_CityIcon");
			Session.Do("wait 0.5");
			Session.Do("click " + Map + "OneWorld/Pass#" + n + "/Buttons/Button_Attack");
			Session.WaitFor(Anchor + "Panel_Battle/Label_PassName");
			return Session.Do("dump " + Anchor + "Panel_Battle");
		}

		// From the card into the formation, then the battle started and fought (in game time) until the screen at the end;
		// the stage's bubble plot shown as the battle starts, if any.
		static string Fight(string end)
		{
			Session.Do("click " + Anchor + "Panel_Battle/Frame/Buttons/Button_Battle");
			Session.WaitFor("UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.Do("wait 0.5");
			Session.Do("click UI Root/TeamPanel(Clone)/FramePanel/Frame/Widget/Bottom/btnBattle");
			Session.WaitFor("UI Root/Camera/BattleUIPanel/FramePanel/Frame/SkillPanel/SkillType1/Skill3");
			// The plot is read before the loop, while the battle is starting. An empty string
			// stands for "no plot", which the second win asserts.
			string plot = Player.Program.Find(Anchor + "Panel_BubblePlot") == null ? "" : Session.Do("dump " + Anchor + "Panel_BubblePlot");
			// The game runs 160 frames at a time until the end screen is found. The bound is
			// checked before each batch, so at most 38 batches (6080 frames) run before the test
			// fails.
			for (int frames = 0; Player.Program.Find(end) == null; frames += 160)
			{
				Xunit.Assert.True(frames < 6000, "the battle did not end: " + end);
				Session.Do("frames 160");
			}
			return plot;
		}

		// The battle screen, which the battle's end hides.
		static Transform Battle()
		{
			// Transform.Find also reaches inactive children, so this reads the battle screen even
			// after the battle's end has hidden it.
			return UIRoot.list[0].transform.Find("Camera/BattleUIPanel");
		}

		const string Pack = Anchor + "Panel_GoodLuckPack/";

		// The lucky pack that a three-star time deals after the win screen: its cards turned face down (a tap), then closed.
		static void CloseLuckyPack()
		{
			// This waits for the pack's cards to be turned face down; a tap before then doesn't
			// get the close button.
			Session.Do("wait 1.6");
			Session.Do("click " + Pack + "Bg");
			Session.WaitFor(Pack + "Button_Close");
			Session.Do("click " + Pack + "Button_Close");
			Session.Do("wait 0.3");
		}

		static int Number(string dump, string name)
		{
			// Only the first "name [label "digits"]" in the dump counts. If nothing matches, the
			// group is empty and int.Parse throws.
			return int.Parse(Regex.Match(dump, name + " \\[label \"(\\d+)\"").Groups[1].Value);
		}

		// The bandits' chapter from the city's menu, its stage won for the first time: its cartoon, then the win screen; the
		// conquest's tab shows its three stages (the first with its three stars); the outer world's tab is closed until 虎牢關
		// is passed.
		[Fact]
		public void TheCampaignOpensByChapterFromTheCity()
		{
			Session.MainCity();
			// The menu is tapped open only when its group isn't already shown, so a menu left open
			// by an earlier test stays open.
			if (Player.Program.Find(City + "BottomGroup/MenuBtnGroup") == null) Session.Do("click " + City + "BottomGroup/MenuBtn");
			Session.Do("wait 0.5");
			Session.Do("click " + City + "BottomGroup/MenuBtnGroup/SanguoBtn");
			Session.WaitFor(Map + "Cateran/Pass");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("Label_Name [label \"山賊寨\"]", Session.Do("dump " + Map + "Cateran"));
			Xunit.Assert.Contains("WarpathCateran [sprite 200231]", Session.Do("dump " + Copy + "Anchor_Top/Panel_Section"));
			Session.Do("click " + Map + "Cateran/Pass/Button_CityIcon");
			Session.WaitFor(Anchor + "Panel_Battle/Label_PassName");
			// The first win of this stage ends on its cartoon, which comes before the win screen,
			// so the loop waits for the cartoon's text instead.
			Fight(Anchor + "Panel_BattleCartoon/Frame/Texture/Label_Content");
			Xunit.Assert.Contains("Label_Content [label \"山賊寨已破，百姓拍手稱快。\"]", Session.Do("dump " + Anchor + "Panel_BattleCartoon"));
			Session.Do("wait 0.7");
			Session.Do("click " + Anchor + "Panel_BattleCartoon/Bg_Btn_Close");
			Session.WaitFor(Anchor + "Panel_Win/Buttons/Button_Return");
			Session.Do("wait 3.7"); // the win screen's buttons take taps once its stars and rewards have shown
			Session.Do("click " + Anchor + "Panel_Win/Buttons/Button_Return");
			Session.WaitFor(Map + "Cateran/Pass");

			Session.Do("click " + Copy + "Anchor_Top/Panel_Section/Button_OneWorld");
			Session.Do("wait 0.5");
			string stages = Session.Do("dump " + Map + "OneWorld");
			// Switching to the conquest's tab takes the bandits' chapter off the map.
			Xunit.Assert.Null(Player.Program.Find(Map + "Cateran/Pass"));
			// [^P]* keeps Star3 inside 黃巾起義's own node: the match fails if any "P", as in the next
			// Pass, comes between the name and the stars.
			Xunit.Assert.Matches("Label_Name \\[label \"黃巾起義\"\\][^P]*Star3", stages);
			Xunit.Assert.Contains("Label_Name [label \"虎牢關\"]", stages);

			Session.Do("click " + Copy + "Anchor_Top/Panel_Section/Button_WorldOuterFairyland");
			Session.WaitFor(Anchor + "Panel_QuickPrompt");
			Session.Do("wait 0.3");
			Xunit.Assert.Contains("通關虎牢關才能開啟此副本", Session.Do("dump " + Anchor + "Panel_QuickPrompt"));
			ReturnToCity();
		}

		// 黃巾起義's card, its battle won with the lord's four skills, its bubble plot shown as it starts: the win screen's
		// stars, drops and exp; back on the map the stage's food is paid. Won again, the plot is not shown again.
		[Fact]
		public void AStageIsWonAndPaysItsDrops()
		{
			OpenCampaign();
			// The food is read before the attack; the card says 6, and the return to the map must
			// show exactly food - 6.
			int food = Number(Session.Do("dump " + Anchor + "Panel_WealthInfo/Food"), "Label_Value");
			string card = AttackStage(1);
			Xunit.Assert.Contains("Label_BelongTo [label \"黃巾軍\"]", card);
			Xunit.Assert.Contains("Label_FoodUse [label \"6\"]", card);
			Xunit.Assert.Contains("Label_Time [label \"每4小時\"]", card);
			Xunit.Assert.Matches("Grid_Reward\\s+Sprite_RewardIcon \\[sprite 121001\\]\\s+Sprite_RewardIcon \\[sprite 125001\\]", card);
			UnityEngine.PlayerPrefs.SetString(GameManager.Instance.UserInfo.uid + "1", "0,0"); // its plot not seen yet, as the first login leaves it

			Xunit.Assert.Contains("Label_Content [label \"衝啊！\"]", Fight(Anchor + "Panel_Win/Grid_Prop/Sprite_PropIcon"));
			// The lord's skill is read from the battle screen after the battle, through the hidden
			// screen that Battle() still finds.
			Xunit.Assert.Equal("Skill_143004", Battle().Find("FramePanel/Frame/SkillPanel/SkillType1/Skill3/Icon").GetComponent<UISprite>().spriteName);
			// Fight stops at the first drop icon, so more frames let the stars, drops and exp fill
			// in before the dump.
			Session.Do("frames 160");
			string win = Session.Do("dump " + Anchor + "Panel_Win");
			Xunit.Assert.Contains("Sprite_Star3", win);
			Xunit.Assert.Matches("Label_Name \\[label \"精煉石\"\\]\\s+Label \\[label \"2\"\\]", win);
			Xunit.Assert.Contains("Label_Exp [label \"經驗 +50\"]", win);
			// The lucky pack comes only with some wins, so it is closed only when it shows.
			if (Player.Program.Find(Pack + "Bg") != null) CloseLuckyPack();

			Session.Do("click " + Anchor + "Panel_Win/Buttons/Button_Return");
			Session.WaitFor(Map + "OneWorld/Pass");
			Xunit.Assert.Equal(food - 6, Number(Session.Do("dump " + Anchor + "Panel_WealthInfo/Food"), "Label_Value"));

			AttackStage(1);
			// The same stage won a second time returns "" from Fight, because its plot is shown
			// only once.
			Xunit.Assert.Equal("", Fight(Anchor + "Panel_Win/Grid_Prop/Sprite_PropIcon"));
			Session.Do("frames 160");
			if (Player.Program.Find(Pack + "Bg") != null) CloseLuckyPack();
			Session.Do("click " + Anchor + "Panel_Win/Buttons/Button_Return");
			Session.WaitFor(Map + "OneWorld/Pass");
			ReturnToCity();
		}

		// 討伐董卓 (華雄 and 張角) is lost: the fail screen, and its return button goes back to the campaign.
		[Fact]
		public void ALostBattleReturnsToTheCampaign()
		{
			OpenCampaign();
			Xunit.Assert.Contains("Label_PassName [label \"討伐董卓\"]", AttackStage(2));
			Fight("UI Root/BattleFailPanel(Clone)");
			// The player's total bar sits at 0 on the battle screen that the loss leaves behind.
			Xunit.Assert.Equal(0f, Battle().Find("totalProgress/TotalPlayer").GetComponent<UISlider>().value);
			Xunit.Assert.Contains("txtHeroLV [label \"Lv25\"]", Session.Do("dump UI Root/BattleFailPanel(Clone)"));
			Session.Do("click UI Root/BattleFailPanel(Clone)/FramePanel/btnOK");
			Session.WaitFor(Map + "OneWorld/Pass");
			Session.Do("wait 0.3");
			Xunit.Assert.Null(Player.Program.Find("UI Root/BattleFailPanel(Clone)"));
			ReturnToCity();
		}

		// The conquest's star boxes: three stars open the first (the star button turns while one is ready; its rewards show
		// while it is held); opened, it pays its coins, the next needs six and the button stops.
		[Fact]
		public void TheFirstStarBoxOpensWithThreeStars()
		{
			OpenCampaign();
			// The turning sprite is present only while a star box is ready. It must be gone once
			// the only ready box is opened.
			const string ready = Copy + "Anchor_LeftBottom/Panel_InterfaceButton/Sprite_Tween";
			Xunit.Assert.NotNull(Player.Program.Find(ready));
			Session.Do("click " + Copy + "Anchor_LeftBottom/Panel_InterfaceButton/Button_StarReward");
			const string boxes = Anchor + "Panel_StarReward";
			Session.WaitFor(boxes + "/Grid_Box/Box15");
			string panel = Session.Do("dump " + boxes);
			Xunit.Assert.Contains("Label_StarSum [label \"3\"]", panel);
			Xunit.Assert.Matches("Box01\\s+Label \\[label \"3\"\\]\\s+Sprite_Box \\[sprite 2006038\\]", panel);
			Xunit.Assert.Matches("Box02\\s+Label \\[label \"6\"\\]\\s+Sprite_Box \\[sprite 2006037\\]", panel);

			// A press without a release shows the box's rewards; the click after it opens the box.
			Session.Do("press " + boxes + "/Grid_Box/Box01");
			Session.Do("wait 0.3");
			Xunit.Assert.Contains("Label [label \"銅錢 X1000\"]", Session.Do("dump " + boxes + "/Grid_Box/Box01"));
			int coins = GameManager.Instance.UserInfo.gold;
			Session.Do("click " + boxes + "/Grid_Box/Box01");
			Session.WaitFor(Anchor + "Obtain/Reward/RewardItem");
			Xunit.Assert.Contains("Label_Num [label \"1000\"]", Session.Do("dump " + Anchor + "Obtain"));
			Xunit.Assert.Matches("Box01\\s+Label \\[label \"3\"\\]\\s+Sprite_Box \\[sprite 2006039\\]", Session.Do("dump " + boxes));
			// The wealth panel's label is compared with the gold field read before the opening, so
			// both the field and the label must have taken the 1000.
			Xunit.Assert.Equal(coins + 1000, Number(Session.Do("dump " + Anchor + "Panel_WealthInfo/Gold"), "Label_Value"));
			Session.Do("click " + Anchor + "Obtain/Btn_Close");
			Session.Do("click " + boxes + "/Button_Close");
			Session.Do("wait 0.3");
			Xunit.Assert.Null(Player.Program.Find(ready));
			ReturnToCity();
		}

		// A three-star stage swept from its card: the win screen without a battle, then the lucky pack's five prizes; the
		// first card turned is free and pays its prize (the world deals the second prize, 1000 coins).
		[Fact]
		public void ASweptStageDealsTheLuckyPack()
		{
			OpenCampaign();
			AttackStage(1);
			int coins = GameManager.Instance.UserInfo.gold;
			Session.Do("click " + Anchor + "Panel_Battle/Button_Explore");
			// A sweep goes straight to the win screen and the pack; the fifth card's presence
			// marks the whole pack as dealt.
			Session.WaitFor(Pack + "Grid/Playing5");
			Xunit.Assert.Contains("Sprite_Star3", Session.Do("dump " + Anchor + "Panel_Win"));
			Xunit.Assert.Matches("Playing1\\s+Button_Playing[^\\n]*\\s+Sprite_PropIcon \\[sprite 200102\\]\\s+Label_Name \\[label \"鑽石\"\\]",
				Session.Do("dump " + Pack + "Grid"));
			Session.Do("wait 1.6");
			Session.Do("click " + Pack + "Bg");
			Session.WaitFor(Pack + "Button_Close");
			Xunit.Assert.Contains("Label_free", Session.Do("dump " + Pack + "Grid/Playing3"));
			Session.Do("click " + Pack + "Grid/Playing3/Button_Playing");
			Session.Do("wait 1");
			Xunit.Assert.Matches("Label_Name \\[label \"銅錢\"\\]\\s+Label \\[label \"1000\"\\]", Session.Do("dump " + Pack + "Grid/Playing3"));
			Xunit.Assert.Contains("Label [label \"10\"]", Session.Do("dump " + Pack + "Grid/Playing4"));
			Session.Do("click " + Pack + "Button_Close");
			Session.Do("wait 0.3");
			Session.Do("click " + Anchor + "Panel_Win/Buttons/Button_Return");
			Session.WaitFor(Map + "OneWorld/Pass");
			// The coins are compared with the value read before the sweep: only the free card's
			// 1000 may have been paid.
			Xunit.Assert.Equal(coins + 1000, GameManager.Instance.UserInfo.gold);
			Session.Do("click " + Anchor + "Panel_Battle/Button_Close");
			Session.Do("wait 0.3");
			Xunit.Assert.Null(Player.Program.Find(Anchor + "Panel_Battle"));
			ReturnToCity();
		}

		// A passed stage garrisoned by a hero out of the formation (趙雲): the stage shows his head and its four hours'
		// countdown, the garrisons' list holds it; given up there (and confirmed), the list is empty and the stage free.
		[Fact]
		public void AStageIsGarrisonedAndGivenUp()
		{
			OpenCampaign();
			// The first stage's own object, from the map's table of stages, is tapped directly
			// instead of being found by path.
			GameObject stage = PassUIScene.dicPass[1].gameObject;
			UICamera.Click(stage.transform.Find("Button_CityIcon").gameObject);
			Session.Do("wait 0.5");
			UICamera.Click(stage.transform.Find("Buttons/Button_Defend").gameObject);
			const string defense = Anchor + "Panel_Defense/";
			Session.WaitFor(defense + "Sprite_201013/ScrollView_General/Grid_General/Button_General(Clone)");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("Label_Name [label \"[9EEB5DFF]趙雲\"]", Session.Do("dump " + defense + "Sprite_201013/ScrollView_General"));
			// The paths end in "/", so trimming it gives the panel's own node for the dump.
			Xunit.Assert.Contains("Label_DiamondNum [label \"+20\"]", Session.Do("dump " + defense.TrimEnd('/')));
			Session.Do("click " + defense + "Sprite_201013/ScrollView_General/Grid_General/Button_General(Clone)");
			Session.Do("click " + defense + "Buttons/Button_Comfirm");
			Session.Do("wait 1");
			Xunit.Assert.Null(Player.Program.Find(defense.TrimEnd('/')));
			// [\s\S]* spans lines, since the head icon and the countdown are in different children
			// of the stage.
			Xunit.Assert.Matches("Sprite_HeadIcon \\[sprite 110003\\][\\s\\S]*Label \\[label \"04:00:00\"\\]", Session.Do("dump " + Map + "OneWorld/Pass"));

			Session.Do("click " + Copy + "Anchor_LeftBottom/Panel_InterfaceButton/Button_DefendInfo");
			const string garrisons = Anchor + "Panel_DefenseInfo";
			Session.WaitFor(garrisons + "/ScrollView/Grid/InfoItem");
			Session.Do("wait 0.5");
			string list = Session.Do("dump " + garrisons + "/ScrollView/Grid");
			Xunit.Assert.Contains("Label_CityName [label \"黃巾起義\"]", list);
			Xunit.Assert.Contains("Label_GeneralName [label \"趙雲\"]", list);
			// The countdown may already have dropped below 04:00:00 by the time the list is read,
			// so 03 is accepted too.
			Xunit.Assert.Matches("Label_DayNum \\[label \"0[34]:\\d\\d:\\d\\d\"\\]", list);

			Session.Do("click " + garrisons + "/ScrollView/Grid/InfoItem/Button_Forgo");
			Session.WaitFor(Anchor + "RechargeBox/Button_ToRecharge");
			Xunit.Assert.Contains("主公放棄駐守城池將無法收割鑽石哦", Session.Do("dump " + Anchor + "RechargeBox"));
			Session.Do("click " + Anchor + "RechargeBox/Button_ToRecharge");
			Session.Do("wait 1");
			Xunit.Assert.Null(Player.Program.Find(garrisons + "/ScrollView/Grid/InfoItem"));
			Xunit.Assert.DoesNotContain("Sprite_HeadIcon", Session.Do("dump " + Map + "OneWorld/Pass"));
			Session.Do("click " + garrisons + "/Button_Close");
			Session.Do("wait 0.3");
			ReturnToCity();
		}

		// Which stages a battle may open (0 closed, 1 no attacks left, 2 open), and which chapters are open, from the passed
		// stages: the next stage opens with the one before it, not the one after; a level limit or used-up attacks close it.
		[Fact]
		public void StagesAndChaptersOpenByThePassedStages()
		{
			Session.MainCity();
			DataManager data = DataManager.Instanta;
			SCLogicCopyInfo first = data.listCopyInfo.Find(p => p.id == 1);
			// Stage 2 follows the passed stage 1, so it is open; stage 3 follows a stage not yet
			// passed, so it is closed.
			Xunit.Assert.Equal(2, BattleUIScene.IsCanBattle(1));
			Xunit.Assert.Equal(2, BattleUIScene.IsCanBattle(2));
			Xunit.Assert.Equal(0, BattleUIScene.IsCanBattle(3));
			// An id with no stage behind it reads as closed.
			Xunit.Assert.Equal(0, BattleUIScene.IsCanBattle(999));
			int attacks = first.attnum;
			// Once the attacks used reach the stage's daily number, the stage answers 1. The count
			// is set back afterwards, so the shared data keeps the world's value.
			first.attnum = data.AnyListCopyData.Find(p => p.id == 1).everyAttNum;
			Xunit.Assert.Equal(1, BattleUIScene.IsCanBattle(1));
			first.attnum = attacks;

			int lv = GameManager.Instance.UserInfo.lv;
			// At level 2, stage 2's level limit closes it even though stage 1 is passed; the level
			// is then put back.
			GameManager.Instance.UserInfo.lv = 2;
			Xunit.Assert.Equal(0, BattleUIScene.IsCanBattle(2));
			GameManager.Instance.UserInfo.lv = lv;

			Xunit.Assert.True(SectionUIScene.isOpenStoryCopy);
			Xunit.Assert.True(SectionUIScene.FBOpne(201));
			// 301 is the outer world's chapter, closed until 虎牢關 is passed, as the condition below
			// names.
			Xunit.Assert.False(SectionUIScene.FBOpne(301));
			Xunit.Assert.Equal("虎牢關", SectionUIScene.WorldOutOpenCondition.name);
			Xunit.Assert.False(SectionUIScene.FBOpne(999));
		}
	}
}
