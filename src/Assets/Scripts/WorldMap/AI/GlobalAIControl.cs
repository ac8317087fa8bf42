/*
 * Runs a group of battle units as one AI controller. On Awake it records the group's start
 * position, registers six group-level FSM states with their allowed transitions, and precomputes
 * formation offsets for ten facing directions. The owner must call InitAllGroupAtkDist separately
 * with the group's slot index; it collects each child's AISystemControl, derives the group attack
 * distance and priority from them, and sorts them by name. The state objects get this controller
 * in their constructors, and OnDestroy drops the references and empties the collections.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GlobalAIControl : AISystemControl {

    /// <summary>
    /// Stays at its default unless InitAllGroupAtkDist finds a player-owned TD or Warrior soldier
    /// among the children. That sets it to PriorityTD, and nothing shown here resets it.
    /// </summary>
    public BattleSystemMachine.SoldierType SoldierType;
    /// <summary>
    /// Maps a facing direction to formation slot 0-9 and then to a 2D offset. UpRight and RightUp
    /// share one inner dictionary instance, and so do Right and Left, so a change made through one
    /// key shows under the other.
    /// </summary>
    public Dictionary<ActorDirectionID, Dictionary<int, Vector2>> LineUpMap;
    /// <summary>
    /// Group all person if not group is first
    /// </summary>
    public List<AISystemControl> allPersonList;

    /// <summary>
    /// space and GroupSpace make up the per-group X offset in InitAllGroupAtkDist. defaultSpace is
    /// the attack distance for hero entries whose property type is not Soldier.
    /// </summary>
    private float space = 0.5f;
    private float GroupSpace = 1.7f;
    private float defaultSpace = 1.5f;
    /// <summary>
    /// Unity does not serialize this field, so Awake sets it from the transform; the
    /// Vector3-to-Vector2 conversion drops z.
    /// </summary>
    [NonSerialized]
    public Vector2 defaultPos = Vector2.zero;

    #region life cycle
    private void Awake(){
        //cache accessory variable
        cacheTransform = transform;
        defaultPos = cacheTransform.position;

        // InitAllGroupAtkDist is not called here, so allPersonList and atkDist stay unset until
        // the owner supplies a slot index.
        InitBattleFsmMachine();
        InitLineUpPosition();
    }

    private void OnDestroy()
    {
        stateMachine = null;

        tk2dAnim = null;
        tk2dsprite = null;
        tk2dClipSprite = null;

        skillFontAnimation = null;
        cacheTransform = null;

        attackTarget = null;
        parent = null;

        //EnemyAtkMeRangeMap
        EnemyAtkMeRangeMap.Clear();
        EnemyAtkMeRangeMap = null;
        EnemyWrapFlagMap.Clear();
        EnemyWrapFlagMap = null;
        LineUpMap.Clear();
        LineUpMap = null;
        if (atkMeEnemyList != null)
        {
            for (int i = 0; i < atkMeEnemyList.Count; i++)
            {
                atkMeEnemyList[i] = null;
            }
            atkMeEnemyList.Clear();
            atkMeEnemyList = null;
        }

        if (BuffFlagMap != null)
        {
            //BuffFlagMap
            foreach (KeyValuePair<int, Transform> KV in BuffFlagMap)
            {
                BuffFlagMap[KV.Key] = null;
            }
            BuffFlagMap.Clear();
            BuffFlagMap = null;
        }
    }

    #endregion

    /// <summary>
    /// pos is divided by 3 with integer division, so slots 0-2 get averageX = -0.5, slots 3-5 get
    /// 1.7 - 0.5 = 1.2, and slots 6-8 get 2.9. atkDist is reassigned by each qualifying child, so
    /// the value left belongs to the last such child in hierarchy order. A near-attack soldier
    /// leaves the previous value unchanged.
    /// </summary>
    public void InitAllGroupAtkDist(int pos) 
    {
        Index = pos;
        int argIndex = Index / 3;
        //同组X偏移量
        float averageX = argIndex * GroupSpace - space;
        allPersonList = new List<AISystemControl>(16);
        GameObject tmpGo = null;
        AISystemControl tmpControl = null;
        //1.parent的Count内没有敌人，子集是兵
        for (int i = 0, count = this.transform.childCount; i < count; i++) 
        {
            tmpGo = this.transform.GetChild(i).gameObject;
            tmpControl = tmpGo.GetComponent<AISystemControl>();
            allPersonList.Add(tmpControl);
            // For a hero whose HeroProperty.Type equals the Soldier byte value, its AttackDist
            // plus the group offset is used: AttackDist 2 at slot 4 gives 3.2. Any other hero gets
            // the fixed 1.5.
            if (tmpControl.HeroInfo.AcotrType == BattleSystemMachine.ActorType.Hero)
            {
                if (tmpControl.HeroInfo.HeroProperty.Type == (byte)BattleSystemMachine.ActorType.Soldier)
                {
                    atkDist = tmpControl.HeroInfo.HeroProperty.AttackDist + averageX;
                }
                else
                {
                    atkDist = defaultSpace;
                }
            }
            else
            {
                // A far-attack soldier with AttackDist 3 in slot 0 gives 3 - 0.5 = 2.5.
                if (tmpControl.HeroInfo.SoliderProperty.AttackType == AttackSpace.Far)
                {
                    atkDist = tmpControl.HeroInfo.SoliderProperty.AttackDist + averageX;
                }

                // Only player-side soldiers can raise the priority, and a later child does not
                // clear it once set.
                if (tmpControl.HeroInfo.IsPlayer)
                {
                    //Player自己的TD小兵
                    if (tmpControl.HeroInfo.SoliderProperty.SoldierType == (byte)BattleNumberDefine.SoldierTypeName.TD||
                        tmpControl.HeroInfo.SoliderProperty.SoldierType == (byte)BattleNumberDefine.SoldierTypeName.Warrior)
                    {
                        SoldierType = BattleSystemMachine.SoldierType.PriorityTD;
                    }
                }
            }
        }//for
        // Sorting is by GameObject name, not hierarchy position, so Soldier10 sorts before
        // Soldier2.
        allPersonList.Sort((a, b) => a.name.CompareTo(b.name));
    }

    /// <summary>
    /// 阵型位置
    /// 坐标系详细见u3d坐标系统
    /// </summary>
    public void InitLineUpPosition() 
    {
        //同组兵位置偏移量
        Vector2 step = new Vector2(0.1f, -0.05f);
        //兵8个方向的偏移量
        Vector2 step2 = new Vector2(-0.688f, 0.5f);
        Vector2 step3 = new Vector2(0.3f, 0f);
        Vector2 step4 = new Vector2(-1.1f, 0.3f);
        Vector2 step5 = new Vector2(0, -0.3f);
        Vector2 step6 = new Vector2(0.3f, 0.8f);
        Vector2 step7 = new Vector2(0.3f, -0.1f);
        Vector2 step8 = new Vector2(-1f, 0.3f);
        Vector2 step9 = new Vector2(0.4f, 0.3f);
        LineUpMap = new Dictionary<ActorDirectionID, Dictionary<int, Vector2>>(10);
        //1.阵型间隔
        BetterList<Vector2> dList1 = new BetterList<Vector2>();
        BetterList<Vector2> dList3 = new BetterList<Vector2>();
        BetterList<Vector2> dList5 = new BetterList<Vector2>();
        BetterList<Vector2> dList7 = new BetterList<Vector2>();
        BetterList<Vector2> dList2 = new BetterList<Vector2>();
        BetterList<Vector2> dList4 = new BetterList<Vector2>();
        BetterList<Vector2> dList6 = new BetterList<Vector2>();
        BetterList<Vector2> dList8 = new BetterList<Vector2>();
        Vector2 v2 = Vector2.zero;
        // Each list gets five entries, for i = 0 to 4. dList1, 3, 5 and 7 move on both axes per
        // index. dList2 and dList6 keep x and move y by -0.05, while dList4 and dList8 keep y and
        // move x by 0.1. For example, dList1[2] = (-0.688 + 0.2, 0.5 - 0.1) = (-0.488, 0.4).
        for (int i = 0; i < 5; i++) 
        {
            v2 = new Vector2(step2.x + step.x * i, step2.y + step.y * i);
            dList1.Add(v2);
            v2 = new Vector2(step4.x + step.x * i, step4.y + step.y * i);
            dList3.Add(v2);
            v2 = new Vector2(step3.x + step.x * i, step3.y + step.y * i);
            dList5.Add(v2);
            v2 = new Vector2(step5.x + step.x * i, step5.y + step.y * i);
            dList7.Add(v2);

            v2 = new Vector2(step6.x, step6.y + step.y * i);
            dList2.Add(v2);
            v2 = new Vector2(step8.x + step.x * i, step8.y);
            dList4.Add(v2);
            v2 = new Vector2(step7.x, step7.y + step.y * i);
            dList6.Add(v2);
            v2 = new Vector2(step9.x + step.x * i, step9.y);
            dList8.Add(v2);
        }
        int a = 0, b = 0;
        Dictionary<int, Vector2> pos0 = new Dictionary<int, Vector2>(10);
        Dictionary<int, Vector2> pos1 = new Dictionary<int, Vector2>(10);
        Dictionary<int, Vector2> pos2 = new Dictionary<int, Vector2>(10);
        Dictionary<int, Vector2> pos3 = new Dictionary<int, Vector2>(10);
        Dictionary<int, Vector2> pos4 = new Dictionary<int, Vector2>(10);
        Dictionary<int, Vector2> pos5 = new Dictionary<int, Vector2>(10);
        Dictionary<int, Vector2> pos6 = new Dictionary<int, Vector2>(10);
        Dictionary<int, Vector2> pos7 = new Dictionary<int, Vector2>(10);
        // Slots 0, 1, 5, 6 and 7 take entries 0-4 of the first-row lists through counter a. Slots
        // 2, 3, 4, 8 and 9 take entries 0-4 of the second-row lists through counter b. Each
        // counter ends at exactly 5, so every list entry is used once. For example, slot 0 gets
        // dList1[0] = (-0.688, 0.5) and slot 2 gets dList5[0] = (0.3, 0).
        for (int e = 0; e < 10; e++) 
        {
            if(e < 2 || (e > 4 && e < 8))
            {
                pos0.Add(e, dList1[a]);
                pos1.Add(e, dList3[a]);
                // pos2, pos3 and pos5 mirror pos0, pos1 and pos4 across the vertical axis, so slot
                // 0 of pos2 is (0.688, 0.5). pos7 instead mirrors pos6 by negating y.
                v2 = new Vector2(-dList1[a].x, dList1[a].y);
                pos2.Add(e, v2);
                v2 = new Vector2(-dList3[a].x, dList3[a].y);
                pos3.Add(e, v2);
                pos4.Add(e, dList2[a]);
                v2 = new Vector2(-dList2[a].x, dList2[a].y);
                pos5.Add(e, v2);
                pos6.Add(e, dList4[a]);
                v2 = new Vector2(dList4[a].x, -dList4[a].y);
                pos7.Add(e, v2);
                a++;
            }
            else
            {
                pos0.Add(e, dList5[b]);
                pos1.Add(e, dList7[b]);
                v2 = new Vector2(-dList5[b].x, dList5[b].y);
                pos2.Add(e, v2);
                v2 = new Vector2(-dList7[b].x, dList7[b].y);
                pos3.Add(e, v2);
                pos4.Add(e, dList6[b]);
                v2 = new Vector2(-dList6[b].x, dList6[b].y);
                pos5.Add(e, v2);
                pos6.Add(e, dList8[b]);
                v2 = new Vector2(dList8[b].x, -dList8[b].y);
                pos7.Add(e, v2);
                b++;
            }
        }//for
        LineUpMap.Add(ActorDirectionID.RightDown, pos0);
        LineUpMap.Add(ActorDirectionID.DownLeft, pos2);
        LineUpMap.Add(ActorDirectionID.DownRight, pos1);
        LineUpMap.Add(ActorDirectionID.LeftDown, pos3);
        LineUpMap.Add(ActorDirectionID.LeftUp, pos4);
        LineUpMap.Add(ActorDirectionID.UpLeft, pos5);
        LineUpMap.Add(ActorDirectionID.UpRight, pos6);
        LineUpMap.Add(ActorDirectionID.RightUp, pos6);
        LineUpMap.Add(ActorDirectionID.Right, pos7);
        LineUpMap.Add(ActorDirectionID.Left, pos7);
        // Vector2 is a struct, so the dictionaries hold copies and the lists can be released once
        // they are filled.
        dList1.Release();
        dList3.Release();
        dList5.Release();
        dList7.Release();
        dList2.Release();
        dList4.Release();
        dList6.Release();
        dList8.Release();
    }

    #region FSM

    /// <summary>
    /// Idle leads to Walk or DiscreteReady, Walk to Idle or Busy, Busy only to Dequeue, and Dequeue
    /// back to Busy or Idle. DiscreteReady and DiscreteBusy lead only to each other, so no
    /// registered transition leaves that pair.
    /// </summary>
    void InitBattleFsmMachine()
    {
        //------------------Idle----------------
        BattleSystemMachine.AIGlobalIdleState idleState = new BattleSystemMachine.AIGlobalIdleState(BattleSystemMachine.FSMStateID.AIGlobalIdleState, this);
        idleState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalWalk, BattleSystemMachine.FSMStateID.AIGlobalWalkState);
        idleState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalDiscreteReady,BattleSystemMachine.FSMStateID.AIGlobalDiscreteReadyState);

        //-------------Walk-------------
        BattleSystemMachine.AIGlobalWalkState walkState = new BattleSystemMachine.AIGlobalWalkState(BattleSystemMachine.FSMStateID.AIGlobalWalkState, this);
        walkState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalIdle, BattleSystemMachine.FSMStateID.AIGlobalIdleState);
        walkState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalBusy, BattleSystemMachine.FSMStateID.AIGlobalBusyState);

        //----------Busy-----------
        BattleSystemMachine.AIGlobalBusyState busyState = new BattleSystemMachine.AIGlobalBusyState(BattleSystemMachine.FSMStateID.AIGlobalBusyState, this);
        busyState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalDequeue, BattleSystemMachine.FSMStateID.AIGlobalDequeueState);

        //--------------Dequeue-----------
        BattleSystemMachine.AIGlobalQequeueState dequeueState = new BattleSystemMachine.AIGlobalQequeueState(BattleSystemMachine.FSMStateID.AIGlobalDequeueState, this);
        dequeueState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalBusy, BattleSystemMachine.FSMStateID.AIGlobalBusyState);
        dequeueState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalIdle, BattleSystemMachine.FSMStateID.AIGlobalIdleState);
        
        //--------------DiscreteReady------------
        BattleSystemMachine.AIGlobalDiscreteReadyState discreteReadyState = new BattleSystemMachine.AIGlobalDiscreteReadyState(BattleSystemMachine.FSMStateID.AIGlobalDiscreteReadyState, this);
        discreteReadyState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalDIscreteBusy,BattleSystemMachine.FSMStateID.AIGlobalDIscreteBusyState); 

        //--------------DiscreteBusy------------
        BattleSystemMachine.AIGlobalDIscreteBusyState discreteBusyState = new BattleSystemMachine.AIGlobalDIscreteBusyState(BattleSystemMachine.FSMStateID.AIGlobalDIscreteBusyState,this);
        discreteBusyState.AddFSMState(BattleSystemMachine.FSMStateTranstion.AIGlobalDiscreteReady,BattleSystemMachine.FSMStateID.AIGlobalDiscreteReadyState);

        // The manager is built last and receives all six states under the same IDs their
        // transitions target, so every target named above is registered.
        stateMachine = new BattleSystemMachine.FSMStateManager<AISystemControl>(this);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.AIGlobalIdleState, idleState);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.AIGlobalWalkState, walkState);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.AIGlobalBusyState, busyState);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.AIGlobalDequeueState, dequeueState);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.AIGlobalDiscreteReadyState, discreteReadyState);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.AIGlobalDIscreteBusyState, discreteBusyState);
    }
    #endregion
}
