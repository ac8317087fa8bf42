/*
 * Single-target skill that hits repeatedly. The constructor stores the AISystemControl of the
 * current attack target. Execute checks for a target, starts the caption animation and the
 * CastSkill transition, and schedules PlaySkillEffect after 0.625 seconds. PlaySkillEffect plays
 * the sound and a 1-second effect at the target's current position. It then starts a 0.15-second
 * delayed call with setRepeat(3), each run applying CalculateSkillDamage to the stored controller.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 火王·地狱熔核
/// </summary>
public class SkillBehavior_140005 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    AISystemControl enemyCtl;

    public SkillBehavior_140005(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        // Captured once at construction, so every hit goes to this unit even if the caster's
        // attack target changes later.
        enemyCtl = actorAICtl.attackTarget.GetComponent<AISystemControl>();
    }
    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID, true);

        if (actorAICtl.attackTarget == null)
        {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);

        LeanTween.delayedCall(0.625f, new System.Action(PlaySkillEffect)).setUseEstimatedTime(false);
    }

    void PlaySkillEffect()
    {
        // If the target was cleared during the delay, no effect plays and the repeated damage
        // calls are never started.
        if (actorAICtl.attackTarget == null)
        {
            return;
        }

        string soundEffect = skillProperty.SkillSound.ToString();
        Vector3 targetPos = actorAICtl.attackTarget.position;

        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundEffect);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1, targetPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundEffect);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1, targetPos);
        }

        LeanTween.delayedCall(0.15f, new System.Action(CalculateSkillDamage))
            .setUseEstimatedTime(false)
            .setRepeat(3);

    }

    void CalculateSkillDamage()
    {
        // Checked again on each repeat, so the hits stop once the stored unit dies.
        if (enemyCtl != null && !enemyCtl.isDied)
        {
            enemyCtl.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
        }
    }
}
