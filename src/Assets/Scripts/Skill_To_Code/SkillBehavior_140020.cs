/*
 * Performs an area attack around the current target. Execute plays the sound and a 2-second effect
 * right away at a point just below the target, then enters CastSkill. After 0.6 seconds,
 * CalculateSkillDamage damages every living opposing unit whose collider lies within Range of that
 * point. The centre is fixed at cast time, so units are judged by where they are after the delay,
 * measured against the old centre.
 */
using GameData;
using UnityEngine;
using XTool;
using BattleSystemMachine;

public class SkillBehavior_140020 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    bool IsPlayer;
    Vector3 targetPos = Vector3.zero;
    public SkillBehavior_140020(PBSkillProperty skillProperty, AISystemControl actorAICtl)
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
        string sound = skillProperty.SkillSound.ToString();
        // The centre is 0.3 below the target and flattened to z = 0, so a target at (4, 2, 7)
        // gives a centre of (4, 1.7, 0).
        targetPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y - 0.3f, 0f);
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
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.6f, CalculateSkillDamage).setUseEstimatedTime(false);
    }
    void CalculateSkillDamage()
    {
        // Opponents are picked by layer: the "Enemy" layer for a player caster and the "Player"
        // layer otherwise.
        string tagName = IsPlayer ? "Enemy" : "Player";
        Collider[] cols = Physics.OverlapSphere(targetPos, skillProperty.Range);
        foreach (Collider col in cols)
        {
            if (col.gameObject.layer == LayerMask.NameToLayer(tagName))
            {
                AISystemControl targetAIControl = col.gameObject.GetComponent<AISystemControl>();
                // A unit that dies during the 0.6-second delay is still found by the overlap but
                // gets no damage.
                if (targetAIControl.isDied)//死亡则不计算伤害
                {
                    continue;
                }
                targetAIControl.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
            }
        }
    }
}
