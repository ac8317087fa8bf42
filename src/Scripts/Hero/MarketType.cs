/// <summary>
/// 钻石兑换的资源(ExtraHelper.ToDiamondConvert 的类型,同 WealthType)
/// </summary>
public enum MarketType
{
    MarketFood = 6
}
