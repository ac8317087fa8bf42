/// <summary>
/// 打开上阵界面的玩法
/// </summary>
public enum HeroPartyUIView
{
    /// <summary>
    /// Values are implicit, counting from 0 in declaration order.
    /// </summary>
    AddPartyBattle,
    AddPartyDefined,
    AddPartyPlunder,
    AddPartyPvp,
    AddMainCity,
    AddUnionBoss,
    AddLocationCity,
    AddWorldBoss
}
