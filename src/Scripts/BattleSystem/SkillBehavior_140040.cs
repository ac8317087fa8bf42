/*
 * Delivers a single-target skill hit. Execute plays the icon and enters CastSkill; 0.625 s later,
 * CalculateSkillDamage plays the sound and a 1.5-second effect at the target's current position,
 * then applies damage scaled by Percent to the target's AISystemControl.
 */
using UnityEngine;
using GameData;

/// <summary>
/// 712装置的主动技能-对目标造成伤害 12
/// </summary>
public class SkillBehavior_140040 : ISkillBehavior {

    private PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    private AISystemControl actorAICtl;
    public SkillBehavior_140040(PBSkillProperty skillProperty,AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        // No target means TargetDie and no delayed hit.
        if (actorAICtl.attackTarget == null) {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }

        //播放技能图标
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);

        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.625f, CalculateSkillDamage).setUseEstimatedTime(false);
    }

    void CalculateSkillDamage()
    {
        // Target and caster are checked again after the delay. The position is read at this
        // moment, so the effect appears wherever the target has moved to.
        if (actorAICtl.attackTarget == null || actorAICtl.isDied) return;
        
        string soundName = skillProperty.SkillSound.ToString();
        
        Vector3 targetPos = Vector3.zero;
        targetPos = actorAICtl.attackTarget.position;
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundName);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1.5f, targetPos);
        }
        else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundName);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1.5f, targetPos);
        }
        // The caster's live HeroInfo is passed, so stat changes during the delay count toward this
        // hit.
        actorAICtl.attackTarget.GetComponent<AISystemControl>().CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
    }
}
