/*
 * Drives automatic skill casting for one side of a battle. Each frame Update ticks the per-skill
 * cooldowns first, then the luck counter, then the state machine, whose ready, play and over
 * states cycle in that order. WaitCdSkillMap is the shared state: the ready state adds the chosen
 * skill through SetSkillWaitCd, LoadCanUseSkill skips any skill whose ID is in it, and WaitSkillCD
 * removes entries once their timer reaches 0. Subclasses supply the skill lists through
 * InitActorSkill and fill in the empty hooks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using GameData;
using BattleSystemMachine;
using AutoSkillSystem;

/// <summary>
/// One cooldown entry: curCdTime counts down from 1 to 0, and isPubliCD selects the fixed public
/// rate instead of the per-skill rate.
/// </summary>
public class AutoSkillCDData
{
    public int Index { get; set; }
    public GameData.PBSkillProperty skillProp = new GameData.PBSkillProperty();
    public float curCdTime = 0.0f;
    public bool isPubliCD { get; set; }
}

public class BattleAutoSkillControl : MonoBehaviour
{
    protected static BattleAutoSkillControl instance;
    public static BattleAutoSkillControl Instance
    {
        get { return instance; }
    }

    protected FSMStateManager<BattleAutoSkillControl> stateMachine;
    protected ActorSkillData actorSkillData;
    protected BattleSystemData battleSystemData;

    /// <summary>
    /// Skills currently cooling down, matched by skill ID; each ID appears at most once, because
    /// SetSkillWaitCd refuses or resets a duplicate.
    /// </summary>
    protected List<AutoSkillCDData> WaitCdSkillMap = new List<AutoSkillCDData>();

    public LuckSkillValue LuckSkillValue;

    public ISkillBehavior skillItem;
    public GameData.PBSkillProperty skillProperty { get; set; }

    public bool IsPlayer;
    public bool IsStartAutoSkill;
    public float PublicCDTime;

    public FSMStateID curFsmStateID;

    // Update is called once per frame
    void Update()
    {
        WaitSkillCD();
        CalculateLuckValue();

        // The machine exists only after InitBattleFsmMachine, but cooldowns and luck tick either
        // way.
        if (stateMachine != null)
        {
            stateMachine.FSMStateUpdate();
        }
    }

    public virtual void InitActorSkill(BattleSystemData battleData)
    {

    }

    public virtual bool FindEnemyExist()
    {
        return BattleSystemControl.Instance.CheckEnemyActorLiveFlag();
    }

    public virtual void ActiveHeroSkill()
    {

    }

    public virtual void ActiveSkillSelfCDTime(GameData.PBSkillProperty skillprop)
    {

    }

    public virtual void ActiveSkillPublicCDTime(GameData.PBSkillProperty skillprop)
    {

    }

    public virtual void ClearSkillCDTimeMask(GameData.PBSkillProperty skillprop)
    {

    }

    public virtual void UpdateAutoSkillEvent(bool isActive)
    {

    }

    public virtual void UpdateSkillPressEvent(GameData.PBSkillProperty skillprop)
    {

    }

    public virtual void SetItemBehavior(ISkillBehavior behavior)
    {
        this.skillItem = behavior;
    }

    public virtual void ExcuterBehavior()
    {
        if (this.skillItem != null)
        {
            this.skillItem.Execute();
        }
    }

    public virtual void ClearAllCdSkill()
    {

    }

    protected virtual void CalculateLuckValue()
    {

    }

    public virtual bool SetSkillWaitCd(AutoSkillCDData skill, bool isForce=false)
    {
        // A skill already in the list is never added twice. Without isForce the call returns false
        // so the caller skips casting; with isForce the entry restarts at 1 on the per-skill rate.
        for (int i = 0, max = WaitCdSkillMap.Count; i < max; i++)
        {
            if (WaitCdSkillMap[i].skillProp.ID == skill.skillProp.ID)
            {
                Debug.Log("Error: EnqueueWaitCd skill also exist !");
                if(isForce){
                    WaitCdSkillMap[i].curCdTime = 1;
                    WaitCdSkillMap[i].isPubliCD = false;
                    return true;
                }
                else{
                    return false;
                }
            }
        }

        // A fresh entry copies only the skill and a full timer; isPubliCD stays false, so the
        // entry uses the per-skill rate.
        AutoSkillCDData cd = new AutoSkillCDData();
        cd.curCdTime = 1.0f;
        cd.skillProp = skill.skillProp;

        WaitCdSkillMap.Add(cd);

        return true;
    }

    /// <summary>
    /// Kept as a field and cleared each frame so removals reuse one list.
    /// </summary>
    List<AutoSkillCDData> needRemoveCdSkillMap = new List<AutoSkillCDData>();
    private void WaitSkillCD()
    {
        needRemoveCdSkillMap.Clear();

        for (int i = 0, max = WaitCdSkillMap.Count; i < max; i++)
        {
            if (WaitCdSkillMap[i].isPubliCD)
            {
                // Public cooldown runs at 0.2 per second, so a full timer of 1 takes five seconds.
                const float maxCDTime = 0.2f;
                WaitCdSkillMap[i].curCdTime = Mathf.MoveTowards(WaitCdSkillMap[i].curCdTime, 0, maxCDTime * Time.deltaTime);

                if (WaitCdSkillMap[i].curCdTime <= 0.0f)
                {
                    needRemoveCdSkillMap.Add(WaitCdSkillMap[i]);
                }
            }
            else
            {
                // The per-skill rate is 1/(Alone + 0.1). Alone 4.9 gives 0.2 per second and five
                // seconds; Alone 0 gives 10 per second and 0.1 seconds. The added 0.1 keeps the
                // divisor above zero for non-negative Alone.
                float maxCDTime = 1.0f / (WaitCdSkillMap[i].skillProp.Alone + 0.1f);
                WaitCdSkillMap[i].curCdTime = Mathf.MoveTowards(WaitCdSkillMap[i].curCdTime, 0, maxCDTime * Time.deltaTime);

                if (WaitCdSkillMap[i].curCdTime <= 0.0f)
                {
                    needRemoveCdSkillMap.Add(WaitCdSkillMap[i]);
                }
            }
        }

        // Removal waits until after the scan, because removing inside the index loop, whose bound
        // is cached, would skip entries or run past the end.
        if (needRemoveCdSkillMap.Count > 0)
        {
            for (int i = 0, max = needRemoveCdSkillMap.Count; i < max; i++)
            {
                WaitCdSkillMap.Remove(needRemoveCdSkillMap[i]);
            }
        }
    }

    public virtual AutoSkillCDData LoadCanUseSkill()
    {
        // Without skill data, or with both lists empty, auto skill is turned off and the machine
        // is set to Null, so the ready state's later polls return early.
        if( actorSkillData == null )
        {
            IsStartAutoSkill = false;
            stateMachine.SetCurrentFSMState(FSMStateID.Null);
            return null;
        }

        if (actorSkillData.LuckSkillList.Count == 0 && actorSkillData.HeroSkillList.Count == 0)
        {
            IsStartAutoSkill = false;

            stateMachine.SetCurrentFSMState(FSMStateID.Null);
            return null;
        }

        // Luck skills take priority while curLuckValue is above 0. Within each list the first
        // skill whose ID is not cooling down wins; for example, HeroSkillList [A, B] with A
        // cooling down returns B.
        if (LuckSkillValue.curLuckValue > 0 && actorSkillData.LuckSkillList != null && actorSkillData.LuckSkillList.Count > 0)
        {
            for (int i = 0, max = actorSkillData.LuckSkillList.Count; i < max; i++)
            {
                AutoSkillCDData cdData = WaitCdSkillMap.Find(
                    x => x.skillProp.ID == actorSkillData.LuckSkillList[i].ID);
                if (cdData == null && LuckSkillValue.curLuckValue>0)
                {
                    cdData = new AutoSkillCDData();
                    cdData.skillProp = actorSkillData.LuckSkillList[i];
                    cdData.curCdTime = 1.0f;

                    // The returned entry is new and not yet in WaitCdSkillMap; the caller adds it
                    // through SetSkillWaitCd.
                    return cdData;
                }
            }
        }

        if (actorSkillData.HeroSkillList != null && actorSkillData.HeroSkillList.Count > 0)
        {
            for (int i = 0, max = actorSkillData.HeroSkillList.Count; i < max; i++)
            {
                AutoSkillCDData cdData = WaitCdSkillMap.Find(
                    x => x.skillProp.ID == actorSkillData.HeroSkillList[i].ID);
                if (cdData == null)
                {
                    cdData = new AutoSkillCDData();
                    cdData.skillProp = actorSkillData.HeroSkillList[i];
                    cdData.curCdTime = 1.0f;

                    return cdData;
                }
            }
        }

        // Null here means every candidate is cooling down; auto skill stays on and the ready state
        // tries again.
        return null;
    }

    protected virtual void InitBattleFsmMachine()
    {
        // Wires the loop ready to play to over and back to ready; each state names its successor
        // for one transition.
        AutoSkillReadyState readyState = new AutoSkillReadyState(FSMStateID.AutoSkillReadyState, this);
        readyState.AddFSMState(FSMStateTranstion.AutoSkillReadyingEnd, FSMStateID.AutoSkillPlayState);

        AutoSkillPlayState playState = new AutoSkillPlayState(FSMStateID.AutoSkillPlayState, this);
        playState.AddFSMState(FSMStateTranstion.AutoSkillPlayingEnd, FSMStateID.AutoSkillOverState);

        AutoSkillOverState overState = new AutoSkillOverState(FSMStateID.AutoSkillOverState, this);
        overState.AddFSMState(FSMStateTranstion.AutoSkillOverEnd, FSMStateID.AutoSkillReadyState);

        stateMachine = new FSMStateManager<BattleAutoSkillControl>(this);
        stateMachine.AddFSMState(FSMStateID.AutoSkillReadyState, readyState);
        stateMachine.AddFSMState(FSMStateID.AutoSkillPlayState, playState);
        stateMachine.AddFSMState(FSMStateID.AutoSkillOverState, overState);
    }

    public FSMStateManager<BattleAutoSkillControl> GetFSMMachine()
    {
        return stateMachine;
    }
}
