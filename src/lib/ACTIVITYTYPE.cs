/// <summary>
/// 领取任务奖励时的活动类型（MissionFlagExecu.MissionFlag，任务类型）：
/// 前八项是充值活动界面处理的任务类型
/// </summary>
public enum ACTIVITYTYPE
{
    /// <summary>
    /// Values are explicit and not in order, so reordering the members keeps their numbers;
    /// ONCE_BAG and FIRSTRECHARGE hold 22 and 23.
    /// </summary>
    SIGN = 8,
    ARENAUP = 20,
    RECRUIT = 21,
    PVPDOUBLE = 24,
    SLAVEDOUBLE = 25,
    PRAYDOUBLE = 26,
    DOUBLE_STAGE = 27,
    COPYDOUBLE = 28,
    ONCE_BAG = 22,
    FIRSTRECHARGE = 23,
}
