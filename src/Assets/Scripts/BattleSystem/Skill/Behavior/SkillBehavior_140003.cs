/*
 * Three-stage timed skill chained through LeanTween callbacks 0.3 seconds apart. Execute checks
 * for a target, plays the caption and sound, and moves the state machine to EngineSkill.
 * WaitSkillEngineEnd then switches to CastSkill, and SkillEnvent1 plays a 1-second effect just
 * below the caster itself. SkillEnvent2 applies a debuff with a follow-up effect to every living
 * hero on the opposing side, regardless of distance. The first two delayed steps stop if the
 * caster is null or dead, which also ends the chain because the next step is never scheduled.
 */
using GameData;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 火神·火焰喷射
/// </summary>
public class SkillBehavior_140003 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    bool IsPlayer;
    public SkillBehavior_140003(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }



    public void Execute()
    {

        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID, true);
        string soundEffect = skillProperty.SkillSound.ToString();

        if (actorAICtl.attackTarget == null)
        {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);

        //技能引擎
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundEffect);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundEffect);
        }
        // EngineSkill comes first; the CastSkill transition follows from WaitSkillEngineEnd 0.3
        // seconds later.
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.EngineSkill);

        LeanTween.delayedCall(0.3f, new System.Action(WaitSkillEngineEnd)).setUseEstimatedTime(false);

    }

    void WaitSkillEngineEnd()
    {
        if (actorAICtl == null || actorAICtl.isDied)
        {
            return;
        }
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.3f, new System.Action(SkillEnvent1)).setUseEstimatedTime(false);
    }
    void SkillEnvent1()
    {
        if (actorAICtl == null || actorAICtl.isDied)
        {
            return;
        }
        // The effect is placed under the caster, not the target: 0.3 units lower, with z forced to
        // 0.
        Vector3 targetPos = new Vector3(actorAICtl.cacheTransform.position.x, actorAICtl.cacheTransform.position.y - 0.3f, 0);
        if (GameManager.Instance != null)
        {
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1, targetPos);
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1, targetPos);
        }
        LeanTween.delayedCall(0.3f, new System.Action(SkillEnvent2)).setUseEstimatedTime(false);
    }
    void SkillEnvent2()
    {
        // A non-player caster debuffs the player list and a player caster debuffs the enemy list;
        // the whole list is used, with no range check.
        List<AISystemControl> list;
        //计算降防
        if (!IsPlayer)
            list = BattleSystemControl.Instance.GetPlayerHeroList();
        else
            list = BattleSystemControl.Instance.GetEnemyHeroList();

        Vector3 targetPos = Vector3.zero;
        foreach (var item in list)
        {
            // Null entries and dead heroes are skipped, so neither receives the effect or the
            // debuff.
            if (item == null || item.isDied)
            {
                continue;
            }
            targetPos = new Vector3(item.cacheTransform.position.x, item.cacheTransform.position.y - 0.3f, 0);
            if (GameManager.Instance != null)
            {
                // Effect "140038" gets the skill's Duration as its lifetime and the hero's
                // transform, then is moved 0.3 units below the hero. The returned transform is
                // handed to CalculateSkillBuff with the Debuff type.
                Transform effTr = GameManager.Instance.CacheManager.PlaySkillEffect("140038", (float)skillProperty.Duration, item.transform);
                effTr.position = targetPos;
                item.CalculateSkillBuff(effTr, skillProperty, BattleSystemMachine.BuffType.Debuff);
            }
            else
            {
                Transform effTr = BattleSystemControl.Instance.cacheManager.PlaySkillEffect("140038", (float)skillProperty.Duration, item.transform);
                effTr.position = targetPos;
                item.CalculateSkillBuff(effTr, skillProperty, BattleSystemMachine.BuffType.Debuff);
            }
        }
    }
}
