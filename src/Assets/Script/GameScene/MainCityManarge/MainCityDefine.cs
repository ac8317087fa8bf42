/// <summary>
/// 主城建筑类型（BuildingDictionary 的键）
/// </summary>
public enum BuildingTypeState
{
    /// <summary>
    /// These values are used directly as BuildingDictionary keys, so renumbering them changes which
    /// building is read.
    /// </summary>
    MainCity = 1,
    CimyDefense = 2,
    Brrak = 3,
    GoldMineFactory = 4,
    Granary = 5,
}

/// <summary>
/// 功能道具（itemfuninfo 的道具 id）
/// </summary>
public enum FunItems
{
    /// <summary>
    /// Item ids as stored in UserInfo.itemfuninfo.
    /// </summary>
    FunItem_Food = 120101,
    FunItem_Money = 120102,
    FunItem_Weapon = 120103,
    FunlItemThirdPlatformAuthentication = 120104,
}

/// <summary>
/// 新手指引步骤
/// </summary>
public enum PlayerNewerGuideEnum
{
    /// <summary>
    /// Guide step numbers as returned by GetGuideSetup.
    /// </summary>
    OpenWarOrHero = 60,
    OpenSeverRuch = 61,
}
