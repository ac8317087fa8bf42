/// <summary>
/// 功能道具 id：兵法已学（结算兵种熟练度加成）
/// </summary>
public enum HeroOpenGiftType
{
    WarbookLearned = 120105,
}

/// <summary>
/// 兵种熟练度倍数：道具生效时加倍
/// </summary>
public enum HeroOpenGiftBounsType
{
    NormalNoEffective = 1,
    NormalBouns = 2,
}
