/// <summary>
/// 功能解锁（PBLeadProperty.ID）
/// </summary>
public enum OpenSystemEnum
{
    OpenHeroModel = 1,
    OpenSoldierModel = 2,
    OpenDefenseModel = 3,
    OpenBackpackModel = 4,
    OpenGoldStoreModel = 5,
    OpenPlunder = 6,
    OpenTeamCopyModel = 8,
    OpenFriend = 9,
    OpneArmy = 10,
    OpenArenaModel = 11,
    OpenWanmingtao = 12,
    OpenWorldBossModel = 13,
    OpenDayBossModel = 14,
    OpenPlayerFirst = 17,
    OpenTherionSkillManager = 207,
    Return = 209,
}
