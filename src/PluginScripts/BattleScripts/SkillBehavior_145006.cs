/*
 * On Execute, plays the skill's sound and a three-second cast effect at the world origin, then 0.3
 * s later roots every live hero on the opposing side. Each target gets an "<effects>_02" effect on
 * its transform for the skill's Duration and a DontMove buff tied to that effect. It then takes
 * team-skill damage, and its state machines are forced into a held state. Audio and effects go
 * through GameManager's caches when it exists, otherwise through BattleSystemControl's.
 */
using UnityEngine;
using BattleSystemMachine;
using System.Collections.Generic;
using Battle.Audio;
using GameData;

public class SkillBehavior_145006 : ISkillBehavior
{
    PBSkillProperty skillProperty;

    BattleSystemMachine.BattleSystemData battleSystemData;

    /// <summary>
    /// 是否我方技能
    /// </summary>
    private bool IsPlayer;

    public SkillBehavior_145006(PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
        this.battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
    }

    #region ISkillBehavior implementation

    public void Execute()
    {

        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        float during = 3;
        string resname = skillProperty.SkillSound.ToString();
        Vector3 position = Vector3.zero;
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(resname);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), during, position);
        } else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(resname);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), during, position);
        }
        // The target list is fetched only when the delay fires, so heroes that died in the
        // meantime are skipped by the isDied check.
        LeanTween.delayedCall(0.3f, CalculateSkillDamage).setUseEstimatedTime(false);
    }

    private void CalculateSkillDamage()
    {
        List<AISystemControl> heroList;
        // An enemy cast (IsPlayer false) targets player heroes; a player cast targets enemies.
        if (!IsPlayer) {
            heroList = BattleSystemControl.Instance.GetPlayerHeroList();
        } else {
            heroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }

        Vector3 position = Vector3.zero;
        PBTeamSkillProperty ssskillProperty = skillProperty as PBTeamSkillProperty;
        foreach(var item in heroList) {
            if(item == null || item.isDied) {
                continue;
            }

            Transform trans = null;
            if (GameManager.Instance != null) {
                trans = GameManager.Instance.CacheManager.PlaySkillEffect(string.Format("{0}_02", skillProperty.effects.ToString()),(float)skillProperty.Duration,item.cacheTransform);
            } else {
                trans = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(string.Format("{0}_02",skillProperty.effects.ToString()),(float)skillProperty.Duration,item.cacheTransform);
            }
            item.CalculateSkillBuff(trans,skillProperty, BuffType.DontMove);
            item.CalculateSkillDamage(ssskillProperty.ActorAttack, ssskillProperty.Percent);
            // Heroes already in DontMoveState are left alone. For the others, the parent's machine
            // is first set to AIGlobalDiscreteReadyState, then the hero's own machine enters
            // DontMoveState.
            if(item.curFsmStateID != FSMStateID.DontMoveState) {
                item.parent.GetFSMMachine().SetCurrentFSMState(FSMStateID.AIGlobalDiscreteReadyState);
                item.GetFSMMachine().SetCurrentFSMState(FSMStateID.DontMoveState);
            }
        } 
    }

    #endregion
    
}
