/*
 * Applies a timed buff to each living hero on the caster's own side. Execute plays the skill
 * effect at a fixed point and schedules SkillEnvent2 after 0.3 seconds. SkillEnvent2 gives each
 * living hero a "145008_02" effect at its position for skillProperty.Duration. It then passes that
 * effect to CalculateSkillBuff as BuffType.Buff.
 */
using UnityEngine;
using GameData;
using BattleSystemMachine;
using XTool;
using System.Collections.Generic;

public class SkillBehavior_142016 : ISkillBehavior
{
    private PBSkillProperty skillProperty;
    private BattleSystemData battleSystemData;
    private bool IsPlayer;
    /// <summary>
    /// Only the skill data and side are stored. No battle data is read in this skill.
    /// </summary>
    public SkillBehavior_142016(PBSkillProperty skillProperty, bool isPlayer)
    {
        this.skillProperty = skillProperty;
        IsPlayer = isPlayer;
    }

    public void Execute()
    {
        Debug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string SkillSound = skillProperty.SkillSound.ToString();
        // Fixed world point for the opening effect.
        Vector3 pos = new Vector3(0.35f, 0f, 0f);

        //产生作用效果
        if (GameManager.Instance)
        {
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1f, pos);
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1f, pos);
        }

        // A 0.3-second delay on scaled game time. The hero list is read when the callback fires.
        LeanTween.delayedCall(0.3f, SkillEnvent2).setUseEstimatedTime(false);
    }

    void SkillEnvent2()
    {
        List<AISystemControl> heroList;
        // Same side as the caster: IsPlayer true buffs player heroes.
        if (IsPlayer)
        {
            heroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            heroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }

        Vector3 effectPos = Vector3.zero;
        foreach (var hero in heroList)
        {
            if (hero == null || hero.isDied)
            {
                continue;
            }
            // The hero's x and y with z set to 0.
            effectPos = new Vector3(hero.cacheTransform.position.x, hero.cacheTransform.position.y, 0.0f);
            if (GameManager.Instance)
            {
                Transform buffObj = GameManager.Instance.CacheManager.PlaySkillEffect("145008_02", skillProperty.Duration, hero.transform);
                // The position is set after creation so the effect sits on the hero. The same
                // Transform then goes to CalculateSkillBuff.
                buffObj.position = effectPos;
                hero.CalculateSkillBuff(buffObj, skillProperty, BuffType.Buff);
            }
            else
            {
                Transform buffObj = BattleSystemControl.Instance.cacheManager.PlaySkillEffect("145008_02", skillProperty.Duration, hero.transform);
                buffObj.position = effectPos;
                hero.CalculateSkillBuff(buffObj, skillProperty, BuffType.Buff);
            }
        }

    }
}
