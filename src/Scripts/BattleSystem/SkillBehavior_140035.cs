/*
 * Runs a repeated sweep over every living opposing hero. Execute goes on only when the current
 * target's actor type is TD; it copies the caster's attack into personProp, plays the sound and
 * enters CastSkill. 0.6 s later, SkillEnvent2 places an effect on each living opponent and starts
 * a timer that calls CalculateSkillDamage at 0.8 s spacing. Each tick reads the opponent list
 * again, so heroes that die between ticks are skipped then. All ticks use the same copied attack
 * values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameData;

/// <summary>
/// 扫描战场多个目标造成4次物理伤害 #4hit
/// </summary>
public class SkillBehavior_140035 : ISkillBehavior {

    private PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    private AISystemControl actorAICtl;
    private bool IsPlayer;

    /// <summary>
    /// Attacker record built at cast time with only the Hero actor type, the caster's Attack and
    /// its debuff Attk. Damage ticks pass it instead of the live HeroInfo, so changes to the
    /// caster's stats after casting do not affect the remaining hits.
    /// </summary>
    private BattleSystemMachine.PersonProperty personProp;
    
    public SkillBehavior_140035(PBSkillProperty skillProperty,AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID + "," + IsPlayer);
        string soundName = skillProperty.SkillSound.ToString();
        // The cast goes on only against a TD-type target; a missing or non-TD target sends the
        // caster down TargetDie before any icon or sound.
        if (actorAICtl.attackTarget == null || actorAICtl.attackTarget.GetComponent<AISystemControl>().HeroInfo.AcotrType != BattleSystemMachine.ActorType.TD) {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }
        //播放技能图标
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);

        personProp = new BattleSystemMachine.PersonProperty();
        personProp.HeroProperty = new BattleSystemMachine.HeroProperty();
        personProp.AcotrType = BattleSystemMachine.ActorType.Hero;
        personProp.HeroProperty.Attack = actorAICtl.HeroInfo.HeroProperty.Attack;
        personProp.DebuffProperty = new BattleSystemMachine.BuffProperty();
        personProp.DebuffProperty.Attk = actorAICtl.HeroInfo.DebuffProperty.Attk ;
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundName);
        }
        else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundName);
        }

        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);

        LeanTween.delayedCall(0.6f, SkillEnvent2).setUseEstimatedTime(false);
    }
    void SkillEnvent2()
    {
        // If the caster died during the 0.6 s delay, no effects appear and no damage ticks are
        // scheduled.
        if (actorAICtl == null || actorAICtl.isDied) return;
        // Any UnityException thrown inside is caught and dropped; if it happens before the timer
        // is started, no damage ticks follow.
        try {

            List<AISystemControl> actorlist = null;
            // A player caster uses the enemy hero list, an enemy caster the player hero list.
            if (IsPlayer) {
                actorlist = BattleSystemControl.Instance.GetEnemyHeroList();
            }
            else {
                actorlist = BattleSystemControl.Instance.GetPlayerHeroList();
            }
            Vector3 targetPos = Vector3.zero;
            foreach (AISystemControl actor  in actorlist) {
                if (actor == null || actor.isDied) continue;
                targetPos = new Vector3(actor.cacheTransform.position.x, actor.cacheTransform.position.y, 0);
                if (GameManager.Instance != null) {
                    Transform sprite = GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actor.transform);
                    // The effect is attached to the actor's transform, then placed at the actor's
                    // cached x and y with z forced to 0.
                    sprite.position = targetPos;
                }
                else {
                    Transform sprite = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actor.transform);
                    sprite.position = targetPos;
                }
            }

            // Duration is passed to setRepeat as the repeat count, so the damage pass recurs at
            // 0.8 s spacing on scaled game time.
            LeanTween.delayedCall(0.8f, CalculateSkillDamage).setUseEstimatedTime(false).setRepeat(skillProperty.Duration);
        }
        catch (UnityException) {
        }
    }

    void CalculateSkillDamage()
    {
        // Each tick rebuilds the opposing list and damages every living member with personProp at
        // Percent; the caster's own state is not consulted.
        List<AISystemControl> actorlist = null;
        if (IsPlayer) {
            actorlist = BattleSystemControl.Instance.GetEnemyHeroList();
        }
        else {
            actorlist = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        Vector3 targetPos = Vector3.zero;
        foreach (AISystemControl actor in actorlist) {
            if (actor == null || actor.isDied) continue;
            actor.CalculateSkillDamage(personProp, skillProperty.Percent);
        }
    }
}
