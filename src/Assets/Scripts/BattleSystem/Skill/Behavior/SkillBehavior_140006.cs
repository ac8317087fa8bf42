/*
 * Area skill placed at the target. Execute checks for a target, plays the caption, the sound and a
 * 3-second effect at the target's position, switches to CastSkill, and schedules
 * CalculateSkillDamage after 1.1 seconds. The delayed step damages each living unit on the
 * opposing layer within skillProperty.Range of a point 0.3 units below the stored position.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 火王·灼热权杖
/// </summary>
public class SkillBehavior_140006 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    bool IsPlayer;
    /// <summary>
    /// Set in Execute and reused after the delay, so the effect and the damage share the cast-time
    /// location.
    /// </summary>
    Vector3 targetPos = Vector3.zero;

    public SkillBehavior_140006(PBSkillProperty skillProperty, AISystemControl actorAICtl)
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
        targetPos = actorAICtl.attackTarget.position;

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
        LeanTween.delayedCall(1.1f, new System.Action(CalculateSkillDamage)).setUseEstimatedTime(false);
    }
    void CalculateSkillDamage()
    {
        // Damage is dropped if the caster no longer has a target, though the area itself uses the
        // stored position rather than the current target.
        if (actorAICtl.attackTarget == null)
        {
            return;
        }
        // Example: a stored position of (4, 2, 1) becomes (4, 1.7, 0) as the sphere centre.
        Vector3 skillTargetPos = new Vector3(targetPos.x, targetPos.y - 0.3f, 0);
        // Player casters damage the Enemy layer; all others damage the Player layer.
        string tagName = IsPlayer ? "Enemy" : "Player";
        Collider[] colliders = Physics.OverlapSphere(skillTargetPos, skillProperty.Range);
        foreach (var item in colliders)
        {
            if (item.gameObject.layer == LayerMask.NameToLayer(tagName))
            {
                AISystemControl aiCtl = item.gameObject.GetComponent<AISystemControl>();
                // Dead units in range are skipped.
                if (aiCtl.isDied)
                    continue;
                aiCtl.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
            }
        }
    }
}
