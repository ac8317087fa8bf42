/*
 * Runs one actor's ground-strike skill. Execute either reports TargetDie to the actor's state
 * machine when there is no target, or shows the skill font, plays the effect just below the
 * target, switches the state machine to CastSkill, and schedules the hit 0.8 s later.
 * CalculateSkillDamage then damages each living opposing-layer collider owner within Range of the
 * stored point, scaled by the caster's HeroInfo and the skill Percent.
 */
using UnityEngine;
using XTool;

/// <summary>
/// 地裂斩
/// </summary>
public class SkillBehavior_144043 : ISkillBehavior
{
    private GameData.PBSkillProperty skillProperty;
    private BattleSystemMachine.BattleSystemData battleSystemData;
    private AISystemControl actorAICtl;
    private bool IsPlayer;
    /// <summary>
    /// Set in Execute and read by CalculateSkillDamage, so the hit lands where the target stood at
    /// cast time, not where it is 0.8 s later. It is held as a Vector2 and converted back with z =
    /// 0.
    /// </summary>
    private Vector2 targetPos = Vector2.zero;

    public SkillBehavior_144043(GameData.PBSkillProperty skillProperty, AISystemControl actorAICtl)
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
            // Without a target, the skill is skipped entirely and the state machine is told the
            // target died.
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }

        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        string SkillSound = skillProperty.SkillSound.ToString();
        // The point sits 0.3 units below the target; a target at (2, 1) gives (2, 0.7).
        targetPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y - 0.3f, 0);
        if (GameManager.Instance != null)
        {
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2, (Vector3)targetPos);
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2, (Vector3)targetPos);
        }

        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.8f, CalculateSkillDamage).setUseEstimatedTime(false);
    }

    private void CalculateSkillDamage()
    {
        string TargetLayerName = IsPlayer ? "Enemy" : "Player";
        Collider[] colliders = Physics.OverlapSphere(targetPos, skillProperty.Range);
        foreach (Collider collider in colliders)
        {
            if (collider.gameObject.layer == LayerMask.NameToLayer(TargetLayerName))
            {
                AISystemControl hero = collider.gameObject.GetComponent<AISystemControl>();
                if (hero.isDied)
                {
                    continue;
                }
                // Damage is derived from the caster's HeroInfo and the skill Percent rather than
                // from a flat value.
                hero.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
            }
        }
    }
}
