/// <summary>
/// 战斗数值定义
/// </summary>
public static class BattleNumberDefine
{
    /// <summary>
    /// 兵种(兵种表 Type)：Warrior 刀盾兵,TD 投石军;这两种优先攻击箭塔
    /// </summary>
    public enum SoldierTypeName : byte
    {
        Warrior = 1,
        TD = 6
    }
}
