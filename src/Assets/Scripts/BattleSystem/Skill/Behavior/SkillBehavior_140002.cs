/*
 * Area skill centred below the target. Execute checks for a target, starts the caption animation,
 * fixes a point 0.3 units below the target with z set to 0, and schedules WaitSkillEngineEnd after
 * 0.3 seconds. That step plays the sound and a 3-second effect at the point and switches the state
 * machine to CastSkill. It then immediately runs CalculateSkillDamage, which hits every living
 * collider on the opposing layer within skillProperty.Range of the same point.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 主动 - 烈焰路径（火灵）
/// </summary>
public class SkillBehavior_140002 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    bool IsPlayer;
    Vector3 targetSkillPos = Vector3.zero;

    public SkillBehavior_140002(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        // The caster's side is read once at construction; it decides which layer the area damage
        // hits later.
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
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
        // Example: a target at (2, 1, 5) gives the point (2, 0.7, 0).
        targetSkillPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y - 0.3f, 0);
        // Here the CastSkill transition is deferred to this callback instead of being set in
        // Execute.
        LeanTween.delayedCall(0.3f, new System.Action(WaitSkillEngineEnd)).setUseEstimatedTime(false);
    }

    void WaitSkillEngineEnd()
    {
        string soundEffect = skillProperty.SkillSound.ToString();
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundEffect);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3, targetSkillPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundEffect);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3, targetSkillPos);
        }
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        CalculateSkillDamage();
    }
    /// <summary>
    /// 计算技能效果
    /// </summary>
    void CalculateSkillDamage()
    {
        // Player casters hit the Enemy layer and all others hit the Player layer; the string is
        // compared as a layer name, not a tag.
        string tagName = IsPlayer ? "Enemy" : "Player";

        Collider[] colliders = Physics.OverlapSphere(targetSkillPos, skillProperty.Range);
        foreach (var item in colliders)
        {
            if (item.gameObject.layer == LayerMask.NameToLayer(tagName))
            {
                AISystemControl aiCtl = item.gameObject.GetComponent<AISystemControl>();
                // Dead units still inside the sphere are skipped so they take no further damage.
                if (aiCtl.isDied)
                    continue;
                aiCtl.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
            }
        }
    }
}
