/*
 * Casts a sonic field around the current target. Execute plays the icon and a 2.5-second effect
 * 0.3 units below the target, then enters CastSkill. 0.5 s later, CalculateSkillDamage damages
 * every living actor on the opposing layer within Range of that stored point, using the caster's
 * live HeroInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameData;

/// <summary>
/// 波动音阵 232
/// </summary>
public class SkillBehavior_140045 : ISkillBehavior {

    private PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    private AISystemControl actorAICtl;
    /// <summary>
    /// Filled in Execute with the Hero actor type, the caster's Attack and its debuff Attk, copied
    /// at cast time.
    /// </summary>
    private BattleSystemMachine.PersonProperty personProp;
    private bool IsPlayer;
    /// <summary>
    /// Set at cast time, so the damage sphere stays where the target stood even if it moves before
    /// the hit.
    /// </summary>
    private Vector3 targetPos = Vector3.zero;

    public SkillBehavior_140045(PBSkillProperty skillProperty,AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string soundName = skillProperty.SkillSound.ToString();
        //播放技能图标
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        personProp = new BattleSystemMachine.PersonProperty();
        personProp.HeroProperty = new BattleSystemMachine.HeroProperty();
        personProp.AcotrType = BattleSystemMachine.ActorType.Hero;
        personProp.HeroProperty.Attack = actorAICtl.HeroInfo.HeroProperty.Attack;
        personProp.DebuffProperty = new BattleSystemMachine.BuffProperty();
        personProp.DebuffProperty.Attk = actorAICtl.HeroInfo.DebuffProperty.Attk;
        // Offset 0.3 units down from the target; the two-argument constructor leaves z at 0.
        targetPos = new Vector3(actorAICtl.attackTarget.position.x, actorAICtl.attackTarget.position.y-0.3f);
        if (GameManager.Instance != null) {
             GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2.5f, targetPos);
        }
        else {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2.5f, targetPos);
        }

        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        // setUseEstimatedTime(false) keeps the 0.5 s delay tied to Time.timeScale.
        LeanTween.delayedCall(0.5f, CalculateSkillDamage).setUseEstimatedTime(false);
    }
    void SkillEnvent2()
    {
        List<AISystemControl> actorlist = BattleSystemControl.Instance.GetAllActorList(IsPlayer);
        if (actorlist == null) return;
        foreach (AISystemControl actor in actorlist) {
            if (actor == null || actor.isDied) continue;
            if (actor.HeroInfo.AcotrType == BattleSystemMachine.ActorType.TD) continue;
            actor.CalculateSkillDamage(personProp, skillProperty.Percent);
         }
    }
    void CalculateSkillDamage()
    {
        string targetLayer = IsPlayer ? "Enemy" : "Player";
        // Returns colliders of both sides, so the layer comparison below selects opponents:
        // "Enemy" for a player caster, "Player" otherwise.
        Collider[] hitArray = Physics.OverlapSphere(targetPos, skillProperty.Range);
        for (int i = 0; i < hitArray.Length; i++) {
            if (hitArray[i].gameObject.layer == LayerMask.NameToLayer(targetLayer)) {
                AISystemControl enemy = hitArray[i].gameObject.GetComponent<AISystemControl>();
                // Dead actors inside the sphere are skipped; each living one takes damage at
                // Percent, based on the caster's current HeroInfo.
                if (enemy.isDied) continue;
                enemy.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
            }
        }
    }

}
