/*
 * Single-target skill. Execute checks for a target, starts the caption animation and the CastSkill
 * transition, stores a point 0.3 units below the target, and schedules CalculateSkillDamage after
 * 0.6 seconds. That step plays the sound and a 3-second effect at the stored point, then damages
 * the current target, if any, by skillProperty.Percent.
 */
using GameData;
using UnityEngine;
/// <summary>
/// 被动 - 灼热（火灵）
/// </summary>
public class SkillBehavior_140011 : ISkillBehavior
{

    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;

    /// <summary>
    /// Fixed at cast time so the delayed effect shows where the target stood then.
    /// </summary>
    Vector3 targetPos = Vector3.zero;
    public SkillBehavior_140011(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
    }

    public void Execute()
    {

        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID, true);

        if (actorAICtl.attackTarget==null)
        {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        targetPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y - 0.3f, 0);
        LeanTween.delayedCall(0.6f, new System.Action(CalculateSkillDamage)).setUseEstimatedTime(false);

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
        // The sound and effect play even when the target is gone; only the damage is skipped.
        if (actorAICtl.attackTarget == null)
            return;
        // Damage uses the target at this moment, not the unit whose position was stored.
        actorAICtl.attackTarget.GetComponent<AISystemControl>().CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
    }
}
