/*
 * Heals every living hero on the caster's own side by a percentage of that hero's max HP. Execute
 * plays the sound and an effect at the world origin, then schedules CalculateSkillDamage 0.3 s
 * later. That method adds HP by calling CalculateSkillDamage with HPType.Add.
 */
using System.Collections.Generic;
using UnityEngine;
using XTool;
using BattleSystemMachine;

/// <summary>
/// 治愈之光（按最大生命值百分比恢复HP）
/// </summary>
public class SkillBehavior_145002 : ISkillBehavior
{
    private GameData.PBSkillProperty skillProperty;
    private BattleSystemMachine.BattleSystemData battleSystemData;
    private bool IsPlayer;
    public SkillBehavior_145002(GameData.PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
        battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
    }
    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string SkillSound = skillProperty.SkillSound.ToString();
        float delayTime = 3;
        Vector3 effectPos = Vector3.zero;
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(SkillSound, 0);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), delayTime, effectPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(SkillSound, 0);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), delayTime, effectPos);
        }

        LeanTween.delayedCall(0.3f, CalculateSkillDamage).setUseEstimatedTime(false);
    }

    private void CalculateSkillDamage()
    {
        List<AISystemControl> TargetHeroList;
        // Unlike the damage skills, IsPlayer here selects the caster's own side: player heroes for
        // the player and enemy heroes otherwise.
        if (IsPlayer)
        {
            TargetHeroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            TargetHeroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }

        float Hpvalue = 0.0f;
        for (int i = 0, count = TargetHeroList.Count; i < count; i++)
        {
            if (TargetHeroList[i] == null || TargetHeroList[i].isDied)
            {
                continue;
            }
            if (GameManager.Instance != null)
            {
                // Example: MaxHP 2000 and Percent 15 give 2000 * 15 * 0.01 = 300 HP; RoundToInt
                // turns any fraction into the nearest whole number.
                Hpvalue = TargetHeroList[i].HeroInfo.HeroProperty.MaxHP * skillProperty.Percent * 0.01f;
                TargetHeroList[i].CalculateSkillDamage(Mathf.RoundToInt(Hpvalue), HPType.Add);
            }
            else
            {
                Hpvalue = TargetHeroList[i].HeroInfo.HeroProperty.MaxHP * skillProperty.Percent * 0.01f;
                TargetHeroList[i].CalculateSkillDamage(Mathf.RoundToInt(Hpvalue), HPType.Add);
            }
        }

    }
}
