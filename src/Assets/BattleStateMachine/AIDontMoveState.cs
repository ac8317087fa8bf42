/*
 * Holds an AI actor in place while it carries a DontMove debuff. Enter shows the idle clip for the
 * current facing. On each tick, Response checks health and the debuff, and Action keeps the idle
 * clip looping. Once the debuff is off, the next state depends on the attack target. With no
 * target, the actor copies the enemy list from its parent's controller and requests TargetDie.
 * Otherwise it requests SeeTarget or ReachTarget, depending on distance.
 */
using UnityEngine;

namespace BattleSystemMachine
{
	public class AIDontMoveState : FSMState<AISystemControl>
	{
		/// <summary>
		/// Controller of the attack target, looked up again each time the distance test runs.
		/// </summary>
		private AISystemControl enemyCtl;
		
		public AIDontMoveState(FSMStateID id , AISystemControl target)
		{
			ID = id;
			mTarget = target;
		}
		
		public override void Enter(AISystemControl enter)
		{
			enter.curFsmStateID = ID;
			enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
			
			// Reuses the facing left by the previous state, so the actor idles the way it last
			// faced.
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
		
		public override void Response( Transform player , Transform npc )
		{
			// Type 0 reads HeroProperty and any other type reads SoliderProperty. Death is checked
			// before the debuff.
			int hp = (byte) mTarget.HeroInfo.AcotrType == 0 ? mTarget.HeroInfo.HeroProperty.Hp : mTarget.HeroInfo.SoliderProperty.Hp;
			if( hp <= 0 )
			{
				mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.NoHealth );
				return;
			}
			
			// While the debuff holds, nothing is requested and the actor stays in this state.
			if( !mTarget.HeroInfo.DebuffProperty.DontMove )
			{
				if( mTarget.attackTarget == null )
				{
					//TD死亡了 所以要重新改定才能不發呆 
					mTarget.enemyList = mTarget.cacheTransform.parent.GetComponent<AISystemControl>().enemyList;
					mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.TargetDie );
				}
				else
				{
					enemyCtl = mTarget.attackTarget.GetComponent<AISystemControl>();
					float dist = Vector2.Distance(mTarget.attackTarget.position ,mTarget.cacheTransform.position );
					// Reach is the actor's atkDist plus the target's MaxAttkOffset. Example: 1.5 +
					// 0.5 = 2, so a distance of 2.2 gives SeeTarget and 2.0 gives ReachTarget.
					if( dist > mTarget.atkDist + enemyCtl.HeroInfo.MaxAttkOffset )
					{
						mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.SeeTarget );
					}
					else
					{	
						mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.ReachTarget );
					}
				}
				return;
			}
		}
		
		#region AI NPC, Action
		
		public override void Action( Transform player , Transform npc )
		{			
			if( !mTarget.tk2dAnim.Playing )
			{	
				// Restarts the animator's current clip whenever it stops, which keeps the idle
				// looping.
				mTarget.tk2dAnim.Play();
			}
		}
		
		#endregion

		#region AI Animation
		
		//設定攻擊的方位
		private void SetActorDirection( AISystemControl.ActorDirectionID id )
		{
			//when direction change stop previous animation frame 			
			if( mTarget.tk2dAnim.Playing ) 
			{
				mTarget.tk2dAnim.StopAndResetFrame();
			}
			
			// Picks the idle clip and mirroring for each facing. A Null facing plays nothing, and
			// Action then resumes whatever clip is current.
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
