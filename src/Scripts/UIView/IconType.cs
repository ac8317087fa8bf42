/// <summary>
/// 驻防城池(MyCity.type 1~4)的资源类型
/// </summary>
public static class IconType
{
    /// <summary>
    /// Values are not in declaration order: silver is 1, money is 2.
    /// </summary>
    public const int ResMoneyType = 2;
    public const int ResSilverType = 1;
    public const int ResFoodType = 3;
    public const int ResWoodType = 4;
}
