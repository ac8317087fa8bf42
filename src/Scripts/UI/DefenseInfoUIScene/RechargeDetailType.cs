/// <summary>
/// 钻石兑换类型：探索次数消耗粮食（6）
/// </summary>
public enum RechargeDetailType
{
    ExplorNum = 6,
}
