/// <summary>
/// 英雄信息界面右侧显示的页面
/// </summary>
public enum ChooseHeroInfoPanel
{
    RightSoldierInfo,
    RightSkill,
    RightChoiceSoldier,
    SoulSource
}
