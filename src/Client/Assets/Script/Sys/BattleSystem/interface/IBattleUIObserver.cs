/*
 * Callbacks for a battle UI registered with the battle model: battle over, live stats, hero and
 * luck skill changes and activation, time, actor counts, next enemy, union boss HP and team skill
 * cooldown.
 */
namespace BattleSystemMachine
{
	using GameData;
	public interface IBattleUIObserver
	{
		void UpdateBattleOverEvent();
		void UpdateBattleLiveEvent(BattleLiveProperty liveProp);
		void UpdateBattleHeroSkillEvent(PBSkillProperty skillprop);
        void UpdateBattleHeroSkillActiveEvent();
        void UpdateBattleLuckSkillEvent(PBSkillProperty skillprop);
        void UpdateBattleLuckSkillActiveEvent(bool active);
        /// <summary>
        /// Time is passed as a ready string.
        /// </summary>
        void UpdateBattleTimeEvent(string value);
        void UpdateTotalActorCount();
        void UpdateNextEnemyInfo();
        void UpdateUnionBossHPByTotalActor(float hp);
        void UpdateTeamSkillPublicCD();
	}
}
