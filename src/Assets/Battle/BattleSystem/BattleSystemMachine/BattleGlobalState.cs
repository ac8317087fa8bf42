/*
 * A battle state for BattleSystemControl whose only effect is on entry, where it writes its own ID
 * into the controller's current-state field. Its update and exit steps do nothing.
 */
using UnityEngine;

namespace BattleSystemMachine
{
    public class BattleGlobalState : FSMState<BattleSystemControl>
    {
        public BattleGlobalState(FSMStateID id, BattleSystemControl target)
        {
            ID = id;
            mTarget = target;
        }

        public override void Enter(BattleSystemControl enter)
        {
            // This is the only place the state changes the controller, so after entry
            // curFsmStateId matches this state's ID.
            enter.curFsmStateId = ID;
        }

        public override void Excutor(BattleSystemControl enter)
        {
        
        }

        public override void Exit(BattleSystemControl enter)
        {
        
        }
    }
}
