/*
 * Implements a sweep with two outcomes, decided in Execute. If the target cached at construction
 * is alive and not of actor type TD, it takes an ordinary weapon hit right away and no delayed
 * step runs. Otherwise, after 0.625 s, CalculateSkillDamage plays the sound and an effect attached
 * to the target. It then applies a DontMove buff and skill damage at Percent, and forces the
 * target into DontMoveState unless it is already there.
 */
using System;
using UnityEngine;
using GameData;

/// <summary>
/// 横扫，对圆心周围的敌人造成物理伤害和减速
/// </summary>
public class SkillBehavior_140031 : ISkillBehavior {

    private PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    /// <summary>
    /// Controller of the attack target, read once in the constructor, so later target changes on
    /// the caster are not seen here.
    /// </summary>
    private AISystemControl enemyCtl;   
    private AISystemControl actorAICtl;
    private bool IsPlayer;

    public SkillBehavior_140031(PBSkillProperty skillProperty,AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
        enemyCtl = actorAICtl.attackTarget.GetComponent<AISystemControl>();
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);

        if (actorAICtl.attackTarget == null) {
            actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.TargetDie);
            return;
        }
        //播放技能图标
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);

        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        // Dead targets and TD-type targets skip the immediate weapon hit and fall through to the
        // delayed skill step.
        if (!enemyCtl.isDied && enemyCtl.HeroInfo.AcotrType != BattleSystemMachine.ActorType.TD) {
            enemyCtl.WeaponAttackEffect(string.Empty);
            enemyCtl.CaulateAttackDamage(actorAICtl.HeroInfo);
            return;
        }
        LeanTween.delayedCall(0.625f, CalculateSkillDamage).setUseEstimatedTime(false);
    }

    void CalculateSkillDamage()
    {
        // Both sides are checked again, because either may have died during the 0.625 s delay.
        if (actorAICtl == null || actorAICtl.isDied) return;
        if (enemyCtl == null || enemyCtl.isDied) return;
        string soundName = skillProperty.SkillSound.ToString();
        Transform sprite = null;
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundName);
            sprite = GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration,actorAICtl.attackTarget);
        }
        else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundName);
            sprite = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), skillProperty.Duration, actorAICtl.attackTarget);
        }
        // The effect transform returned by PlaySkillEffect, played for Duration, is passed with
        // the buff. The buff is applied before the damage.
        enemyCtl.CalculateSkillBuff(sprite,skillProperty, BattleSystemMachine.BuffType.DontMove);
        enemyCtl.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
        //进入控制技能状态-不能移动
        if (enemyCtl.curFsmStateID != BattleSystemMachine.FSMStateID.DontMoveState) {
            enemyCtl.parent.GetFSMMachine().SetCurrentFSMState(BattleSystemMachine.FSMStateID.AIGlobalDiscreteReadyState);
            enemyCtl.GetFSMMachine().SetCurrentFSMState(BattleSystemMachine.FSMStateID.DontMoveState);
        }
    }
}
