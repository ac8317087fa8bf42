/*
 * Busy state of a group controller in discrete mode. It checks every 0.1 seconds of frame time
 * whether any member of the controller's enemy list is still alive, and requests the discrete
 * ready transition once none is. Enter caches the first group member whose actor type is Hero. On
 * each check, unless that hero is flagged DontMove, the hero is given a fresh battle actor list
 * and put back into Idle whenever its own enemy list is null or empty. Excutor drives the checks
 * each frame through Response.
 */
using UnityEngine;

namespace BattleSystemMachine
{
    public class AIGlobalDIscreteBusyState : FSMState<AISystemControl>
    {
        public AIGlobalDIscreteBusyState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        private AISystemControl heroCtl;
        private float waitFindTime = 0.1f;
        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            GlobalAIControl global = mTarget as GlobalAIControl;
            // Find returns null when the group has no Hero, and HeroEnemyDied then does nothing
            // until the next Enter.
            heroCtl = global.allPersonList.Find((a) => { return a.HeroInfo.AcotrType == ActorType.Hero; });
        }

        public override void Excutor(AISystemControl enter)
        {
            Response(null, null);
        }

        public override void Exit(AISystemControl enter)
        {

        }

        public override void Response(Transform player, Transform npc)
        {
            waitFindTime -= Time.deltaTime;

            if (waitFindTime <= 0)
            {
                // The timer is reset to the fixed interval, so any overshoot is dropped. With
                // 0.016 s frames, a check runs on every seventh frame (0.112 s).
                waitFindTime = 0.1f;

                if (IsEnemyDied())
                {
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalDiscreteReady);
                }

                HeroEnemyDied();
            }
        }


        private bool IsEnemyDied()
        {
            // A null list counts as all dead. Null entries are skipped, so an empty or all-null
            // list also reports true.
            if (mTarget.enemyList == null)
                return true;

            for (int i = 0, length = mTarget.enemyList.Count; i < length; i++)
            {
                if (mTarget.enemyList[i] != null && !mTarget.enemyList[i].isDied)
                    return false;
            }

            return true;
        }

        private void HeroEnemyDied()
        {
            if (heroCtl == null)
                return;

            if (heroCtl.HeroInfo.DebuffProperty.DontMove)
                return;

            // The tag and Index together choose which actor list GetBattleActorList returns.
            bool isPlayer = mTarget.tag == "PlayerPoint" ? true : false;

            if (heroCtl.enemyList == null || heroCtl.enemyList.Count == 0)
            {
                heroCtl.enemyList = BattleSystemControl.Instance.GetBattleActorList(mTarget.Index, isPlayer);
                heroCtl.GetFSMMachine().SetCurrentFSMState(FSMStateID.IdleState);
            }
        }
    }
}
