/// <summary>
/// 钻石兑换的资源（与资源 id 一致：1 金币，6 粮食）
/// </summary>
public enum ShoppingType
{
    Sycee = 1,
    Sitos = 6,
}
