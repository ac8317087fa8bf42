/*
 * Debuff skill. Execute plays the sound and a three-second cast effect at the world origin, then
 * after 0.3 s visits every live hero on the opposing side. Each hero gets an "<effects>_02" effect
 * for the skill's Duration, placed just below it, and a Debuff buff bound to that effect. No
 * damage is applied here. Audio and effects use GameManager's caches when present, otherwise
 * BattleSystemControl's.
 */
using UnityEngine;
using BattleSystemMachine;
using System.Collections.Generic;
using Battle.Audio;
using GameData;

public class SkillBehavior_145007 : ISkillBehavior
{
    PBSkillProperty skillProperty;

    BattleSystemMachine.BattleSystemData battleSystemData;

    /// <summary>
    /// 是否我方技能
    /// </summary>
    private bool IsPlayer;

    public SkillBehavior_145007(PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
        this.battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
    }

    #region ISkillBehavior implementation

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string resname = skillProperty.SkillSound.ToString();
        float during = 3;
        Vector3 position = Vector3.zero;
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(resname);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), during, position);
        } else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(resname);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), during, position);
        }
        // Targets are gathered when the delay fires, not now, so anyone who died during the 0.3 s
        // is skipped.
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

        foreach(var item in heroList) {
            if(item == null || item.isDied) {
                continue;
            }

            // The effect is placed by world position after spawning, 0.3 below the hero at z 0; a
            // hero at (2, 1) puts it at (2, 0.7, 0).
            position = new Vector3(item.cacheTransform.position.x, item.cacheTransform.position.y - 0.3f, 0);
            if (GameManager.Instance != null) {
                Transform trans = GameManager.Instance.CacheManager.PlaySkillEffect(string.Format("{0}_02",skillProperty.effects.ToString()),(float)skillProperty.Duration,item.transform);
                trans.position = position;
                item.CalculateSkillBuff(trans,skillProperty, BuffType.Debuff);
            } else {
                Transform trans = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(string.Format("{0}_02",skillProperty.effects.ToString()),(float)skillProperty.Duration,item.transform);
                trans.position = position;
                item.CalculateSkillBuff(trans,skillProperty, BuffType.Debuff);
            }
        } 
    }

    #endregion
    
}
