/*
 * Runs an AI actor's death. Enter takes the actor out of play: it marks it dead, clears its live
 * flag with BattleSystemControl, disables its collider, moves it under the scene root, cancels its
 * tweens and removes it from its attacker's list. Enter then plays a death sound and a death clip
 * facing the last attack target, and schedules a fade-out. Excutor waits for the death clip to
 * stop, counts down dieTime and destroys the GameObject. The fade starts 2 s after entry and lasts
 * 1 s. Destruction comes 3 s after the clip ends, plus the 1 s delay given to Destroy.
 */
using UnityEngine;

namespace BattleSystemMachine
{
	public class AIDieState : FSMState<AISystemControl>
	{
		private AISystemControl enemyCtl;
		/// <summary>
		/// Value dieTime is reset to after the destroy call.
		/// </summary>
		private float 	dieWaitTime = 3;
		/// <summary>
		/// Seconds still to wait. The countdown only runs after the death clip has stopped.
		/// </summary>
		private float	dieTime		= 3;
		
		public AIDieState(FSMStateID id , AISystemControl target)
		{
			ID = id;
			mTarget = target;
		}
		
		public override void Enter(AISystemControl enter)
		{
			enter.curFsmStateID	= ID;
			enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
			
			enter.isDied		= true;
			
			//死亡時去remove liveFlag
			BattleSystemControl.Instance.RemoveActorLiveFlag(enter , 0);
			
			//取消碰撞
			enter.GetComponent<Collider>().enabled = false;
			
			//將父物件歸還為root
			enter.cacheTransform.parent = mTarget.cacheTransform.root;
			// This runs after the reparent, so the z of 1 is measured in the root's space.
			enter.cacheTransform.localPosition = new Vector3( enter.cacheTransform.localPosition.x , enter.cacheTransform.localPosition.y , 1 );
			
			//取消UI動態
			LeanTween.cancel(mTarget.gameObject);
			
			// Without a target there is no attacker list to leave, and the facing falls back to
			// RightDown.
			if( enter.attackTarget != null )
			{
				enemyCtl = enter.attackTarget.GetComponent<AISystemControl>();
				enemyCtl.RemoveAtkMyEnemy( enter );
			}
			
			enter.DieSound();
			
			FindTargetDirection(mTarget.cacheTransform , mTarget.attackTarget);
			
			// This has to come after the LeanTween.cancel above, which would otherwise cancel this
			// fade as well.
			ActorDespawnAlphaEffect( mTarget.cacheTransform );
		}
		
		public override void Excutor(AISystemControl enter)
		{
			Action( mTarget.cacheTransform , null);
		}
		
		public override void Exit (AISystemControl enter)
		{
			
		}
		
		public override void Action( Transform player , Transform npc )
		{		
			if( !mTarget.tk2dAnim.Playing )
			{
				// Example: with dieTime 3, Destroy is called about 3 s after the clip stops, and
				// the object disappears 1 s later.
				dieTime -= Time.deltaTime;
				if( dieTime <= 0 )
				{
					// Resetting the timer keeps the countdown from reaching zero again, and
					// calling Destroy again, during the 1 s before the object is gone.
					dieTime = dieWaitTime;
					UnityEngine.Object.Destroy(mTarget.gameObject , 1);
				}
			}
		}
		
		public override void Response( Transform player , Transform npc )
		{
			
		}
		
		#region AI 攻略方向判定
		
		/// <summary>
		/// There is no null guard here, because the observer handles a missing target itself.
		/// </summary>
		private void FindTargetDirection( Transform player , Transform npc )
		{				
			ActorDirectionObserver(player , npc);
			
			ActorDirectionChange();
		}
		
