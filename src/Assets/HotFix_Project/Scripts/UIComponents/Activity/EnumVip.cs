/// <summary>
/// VIP 特权类型（PBVipProperty.type）
/// </summary>
public enum EnumVip
{
    Shop = 18,
}
