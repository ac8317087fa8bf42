/*
 * Team-instance variant of the player controller that only changes public-cooldown handling:
 * UIBattleModel is notified without the skill.
 */
using GameData;
using BattleSystemMachine;

/// <summary>
/// 组队副本我方：队员的战车技能自动轮流释放,公共CD显示在战车技能按钮上
/// </summary>
public class TeamAutoSkillControl : PlayerAutoSkillControl
{
    public override void ActiveSkillPublicCDTime(PBSkillProperty skillprop)
    {
        UIBattleModel.Instance.NoticeTeamSkillPublicCD();
    }
}
