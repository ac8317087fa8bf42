/*
 * Applies damage over time to the whole opposing side. The constructor fixes HeroList as the
 * opposing heroes. Execute casts only when there is a target and the caster's AcotrType is 0; it
 * then plays the animation and sound and enters CastSkill. After 0.5 seconds, SkillEnvent2 places
 * the effect on each living opponent and starts a one-second repeating timer that runs
 * CalculateSkillDamage a number of times set by skillProperty.Duration.
 */
using GameData;
using System.Collections.Generic;
using UnityEngine;
using BattleSystemMachine;
using XTool;

public class SkillBehavior_140023 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemData battleSystemData;
    /// <summary>
    /// Fetched once in the constructor and shared by both delayed callbacks, so the targets follow
    /// the caster's side at creation time.
    /// </summary>
    List<AISystemControl> HeroList;
    AISystemControl actorAICtl;
    bool IsPlayer;

    public SkillBehavior_140023(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
        if (IsPlayer == false)
        {
            HeroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            HeroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }
    }
    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string sound = skillProperty.SkillSound.ToString();
        // A missing target or a nonzero AcotrType both take the TargetDie path, so such casters
        // never start this skill.
        if (actorAICtl.attackTarget == null || (byte)actorAICtl.HeroInfo.AcotrType != 0)
        {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
            return;
        }
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(sound, 0f);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(sound, 0f);
        }
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.5f, SkillEnvent2).setUseEstimatedTime(false);
    }
    void SkillEnvent2()
    {
        Vector3 targetPos = Vector3.zero;
        foreach (var actor in HeroList)
        {
            if (actor == null || actor.isDied)
                continue;
            targetPos = new Vector3(actor.cacheTransform.position.x, actor.cacheTransform.position.y, 0f);
            if (GameManager.Instance != null)
            {
                Transform effectTransform = GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actor.transform);
                effectTransform.position = targetPos;
            }
            else
            {
                Transform buffTransform = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actor.transform);
                buffTransform.position = targetPos;
            }
        }
        // Ticks are 1 second apart, and the repeat count is Duration, the same value used above as
        // each effect's lifetime.
        LeanTween.delayedCall(1f, CalculateSkillDamage).setUseEstimatedTime(false).setRepeat(skillProperty.Duration);
    }
    void CalculateSkillDamage()
    {
        foreach (var actor in HeroList)
        {
            // Dead heroes are skipped on every tick, so a hero killed by an earlier tick takes no
            // further damage.
            if (actor == null || actor.isDied)
                continue;
            actor.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
        }
    }
}
