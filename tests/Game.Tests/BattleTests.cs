using System.Collections.Generic;
using BattleSystemMachine;
using GameData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BattleTests
	{
		static PBSkillProperty Skill(int id, int skilltype = 1, float alone = 1f)
		{
			// Skilltype 1 is a hero skill and 3 a luck skill, as the tests add them. Alone is the
			// cool-down in seconds, which is 1 unless given.
			return new PBSkillProperty { ID = id, Skilltype = skilltype, Alone = alone };
		}

		static PlayerAutoSkillControl PlayerSkills(BattleSystemData data)
		{
			// Each test builds its own control and destroys its object at the end, so no cool-down
			// carries over to the next test.
			PlayerAutoSkillControl ctl = new GameObject("BattleSystem").AddComponent<PlayerAutoSkillControl>();
			ctl.InitActorSkill(data);
			return ctl;
		}

		// The battle casts a skill through the behaviour named after its id, with the constructor that class has.
		[Fact]
		public void SkillBehaviourIsPickedBySkillId()
		{
			Xunit.Assert.IsType<SkillBehavior_140001>(HeroSkillBehaviorMachine.CreateSkillBehavior(Skill(140001), true, null));
			Xunit.Assert.IsType<SkillBehavior_143002>(HeroSkillBehaviorMachine.CreateSkillBehavior(Skill(143002), true, null));
			Xunit.Assert.IsType<DefaultSkillBehavior>(HeroSkillBehaviorMachine.CreateSkillBehavior(Skill(999999), true, null));
		}

		// A skill cast by hand waits its own cool-down (Alone seconds) before the auto-skill picks it again.
		[Fact]
		public void PressedSkillCoolsDownBeforeAutoSkillPicksIt()
		{
			var data = new BattleSystemData();
			data.PlayerSkillData.HeroSkillList.Add(Skill(900001));
			data.PlayerSkillData.HeroSkillList.Add(Skill(900002));
			PlayerAutoSkillControl ctl = PlayerSkills(data);

			ctl.UpdateSkillPressEvent(data.PlayerSkillData.HeroSkillList[0]);
			Xunit.Assert.Equal(900002, ctl.LoadCanUseSkill().skillProp.ID);

			// 1.2 s of frames is just past the pressed skill's 1 s cool-down; before then the
			// auto-skill passes it over for 900002.
			EngineLoop.RunFrames((int)(1.2f / EngineLoop.FrameTime));
			Xunit.Assert.Equal(900001, ctl.LoadCanUseSkill().skillProp.ID);
			Object.DestroyImmediate(ctl.gameObject);
		}

		// The player's luck skills share the luck value that the battle screen fills: picked first while it lasts.
		[Fact]
		public void AutoSkillPicksLuckSkillOnlyWithLuck()
		{
			var data = new BattleSystemData();
			data.PlayerSkillData.HeroSkillList.Add(Skill(900001));
			data.PlayerSkillData.LuckSkillList.Add(Skill(900003, 3));
			PlayerAutoSkillControl ctl = PlayerSkills(data);

			Xunit.Assert.Equal(900001, ctl.LoadCanUseSkill().skillProp.ID);
			// Any luck above 0 is enough for the luck skill to come before the hero skill.
			data.LuckSkillValue.curLuckValue = 1;
			Xunit.Assert.Equal(900003, ctl.LoadCanUseSkill().skillProp.ID);
			Object.DestroyImmediate(ctl.gameObject);
		}

		// A skill button casts its skill once, then ignores taps until its cool-down is over.
		[Fact]
		public void SkillButtonCastsAndCoolsDown()
		{
			var data = new BattleSystemData();
			PBSkillProperty skill = Skill(900001, 1, 2f);
			data.PlayerSkillData.HeroSkillList.Add(skill);
			PlayerAutoSkillControl ctl = PlayerSkills(data);

			var button = new GameObject("Skill1");
			GameObject icon = new GameObject("Icon");
			icon.transform.parent = button.transform;
			icon.AddComponent<UISprite>();
			icon.AddComponent<BoxCollider>();
			// The button's children are built by hand. Only Icon has a collider, and the clicks go
			// to Icon.
			foreach (string name in new[] { "Mask", "Effect" })
			{
				var child = new GameObject(name);
				child.transform.parent = button.transform;
				child.AddComponent<UISprite>();
			}
			HeroSkillManager manager = button.AddComponent<HeroSkillManager>();
			var cast = new List<int>();
			manager.InitUI(skill, s => cast.Add(s.ID));

			UICamera.Click(icon);
			UICamera.Click(icon);
			Xunit.Assert.Equal(new[] { 900001 }, cast);
			// A cast from the button also puts the control's only skill into cool-down, so the
			// auto-skill finds nothing to use.
			Xunit.Assert.Null(ctl.LoadCanUseSkill());

			// 2.2 s of frames passes the skill's 2 s cool-down, so the third tap casts again.
			EngineLoop.RunFrames((int)(2.2f / EngineLoop.FrameTime));
			UICamera.Click(icon);
			Xunit.Assert.Equal(new[] { 900001, 900001 }, cast);
			Object.DestroyImmediate(button);
			Object.DestroyImmediate(ctl.gameObject);
		}
	}
}
