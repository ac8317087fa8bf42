/*
 * Holds the auto-skill machine in a shared cooldown after a skill has played. On entry it starts
 * the public cooldown on the controller, then each update lowers a timer from 1 toward 0. Once the
 * timer reaches 0 it clears the cooldown mask and fires AutoSkillOverEnd, which the controller
 * wires back to the ready state.
 */
namespace BattleSystemMachine
{
    using UnityEngine;

    using GameData;

    public class AutoSkillOverState : FSMState<BattleAutoSkillControl>
    {
        private float useCDTime;
        private float waitTime = 1.0f;
        public AutoSkillOverState(FSMStateID id, BattleAutoSkillControl target)
        {
            ID = id;
            mTarget = target;
        }

        public override void Enter(BattleAutoSkillControl enter)
        {
            enter.curFsmStateID = ID;

            InitSkillPublicCDTime();
        }

        public override void Excutor(BattleAutoSkillControl enter)
        {
            Response(null, null);
        }

        public override void Exit(BattleAutoSkillControl enter)
        {
        }

        public override void Response(Transform player, Transform npc)
        {
            WaitSkillPublicCDTime();
        }

        public override void Action(Transform player, Transform npc)
        {

        }

        private void InitSkillPublicCDTime()
        {
            waitTime = 1.0f;

            // The timer falls from 1 at 1/PublicCDTime per second, so the wait lasts PublicCDTime
            // seconds; the enemy's 5 gives 0.2 per second and five seconds.
            useCDTime = 1.0f / this.mTarget.PublicCDTime;
            this.mTarget.ActiveSkillPublicCDTime(mTarget.skillProperty);
        }

        private void WaitSkillPublicCDTime()
        {
            waitTime = Mathf.MoveTowards(waitTime, 0.0f, useCDTime * Time.deltaTime);

            if (waitTime <= 0.0f)
            {
                this.mTarget.ClearSkillCDTimeMask(mTarget.skillProperty);
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AutoSkillOverEnd);
            }
        }
    }
}
