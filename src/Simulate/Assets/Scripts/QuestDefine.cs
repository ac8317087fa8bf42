/// <summary>
/// 任务类型（OneQuest.type）：1-3 主线，4 日常，5-7 开服活动，30-39 狂欢，40 七日
/// </summary>
public enum QuestType
{
    CONSTRUCTION_QUEST = 1,
    GROWTH_QUEST = 3,
    DAILY_TASK = 4,
}

/// <summary>
/// 小红点判断的任务类型区间
/// </summary>
public enum OpenActivityProgress
{
    StartTask = 1,
    FirstPurchase = 5,
    ResourceDeploy = 7,
}

public enum CarnivalOpenType
{
    CYCLE = 30,
    EQUIP = 31,
    GROWTH = 32,
    SKILL_1 = 33,
    TITLE = 34,
    STAR = 35,
    HERO = 36,
    SKILL_2 = 37,
    CONVERT = 38,
    SHUXING = 39,
}

public enum SevenDayType
{
    FRESHMAN = 40,
}

/// <summary>
/// 任务奖励领取标记
/// </summary>
public enum QuestFlag
{
    noGet = 0,
}

/// <summary>
/// 任务完成标记
/// </summary>
public enum QuestFinish
{
    Accomplish = 1,
}

/// <summary>
/// 活跃度宝箱（PBActive 的前五档）
/// </summary>
public enum ActiveType
{
    FirstActive = 1,
    SecondActive,
    ThirdActive,
    FourthActive,
    FifthActive,
}

/// <summary>
/// 消耗类型（与资源 id 一致：1 金币）
/// </summary>
public enum ConsumptionType
{
    GoldType = 1,
}

/// <summary>
/// 礼包活动表类型
/// </summary>
public enum GiftActivityTypeEnum
{
    TheMonthlyActivity = 3,
}

/// <summary>
/// 活动表（PBActivityTable）id
/// </summary>
public enum FreeActivityId
{
    Physical = 1,
}
