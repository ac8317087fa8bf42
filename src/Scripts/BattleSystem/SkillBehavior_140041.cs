/*
 * Runs a healing skill that raises one randomly chosen hero on the caster's own side by a
 * percentage of that hero's max HP. Execute performs the same target check, icon, sound and
 * CastSkill transition as the sibling skills, then schedules CalculateSkillDamage 0.625 seconds
 * later. If the random pick is null or dead, the first living hero with a transform is used
 * instead; if there is none, nothing happens. The heal is passed to the hero with HPType.Add.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameData;

/// <summary>
/// 治疗
/// 随机恢复单位生命值
/// </summary>
public class SkillBehavior_140041 : ISkillBehavior {

    private PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    private AISystemControl actorAICtl;
    private bool IsPlayer;

    public SkillBehavior_140041(PBSkillProperty skillProperty,AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        // This is the cached side: a player caster heals from the player list, and an enemy caster
        // heals from the enemy list.
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.effects);
        string soundName = skillProperty.SkillSound.ToString();
        // With no target, the skill only triggers TargetDie and skips the heal entirely.
        if (actorAICtl.attackTarget == null) {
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
        // The heal is applied 0.625 s after the cast, on scaled time.
        LeanTween.delayedCall(0.625f, CalculateSkillDamage).setUseEstimatedTime(false);
    }
    void CalculateSkillDamage()
    {
        Vector3 targetPos = Vector3.zero;
        List<AISystemControl> actorlist = null;
        if (IsPlayer) {
            actorlist = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else {
            actorlist = BattleSystemControl.Instance.GetEnemyHeroList();
        }
        // The seed is reset from the current UTC time on each heal, so each pick starts from a
        // fresh seed.
        UnityEngine.Random.seed = (int)DateTime.Now.ToUniversalTime().ToBinary();
        // The integer Range excludes its maximum, so the index falls in 0 to Count - 1.
        int index = UnityEngine.Random.Range(0, actorlist.Count);
        AISystemControl actor = actorlist[index];
        if (actor == null || actor.isDied) { 
            //随机选择的角色无效,那就找一个有效的角色
            actor = actorlist.Find(a => a != null && !a.isDied && a.cacheTransform != null);
        }
        if (actor == null) return;
        float heal = 0;
        // The effect is placed at the hero's x and y with z forced to 0, and it plays for 1
        // second.
        targetPos = new Vector3(actor.cacheTransform.position.x, actor.cacheTransform.position.y, 0);
        if (GameManager.Instance != null) {
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1f, targetPos);
            // For example, a MaxHP of 2000 with a Percent of 15 gives 2000 × 15 × 0.01 = 300. With
            // a MaxHP of 1234 and a Percent of 7, the result is 86.38, which rounds to 86.
            heal = actor.HeroInfo.HeroProperty.MaxHP * skillProperty.Percent * 0.01f;
            actor.CalculateSkillDamage(Mathf.RoundToInt(heal), BattleSystemMachine.HPType.Add);
        }
        else {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1f, targetPos);
            heal = actor.HeroInfo.HeroProperty.MaxHP * skillProperty.Percent * 0.01f;
            actor.CalculateSkillDamage(Mathf.RoundToInt(heal), BattleSystemMachine.HPType.Add);
        }
    }
}
