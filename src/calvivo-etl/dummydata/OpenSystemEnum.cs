/// <summary>
/// 功能解锁（PBLeadProperty.ID）
/// </summary>
public enum OpenSystemEnum
{
    /// <summary>
    /// Every value is explicit, so declaration order does not matter; 1 through 16 each appear
    /// exactly once.
    /// </summary>
    OpenHeroModel = 2,
    OpenSoldierModel = 3,
    OpenDefenseModel = 4,
    OpenBackpackModel = 1,
    OpenGoldStoreModel = 5,
    OpenPlunder = 6,
    OpenTeamCopyModel = 7,
    OpenFriend = 8,
    OpneArmy = 9,
    OpenArenaModel = 10,
    OpenWanmingtao = 12,
    OpenWorldBossModel = 13,
    OpenDayBossModel = 14,
    OpenPlayerFirst = 15,
    /// <summary>
    /// Takes 11, the gap left between OpenArenaModel and OpenWanmingtao.
    /// </summary>
    OpenTherionSkillManager = 11,
    Return = 16,
}
