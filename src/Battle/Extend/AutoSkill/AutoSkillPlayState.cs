/*
 * Plays the skill behavior prepared by the ready state once, on entry, then fires
 * AutoSkillPlayingEnd at once so the machine moves on to the cooldown state; its per-frame and
 * response hooks do nothing.
 */
namespace BattleSystemMachine
{
    using UnityEngine;

    using GameData;
    using AutoSkillSystem;

    public class AutoSkillPlayState : FSMState<BattleAutoSkillControl>
    {
        public AutoSkillPlayState(FSMStateID id, BattleAutoSkillControl target)
        {
            ID = id;
            mTarget = target;
        }

        public override void Enter(BattleAutoSkillControl enter)
        {
            enter.curFsmStateID = ID;

            ExctorSkillBehavior();
        }

        public override void Excutor(BattleAutoSkillControl enter)
        {
        }

        public override void Exit(BattleAutoSkillControl enter)
        {
        }

        public override void Response(Transform player, Transform npc)
        {

        }

        public override void Action(Transform player, Transform npc)
        {

        }

        private void ExctorSkillBehavior()
        {
            // Runs before the transition so the behavior set in the ready state is executed; if
            // none was set, the controller call does nothing.
            this.mTarget.ExcuterBehavior();
            mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AutoSkillPlayingEnd);
        }
    }
}
