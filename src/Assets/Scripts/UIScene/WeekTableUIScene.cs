/// <summary>
/// 周活动表界面
/// </summary>
public class WeekTableUIScene : UIScene
{
    /// <summary>
    /// 周活动（PBZhoulihd）当前是否开放
    /// </summary>
    public static bool WeekTableOpenJudge(int id)
    {
        return MainCityManarge.WeekTableOpenJudge(id);
    }
}

/// <summary>
/// 周活动 id
/// </summary>
public enum WeekTableType
{
    RandomGift = 7,
}
