/*
 * Team skill that immediately plays a sound and an effect at the world origin, then after 0.8 s
 * damages every living actor returned by GetAllActorList(IsPlayer). The amount comes from
 * ActorAttack and Percent on the team form of the skill data, PBTeamSkillProperty.
 */
using System.Collections.Generic;
using UnityEngine;
using XTool;

/// <summary>
/// 对全场目标按攻击力百分比施加技能效果
/// </summary>
public class SkillBehavior_145001 : ISkillBehavior
{
    private GameData.PBSkillProperty skillProperty;
    private BattleSystemMachine.BattleSystemData battleSystemData;
    private bool IsPlayer;
    public SkillBehavior_145001(GameData.PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
        battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
    }
    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID + "," + IsPlayer);
        // No target check happens before the sound and effect play; targets are only gathered when
        // the delayed hit fires.
        CalculateSkillDamage();
    }

    private void CalculateSkillDamage()
    {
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

        LeanTween.delayedCall(0.8f, WaitAnimatinEnd).setUseEstimatedTime(false);
    }
    private void WaitAnimatinEnd()
    {
        // The actor list is fetched after the delay, so actors that died in the meantime are
        // skipped by the isDied check.
        List<AISystemControl> TargetHeroList = BattleSystemControl.Instance.GetAllActorList(IsPlayer);
        // The team values are read from the PBTeamSkillProperty form of skillProperty, cast once
        // and shared by all targets.
        BattleSystemMachine.PBTeamSkillProperty pBTeamSkillProperty = skillProperty as BattleSystemMachine.PBTeamSkillProperty;
        foreach (AISystemControl TargetHero in TargetHeroList)
        {
            if (TargetHero == null || TargetHero.isDied)
            {
                continue;
            }
            TargetHero.CalculateSkillDamage(pBTeamSkillProperty.ActorAttack, pBTeamSkillProperty.Percent);
        }
    }
}
