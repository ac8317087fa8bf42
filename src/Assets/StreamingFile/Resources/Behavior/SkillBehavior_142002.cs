/*
 * Applies a timed buff to each living hero on the caster's own side. Execute plays the skill
 * effect at a fixed point and schedules SkillEnvent2 after 0.3 seconds. SkillEnvent2 walks the
 * caster's hero list and gives each living hero a "145003_02" effect lasting
 * skillProperty.Duration. It then passes that effect's Transform to CalculateSkillBuff with
 * BuffType.Buff. Unlike the damage skills, IsPlayer true selects the player list here.
 */
using UnityEngine;
using GameData;
using BattleSystemMachine;
using XTool;
using System.Collections.Generic;

public class SkillBehavior_142002 : ISkillBehavior
{
    private PBSkillProperty skillProperty;
    private BattleSystemData battleSystemData;
    private bool IsPlayer;
    Vector2 effectPos = Vector2.zero;
    public SkillBehavior_142002(PBSkillProperty skillProperty, bool isPlayer)
    {
        this.skillProperty = skillProperty;
        battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();

        IsPlayer = isPlayer;
    }

    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string SkillSound = skillProperty.SkillSound.ToString();
        
        // Fixed world point, independent of any hero's position.
        Vector3 pos = new Vector3(0.35f, 0f, 0f);

        if (GameManager.Instance)
        {
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1f, pos);
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 1f, pos);
        }
        // Runs on scaled game time. The hero list is read when the callback fires, not now.
        LeanTween.delayedCall(0.3f, SkillEnvent2).setUseEstimatedTime(false);        
    }

    void SkillEnvent2()
    {
        List<AISystemControl> heroList;
        // Same side as the caster: player casts buff player heroes, enemy casts buff enemy heroes.
        if (IsPlayer)
        {
            heroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            heroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }

        // The z value is forced to 0 below so the effect sits at the hero's x and y on the battle
        // plane.
        Vector3 effectPos = Vector3.zero;
        foreach (var hero in heroList)
        {
            if (hero == null || hero.isDied)
            {
                continue;
            }
            effectPos = new Vector3(hero.cacheTransform.position.x, hero.cacheTransform.position.y, 0.0f);
            if (GameManager.Instance)
            {
                Transform buffObj = GameManager.Instance.CacheManager.PlaySkillEffect("145003_02", skillProperty.Duration, hero.transform);
                // The position is set after the effect is created so it sits exactly on the hero.
                // The same Transform then goes to CalculateSkillBuff with the skill's data.
                buffObj.position = effectPos;
                hero.CalculateSkillBuff(buffObj, skillProperty, BuffType.Buff);
            }
            else
            {
                Transform buffObj = BattleSystemControl.Instance.cacheManager.PlaySkillEffect("145003_02", skillProperty.Duration, hero.transform);
                buffObj.position = effectPos;
                hero.CalculateSkillBuff(buffObj, skillProperty, BuffType.Buff);
            }
        }
    }
}
