/*
 * Heals every living hero on the caster's own side by a share of its maximum HP. Execute uses the
 * current target only as a gate: it plays the icon and sound and enters CastSkill. 0.625 s later,
 * CalculateSkillDamage walks the friendly list, plays a 1-second effect on each living hero and
 * adds the heal through CalculateSkillDamage with HPType.Add.
 */
using System.Collections.Generic;
using UnityEngine;
using GameData;

/// <summary>
/// 群体治疗
/// 按比例回复友方英雄生命值
/// </summary>
public class SkillBehavior_140042 : ISkillBehavior {

    private PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    private AISystemControl actorAICtl;
    /// <summary>
    /// Picks the friendly list: player heroes when true, enemy heroes when false. This is the
    /// reverse of the damaging skills.
    /// </summary>
    private bool IsPlayer;

    public SkillBehavior_140042(PBSkillProperty skillProperty,AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string soundName = skillProperty.SkillSound.ToString();
        // Although the heal targets allies, a missing attack target still cancels it through
        // TargetDie.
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
        LeanTween.delayedCall(0.625f, CalculateSkillDamage).setUseEstimatedTime(false);
    }
    /// <summary>
    /// The caster's state is not checked here, so the heal is applied after the delay whatever
    /// happened to the caster.
    /// </summary>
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
        float heal = 0;
        // The count is read once before the loop; null or dead entries are skipped.
        for (int i = 0, max = actorlist.Count; i < max; i++) {
            if (actorlist[i] == null || actorlist[i].isDied) continue;
            targetPos = new Vector3(actorlist[i].cacheTransform.position.x, actorlist[i].cacheTransform.position.y, 0);
            if (GameManager.Instance != null) {
                GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1f, targetPos);
                // Percent is a whole-number percentage. For example, MaxHP 1234 with Percent 15
                // gives 1234 × 15 × 0.01 = 185.1, which RoundToInt turns into 185 HP added.
                heal = actorlist[i].HeroInfo.HeroProperty.MaxHP * skillProperty.Percent * 0.01f;
                actorlist[i].CalculateSkillDamage(Mathf.RoundToInt(heal), BattleSystemMachine.HPType.Add);
            }
            else {
                BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1f, targetPos);
                heal = actorlist[i].HeroInfo.HeroProperty.MaxHP * skillProperty.Percent * 0.01f;
                actorlist[i].CalculateSkillDamage(Mathf.RoundToInt(heal), BattleSystemMachine.HPType.Add);
            }
        }
    }
}
