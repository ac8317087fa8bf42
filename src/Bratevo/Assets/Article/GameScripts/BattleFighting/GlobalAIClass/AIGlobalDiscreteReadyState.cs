/*
 * Ready state of the discrete flow, and all of its work happens in Enter. If the group list is
 * null or holds only null or dead members, the controller's machine goes to the Null state and the
 * dead members are pruned. Otherwise it prunes dead or null enemies and refills an empty enemy
 * list from BattleSystemControl. It then aims at the first enemy, requests the discrete busy
 * transition and restarts every living member in Idle with an enemy list.
 */
using UnityEngine;

namespace BattleSystemMachine
{
    public class AIGlobalDiscreteReadyState : FSMState<AISystemControl>
    {
        public AIGlobalDiscreteReadyState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        private float moveSpeed = 0.5f;
        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
            GlobalAIControl global = enter as GlobalAIControl;
            // For example, a group of two members that both have isDied set gives true, and so
            // does a null list.
            if (IsGlobalDie(enter))
            {
                mTarget.GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
                ClearDieActor(enter);
                return;
            }

            FindAttackTarget(enter);
        }

        public override void Excutor(AISystemControl enter)
        {
        }

        public override void Exit(AISystemControl enter)
        {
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

            // Both null entries and members with isDied set are removed. The local isDiedSelf is
            // only the constant true.
            global.allPersonList.RemoveAll((a) => { bool isDiedSelf = true; return a == null || a.isDied == isDiedSelf; });
        }

        private void FindAttackTarget(AISystemControl enter)
        {
            // The target is cleared first, so a failed search leaves the controller with no
            // target.
            enter.attackTarget = null;
            bool isPlayer = mTarget.tag == "PlayerPoint" ? true : false;

            if (mTarget.enemyList != null)
                mTarget.enemyList.RemoveAll((a) => { bool isDiedSelf = true; return a == null || a.isDied == isDiedSelf; });
            if (mTarget.enemyList == null || mTarget.enemyList.Count == 0)
            {
                mTarget.enemyList = BattleSystemControl.Instance.GetBattleActorList(mTarget.Index, isPlayer);
                if (mTarget.enemyList == null || mTarget.enemyList.Count == 0)
                {
                    // Logging is the only response here; no transition is requested and members
                    // are not restarted.
                    Debug.Log("Error: FindAttackTarget is null,Your Win!!!");
                    return;
                }
            }
            // The first surviving entry is taken, not the nearest one, and the target is the
            // parent of its cached transform.
            mTarget.attackTarget = mTarget.enemyList[0].cacheTransform.parent;
            mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalDIscreteBusy);
            ActiveActorSelfState();
        }


        /// <summary>
        /// Living heroes without DontMove get their own freshly fetched battle actor list, while
        /// every other living member shares the controller's enemyList reference. Both kinds are
        /// then set to Idle. A hero flagged DontMove is skipped entirely and keeps its current
        /// state and list.
        /// </summary>
        private void ActiveActorSelfState()
        {
            bool isPlayer = mTarget.tag == "PlayerPoint" ? true : false;
            GlobalAIControl global = mTarget as GlobalAIControl;

            // There is no null check on allPersonList here, because Enter only reaches this after
            // IsGlobalDie found the list non-null.
            for (int i = 0, length = global.allPersonList.Count; i < length; i++)
            {
                if (global.allPersonList[i] == null || global.allPersonList[i].isDied)
                    continue;

                if (global.allPersonList[i].HeroInfo.AcotrType == ActorType.Hero)
                {
                    if (global.allPersonList[i].HeroInfo.DebuffProperty.DontMove)
                        continue;

                    global.allPersonList[i].enemyList = BattleSystemControl.Instance.GetBattleActorList(mTarget.Index, isPlayer);
                }
                else
                {
                    global.allPersonList[i].enemyList = mTarget.enemyList;
                }

                global.allPersonList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.IdleState);
            }
        }
    }
}
