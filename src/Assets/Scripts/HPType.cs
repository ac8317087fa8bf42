/*
 * Byte-sized enum with two values giving the direction of an HP change.
 */
namespace BattleSystemMachine
{
    /// <summary>
    /// 血量变化类型：扣血或加血（飘字颜色与正负号）
    /// </summary>
    public enum HPType : byte
    {
        Sub,
        Add
    }
}
