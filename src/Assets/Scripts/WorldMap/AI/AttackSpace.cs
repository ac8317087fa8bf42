/// <summary>
/// 攻击距离类型(兵种表 Attacktype)：Far 为远程
/// </summary>
public static class AttackSpace
{
    public const int Far = 2;
}
