/// <summary>
/// 掠夺战斗消息(CSRobCombat.combattype)的战斗类型
/// </summary>
public enum BattleCombatType
{
    CombatPvp = 1
}
