/*
 * Picks a random passive damage skill for the AI actor on entry and runs it through a skill
 * behavior built by HeroSkillBehaviorMachine; Excutor and Exit do nothing.
 */
using UnityEngine;
namespace BattleSystemMachine
{
    public class AISkillReadyState : FSMState<AISystemControl>
    {
        public AISkillReadyState(FSMStateID id, AISystemControl target)
        {
            ID = id; mTarget = target;
        }
        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            // Reseeds Unity's global random generator from the current UTC clock on each entry.
            Random.seed = (int)System.DateTime.Now.ToUniversalTime().ToBinary();
            // Random.Range with ints excludes its upper bound, so the index runs from 0 to Count -
            // 1, and the list must not be empty.
            int ranIndex = Random.Range(0, mTarget.HeroInfo.HeroProperty.HeroPassiveDamageSkillList.Count);
            var heroSkillDesData = mTarget.HeroInfo.HeroProperty.HeroPassiveDamageSkillList[ranIndex];
            var skillBehavior=HeroSkillBehaviorMachine.CreateSkillBehavior(heroSkillDesData, mTarget.HeroInfo.IsPlayer, enter);
            skillBehavior.Execute();
        }
        public override void Excutor(AISystemControl enter)
        {

        }
        public override void Exit(AISystemControl enter)
        {

        }
    }
}
