/*
 * Casts a single-target strike. Execute enters CastSkill and records a point 0.3 below the target,
 * then waits 0.4 s. The callback plays the sound and effect at that point and damages the caster's
 * attack target as it stands at that moment. No area search or range is used.
 */
using GameData;
using UnityEngine;
using XTool;
using BattleSystemMachine;

/// <summary>
/// 突剑四方
/// </summary>
public class SkillBehavior_140015 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    /// <summary>
    /// Used only to place the effect; the damage is not aimed by position.
    /// </summary>
    Vector3 targetPos = Vector3.zero;
    public SkillBehavior_140015(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
    }

    public void Execute()
    {
        XDebug.Log("突剑四方:" + skillProperty.ID);
        if (actorAICtl.attackTarget == null)
        {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
            return;
        }
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.CastSkill);
        // The target position is read here, but the damage is applied later.
        targetPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y - 0.3f, 0f);
        // The sound, effect and damage all wait for this 0.4 s delay.
        LeanTween.delayedCall(0.4f, CalculateSkillDamage).setUseEstimatedTime(false);
    }

    void CalculateSkillDamage()
    {
        string sound = skillProperty.SkillSound.ToString();
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(sound, 0f);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2, targetPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(sound, 0f);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2, targetPos);
        }
        // The target is read again after the delay; if it is gone, the effect still plays but no
        // damage is applied.
        if (actorAICtl.attackTarget == null)
        {
            return;
        }
        // Damage goes to whichever unit is the attackTarget now, which can differ from the one
        // whose position was stored.
        actorAICtl.attackTarget.GetComponent<AISystemControl>().CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
    }
}
