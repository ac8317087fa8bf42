/*
 * Casts a sonic area attack. Execute plays the skill icon, the sound and a 2-second effect just
 * below the current target, then moves the caster's state machine to CastSkill. 0.8 s later,
 * CalculateSkillDamage hits every living actor on the opposing layer inside a sphere of radius
 * Range around that point. The point is stored in targetPos at cast time, so the blast lands where
 * the target stood then, even if it moves during the delay.
 */
using System;
using UnityEngine;
using GameData;

/// <summary>
/// 铁头音波
/// </summary>
public class SkillBehavior_140024 : ISkillBehavior {
    private PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    private AISystemControl actorAICtl;
    /// <summary>
    /// Set once in the constructor from the caster's HeroInfo; it decides which layer counts as
    /// hostile.
    /// </summary>
    private bool IsPlayer;

    private Vector2 targetPos = Vector2.zero;

    public SkillBehavior_140024(PBSkillProperty skillProperty,AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name+":"+skillProperty.ID);
     
        // With no target, the caster takes the TargetDie transition and nothing is played or
        // scheduled.
        if (actorAICtl.attackTarget == null) {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }
        //播放技能图标
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);

        string soundName = skillProperty.SkillSound.ToString();
        targetPos = new Vector2(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y - 0.3f);

        // Audio and effect caches come from GameManager when it exists, otherwise from
        // BattleSystemControl; both branches do the same work.
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundName);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2f, (Vector3)targetPos);
        }
        else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundName);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2f, (Vector3)targetPos);
        }
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        // setUseEstimatedTime(false) keeps the delay on scaled game time, so slowing or pausing
        // time also delays the hit.
        LeanTween.delayedCall(0.8f, CalculateSkillDamage).setUseEstimatedTime(false);
    }

    void CalculateSkillDamage()
    {
        string targetLayer = IsPlayer ? "Enemy" : "Player";
        // The Vector2 centre becomes a Vector3 with z = 0. Colliders of either side may come back,
        // hence the layer test below.
        Collider[] hitArray = Physics.OverlapSphere(targetPos, skillProperty.Range);
        for (int i = 0; i < hitArray.Length; i++) {
            if (hitArray[i].gameObject.layer == LayerMask.NameToLayer(targetLayer)) {
                AISystemControl enemy = hitArray[i].gameObject.GetComponent<AISystemControl>();
                // Only the opposing layer is hit: a player caster damages the "Enemy" layer, an
                // enemy caster the "Player" layer. Dead actors in range are skipped.
                if (enemy.isDied) continue;
                enemy.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
            }
        }
    }
}
