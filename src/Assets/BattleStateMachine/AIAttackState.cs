/*
 * Drives an AI actor's attack. On entry it turns the actor toward its attack target and starts the
 * matching attack clip. On each tick it waits for that clip to finish, and fires the weapon effect
 * once when the clip reaches a set frame. When the clip stops, it checks the attacker's own
 * health, whether a target still exists, and the target's health. It then requests NoHealth or
 * WaitAttack, and applies damage only while the target is alive. The enemy controller cached in
 * Enter is reused by Response, and the isUseWeapon flag links the playing phase to the resolving
 * phase.
 */
using UnityEngine;

namespace BattleSystemMachine
{
	public class AIAttackState : FSMState<AISystemControl>
	{
		/// <summary>
		/// Controller of the attack target, looked up in Enter. Response reads its health and
		/// applies damage to it, so it has to be set before the first Response call.
		/// </summary>
		private AISystemControl enemyCtl;
		/// <summary>
		/// Set once the weapon effect has fired during the current clip, and cleared when the hit
		/// is resolved. This keeps the effect from firing on every tick that shows the same frame.
		/// </summary>
		private bool isUseWeapon = false;
		/// <summary>
		/// Animation frame on which the weapon effect is triggered; Enter chooses it from the actor
		/// type.
		/// </summary>
		private float weaponFrame;
		
		/// <summary>
		/// Keeps the state ID and the actor this instance controls. Most later steps read mTarget
		/// rather than the argument handed to Enter or Excutor.
		/// </summary>
		public AIAttackState(FSMStateID id , AISystemControl target)
		{
			ID = id;
			mTarget = target;
		}	
		
		public override void Enter(AISystemControl enter)
		{
			enter.curFsmStateID = ID;
			if( enter.attackTarget != null )
			{
				// Resetting the previous facing to Null makes ActorDirectionChange see a change,
				// so the attack clip is restarted on entry even when the facing is unchanged.
				enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
				enemyCtl = enter.attackTarget.GetComponent<AISystemControl>();
				FindTargetDirection(mTarget.cacheTransform , mTarget.attackTarget );
			}
			
			// An actor whose type has byte value 0 triggers the effect on frame 3; every other
			// type triggers it on frame 2.
			weaponFrame = (byte) enter.HeroInfo.AcotrType == 0 ? 3 : 2;
		}
		
		public override void Excutor(AISystemControl enter)
		{
			// Called on each tick; all of the attack resolution lives in Response.
			Response(mTarget.cacheTransform , mTarget.attackTarget);
		}
		public override void Exit (AISystemControl enter)
		{
			
		}
		
		public override void Response( Transform player , Transform npc )
		{		
			// Nothing is resolved while the clip plays, so the hit only lands after the clip has
			// ended.
			if( mTarget.tk2dAnim.Playing )
			{
				//判定攻撃時的frame去增加武器效果 		
				if( mTarget.tk2dAnim.CurrentFrame == weaponFrame && !isUseWeapon )
				{
					isUseWeapon = true;
					mTarget.WeaponAttackEffect(string.Empty);
				}
				return;
			}
			
			// Type 0 keeps its health in HeroProperty, and any other type keeps it in
			// SoliderProperty.
			int hp = (byte) mTarget.HeroInfo.AcotrType == 0 ? mTarget.HeroInfo.HeroProperty.Hp : mTarget.HeroInfo.SoliderProperty.Hp;
			
			if( hp <= 0 )
			{
				// The attacker's own death takes priority over finishing the attack.
				mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.NoHealth );
				return;
			}
			
			if( npc == null )
			{
				// With no target left there is nothing to hit, so the actor goes back to waiting.
				mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.WaitAttack );
				return;
			}
			
			// Reuses hp for the target's health. A target type outside these three cases leaves
			// the attacker's own value in hp.
			switch( enemyCtl.HeroInfo.AcotrType )
			{
			case ActorType.Hero:
				hp = enemyCtl.HeroInfo.HeroProperty.Hp;
				break;
			case ActorType.Soldier:
				hp = enemyCtl.HeroInfo.SoliderProperty.Hp;
				break;
			case ActorType.TD:
				hp = enemyCtl.HeroInfo.TDProperty.Hp;
				break;
			}
			
