/*
 * Keeps an AI follower with its parent group. Enter picks an attack target and shows the idle clip
 * for the follower's facing. On each tick, Response checks health and updates depth, while Action
 * loops the idle clip. The target is the parent's target when facing a TD, otherwise the enemy
 * with the same Index, otherwise a random enemy. On death, the follower is moved from its parent
 * to the scene root as NoHealth is requested.
 */
using UnityEngine;

namespace BattleSystemMachine
{
	public class AIFollowHeaderState : FSMState<AISystemControl>
	{	
		private AISystemControl enemyCtl;
		private float followerWaitTime = 0.3f;
		
		public AIFollowHeaderState(FSMStateID id , AISystemControl target)
		{
			ID = id;
			mTarget = target;
		}
		
		public override void Enter(AISystemControl enter)
		{
			enter.curFsmStateID = ID;
			enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
			
			FindAttackTarget();
			
			SetActorDirection(mTarget.actorDirectionId);
		}
		
		public override void Excutor(AISystemControl enter)
		{
			Response( mTarget.cacheTransform , mTarget.attackTarget );
			Action(null , null);
		}
		
		public override void Exit (AISystemControl enter)
		{
			
		}
		
		#region AI NPC, Action
		
		public override void Action( Transform player , Transform npc )
		{			
			if( !mTarget.tk2dAnim.Playing )
			{	
				mTarget.tk2dAnim.Play();
			}
		}
		
		#endregion
		
		
		public override void Response( Transform player , Transform npc )
		{
		
			int hp = (byte) mTarget.HeroInfo.AcotrType == 0 ? mTarget.HeroInfo.HeroProperty.Hp : mTarget.HeroInfo.SoliderProperty.Hp;
			
			if( hp <= 0 )
			{
				mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.NoHealth );
				// Detaching from the parent stops the dying follower from moving with it.
				mTarget.cacheTransform.parent = mTarget.cacheTransform.root;
				return;
			}
			
			// Sets z to y / 10 so that depth follows height; for example, y = 4 gives z = 0.4.
			// This state requests no transition while the actor lives.
			mTarget.cacheTransform.position = new Vector3( mTarget.cacheTransform.position.x , 
														    mTarget.cacheTransform.position.y , 
															mTarget.cacheTransform.position.y / 10 );
		}
		
		//Follower 攻略前選定一個排序相同的Hero 做為 followed   ; 
		//但要注意若Hero 死亡了或 TD死亡時 要推定新的 followed
		private void FindAttackTarget()
		{	
			// The target is cleared first, so an empty list leaves the follower with no target.
			mTarget.attackTarget = null;
			
			if( mTarget.enemyList == null || mTarget.enemyList.Count == 0 )
			{
				SetActorDirection(AISystemControl.ActorDirectionID.RightUp);
				//TD消失了但AI Solider 繼續跟  
				return;
			}
			
			// Only the first entry is tested. The target then comes from the parent, which has to
			// be a GlobalAIControl whose attackTarget holds an AISystemControl on itself or a
			// child.
			if( mTarget.enemyList[0].HeroInfo.AcotrType == ActorType.TD ) 
			{
				GlobalAIControl mEnemyCtl = mTarget.cacheTransform.parent.GetComponent<AISystemControl>() as GlobalAIControl;
				mTarget.attackTarget = mEnemyCtl.attackTarget.GetComponentInChildren<AISystemControl>().cacheTransform;
				return;
			}
			
			// Pairs the follower with the first enemy whose Index equals its own.
			for( int i = 0 , imax = mTarget.enemyList.Count ; i < imax ; i++ )
			{
				if( mTarget.enemyList[i].Index == mTarget.Index )
				{
					mTarget.attackTarget = mTarget.enemyList[i].cacheTransform;
					return;
				}
			}
			
			// Reseeds Unity's shared Random from the current UTC time. This also changes the
			// sequence for every other user of Random.
			Random.seed = (int) System.DateTime.Now.ToUniversalTime().ToBinary();
			// The int overload excludes the max, so the index runs from 0 to Count − 1; for
			// example, Count 4 gives 0 to 3.
			int index = Random.Range(0, mTarget.enemyList.Count );
			mTarget.attackTarget = mTarget.enemyList[index].cacheTransform;
		}
		
		#region AI Animation
		
		//設定攻擊的方位
		private void SetActorDirection( AISystemControl.ActorDirectionID id )
		{
			//when direction change stop previous animation frame 			
			if( mTarget.tk2dAnim.Playing ) 
			{
				mTarget.tk2dAnim.StopAndResetFrame();
			}
			
			switch( id )
			{
				case AISystemControl.ActorDirectionID.DownLeft:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("idledown");
					break;
				case AISystemControl.ActorDirectionID.DownRight:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("idledown");
					break;
				case AISystemControl.ActorDirectionID.Left:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("idle180");
					break;
				case AISystemControl.ActorDirectionID.LeftDown:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("idle45-down");
					break;
				case AISystemControl.ActorDirectionID.LeftUp:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("idle45-up");
					break;
				case AISystemControl.ActorDirectionID.Right:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("idle180");
					break;
				case AISystemControl.ActorDirectionID.RightDown:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("idle45-down");
					break;
				case AISystemControl.ActorDirectionID.RightUp:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("idle45-up");
					break;
				case AISystemControl.ActorDirectionID.UpLeft:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("idleup");
					break;
				case AISystemControl.ActorDirectionID.UpRight:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("idleup");
					break;
				default:
					break;
			}
		}
		
		#endregion
	}
}
