/*
 * Holds one integer siege-mode constant, compiled into callers since it is const.
 */
namespace BattleSystemMachine
{
    /// <summary>
    /// 攻城方式：ToAttack(远程)在射程内直接攻击箭塔,其余围住箭塔攻击
    /// </summary>
    public static class EngineersType
    {
        public const int ToAttack = 2;
    }
}
