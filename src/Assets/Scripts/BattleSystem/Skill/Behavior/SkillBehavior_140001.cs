/*
 * Single-target skill. Execute checks for a target, records its position, starts the caption
 * animation and the CastSkill transition, then schedules CalculateSkillDamage 0.625 seconds later.
 * The delayed step plays the sound and a 3-second effect at the recorded position. It does this
 * through GameManager when one exists, otherwise through BattleSystemControl, and then damages the
 * current target by skillProperty.Percent.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 被动 - 引燃者（火灵）
/// </summary>
public class SkillBehavior_140001 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;

    /// <summary>
    /// Captured in Execute so the delayed effect appears where the target stood at cast time, even
    /// if it has moved since.
    /// </summary>
    Vector3 targetPos = Vector3.zero;
    public SkillBehavior_140001(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID, true);

        if (actorAICtl.attackTarget == null)
        {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }
        targetPos = actorAICtl.attackTarget.position;
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.625f, new System.Action(CalculateSkillDamage)).setUseEstimatedTime(false);
    }
    void CalculateSkillDamage()
    {
        string soundEffect = skillProperty.SkillSound.ToString();
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundEffect);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3, targetPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundEffect);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3, targetPos);
        }
        // The target is read again here rather than cached, so damage goes to whoever is the
        // attack target after the delay, and is skipped if it became null.
        if (actorAICtl.attackTarget != null)
        {
            actorAICtl.attackTarget.GetComponent<AISystemControl>().CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
        }
    }

}
