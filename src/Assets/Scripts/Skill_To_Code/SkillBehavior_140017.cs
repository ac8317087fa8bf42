/*
 * Casts a delayed effect on every hero of the caster's opposing side. Execute checks for a target,
 * plays the skill's text animation and sound, and moves the caster's state machine into CastSkill.
 * It then schedules SkillEnvent1 for 0.3 seconds later. SkillEnvent1 spawns the skill effect on
 * each living opponent and passes that effect to the opponent's CalculateSkillBuff with
 * BuffType.DontSkill. Which side counts as opposing comes from IsPlayer, which is read once in the
 * constructor.
 */
using GameData;
using System.Collections.Generic;
using UnityEngine;
using BattleSystemMachine;
using XTool;

public class SkillBehavior_140017 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    /// <summary>
    /// The caster's side, captured at construction. SkillEnvent1 uses it to choose the opposing
    /// hero list: the player list for a non-player caster, the enemy list otherwise.
    /// </summary>
    bool IsPlayer;

    public SkillBehavior_140017(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }
    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string sound = skillProperty.SkillSound.ToString();
        Vector3 targetPos = Vector3.zero;
        // Without a target the cast is abandoned through a TargetDie transition, so no animation,
        // sound or delayed event happens.
        if (actorAICtl.attackTarget == null)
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
        // With estimated time turned off, the delay runs on scaled game time, so a paused or
        // slowed game also delays the buff.
        LeanTween.delayedCall(0.3f, SkillEnvent1).setUseEstimatedTime(false);
    }

    void SkillEnvent1()
    {
        try
        {
            List<AISystemControl> listActor;
            if (IsPlayer == false)
            {
                listActor = BattleSystemControl.Instance.GetPlayerHeroList();
            }
            else
            {
                listActor = BattleSystemControl.Instance.GetEnemyHeroList();
            }

            Vector3 targetPos = Vector3.zero;
            foreach (var actor in listActor)
            {
                // Opponents that are null, have no cached transform or are already dead get no
                // effect and no buff.
                if (actor == null || actor.cacheTransform == null || actor.isDied)
                    continue;
                // The effect sits 0.3 above the hero and is flattened to z = 0, so a hero at (2,
                // 1, 5) gets the effect at (2, 1.3, 0).
                targetPos = new Vector3(actor.cacheTransform.position.x, actor.cacheTransform.position.y + 0.3f, 0f);
                if (GameManager.Instance != null)
                {
                    Transform effectTransform = GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actor.cacheTransform);
                    effectTransform.position = targetPos;
                    actor.CalculateSkillBuff(effectTransform, skillProperty, BuffType.DontSkill);
                }
                else
                {
                    Transform buffTransform = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actor.cacheTransform);
                    buffTransform.position = targetPos;
                    actor.CalculateSkillBuff(buffTransform, skillProperty, BuffType.DontSkill);
                }
            }
        }
        catch (UnityException v)
        {

        }

    }

}
