/// <summary>
/// 活动 id（玩家活动时间 activitytime 的 id）：4 狂欢
/// </summary>
public enum ActivityType
{
    /// <summary>
    /// Carnival activity; the value matches the id in the player activity-time data.
    /// </summary>
    AT_CARNIVAL = 4,
}
