/*
 * Minimal skill behaviour: Execute logs the skill ID and, given an actor controller, asks its
 * state machine for the ReachTarget transition, with no effects or damage.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 默认的技能实现（没有被重写的技能）
/// </summary>
public class DefaultSkillBehavior : ISkillBehavior
{
    GameData.PBSkillProperty skillProperty;
    AISystemControl actorAICtl;

    public DefaultSkillBehavior(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
    }

    public void Execute()
    {
        Debug.Log("技能释放:"+skillProperty.ID);
        // A null controller still gets the skill log above; only the state transition is skipped.
        if(actorAICtl == null)
			return;
			
		Debug.Log("actorAICtl:" + actorAICtl.curFsmStateID);
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.ReachTarget);
    }
}