			if( hp <= 0 )
			{
				// The target is already dead, so no damage is dealt and the flag is cleared for
				// the next swing.
				isUseWeapon = false;
				mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.WaitAttack );
				return;
			}
			
			// The transition request and the damage happen in the same tick. Clearing the flag
			// afterwards lets the next attack clip fire its effect again.
			mTarget.GetFSMMachine().SetCurrentStateTransition( FSMStateTranstion.WaitAttack );
			enemyCtl.CaulateAttackDamage( mTarget.HeroInfo );
			isUseWeapon = false;
		}
		
		#region AI 攻略方向判定
		
		/// <summary>
		/// Without a target nothing changes, so the previous facing and clip stay in place.
		/// </summary>
		private void FindTargetDirection( Transform player , Transform npc )
		{		
			if( npc == null )
			{
				return;
			}
			
			ActorDirectionObserver(player , npc);
			
			ActorDirectionChange();
		}
		
		/// <summary>
		/// Sorts the target into one of ten facings. The angle is unsigned (0 to 180) between the
		/// actor's up axis and the target, and the z of the cross product tells the side. Example:
		/// with up = (0,1) and the target at offset (1,1), the angle is 45, which falls in the
		/// 20–70 band. Cross z = 1·1 − 1·0 = 1, so the facing is RightUp.
		/// </summary>
		private void ActorDirectionObserver( Transform player , Transform npc )
		{		
			Vector2 dirToTarget   = npc.position - player.position;
			float 	angleToTarget = Vector2.Angle( (Vector2)player.up , dirToTarget );
			
			//if dirToTarget.x <= 0 mean left，>=0 mean right		
			Vector3 lhs  = Vector3.Cross(dirToTarget , player.up).normalized;
			// Mathf.Sign returns 1 for zero. A target straight ahead or straight behind (cross z =
			// 0) therefore takes the Right variant, for example UpRight at angle 0.
			float 	sign = Mathf.Sign(lhs.z);
			
			//dot < 0 ,mean target is lie the behind the player
			float 	dot  = Vector2.Dot(dirToTarget , (Vector2)player.up);
			// The boundary angles fall as follows: 20 goes to the Up band, 70 and 110 go to the
			// side band, and 160 goes to the Down band.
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
			// A new facing restarts the clip. With the same facing, only a stopped clip is
			// resumed.
			if( mTarget.actorDirectionId != mTarget.preActorDirectionId )
			{
				mTarget.preActorDirectionId = mTarget.actorDirectionId;
				
				//when direction change stop previous animation frame 			
				if( mTarget.tk2dAnim.Playing )
				{
					mTarget.tk2dAnim.StopAndResetFrame();
				}
				
				// FlipX mirrors the sprite so one clip serves both sides. A Null facing plays
				// nothing.
				switch( mTarget.actorDirectionId )
				{
				//head down Character
				case AISystemControl.ActorDirectionID.DownLeft:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atkdown");
					break;
				case AISystemControl.ActorDirectionID.DownRight:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atkdown");
					break;
				case AISystemControl.ActorDirectionID.Left:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atk180");
					break;
				case AISystemControl.ActorDirectionID.LeftDown:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atk45-down");
					break;
				case AISystemControl.ActorDirectionID.LeftUp:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atk45-up");
					break;
				case AISystemControl.ActorDirectionID.Right:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atk180");
					break;
				case AISystemControl.ActorDirectionID.RightDown:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atk45-down");
					break;
				case AISystemControl.ActorDirectionID.RightUp:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atk45-up");
					break;
				case AISystemControl.ActorDirectionID.UpLeft:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atkup");
					break;
				case AISystemControl.ActorDirectionID.UpRight:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atkup");
					break;
				default:
					break;
				}
			}
			else  if (!mTarget.tk2dAnim.Playing)
			{
				mTarget.tk2dAnim.Play();
			}
		}
		
		private void SetActorDirection( AISystemControl.ActorDirectionID id )
		{	
			switch( id )
			{
				case AISystemControl.ActorDirectionID.DownLeft:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atkdown");
					break;
				case AISystemControl.ActorDirectionID.DownRight:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atkdown");
					break;
				case AISystemControl.ActorDirectionID.Left:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atk180");
					break;
				case AISystemControl.ActorDirectionID.LeftDown:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atk45-down");
					break;
				case AISystemControl.ActorDirectionID.LeftUp:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atk45-up");
					break;
				case AISystemControl.ActorDirectionID.Right:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atk180");
					break;
				case AISystemControl.ActorDirectionID.RightDown:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atk45-down");
					break;
				case AISystemControl.ActorDirectionID.RightUp:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atk45-up");
					break;
				case AISystemControl.ActorDirectionID.UpLeft:
					mTarget.tk2dsprite.FlipX = false;
					mTarget.tk2dAnim.Play("atkup");
					break;
				case AISystemControl.ActorDirectionID.UpRight:
					mTarget.tk2dsprite.FlipX = true;
					mTarget.tk2dAnim.Play("atkup");
					break;
				default:
					break;
			}
			
			if( !mTarget.tk2dAnim.Playing )
			{
				mTarget.tk2dAnim.Play();
			}
		}
		
		#endregion
	}
}
