/*
 * Summons a lightning effect on the first living opposing actor and, after a delay, damages
 * opposing-layer colliders within the skill range of where that effect landed. Execute plays an
 * intro effect on the camera and schedules CastSkill after 0.8 s. CastSkill picks the target,
 * plays the sound and main effect, and stores the effect's Transform in enemyObj. WaitAnimatinEnd
 * runs 1 s later and uses enemyObj's position as the centre of a sphere overlap. Damage is a flat
 * value built from a side level, a constant parameter and the skill level, not from the caster's
 * stats.
 */
using System.Collections.Generic;
using UnityEngine;
using XTool;
using BattleSystemMachine;

/// <summary>
/// 雷光球召唤
/// </summary>
public class SkillBehavior_143001 : ISkillBehavior
{
    private GameData.PBSkillProperty skillProperty;
    private BattleSystemMachine.BattleSystemData battleSystemData;
    /// <summary>
    /// Transform returned by the main effect in CastSkill; WaitAnimatinEnd reads its position as
    /// the blast centre and returns early if it is null.
    /// </summary>
    private Transform enemyObj;
    private bool IsPlayer;

    public SkillBehavior_143001(GameData.PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
        // Battle data is taken once at construction, so the level used in the damage formula is
        // the one current when the behaviour was built.
        battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
    }

    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ",Skill Lv:" + skillProperty.Lv);
        if (GameManager.Instance != null)
        {
            // With a GameManager present, the camera intro plays only for the player side; without
            // one, it plays for either side.
            if (IsPlayer)
            {
                GameManager.Instance.CacheManager.PlaySkillEffect(string.Format("{0}_zt", skillProperty.effects), 1f, Camera.main.transform);
            }
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(string.Format("{0}_zt", skillProperty.effects), 1f, Camera.main.transform);
        }

        // With setUseEstimatedTime(false) the delay runs on scaled game time, so it stretches or
        // pauses with Time.timeScale.
        LeanTween.delayedCall(0.8f, CastSkill).setUseEstimatedTime(false);
    }

    private void CastSkill()
    {
        string SkillSound = skillProperty.SkillSound.ToString();
        float NativePosZ = 2.0f;
        List<AISystemControl> TargetHeroList;
        if (!IsPlayer)
        {
            TargetHeroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            TargetHeroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }

        // Living opposing heroes are tried first; if none qualifies, the code falls back to
        // GetAllActorList(IsPlayer).
        Transform targetTransform = GetEnemyObject(TargetHeroList);
        if (targetTransform == null)
        {
            TargetHeroList = BattleSystemControl.Instance.GetAllActorList(IsPlayer);
            // If the first entry of the fallback list has actor type TD, the skill ends here with
            // no effect, sound or damage.
            if (TargetHeroList != null && TargetHeroList.Count > 0 && TargetHeroList[0].HeroInfo.AcotrType == BattleSystemMachine.ActorType.TD)
                return;
            targetTransform = GetEnemyObject(TargetHeroList);
            if (targetTransform == null)
            {
                return;
            }
        }

        Vector3 targetPos = targetTransform.position;
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(SkillSound, 0);
            enemyObj = GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), NativePosZ, targetPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(SkillSound, 0);
            enemyObj = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), NativePosZ, targetPos);
        }

        if (targetTransform != null)
        {
            LeanTween.delayedCall(1.0f, WaitAnimatinEnd).setUseEstimatedTime(false);
        }
    }

    private void WaitAnimatinEnd()
    {
        if (enemyObj == null)
        {
            return;
        }
        Vector3 targetPos = enemyObj.position;
        string TargetLayerName = IsPlayer ? "Enemy" : "Player";
        int k = 2;
        int i = skillProperty.Lv;
        float SkillAtk = GameManager.Instance.LocalPBConstPara.ConstParaList[18].num;
        int EnemyLv = IsPlayer ? battleSystemData.UserLV : battleSystemData.EnemyLV;
        // The level is UserLV when IsPlayer is true and EnemyLV otherwise. Example: level 10,
        // constant 20 and skill level 3 give 10 * (20 + 2 * 3) = 260, rounded before it is applied
        // to each hit.
        float cAtk = EnemyLv * (SkillAtk + k * i);

        // Targets are found by physics, not by list: any collider on the opposing layer within
        // Range of the effect position is checked, and dead heroes are skipped.
        Collider[] colliders = Physics.OverlapSphere(targetPos, skillProperty.Range);
        foreach (Collider collider in colliders)
        {
            if (collider.gameObject.layer == LayerMask.NameToLayer(TargetLayerName))
            {
                AISystemControl hero = collider.gameObject.GetComponent<AISystemControl>();
                if (hero.isDied)
                {
                    continue;
                }
                hero.CalculateSkillDamage(Mathf.RoundToInt(cAtk), HPType.Sub);
            }
        }
    }

    private Transform GetEnemyObject(List<AISystemControl> heroList)
    {
        // Returns the cached Transform of the first entry, in list order, that is non-null, has a
        // cacheTransform and is not dead; a null list or no such entry gives null.
        if (heroList == null) return null;
        for (int i = 0, count = heroList.Count; i < count; i++)
        {
            if (heroList[i] != null && heroList[i].cacheTransform != null && !heroList[i].isDied)
            {
                return heroList[i].cacheTransform;
            }
        }
        return null;
    }
}
