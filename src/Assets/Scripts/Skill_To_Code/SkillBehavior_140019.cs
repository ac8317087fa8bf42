/*
 * Performs a single-target delayed hit. Execute checks for a target, starts the text animation,
 * enters CastSkill and records the target's position. After 0.5 seconds, CalculateSkillDamage
 * plays the sound and a 2-second effect at that recorded point. A further 0.3 seconds later, 0.8
 * seconds after the cast, SkillEvent applies Percent damage to whatever attackTarget holds at that
 * moment.
 */
using GameData;
using UnityEngine;
using XTool;
using BattleSystemMachine;

public class SkillBehavior_140019 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    bool IsPlayer;
    /// <summary>
    /// The target position is snapshotted in Execute, so the effect appears here even if the target
    /// moves before it plays.
    /// </summary>
    Vector3 targetPos = Vector3.zero;
    public SkillBehavior_140019(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }
    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        if (actorAICtl.attackTarget == null)
        {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
            return;
        }
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.CastSkill);
        targetPos = actorAICtl.attackTarget.position;
        LeanTween.delayedCall(0.5f, CalculateSkillDamage).setUseEstimatedTime(false);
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
        LeanTween.delayedCall(0.3f, SkillEvent).setUseEstimatedTime(false);
    }

    void SkillEvent()
    {
        // The target can change or be cleared during the 0.8-second delay, so it is read again
        // here rather than kept from Execute.
        if (actorAICtl.attackTarget != null)
        {
            actorAICtl.attackTarget.GetComponent<AISystemControl>().CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
        }
    }

}
