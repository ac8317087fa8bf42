/*
 * Deals the same flat damage to every living hero on the opposing side. Execute does nothing if
 * the opposing list is null or empty; otherwise it plays an intro effect on the camera and calls
 * CastSkill after 0.8 s. CastSkill fetches the list again, so deaths during the delay are
 * respected. It computes one damage value from a side level, a constant parameter and the skill
 * level, then plays a sound and an effect at each living target and applies the damage.
 */
using System.Collections.Generic;
using UnityEngine;
using XTool;
using BattleSystemMachine;

/// <summary>
/// 对全场所有目标造成魔法伤害
/// </summary>
public class SkillBehavior_143002 : ISkillBehavior
{

    private GameData.PBSkillProperty skillProperty;
    private BattleSystemMachine.BattleSystemData battleSystemData;
    private bool IsPlayer;

    public SkillBehavior_143002(GameData.PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
    }

    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ",Skill Lv:" + skillProperty.Lv);
        string SkillSound = skillProperty.SkillSound.ToString();
        List<AISystemControl> TargetHeroList;
        if (!IsPlayer)
        {
            TargetHeroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            TargetHeroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }

        if (TargetHeroList != null && TargetHeroList.Count > 0)
        {
            if (GameManager.Instance != null)
            {
                // The camera intro plays only for the player side when a GameManager exists; the
                // fallback manager plays it for either side.
                if (IsPlayer)
                {
                    Transform enemyTransform = GameManager.Instance.CacheManager.PlaySkillEffect(string.Format("{0}_zt", skillProperty.effects), 3f, Camera.main.transform);
                }
            }
            else
            {
                BattleSystemControl.Instance.cacheManager.PlaySkillEffect(string.Format("{0}_zt", skillProperty.effects), 3f, Camera.main.transform);
            }
            LeanTween.delayedCall(0.8f, CastSkill).setUseEstimatedTime(false);

        }
    }

    private void CastSkill()
    {
        string SkillSound = skillProperty.SkillSound.ToString();
        List<AISystemControl> TargetHeroList;
        if (!IsPlayer)
        {
            TargetHeroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            TargetHeroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }
        // The sound plays once here when targets exist, and again for each living target in the
        // loop below.
        if (TargetHeroList != null && TargetHeroList.Count > 0)
        {
            if (GameManager.Instance != null)
            {
                GameManager.Instance.BattleAudioCache.PlaySoundEffect1(SkillSound, 0);
            }
            else
            {
                BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(SkillSound, 0);
            }
        }

        // Battle data is loaded at hit time, so the level reflects the state after the delay.
        BattleSystemMachine.BattleSystemData _battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
        int k = 2;
        int i = skillProperty.Lv;
        float SkillAtk = GameManager.Instance.LocalPBConstPara.ConstParaList[18].num;
        int EnemyLv = IsPlayer ? _battleSystemData.UserLV : _battleSystemData.EnemyLV;
        // Example: side level 5, constant 30 and skill level 4 give 5 * (30 + 2 * 4) = 190 damage
        // to every target.
        float cAtk = EnemyLv * (SkillAtk + k * i);

        foreach (AISystemControl TargetHero in TargetHeroList)
        {
            // Null or dead entries are skipped, so they get neither an effect nor damage.
            if (TargetHero == null || TargetHero.isDied)
            {
                continue;
            }

            if (GameManager.Instance != null)
            {
                GameManager.Instance.BattleAudioCache.PlaySoundEffect1(SkillSound, 0);
                // Each target gets its own 3-second effect placed at its current position.
                GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3f, TargetHero.cacheTransform.position);
            }
            else
            {
                BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(SkillSound, 0);
                BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3f, TargetHero.cacheTransform.position);
            }

            TargetHero.CalculateSkillDamage(Mathf.RoundToInt(cAtk), HPType.Sub);
        }
    }
}
