namespace BattleSystemMachine
{
    /// <summary>
    /// 角色类型：Paladin 为领兵的英雄本体
    /// </summary>
    public static class HeroType
    {
        public const ActorType Paladin = ActorType.Hero;
    }
}
