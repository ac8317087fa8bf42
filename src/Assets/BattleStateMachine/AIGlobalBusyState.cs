/*
 * Runs the group controller, a GlobalAIControl, while its troops fight. Enter switches every
 * living member of allPersonList into a combat transition. Response then polls every 0.1 s. When
 * no member is left alive, the group goes straight to AIGlobalIdleState. When no enemy is left
 * alive, it requests AIGlobalDequeue.
 */
using UnityEngine;

namespace BattleSystemMachine
{
	public class AIGlobalBusyState : FSMState<AISystemControl>
	{
		/// <summary>
		/// Poll countdown. Enter does not reset it, so a re-entry continues with the leftover time.
		/// </summary>
		private float waitFindTime = 0.1f;
		
		public AIGlobalBusyState(FSMStateID id , AISystemControl target)
		{
			ID = id;
			mTarget = target;
		}
		
		public override void Enter(AISystemControl enter)
		{
			enter.curFsmStateID = ID;
			
			//判定全軍設為Attack狀態
			ActiveActorSelfState();
		}
		
		public override void Excutor(AISystemControl enter)
		{
			Response( null , null );
		}
		
		public override void Exit (AISystemControl enter)
		{
			
		}
		
		public override void Response( Transform player , Transform npc )
		{
			
			waitFindTime -= Time.deltaTime;			
			if( waitFindTime <= 0 )
			{
				waitFindTime = 0.1f;
				// The own side is checked first, so when both sides are wiped out the result is
				// AIGlobalIdleState.
				if( IsGlobalDie( mTarget ))
				{
					// Sets the state directly instead of going through a transition.
					mTarget.GetFSMMachine().SetCurrentFSMState( FSMStateID.AIGlobalIdleState );
					return;
				}
				
				if( IsEnemyDied() )
				{
					mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.AIGlobalDequeue );
				}
			}
		}
		
		#region AI Global 判定及設定
		
		private bool IsEnemyDied()
		{
			// A missing list counts as all enemies dead, and null entries are skipped like dead
			// ones.
			if( mTarget.enemyList == null )
			{
				return true;
			}
			
			for( int i = 0 , imax = mTarget.enemyList.Count ; i < imax ; i++ )
			{
				if( mTarget.enemyList[i] != null && !mTarget.enemyList[i].isDied )
				{
					return false;
				}
			}
			return true;
		}
		
		private bool IsGlobalDie( AISystemControl enter )
		{
			// allPersonList is read through this cast, so the controller has to be a
			// GlobalAIControl.
			GlobalAIControl enterCtl = enter as GlobalAIControl;
			
			if( enterCtl.allPersonList == null )
			{
				return true;
			}
			
			//若有人活著則AI 就繼續			
			for( int i = 0 , imax = enterCtl.allPersonList.Count ; i < imax ; i++ )
			{
				if( enterCtl.allPersonList[i] != null && !enterCtl.allPersonList[i].isDied )
				{
					return false;
				}
			}
			return true;
		}
		
		private void ActiveActorSelfState()
		{
			GlobalAIControl selfCtl = mTarget as GlobalAIControl;
			
			for( int i = 0 , imax = selfCtl.allPersonList.Count ; i < imax ; i++ )
			{
				
				if( selfCtl.allPersonList[i].isDied ) 	continue;
				
				// Members whose type has byte value 0 always chase with SeeTarget. Others chase
				// when AttackType is 2 or the first enemy is a TD; otherwise they line up with
				// LineUpAttk.
				if( (byte) selfCtl.allPersonList[i].HeroInfo.AcotrType == 0 )
				{
					selfCtl.allPersonList[i].GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.SeeTarget );
				}
				else if( selfCtl.allPersonList[i].HeroInfo.SoliderProperty.AttackType == 2)
				{
					selfCtl.allPersonList[i].GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.SeeTarget );
				}
				else if( mTarget.enemyList != null && mTarget.enemyList[0] != null && mTarget.enemyList[0].HeroInfo.AcotrType == ActorType.TD)
				{
					selfCtl.allPersonList[i].GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.SeeTarget );
				}
				else
				{	
					//若Enemy是TD且自身為近戰 則不會進入排隊   
					selfCtl.allPersonList[i].GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.LineUpAttk );
				}
			}
		}
		#endregion
	}
}
