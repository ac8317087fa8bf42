/*
 * Heals the caster's own side. Execute plays the skill effect at a fixed point for 2 seconds and
 * schedules WaitAnimatinEnd after 0.5 seconds. That step adds level times LV, rounded, to each
 * living hero in the caster's hero list. It uses the same formula and the same call the damage
 * skills use, but with HPType.Add.
 */
using UnityEngine;
using GameData;
using BattleSystemMachine;
using XTool;
using System.Collections.Generic;

public class SkillBehavior_142025 : ISkillBehavior
{
    private PBSkillProperty skillProperty;
    private BattleSystemData battleSystemData;
    private bool IsPlayer;
    public SkillBehavior_142025(PBSkillProperty skillProperty, bool isPlayer)
    {
        this.skillProperty = skillProperty;
        battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();

        IsPlayer = isPlayer;
    }

    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string SkillSound = skillProperty.SkillSound.ToString();

        // Fixed world point for the effect.
        Vector3 pos = new Vector3(0.35f, 0f, 0f);

        if (GameManager.Instance)
        {
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2f, pos);
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 2f, pos);
        }
        // A half-second delay on scaled game time.
        LeanTween.delayedCall(0.5f, WaitAnimatinEnd).setUseEstimatedTime(false);

    }

    void WaitAnimatinEnd()
    {
        float LV = GameManager.Instance ? GameManager.Instance.LocalPBConstPara.ConstParaList[18].num : 15.3f;
        int Level = IsPlayer ? battleSystemData.UserLV : battleSystemData.EnemyLV;
        // Example: level 10 with the fallback 15.3 gives 153 HP restored to each hero.
        float baseDamage = Level * LV;

        List<AISystemControl> heroList;
        // Same side as the caster: a player cast heals player heroes.
        if (IsPlayer)
        {
            heroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            heroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }
        if (heroList == null)
        {
            return;
        }
        foreach (var hero in heroList)
        {
            if (hero == null || hero.isDied)
            {
                continue;
            }
            // HPType.Add applies the amount as a gain instead of a loss.
            hero.CalculateSkillDamage(Mathf.RoundToInt(baseDamage), HPType.Add);
        }
    }
}
