/*
 * Polls every 0.1 seconds for a skill to cast. When auto skill is on, it asks the controller for
 * the first selectable skill, registers it in the cooldown list, starts its own cooldown, builds
 * its behavior and fires AutoSkillReadyingEnd toward the play state. A poll that finds no skill,
 * or a skill already cooling down, waits for the next poll.
 */
namespace BattleSystemMachine
{
    using UnityEngine;

    using GameData;
    using AutoSkillSystem;

    public class AutoSkillReadyState : FSMState<BattleAutoSkillControl>
    {
        private float waitTime = 0.1f;
        private AutoSkillCDData skillProp;

        public AutoSkillReadyState(FSMStateID id, BattleAutoSkillControl target)
        {
            ID = id;
            mTarget = target;
        }

        public override void Enter(BattleAutoSkillControl enter)
        {
            enter.curFsmStateID = ID;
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
            waitTime -= Time.deltaTime;

            if (waitTime <= 0.0f)
            {
                // Resets to a flat 0.1 instead of carrying over the overshoot, so polls are at
                // least 0.1 seconds apart.
                waitTime = 0.1f;
                SelectCanUseSkill();
            }
        }

        public override void Action(Transform player, Transform npc)
        {

        }

        private void SelectCanUseSkill()
        {
            if (!mTarget.IsStartAutoSkill)
            {
                return;
            }

            if (mTarget.FindEnemyExist())
            {
                // When FindEnemyExist returns true, auto skill is switched off and the machine is
                // set to the Null state.
                mTarget.IsStartAutoSkill = false;
                mTarget.GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
                return;
            }

            skillProp = mTarget.LoadCanUseSkill();

            if (skillProp == null)
            {
                return;
            }

            // Stored on the controller before the cooldown check so the over state can later use
            // it for the public cooldown and its mask.
            mTarget.skillProperty = skillProp.skillProp;

            bool isWaitCdSkill = mTarget.SetSkillWaitCd(skillProp);

            if (!isWaitCdSkill)
            {
                return;
            }

            mTarget.ActiveSkillSelfCDTime(skillProp.skillProp);

            mTarget.SetItemBehavior(HeroSkillBehaviorMachine.CreateSkillBehavior(skillProp.skillProp, mTarget.IsPlayer, null));

            mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AutoSkillReadyingEnd);
        }
    }
}
