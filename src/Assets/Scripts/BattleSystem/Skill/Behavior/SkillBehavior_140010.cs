/*
 * Area skill at the target. Execute checks for a target, starts the caption animation and the
 * CastSkill transition, stores a point 0.3 units below the target with z set to 0, and schedules
 * CalculateSkillDamage after 0.625 seconds. That step plays the sound and a 2-second effect at the
 * stored point. It then damages each living unit within skillProperty.Range, on the Enemy layer
 * for player casters or the Player layer otherwise.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 火焰轮回
/// </summary>
public class SkillBehavior_140010 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    bool IsPlayer;
    /// <summary>
    /// Written by Execute and read after the delay, so the area stays where the target was at cast
    /// time.
    /// </summary>
    Vector3 targetPos = Vector3.zero;
    public SkillBehavior_140010(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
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
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        targetPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y - 0.3f, 0);
        LeanTween.delayedCall(0.625f, new System.Action(CalculateSkillDamage)).setUseEstimatedTime(false);

    }

    void CalculateSkillDamage()
    {
        // Runs without re-checking the target, since only the stored point is used.
        string soundEffect = skillProperty.SkillSound.ToString();

        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundEffect);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2, targetPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundEffect);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2, targetPos);
        }
        // A copy of the stored point, whose z is already 0.
        Vector3 skillTargetPos = new Vector3(targetPos.x, targetPos.y, 0);

        //计算伤害
        string tagName = IsPlayer ? "Enemy" : "Player";
        Collider[] colliders = Physics.OverlapSphere(skillTargetPos, skillProperty.Range);
        foreach (Collider item in colliders)
        {
            if (item.gameObject.layer == LayerMask.NameToLayer(tagName))
            {
                AISystemControl aiCtl = item.gameObject.GetComponent<AISystemControl>();
                // Dead units inside the sphere are skipped.
                if (aiCtl.isDied)
                    continue;
                aiCtl.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
            }
        }
    }
}
