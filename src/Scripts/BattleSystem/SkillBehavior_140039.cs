/*
 * Applies an area debuff to every living opposing hero. Execute requires a TD-type current target,
 * plays the icon and sound, and enters CastSkill. 0.3 s later, SkillEnvent2 walks the opposing
 * hero list, plays an effect on each living hero and passes that effect to CalculateSkillBuff as a
 * Debuff driven by skillProperty. No damage is dealt here; any stat change comes from the buff
 * handling on each actor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameData;

/// <summary>
/// 穹顶的庇护 降低周围英雄物防以及4秒内防御为0 C
/// </summary>
public class SkillBehavior_140039 : ISkillBehavior {
    private PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    private AISystemControl actorAICtl;
    /// <summary>
    /// Picks the opposing list: enemy heroes for a player caster, player heroes otherwise.
    /// </summary>
    private bool IsPlayer;
    public SkillBehavior_140039(PBSkillProperty skillProperty,AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        this.IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string soundName = skillProperty.SkillSound.ToString();
        // A missing target, or one whose actor type is not TD, ends the cast through TargetDie
        // before any icon or sound.
        if (actorAICtl.attackTarget == null || actorAICtl.attackTarget.GetComponent<AISystemControl>().HeroInfo.AcotrType != BattleSystemMachine.ActorType.TD) {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }
        //播放技能图标
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
     
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundName);
        }
        else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundName);
        }
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.3f, SkillEnvent2).setUseEstimatedTime(false);
    }
    void SkillEnvent2()
    {
        // Nothing happens if the caster died in the 0.3 s gap.
        if (actorAICtl == null || actorAICtl.isDied) return;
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
            // The two-argument constructor leaves z at 0, so the effect sits on the actor's x and
            // y in the z = 0 plane.
            targetPos = new Vector3(actor.cacheTransform.position.x, actor.cacheTransform.position.y);
            if (GameManager.Instance != null) {
                Transform sprite = GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actor.transform);
                sprite.position = targetPos;
                // The effect transform, played for Duration and attached to this actor, is passed
                // with the Debuff so each actor gets its own copy. The else branch differs only in
                // which cache it uses.
                actor.CalculateSkillBuff(sprite,skillProperty, BattleSystemMachine.BuffType.Debuff);
            }
            else {
                Transform sprite = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actor.transform);
                sprite.position = targetPos;
                actor.CalculateSkillBuff(sprite,skillProperty, BattleSystemMachine.BuffType.Debuff);
            }
        }
    }
}
