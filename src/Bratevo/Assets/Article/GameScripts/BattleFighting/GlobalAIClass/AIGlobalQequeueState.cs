/*
 * Queue state of a group controller that gathers the group at a point and looks for nearby
 * enemies. Enter gives the controller a new empty enemyList and calls FindRangeEnemy. That method
 * prunes dead members, chooses a gathering point from the first member (which must be a hero) and
 * the first soldier's attack type, moves the controller there, and collects living units of the
 * opposing layer within radius 2. If it finds enemies, living members become children of the
 * controller, follow it with the shared list, and the controller goes busy. If it finds none,
 * members enter SelfDequeueState and Response returns the controller to idle after a short wait.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleSystemMachine
{
    public class AIGlobalQequeueState : FSMState<AISystemControl>
    {
        public AIGlobalQequeueState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        /// <summary>
        /// Set only on the no-enemy path. Response acts on the timer only while this is true.
        /// </summary>
        private bool isDequeue = false;
        private GlobalAIControl globalAICtl = null;

        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            // A new list is created on each entry, so members holding the previous list keep it,
            // and the later Clear affects only this one.
            mTarget.enemyList = new List<AISystemControl>();
            globalAICtl = mTarget as GlobalAIControl;
            FindRangeEnemy();
        }
        public override void Excutor(AISystemControl enter)
        {
            Response(null, null);
        }

        public override void Exit(AISystemControl enter)
        {
        }

        public override void Action(Transform player, Transform npc)
        {
        }

        public override void Response(Transform player, Transform npc)
        {
            waitDequeueTime -= Time.deltaTime;
            // The timer keeps counting down even while isDequeue is false. This is harmless
            // because FindRangeEnemy sets it to 1.0 or 0.5 before it sets isDequeue.
            if (waitDequeueTime <= 0 && isDequeue)
            {
                isDequeue = false;
                this.waitDequeueTime = 3f;
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalIdle);
            }
        }

        /// <summary>
        /// The wait is 1 second when no living battle actors remain to fall back on, and 0.5
        /// seconds otherwise.
        /// </summary>
        private float waitDequeueTime = 1.0f;
        private void FindRangeEnemy()
        {
            GlobalAIControl global = mTarget as GlobalAIControl;
            global.allPersonList.RemoveAll((a) => { return a == null ||  a.isDied == true; });
            // After the prune, this returns the first remaining member. List order therefore
            // decides the whole branch: a non-hero first member sends the controller straight back
            // to idle.
            AISystemControl worshipper = global.allPersonList.Find((a) => { return a != null && !a.isDied; });

            if (worshipper == null)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalIdle);
                return;
            }

            // Picks the first Soldier. With no soldier, or an attack type other than 1 or 2, no
            // search runs, enemyList stays empty and the group dequeues.
            AISystemControl soldierTrans = global.allPersonList.Find((a) => {
                return a.HeroInfo.AcotrType == ActorType.Soldier;
            });

            mTarget.enemyList.Clear();
            if (worshipper.HeroInfo.AcotrType == ActorType.Hero)
            {
                if (worshipper.HeroInfo.HeroProperty.Type == 2)//远战
                {
                    if (soldierTrans != null && soldierTrans.HeroInfo.SoliderProperty.AttackType == 2)
                        IsFindRangeEnemy(worshipper.cacheTransform.position);
                    else if (soldierTrans != null && soldierTrans.HeroInfo.SoliderProperty.AttackType == 1)
                    {
                        // For a ranged hero with melee soldiers, the point is the average position
                        // of all non-hero members; soldiers at (0,0) and (4,2) give (2,1). The
                        // Max(1, count) guard keeps the division defined when there are no
                        // non-hero members, which leaves the point at the origin.
                        Vector3 protect = Vector3.zero;
                        int count = 0;
                        for (int i = 0, length = global.allPersonList.Count; i < length; i++)
                        {
                            if (global.allPersonList[i] == null || global.allPersonList[i].HeroInfo.AcotrType == ActorType.Hero)
                                continue;
                            protect += global.allPersonList[i].cacheTransform.position;
                            count++;
                        }

                        count = Mathf.Max(1, count);
                        protect /= (float)count;
                        IsFindRangeEnemy(protect);
                    }
                }
                else//近战
                {
                    // A melee hero gathers at its own position for both soldier attack types.
                    if (soldierTrans != null && soldierTrans.HeroInfo.SoliderProperty.AttackType == 2)
                        IsFindRangeEnemy(worshipper.cacheTransform.position);
                    else if (soldierTrans != null && soldierTrans.HeroInfo.SoliderProperty.AttackType == 1)
                        IsFindRangeEnemy(worshipper.cacheTransform.position);
                }
            }
            else//非英雄附属小兵不做任何动作
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalIdle);
                return;
            }
            

            if (mTarget.enemyList.Count > 0)
            {
                this.isDequeue = false;
                ActiveActorIdleState();
            }
            else
            {
                bool isPlayer = mTarget.tag == "PlayerPoint" ? true : false;
                // This fallback list only decides the wait time. Its dead entries are removed from
                // the list that GetBattleActorList returned.
                List<AISystemControl> aiList = BattleSystemControl.Instance.GetBattleActorList(mTarget.Index, isPlayer);

                if (aiList != null)
                    aiList.RemoveAll((a) => { bool isDiedSelf = true; return a.isDied == isDiedSelf; });

                if (aiList == null || aiList.Count == 0)
                    waitDequeueTime = 1.0f;
                else
                    waitDequeueTime = 0.5f;

                this.isDequeue = true;

                AllActorDequeue();
            }
        }

        /// <summary>
        /// First reparents each living member under the controller's parent, so moving the
        /// controller does not drag them along. The controller then moves to movepos, whose z
        /// becomes 0 through the Vector2 parameter. Finally, every non-dead AISystemControl on an
        /// opposing-layer collider within radius 2 is added to enemyList.
        /// </summary>
        private bool IsFindRangeEnemy(Vector2 movepos)
        {
            for (int i = 0, length = globalAICtl.allPersonList.Count; i < length; i++)
            {
                if (globalAICtl.allPersonList[i] == null)
                    continue;
                if (globalAICtl.allPersonList[i].isDied)
                    continue;
                globalAICtl.allPersonList[i].cacheTransform.parent = mTarget.cacheTransform.parent;
            }

            mTarget.cacheTransform.position = movepos;
            // A PlayerPoint controller searches the Enemy layer, and any other tag searches the
            // Player layer.
            string layer = mTarget.cacheTransform.tag == "PlayerPoint" ? "Enemy" : "Player";

            //检测器
            Collider[] cols = Physics.OverlapSphere(movepos, 2f);
            // OverlapSphere sees 3D colliders only. A unit with several colliders on that layer is
            // added once per collider.
            foreach (Collider col in cols)
            {
                if (col.gameObject.layer == LayerMask.NameToLayer(layer))
                {
                    AISystemControl player = col.gameObject.GetComponent<AISystemControl>();
                    if (player.isDied)
                        continue;
                    mTarget.enemyList.Add(player);
                }
            }

            return mTarget.enemyList.Count > 0 ? true : false;
        }

        /// <summary>
        /// 同时开始攻击
        /// </summary>
        private void ActiveActorIdleState()
        {
            bool isPlayer = mTarget.tag == "PlayerPoint" ? true : false;
            for (int i = 0, length = globalAICtl.allPersonList.Count; i < length; i++)
            {
                if (globalAICtl.allPersonList[i] == null)
                    continue;
                if (globalAICtl.allPersonList[i].isDied)
                    continue;
                globalAICtl.allPersonList[i].cacheTransform.parent = mTarget.cacheTransform;
                globalAICtl.allPersonList[i].enemyList = mTarget.enemyList;
                globalAICtl.allPersonList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.FollowHeaderState);
            }

            mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalBusy);
        }

        /// <summary>
        /// Reparents each living member under the controller and sets it to SelfDequeueState.
        /// Members' enemy lists are not changed here.
        /// </summary>
        private void AllActorDequeue()
        {
            for (int i = 0, length = globalAICtl.allPersonList.Count; i < length; i++)
            {
                if (globalAICtl.allPersonList[i] == null)
                    continue;
                if (globalAICtl.allPersonList[i].isDied)
                    continue;
                globalAICtl.allPersonList[i].cacheTransform.parent = mTarget.cacheTransform;
                globalAICtl.allPersonList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.SelfDequeueState);
            }
        }
    }
}
