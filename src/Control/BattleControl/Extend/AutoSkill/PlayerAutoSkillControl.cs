/*
 * Player-side skill controller. Awake registers it as the shared instance, marks it as the player
 * side with auto-release off and a 5-second public cooldown, and then builds the battle state
 * machine. Activation and cooldown events go to UIBattleModel, with skill type 3 sent to the
 * luck-skill notice and others to the hero-skill notice. A manual press puts the skill into
 * cooldown and runs its behaviour at once.
 */
using GameData;
using BattleSystemMachine;

/// <summary>
/// 我方技能：自动释放（自动按钮开启时）与手动点击释放，技能CD通知战场界面
/// </summary>
public class PlayerAutoSkillControl : BattleAutoSkillControl
{
    void Awake()
    {
        instance = this;
        this.IsPlayer = true;
        this.IsStartAutoSkill = false;
        this.PublicCDTime = 5.0f;

        InitBattleFsmMachine();
    }

    void OnDestroy()
    {
        // Clears the shared reference only if it still points here, so a controller set up in the
        // meantime is kept.
        if (instance == this)
        {
            instance = null;
        }
    }

    public override void InitActorSkill(BattleSystemData battleData)
    {
        this.battleSystemData = battleData;
        actorSkillData = battleData.PlayerSkillData;
        // 幸运值由战场界面计时累计,与界面共用
        LuckSkillValue = battleData.LuckSkillValue;
    }

    public override void ActiveHeroSkill()
    {
        UIBattleModel.Instance.NoticeHeroSkillActiveObserver();
        // 新手指引:主角技能已激活,进入点击主角技能的步骤
        NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(15);
    }

    public override void UpdateAutoSkillEvent(bool isActive)
    {
        this.IsStartAutoSkill = isActive;
    }

    public override void ActiveSkillSelfCDTime(PBSkillProperty skillprop)
    {
        // 界面按钮开始CD,战神技扣除幸运值
        if (skillprop.Skilltype == 3)
        {
            UIBattleModel.Instance.NoticeLuckSkillObserver(skillprop);
        }
        else
        {
            UIBattleModel.Instance.NoticeHeroSkillObserver(skillprop);
        }
    }

    public override void UpdateSkillPressEvent(PBSkillProperty skillprop)
    {
        // 手动释放:进入CD,自动释放不再选中
        SetSkillWaitCd(new AutoSkillCDData() { skillProp = skillprop }, true);
        // The behaviour is built for this side with a null third argument, then run straight away
        // by ExcuterBehavior instead of waiting for the automatic cycle.
        SetItemBehavior(HeroSkillBehaviorMachine.CreateSkillBehavior(skillprop, IsPlayer, null));
        ExcuterBehavior();
    }
}
