/// <summary>
/// 礼包活动类型（SCGiftActivityProperty.type）与活动 id
/// </summary>
public static class GiftActType
{
    /// <summary>
    /// These are const, so each value is compiled into the code that reads it; changing one needs
    /// those callers rebuilt.
    /// </summary>
    public const int NowGeneralBox = 6;
    public const int NowGeneralGift = 7;
    public const int wishingtree = 5;
}

/// <summary>
/// 酒馆抽将类型（PBPubDrawProperty.Type）
/// </summary>
public static class PubDrawActivityType
{
    public const int OneYuanGeneral = 9;
    public const int TenYuanGeneral = 10;
}
