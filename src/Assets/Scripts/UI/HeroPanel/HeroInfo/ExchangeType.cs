/// <summary>
/// 钻石兑换类型（DiamondConvertUIScene.buyType：1 金币，6 粮食）
/// </summary>
public static class ExchangeType
{
    public const int EXCHANGE_GOLD = 1;
    public const int EXCHANGE_FOOD = 6;
}
