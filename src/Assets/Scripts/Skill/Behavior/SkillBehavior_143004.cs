/*
 * Applies a debuff to every living opposing hero in three timed stages. Execute checks that the
 * opposing list is non-empty, plays the intro effect on the camera, and schedules CastSkill after
 * 0.8 s. CastSkill plays the sound and the main effect at a fixed world point and, if opponents
 * still exist, schedules SkillEvent1 0.5 s later. SkillEvent1 reads the opposing list again. For
 * each living hero it plays a per-hero effect lasting Duration and hands that effect's Transform
 * to CalculateSkillBuff as a Debuff. No damage is dealt directly.
 */
using System.Collections.Generic;
using UnityEngine;
using XTool;
/// <summary>
/// 诅咒
/// </summary>
public class SkillBehavior_143004 : ISkillBehavior
{
    private GameData.PBSkillProperty skillProperty;
    private BattleSystemMachine.BattleSystemData battleSystemData;
    private bool IsPlayer;
    public SkillBehavior_143004(GameData.PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
    }
    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ",Skill Lv:" + skillProperty.Lv);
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
                if (IsPlayer)
                {
                    Transform TargetTransObj = GameManager.Instance.CacheManager.PlaySkillEffect(string.Format("{0}_zt", skillProperty.effects), 3f, Camera.main.transform);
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
        // Each stage fetches the opposing list again, so a check made in an earlier stage does not
        // carry over.
        List<AISystemControl> TargetHeroList;
        if (!IsPlayer)
        {
            TargetHeroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            TargetHeroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }
        // The main effect uses a fixed world position that does not depend on where the targets
        // stand.
        Vector3 effectPos = new Vector3(1.96f, 0.72f, 0);
        string SkillSound = skillProperty.SkillSound.ToString();
        if (TargetHeroList != null && TargetHeroList.Count > 0)
        {
            if (GameManager.Instance != null)
            {
                GameManager.Instance.BattleAudioCache.PlaySoundEffect1(SkillSound, 0);
                GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3f, effectPos);
            }
            else
            {
                BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(SkillSound, 0);
                BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3f, effectPos);
            }
            // SkillEvent1 is scheduled only when opponents exist at this moment; otherwise the
            // chain ends after the main effect.
            LeanTween.delayedCall(0.5f, SkillEvent1).setUseEstimatedTime(false);
        }

    }
    private void SkillEvent1()
    {
        // Only UnityException is caught and logged; exceptions of other types are not handled
        // here.
        try
        {
            List<AISystemControl> TargetHeroList;
            if (!IsPlayer)
            {
                TargetHeroList = BattleSystemControl.Instance.GetPlayerHeroList();
            }
            else
            {
                TargetHeroList = BattleSystemControl.Instance.GetEnemyHeroList();
            }
            foreach (AISystemControl TargetHero in TargetHeroList)
            {
                if (TargetHero == null || TargetHero.isDied)
                {
                    continue;
                }
                if (GameManager.Instance != null)
                {
                    // The effect receives the hero's transform and the skill Duration. Its
                    // returned Transform goes to CalculateSkillBuff with the skill data, marked as
                    // Debuff.
                    Transform ts = GameManager.Instance.CacheManager.PlaySkillEffect("140021", skillProperty.Duration, TargetHero.transform);
                    TargetHero.CalculateSkillBuff(ts, skillProperty, BattleSystemMachine.BuffType.Debuff);
                }
                else
                {
                    Transform ts = BattleSystemControl.Instance.cacheManager.PlaySkillEffect("140021", skillProperty.Duration, TargetHero.transform);
                    TargetHero.CalculateSkillBuff(ts, skillProperty, BattleSystemMachine.BuffType.Debuff);
                }
            }
        }
        catch (UnityException ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }
}
