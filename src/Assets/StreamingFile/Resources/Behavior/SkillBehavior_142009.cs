/*
 * Roots the opposing side in place. CastSkill plays the skill effect at the main camera's x and y
 * and schedules the second step after 0.5 seconds. That step is named CalculateSkillDamage but
 * deals no damage. It gives each living opposing hero a "140033" effect 0.3 below it, registered
 * as BuffType.DontMove for skillProperty.Duration. It then moves the hero's state machines into
 * DontMoveState unless the hero is already there.
 */
using UnityEngine;
using GameData;
using BattleSystemMachine;
using XTool;
using System.Collections.Generic;

public class SkillBehavior_142009 : ISkillBehavior
{
    private PBSkillProperty skillProperty;
    private BattleSystemData battleSystemData;
    private bool IsPlayer;
    Vector2 effectPos = Vector2.zero;
    public SkillBehavior_142009(PBSkillProperty skillProperty, bool isPlayer)
    {
        this.skillProperty = skillProperty;
        battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();

        IsPlayer = isPlayer;
    }

    public void Execute()
    {
        XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        CastSkill();
    }

    private void CastSkill()
    {
        List<AISystemControl> heroList;
        // Opposing side: a player cast reads the enemy list.
        if (IsPlayer == false)
        {
            heroList = BattleSystemControl.Instance.GetPlayerHeroList();
        }
        else
        {
            heroList = BattleSystemControl.Instance.GetEnemyHeroList();
        }
        // The effect is centred on the current view and needs a main camera to exist.
        Vector2 pos = Camera.main.transform.position;
        string SkillSound = skillProperty.SkillSound.ToString();
        if (heroList != null || heroList.Count > 0)
        {

            if (GameManager.Instance)
            {
                GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3f, pos);
            }
            else
            {
                BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3f, pos);
            }
            // A 0.5-second delay on scaled game time.
            LeanTween.delayedCall(0.5f, CalculateSkillDamage).setUseEstimatedTime(false);
        }
    }

    /// <summary>
    /// Applies a buff and state changes only. No HP is changed here.
    /// </summary>
    void CalculateSkillDamage()
    {
        try
        {
            List<AISystemControl> heroList;
            // The list is re-read at callback time, so heroes who died during the delay are
            // skipped.
            if (IsPlayer == false)
            {
                heroList = BattleSystemControl.Instance.GetPlayerHeroList();
            }
            else
            {
                heroList = BattleSystemControl.Instance.GetEnemyHeroList();
            }

            Vector2 effectPos = Vector3.zero;
            foreach (var hero in heroList)
            {
                if (hero == null || hero.isDied)
                {
                    continue;
                }
                // The effect is placed 0.3 below the hero, with z forced to 0.
                effectPos = new Vector3(hero.cacheTransform.position.x, hero.cacheTransform.position.y - 0.3f, 0.0f);
                if (GameManager.Instance)
                {
                    Transform buffObj = GameManager.Instance.CacheManager.PlaySkillEffect("140033", skillProperty.Duration, hero.transform);
                    buffObj.position = effectPos;
                    hero.CalculateSkillBuff(buffObj, skillProperty, BuffType.DontMove);

                    // The check stops a hero who is already rooted from being switched again.
                    // Otherwise the parent's machine is first set to AIGlobalDiscreteReadyState,
                    // then the hero's own machine to DontMoveState.
                    if (hero.curFsmStateID != FSMStateID.DontMoveState)
                    {
                        hero.parent.GetFSMMachine().SetCurrentFSMState(FSMStateID.AIGlobalDiscreteReadyState);

                        hero.GetFSMMachine().SetCurrentFSMState(FSMStateID.DontMoveState);
                    }
                }
                else
                {
                    // Same sequence as the branch above, using the battle control's cache manager.
                    Transform buffObj = BattleSystemControl.Instance.cacheManager.PlaySkillEffect("140033", skillProperty.Duration, hero.transform);
                    buffObj.position = effectPos;
                    hero.CalculateSkillBuff(buffObj, skillProperty, BuffType.DontMove);
                    if (hero.curFsmStateID != FSMStateID.DontMoveState)
                    {
                        hero.parent.GetFSMMachine().SetCurrentFSMState(FSMStateID.AIGlobalDiscreteReadyState);
                        hero.GetFSMMachine().SetCurrentFSMState(FSMStateID.DontMoveState);
                    }
                }
            }
        }
        catch (UnityException e)
        {
            Debug.Log(e.Message);
        }
    }
}
