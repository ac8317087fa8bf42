/// <summary>
/// 组队副本敌方：每一波敌人的战车技能(BattleSystemControl.RefreshEnemyAutoSkill 换波时刷新并清空CD)
/// </summary>
public class EnemyTeamAutoSkillControl : EnemyAutoSkillControl
{
}
