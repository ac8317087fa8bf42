/*
 * Plays an area strike on the opposing side. CastSkill picks the first living opposing hero, or
 * falls back to the full actor list, and plays the skill effect just below that actor. After 0.2
 * seconds, WaitAnimatinEnd damages each living actor on the opposing layer within Range of that
 * point. IsPlayer chooses the side in both steps: a player cast reads the enemy list and hits the
 * "Enemy" layer, and the reverse for an enemy cast. The effectPos field carries the point from the
 * cast to the delayed hit, so the damage lands where the effect was drawn even if the target has
 * since moved.
 */
using UnityEngine;
using GameData;
using BattleSystemMachine;
using XTool;
using System;
using System.Collections.Generic;

public class SkillBehavior_142001 : ISkillBehavior
{
    private PBSkillProperty skillProperty;
    private BattleSystemData battleSystemData;
    private bool IsPlayer;
    /// <summary>
    /// Written by CastSkill and read by WaitAnimatinEnd. If CastSkill returns early, nothing is
    /// scheduled, so the zero value is never used.
    /// </summary>
    Vector2 effectPos = Vector2.zero;
    public SkillBehavior_142001(PBSkillProperty skillProperty, bool isPlayer)
    {
        this.skillProperty = skillProperty;
        // Loaded at construction because the delayed damage step reads UserLV or EnemyLV from it.
        battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();

        IsPlayer = isPlayer;
    }

    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        string SkillSound = skillProperty.SkillSound.ToString();

        CastSkill();
    }

    private void CastSkill()
    {
        string SkillSound = skillProperty.SkillSound.ToString();

        //产生作用效果
        float effectTime = 3f;
        List<AISystemControl> heroList;
        // The list is inverted from IsPlayer: a player cast looks for targets among the enemy
        // heroes.
        if (IsPlayer == false)
        {
            heroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            heroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }

        Transform enemyObj = GetEnemyObject(heroList);
        // No living hero on the opposing side, so the search widens to the full actor list for
        // IsPlayer.
        if (enemyObj == null)
        {
            //寻找fazhao
            heroList = BattleSystemControl.Instance.GetAllActorList(IsPlayer);
            // Only the first entry's type is tested. If it is TD, the cast ends with no effect and
            // no damage.
            if (heroList != null && heroList[0].HeroInfo.AcotrType == ActorType.TD)
            {
                return;
            }
            enemyObj = GetEnemyObject(heroList);

            if (enemyObj == null)
            {
                return;
            }
        }

        // The point is 0.3 below the target. It is both the effect's position and the centre of
        // the later damage sphere.
        effectPos = new Vector2(enemyObj.position.x, enemyObj.position.y - 0.3f);

        if (GameManager.Instance)
        {
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), effectTime, effectPos);
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), effectTime, effectPos);
        }

        // With estimated time off, the 0.2-second delay runs on scaled game time, so a slowed or
        // paused game delays the hit.
        LeanTween.delayedCall(0.2f, WaitAnimatinEnd).setUseEstimatedTime(false);
        
    }

    void WaitAnimatinEnd()
    {
        string targetMark = IsPlayer ? "Enemy" : "Player";
        float LV = GameManager.Instance ? GameManager.Instance.LocalPBConstPara.ConstParaList[18].num : 15.3f;
        int Level = IsPlayer ? battleSystemData.UserLV : battleSystemData.EnemyLV;
        // Example: level 10 with the fallback factor 15.3 gives 153. Level 7 gives 107.1, which
        // RoundToInt below turns into 107.
        float baseDamage = Level * LV;

        // OverlapSphere is a 3D query. The Vector2 point becomes z = 0, so a collider is hit only
        // if it reaches within Range of that point.
        Collider[] cols = Physics.OverlapSphere(effectPos, (float)skillProperty.Range);
        foreach (Collider col in cols)
        {
            // The layer test keeps only colliders on the opposing side's layer.
            if (col.gameObject.layer == LayerMask.NameToLayer(targetMark))
            {
                AISystemControl data = col.gameObject.GetComponent<AISystemControl>();
                if (data.isDied)
                {
                    continue;
                }
                data.CalculateSkillDamage(Mathf.RoundToInt(baseDamage), HPType.Sub);
            }
        }
    }

    /// <summary>
    /// Returns the cached transform of the first entry that is non-null, has a transform and is
    /// alive. It returns null for a null list or when no entry qualifies, so list order decides the
    /// target.
    /// </summary>
    private Transform GetEnemyObject(List<AISystemControl> heroList)
    {
        if (heroList == null)
        {
            return null;
        }
        for (int i = 0, l = heroList.Count; i < l; i++)
        {
            if (heroList[i] != null && heroList[i].cacheTransform != null && !heroList[i].isDied)
            {
                return heroList[i].cacheTransform;
            }
        }

        return null;
    }
}
