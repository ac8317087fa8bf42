/// <summary>
/// 任务类型：一次性礼包（与 ACTIVITYTYPE.ONCE_BAG 一致）
/// </summary>
public static class MissionType
{
    public const int Type_OneOff_Gifts = 22;
}
