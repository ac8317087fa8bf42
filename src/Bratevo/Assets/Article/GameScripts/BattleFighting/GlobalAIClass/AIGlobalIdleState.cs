/*
 * Idle state of a group controller, which chooses targets for its group on Enter. When no member
 * is alive, it sets its machine to Null, prunes the dead, unregisters the controller from the
 * player or enemy global list chosen by its tag, and destroys its game object. Otherwise, a Normal
 * soldier type targets battle actors, puts living members into FollowHeaderState and requests the
 * walk transition. Any other type prefers TD actors and requests the discrete ready transition.
 * Both paths switch to the nearest candidate when the first candidate is a TD. Response separately
 * requests the busy transition once the target is within atkDist.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace BattleSystemMachine
{
    public class AIGlobalIdleState : FSMState<AISystemControl>
    {
        public AIGlobalIdleState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        private float moveSpeed = 0.5f;
        /// <summary>
        /// Holds the candidates from the last search, so that FindNearestTDTarget can read them
        /// after the finder fills it.
        /// </summary>
        private List<AISystemControl> enemyAISystemCtlList = null;
        private GlobalAIControl aiCtl = null;
        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
            aiCtl = enter as GlobalAIControl;
            bool isPlayer = mTarget.tag == "PlayerPoint" ? true : false;

            // This is true for a null group list or one holding only null or dead members.
            if (IsGlobalDie(enter))
            {
                mTarget.GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
                ClearDieActor(enter);
                if (isPlayer)
                    BattleSystemControl.Instance.GetPlayerGlobalList().Remove(enter);
                else
                    BattleSystemControl.Instance.GetEnemyGlobalList().Remove(enter);

                // The controller's own game object is destroyed after it is unregistered, which is
                // why Enter returns at once.
                GameObject.Destroy(enter.gameObject);
                return;
            }

            // Only SoldierType.Normal takes the actor-first path; every other value takes the
            // TD-first path.
            if (aiCtl.SoldierType == SoldierType.Normal)
                FindAttackTargetToNormal(enter);
            else
                FindAttackTargetToPriorityTD(enter);
        }

        public override void Excutor(AISystemControl enter)
        {
        }

        public override void Exit(AISystemControl enter)
        {
        }

        public override void Response(Transform player, Transform npc)
        {
            CalculateAttackDistance(player, npc);
        }

        private bool IsGlobalDie(AISystemControl enter)
        {
            GlobalAIControl global = enter as GlobalAIControl;
            if (global.allPersonList == null)
                return true;

            for (int i = 0, length = global.allPersonList.Count; i < length; i++)
            {
                if (global.allPersonList[i] != null && !global.allPersonList[i].isDied)
                    return false;
            }

            return true;
        }

        private void ClearDieActor(AISystemControl enter)
        {
            GlobalAIControl global = enter as GlobalAIControl;
            if (global.allPersonList == null)
                return;

            global.allPersonList.RemoveAll((a) => { bool isDiedSelf = true; return a == null || a.isDied == isDiedSelf; });
        }

        /// <summary>
        /// 附属单位优先攻击TD
        /// </summary>
        /// <param name="enter"></param>
        private void FindAttackTargetToPriorityTD(AISystemControl enter)
        {
            enter.attackTarget = null;
            bool isPlayer = mTarget.tag == "PlayerPoint" ? true : false;
            enemyAISystemCtlList = BattleSystemControl.Instance.GetTDActorList();
            // Ordinary battle actors are used only when the TD list is null or empty.
            if (enemyAISystemCtlList == null || enemyAISystemCtlList.Count == 0)
                enemyAISystemCtlList = BattleSystemControl.Instance.GetBattleActorList(mTarget.Index, isPlayer);
            if (enemyAISystemCtlList == null || enemyAISystemCtlList.Count == 0)
            {
                // With no candidates at all, living members are released into FollowHeaderState
                // with the controller's current enemyList. The controller requests no transition
                // and keeps the cleared target.
                ActiveActorSelfStateByNormal();
                return;
            }

            // The first candidate's transform parent is a default target, which
            // FindNearestTDTarget may replace.
            mTarget.attackTarget = enemyAISystemCtlList[0].cacheTransform.parent;
            mTarget.enemyList = enemyAISystemCtlList;
            FindNearestTDTarget();
            // On success, members are not restarted here, unlike the Normal path.
            mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalDiscreteReady);
        }

        /// <summary>
        /// 主角优先攻击Actor
        /// </summary>
        /// <param name="enter"></param>
        private void FindAttackTargetToNormal(AISystemControl enter)
        {
            enter.attackTarget = null;
            bool isPlayer = mTarget.tag == "PlayerPoint" ? true : false;
            enemyAISystemCtlList = BattleSystemControl.Instance.GetBattleActorList(mTarget.Index, isPlayer);

            if (enemyAISystemCtlList == null || enemyAISystemCtlList.Count == 0)
            {
                ActiveActorSelfStateByNormal();
                // Unlike the TD path, an empty result also drops the controller to the Null state
                // after the members are released.
                mTarget.GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
                return;
            }

            mTarget.attackTarget = enemyAISystemCtlList[0].cacheTransform.parent;
            mTarget.enemyList = enemyAISystemCtlList;
            FindNearestTDTarget();
            // Members are switched after the nearest-TD pick and enemyList assignment, so they
            // receive the final shared list.
            ActiveActorSelfStateByNormal();
            mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalWalk);
        }


        /// <summary>
        /// Acts only when the first candidate's actor type is TD. It then measures each candidate's
        /// XY distance from the controller (the Vector3 positions are converted to Vector2) and
        /// aims at the closest. For example, distances 5, 2 and 3.5 sort index 1 first, so
        /// candidate 1's transform parent becomes attackTarget. Both callers check that the list is
        /// non-empty before calling.
        /// </summary>
        private void FindNearestTDTarget()
        {
            if (enemyAISystemCtlList[0].HeroInfo.AcotrType == ActorType.TD)
            {
                List<tdNearStruct> nearList = new List<tdNearStruct>(4);

                for (int i = 0, length = enemyAISystemCtlList.Count; i < length; i++)
                {
                    float dis = Vector2.Distance(mTarget.cacheTransform.position, enemyAISystemCtlList[i].cacheTransform.position);
                    tdNearStruct tds;
                    tds = new tdNearStruct();
                    tds.index = i;
                    tds.value = dis;
                    nearList.Add(tds);
                }

                if (nearList.Count == 0)
                    return;

                // List.Sort is not stable, so between equal distances either candidate may win.
                nearList.Sort((a, b) => { return a.value.CompareTo(b.value); });
                mTarget.attackTarget = enemyAISystemCtlList[nearList[0].index].cacheTransform.parent;

                mTarget.enemyList = enemyAISystemCtlList;
            }
        }

        /// <summary>
        /// 离开闲置模式变成正常模式
        /// </summary>
        private void ActiveActorSelfStateByNormal()
        {
            GlobalAIControl global = mTarget as GlobalAIControl;
            for (int i = 0, length = global.allPersonList.Count; i < length; i++)
            {
                if (global.allPersonList[i] != null && !global.allPersonList[i].isDied)
                {
                    global.allPersonList[i].enemyList = mTarget.enemyList;
                    global.allPersonList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.FollowHeaderState);

                }
            }
        }

        /// <summary>
        /// Performs the same sweep as ActiveActorSelfStateByNormal, but puts living members into
        /// IdleState instead of FollowHeaderState.
        /// </summary>
        private void ActiveActorSelfStateByPriorityTD()
        {
            GlobalAIControl global = mTarget as GlobalAIControl;
            for (int i = 0, length = global.allPersonList.Count; i < length; i++)
            {
                if (global.allPersonList[i] != null && !global.allPersonList[i].isDied)
                {
                    global.allPersonList[i].enemyList = mTarget.enemyList;
                    global.allPersonList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.IdleState);
                }
            }
        }

        /// <summary>
        /// A null npc skips the check, and player must be non-null whenever npc is given. The
        /// comparison is inclusive: with atkDist 1.5, a distance of exactly 1.5 requests busy.
        /// </summary>
        private void CalculateAttackDistance(Transform player, Transform npc)
        {
            if (npc != null)
            {
                float dis = Vector3.Distance(player.position, npc.position);
                if (dis <= mTarget.atkDist)
                {
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalBusy);
                }
            }
        }
    }
}
