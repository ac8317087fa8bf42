/*
 * Single-target skill. Execute checks for a target, plays the caption, the sound and a 3-second
 * effect just below the target, and switches to CastSkill. It then schedules CalculateSkillDamage
 * 0.625 seconds later, which damages the caster's current target by skillProperty.Percent if one
 * still exists.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 火神·轰然爆炸
/// </summary>
public class SkillBehavior_140007 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;

    public SkillBehavior_140007(PBSkillProperty skillProperty, AISystemControl actorAICtl)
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

        string soundEffect = skillProperty.SkillSound.ToString();
        Vector3 targetPos = Vector3.zero;
        // The two-argument Vector3 constructor sets z to 0, and the point is 0.3 units below the
        // target; for example, (3, 2, 7) becomes (3, 1.7, 0).
        targetPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y - 0.3f);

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
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.625f, new System.Action(CalculateSkillDamage)).setUseEstimatedTime(false);
    }
    void CalculateSkillDamage()
    {
        if (actorAICtl.attackTarget == null)
            return;
        // The target is fetched again after the delay, so damage goes to the current attack target
        // rather than the unit the effect was shown on.
        actorAICtl.attackTarget.GetComponent<AISystemControl>().CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
    }

}
