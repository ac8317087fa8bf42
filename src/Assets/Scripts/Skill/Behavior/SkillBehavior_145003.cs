/*
 * Grants a buff to every living hero on the caster's own side. Execute plays the sound and an
 * effect at the world origin and calls CalculateSkillDamage 0.3 s later. For each living ally,
 * that method plays a secondary effect, named from effects with "_02" appended and lasting
 * Duration. It moves the effect onto the hero's x and y at z = 0 and passes its Transform to
 * CalculateSkillBuff as a Buff.
 */
using System.Collections.Generic;
using UnityEngine;
using XTool;

/// <summary>
/// 战争怒吼
/// </summary>
public class SkillBehavior_145003 : ISkillBehavior
{
    private GameData.PBSkillProperty skillProperty;
    private BattleSystemMachine.BattleSystemData battleSystemData;
    private bool IsPlayer;
    public SkillBehavior_145003(GameData.PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
        this.battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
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
        // IsPlayer selects the caster's own side, because this skill buffs allies.
        if (IsPlayer)
        {
            TargetHeroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            TargetHeroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }
        Vector3 NativeVec = Vector3.zero;
        foreach (AISystemControl TargetHero in TargetHeroList)
        {
            if (TargetHero == null || TargetHero.isDied)
            {
                continue;
            }
            // Flattens the hero position to z = 0; for example, (1.5, -0.4, 2) becomes (1.5, -0.4,
            // 0).
            NativeVec = new Vector3(TargetHero.cacheTransform.position.x, TargetHero.cacheTransform.position.y, 0f);
            if (GameManager.Instance != null)
            {
                Transform ts = GameManager.Instance.CacheManager.PlaySkillEffect(string.Format("{0}_02", skillProperty.effects), skillProperty.Duration, TargetHero.transform);
                // Setting the position after creation overrides whatever placement PlaySkillEffect
                // gave the effect relative to the hero transform.
                ts.position = NativeVec;
                TargetHero.CalculateSkillBuff(ts, skillProperty, BattleSystemMachine.BuffType.Buff);
            }
            else
            {
                Transform ts = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(string.Format("{0}_02", skillProperty.effects), skillProperty.Duration, TargetHero.transform);
                ts.position = NativeVec;
                TargetHero.CalculateSkillBuff(ts, skillProperty, BattleSystemMachine.BuffType.Buff);
            }
        }
    }
}
