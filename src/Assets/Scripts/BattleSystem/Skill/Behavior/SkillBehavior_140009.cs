/*
 * Single-target skill. Execute checks for a target, plays the caption, the sound and a 1.5-second
 * effect slightly above the target, and switches to CastSkill. It then schedules
 * CalculateSkillDamage 0.6 seconds later to damage the current target by skillProperty.Percent.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 火王·业火加身
/// </summary>
public class SkillBehavior_140009 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    bool IsPlayer;

    public SkillBehavior_140009(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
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

        string soundEffect = skillProperty.SkillSound.ToString();
        Vector3 targetPos = Vector3.zero;
        // The effect sits 0.3 units above the target with z forced to 0; for example, (3, 2, 7)
        // gives (3, 2.3, 0).
        targetPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y + 0.3f, 0);

        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundEffect);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1.5f, targetPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundEffect);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1.5f, targetPos);
        }
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        // The sound and effect start before this delay, so the damage lands 0.6 seconds after the
        // visual.
        LeanTween.delayedCall(0.6f, new System.Action(CalculateSkillDamage)).setUseEstimatedTime(false);
    }
    void CalculateSkillDamage()
    {
        // No damage is dealt if the target was cleared during the delay; otherwise the unit that
        // is the target now is hit.
        if (actorAICtl.attackTarget == null)
            return;
        actorAICtl.attackTarget.GetComponent<AISystemControl>().CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
    }

}
