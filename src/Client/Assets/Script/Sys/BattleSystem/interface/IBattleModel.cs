/*
 * Battle model contract. UI observers register through RegisterObserver. Load methods return
 * battle data, hero and luck skill lists, the team skill, actor properties and the luck skill
 * value. Setters take a luck value and an auto-skill flag.
 */
namespace BattleSystemMachine
{
	using System.Collections.Generic;
	using GameData;

    public interface IBattleModel
	{
		void Init();
		
		void RegisterObserver(IBattleUIObserver o);
		//PVE
		BattleSystemData LoadBattleSystemData();
		List<PBSkillProperty> LoadHeroSkillList();
		List<PBSkillProperty> LoadLuckSkillList();

        PBSkillProperty LoadTeamSkill();

        List<ActorProperty> LoadPlayerActorProperty();
		LuckSkillValue LoadLuckSkillValue();

		void SetLuckValue(int value);

        void SetAutoSkillFlag(bool flag);
	}
}