		private void ActorDirectionObserver( Transform player , Transform npc )
		{		
			
			if( npc == null )
			{
				//若在death時沒有敵人時 固定設成右下移動
				mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightDown;
				return;
			}
			
			Vector2 dirToTarget   = npc.position - player.position;
			float 	angleToTarget = Vector2.Angle( (Vector2)player.up , dirToTarget );
			
			//if dirToTarget.x <= 0 mean left，>=0 mean right		
			Vector3 lhs  = Vector3.Cross(dirToTarget , player.up).normalized;
			// Mathf.Sign(0) is 1, so a target straight ahead or straight behind picks the Right
			// variant.
			float 	sign = Mathf.Sign(lhs.z);
			
			//dot < 0 ,mean target is lie the behind the player
			float 	dot  = Vector2.Dot(dirToTarget , (Vector2)player.up);
			// Uses the same angle bands as the attack state: 0–20 maps to Up*, 20–70 to *Up,
			// 70–110 to the sides, 110–160 to *Down and 160–180 to Down*.
			if( angleToTarget > 20 && angleToTarget < 70 )
			{
				//speerate left and right
				if( sign > 0 ) 
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightUp;
				}
				else if( sign < 0 )
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftUp;
				}
			}
			else if ( angleToTarget >= 0 && angleToTarget <= 20 )
			{	
				if( sign > 0 ) 
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpRight;
				}
				else if( sign < 0 )
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpLeft;
				}
			}
			else if ( angleToTarget >= 70 && angleToTarget <= 110 )
			{
				if( sign > 0 ) 
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Right;
				}
				else if( sign < 0 )
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Left;
				}
			}
			else if ( angleToTarget > 110 && angleToTarget < 160 )
			{		
				//speerate up and down
				if( sign > 0 ) 
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightDown;
				}
				else if( sign < 0 )
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftDown;
				}
			}
			else if ( angleToTarget >= 160 && angleToTarget <= 180 )
			{
				if( sign > 0 ) 
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownRight;
				}
				else if( sign < 0 )
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownLeft;
				}
			}
		}
		
		private void ActorDirectionChange()
		{ 	
		
			// Runs unconditionally, so the death clip always starts, whatever facing was stored
			// before.
			mTarget.preActorDirectionId = mTarget.actorDirectionId;
			
			//when direction change stop previous animation frame 			
			if( mTarget.tk2dAnim.Playing )
			{
				mTarget.tk2dAnim.Stop();
			}
			
			// All ten facings map to one of two clips, die45-down or die45-up, and FlipX picks the
			// side. A Null facing plays nothing.
			switch( mTarget.actorDirectionId )
			{
			//head down Character
			case AISystemControl.ActorDirectionID.DownLeft:
				mTarget.tk2dsprite.FlipX = true;
				mTarget.tk2dAnim.Play("die45-down");
				break;
			case AISystemControl.ActorDirectionID.DownRight:
				mTarget.tk2dsprite.FlipX = false;
				mTarget.tk2dAnim.Play("die45-down");
				break;
			case AISystemControl.ActorDirectionID.Left:
				mTarget.tk2dsprite.FlipX = false;
				mTarget.tk2dAnim.Play("die45-up");
				break;
			case AISystemControl.ActorDirectionID.LeftDown:
				mTarget.tk2dsprite.FlipX = true;
				mTarget.tk2dAnim.Play("die45-down");
				break;
			case AISystemControl.ActorDirectionID.LeftUp:
				mTarget.tk2dsprite.FlipX = false;
				mTarget.tk2dAnim.Play("die45-up");
				break;
			case AISystemControl.ActorDirectionID.Right:
				mTarget.tk2dsprite.FlipX = false;
				mTarget.tk2dAnim.Play("die45-up");
				break;
			case AISystemControl.ActorDirectionID.RightDown:
				mTarget.tk2dsprite.FlipX = false;
				mTarget.tk2dAnim.Play("die45-down");
				break;
			case AISystemControl.ActorDirectionID.RightUp:
				mTarget.tk2dsprite.FlipX = true;
				mTarget.tk2dAnim.Play("die45-up");
				break;
			case AISystemControl.ActorDirectionID.UpLeft:
				mTarget.tk2dsprite.FlipX = false;
				mTarget.tk2dAnim.Play("die45-up");
				break;
			case AISystemControl.ActorDirectionID.UpRight:
				mTarget.tk2dsprite.FlipX = true;
				mTarget.tk2dAnim.Play("die45-up");
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Fades the sprite's alpha from 1 to 0 linearly over 1 s, after a 2 s delay. Each step
		/// rebuilds the colour from the current RGB, so only alpha changes. The tween is bound to
		/// the actor's GameObject.
		/// </summary>
		private void ActorDespawnAlphaEffect( Transform player )
		{
			System.Action<float> updateAlpha = (value) => {
				mTarget.tk2dsprite.color = new Color( mTarget.tk2dsprite.color.r , mTarget.tk2dsprite.color.g , mTarget.tk2dsprite.color.b , value);
			};
			LTDescr action = LeanTween.value( player.gameObject , updateAlpha , 1 , 0 , 1f);
			action.setEase(LeanTweenType.linear);
			action.setUseEstimatedTime(false);
			action.setDelay(2);			
		}
		
		#endregion
	}
}
