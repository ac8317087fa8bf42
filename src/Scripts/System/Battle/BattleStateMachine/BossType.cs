/// <summary>
/// 神兽(随机Boss)战斗消息的战斗标记：0 为开始,RANDOM_BOSS 为结束
/// </summary>
public static class BossType
{
    public const int RANDOM_BOSS = 1;
}
