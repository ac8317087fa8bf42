/*
 * Runs the chase state. Each frame the actor walks in a straight line toward attackTarget and
 * changes state once the target is lost, either side's HP reaches zero, or it comes within
 * atkDist. Enter caches the target's AISystemControl and sets the first facing. Excutor runs
 * Response before Action, so state changes are decided before the frame's step is taken. Facing
 * comes from the angle between the actor's up axis and the target, and the run clip and flip
 * change only when facing changes. In range, a non-ToAttack actor whose target already has
 * registered attackers reserves a surround point on that target.
 */
using System;
using UnityEngine;

namespace BattleSystemMachine
{
	public class AITrackState : FSMState<AISystemControl>
	{

		public AITrackState(FSMStateID id,AISystemControl target)
		{
			ID = id;
			mTarget = target;
		}

		/// <summary>
		/// Set only in Enter and only when attackTarget is non-null; Response treats null as a lost
		/// target.
		/// </summary>
		private AISystemControl enemyCtl;
		public override void Enter(AISystemControl enter)
		{
			enter.curFsmStateID = ID;
			// Resetting to Null makes the first ActorDirectionChange call see a change and pick a
			// run clip.
			enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
			if (enter.attackTarget != null)
			{
				enemyCtl = enter.attackTarget.GetComponent<AISystemControl>();
			}
			FindTargetDirection(mTarget.cacheTransform, mTarget.attackTarget);
		}

		public override void Excutor(AISystemControl enter)
		{
			// Action still runs after Response has requested a state change, so the actor takes
			// this frame's step either way.
			Response(mTarget.cacheTransform, mTarget.attackTarget);
			Action(mTarget.cacheTransform,mTarget.attackTarget);
		}
		public override void Exit(AISystemControl enter)
		{

		}

		public override void Action(Transform player, Transform npc)
		{
			if (!mTarget.tk2dAnim.Playing)
			{
				mTarget.tk2dAnim.Play();
			}

			//按速度向目标移动
			if (npc != null)
			{
				// Steps at most moveSpeed * deltaTime in the xy plane and never overshoots the
				// target.
				Vector3 targetPos = Vector3.MoveTowards(new Vector3(player.position.x, player.position.y, 0), 
				new Vector3(npc.position.x, npc.position.y, 0), 
				mTarget.moveSpeed * Time.deltaTime);

				// z follows y (y 5 gives z 0.5), which is why the range test below uses Vector2
				// and ignores z.
				player.position = new Vector3(targetPos.x, targetPos.y, targetPos.y / 10);
			}
		}

		/// <summary>
		/// The checks run in a fixed order: missing target, own HP, target HP, tower handling, then
		/// range. The first one that fires returns, except that the in-range branch goes on to
		/// register with the target.
		/// </summary>
		public override void Response(Transform player, Transform npc)
		{
			//目标Tag为null，或者目标死亡
			if (npc == null || enemyCtl == null)
			{
				mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
				return;
			}

			// Any actor that is not a Hero is read as a Soldier here.
			int self_hp = mTarget.HeroInfo.AcotrType == ActorType.Hero ? mTarget.HeroInfo.HeroProperty.Hp : mTarget.HeroInfo.SoliderProperty.Hp;
			if (self_hp <= 0)
			{
				mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
				mTarget.attackTarget = null;
				return;
			}
			int enemy_hp = 0;
			switch (enemyCtl.HeroInfo.AcotrType)
			{
				case ActorType.Hero:
					enemy_hp = enemyCtl.HeroInfo.HeroProperty.Hp;
					break;
				case ActorType.Soldier:
					enemy_hp = enemyCtl.HeroInfo.SoliderProperty.Hp;
					break;
				case ActorType.TD:
					enemy_hp = enemyCtl.HeroInfo.TDProperty.Hp;
					break;
			}
			if (enemy_hp <= 0)
			{
				mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
				return;
			}
			// Against a tower, an actor whose type is not ToAttack moves straight to
			// WrapTrackTDState through SetCurrentFSMState rather than through a transition.
			if (enemyCtl.HeroInfo.AcotrType == ActorType.TD)
			{
				//英雄
				if (mTarget.HeroInfo.AcotrType == ActorType.Hero)
				{
					if (mTarget.HeroInfo.HeroProperty.Type != EngineersType.ToAttack)
					{
						mTarget.GetFSMMachine().SetCurrentFSMState(FSMStateID.WrapTrackTDState);
						return;
					}
				}
				//雇员
				else if (mTarget.HeroInfo.AcotrType == ActorType.Soldier)
				{
					if (mTarget.HeroInfo.SoliderProperty.AttackType != EngineersType.ToAttack)
					{
						mTarget.GetFSMMachine().SetCurrentFSMState(FSMStateID.WrapTrackTDState);
						return;
					}
				}
			}

			FindTargetDirection(player, npc);
			//计算距离，在攻击范围时，切换到攻击状态
			float distance = Vector2.Distance(player.position, npc.position);
			// Vector2.Distance drops z, so only the xy distance is compared with atkDist.
			if (distance <= mTarget.atkDist)
			{
				if (mTarget.HeroInfo.AcotrType == ActorType.Hero)
				{
					if (mTarget.HeroInfo.HeroProperty.Type == EngineersType.ToAttack)
					{
						mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.ReachTarget);
						return;
					}
				}
				else
				{
					if (mTarget.HeroInfo.SoliderProperty.AttackType == EngineersType.ToAttack)
					{
						mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.ReachTarget);
						return;
					}
				}

				AISystemControl aicOther = enemyCtl.LoadAtkMyEnemy();
				if (aicOther != null)
				{
					// Group 1 is asked for first. The group and index actually reserved are
					// written back into these locals and are not kept once Response returns.
					int group = 1;
					int index = 0;
					Vector3 pos = enemyCtl.LoadWrapAtkPos(ref group, ref index);
					// LoadWrapAtkPos returns an offset in the target's local space. TransformPoint
					// turns it into a world point, and the WrapTrackPos setter then flattens z.
					Vector3 worldpos = npc.TransformPoint(pos);
					mTarget.WrapTrackPos = worldpos;
					mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.EnterWrap);
				}
				else
				{
					mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.ReachTarget);
				}

				// A target that is not ToAttack records this actor, so later chasers get a
				// non-null LoadAtkMyEnemy result and are sent to surround.
				if (enemyCtl.HeroInfo.AcotrType == ActorType.Hero)
				{
					if (enemyCtl.HeroInfo.HeroProperty.Type != EngineersType.ToAttack)
					{
						enemyCtl.SaveAtkMyEnemy(mTarget);
					}
				}
				else if (enemyCtl.HeroInfo.SoliderProperty.AttackType != EngineersType.ToAttack)
				{
					enemyCtl.SaveAtkMyEnemy(mTarget);
				}
			}
		}
		
		/// <summary>
		/// 寻找方向
		/// </summary>
		/// <param name="player"></param>
		/// <param name="npc"></param>
		private void FindTargetDirection(Transform player, Transform npc)
		{
			if (npc == null || player == null) return;

			ActorDirectionObserver(player, npc);

			ActorDirectionChange();
		}

		/// <summary>
		/// 判断当前敌人或者攻击目标处于英雄的那个方位
		/// </summary>
		/// <param name="player"></param>
		/// <param name="npc"></param>
		private void ActorDirectionObserver(Transform player, Transform npc)
		{
			//求取攻击目标与英雄的方向向量
			Vector2 dir = npc.position - player.position;
			// Vector2.Angle gives 0 to 180 degrees between up and the target, so it cannot tell
			// left from right; the sign of the cross product's z does that.
			float dotPro = Vector2.Angle(player.up, dir);

			//计算两个向量的夹角，通过判断夹角的值是否大于180°
			Vector3 crossPro = Vector3.Cross(dir, player.up).normalized;
			// With up = (0,1) the cross z equals dir.x, so a target on the right gives +1.
			// Mathf.Sign returns 1 for 0, so a target dead ahead or behind gets the right-hand
			// variant. Example: dir (1,1) gives 45 degrees and z +1, which is RightUp.
			float crossResultZ = Mathf.Sign(crossPro.z);

			float resultValue = Vector2.Dot(dir, player.up);

			// The bands are 0–20 UpX, 20–70 XUp, 70–110 X, 110–160 XDown and 160–180 DownX.
			// Exactly 20 falls in the first band, 70 and 110 in the middle band, and 160 in the
			// last band.
			if (dotPro > 20 && dotPro < 70)
			{
				if (crossResultZ > 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightUp;
				}
				else if (crossResultZ < 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftUp;
				}
			}
			else if (dotPro >= 0 && dotPro <= 20)
			{
				if (crossResultZ > 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpRight;
				}
				else if (crossResultZ < 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpLeft;
				}
			}
			else if (dotPro >= 70 && dotPro <= 110)
			{
				if (crossResultZ > 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Right;
				}
				else if (crossResultZ < 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Left;
				}
			}
			else if (dotPro > 110 && dotPro < 160)
			{
				if (crossResultZ > 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightDown;
				}
				else if (crossResultZ < 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftDown;
				}
			}
			else if (dotPro >= 160 && dotPro <= 180)
			{
				if (crossResultZ > 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownRight;
				}
				else if (crossResultZ < 0)
				{
					mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownLeft;
				}
			}
		}

		/// <summary>
		/// Only a change of facing stops and restarts the clip, so the walk animation is not reset
		/// every frame.
		/// </summary>
		private void ActorDirectionChange()
		{
			//方向改变
			if (mTarget.actorDirectionId != mTarget.preActorDirectionId)
			{
				mTarget.preActorDirectionId = mTarget.actorDirectionId;

				if (mTarget.tk2dAnim.Playing)
				{
					mTarget.tk2dAnim.StopAndResetFrame();
				}
				// Each left/right pair shares one clip and differs only by FlipX. The runup pair
				// flips the opposite way to the others: UpLeft is flipped and UpRight is not.
				switch (mTarget.actorDirectionId)
				{
					case AISystemControl.ActorDirectionID.DownLeft:
						mTarget.tk2dsprite.FlipX = false;
						mTarget.tk2dAnim.Play("rundown");
						break;
					case AISystemControl.ActorDirectionID.DownRight:
						mTarget.tk2dsprite.FlipX = true;
						mTarget.tk2dAnim.Play("rundown");
						break;
					case AISystemControl.ActorDirectionID.Left:
						mTarget.tk2dsprite.FlipX = false;
						mTarget.tk2dAnim.Play("run180");
						break;
					case AISystemControl.ActorDirectionID.LeftDown:
						mTarget.tk2dsprite.FlipX = false;
						mTarget.tk2dAnim.Play("run45-down");
						break;
					case AISystemControl.ActorDirectionID.LeftUp:
						mTarget.tk2dsprite.FlipX = false;
						mTarget.tk2dAnim.Play("run45-up");
						break;
					case AISystemControl.ActorDirectionID.Right:
						mTarget.tk2dsprite.FlipX = true;
						mTarget.tk2dAnim.Play("run180");
						break;
					case AISystemControl.ActorDirectionID.RightDown:
						mTarget.tk2dsprite.FlipX = true;
						mTarget.tk2dAnim.Play("run45-down");
						break;
					case AISystemControl.ActorDirectionID.RightUp:
						mTarget.tk2dsprite.FlipX = true;
						mTarget.tk2dAnim.Play("run45-up");
						break;
					case AISystemControl.ActorDirectionID.UpLeft:
						mTarget.tk2dsprite.FlipX = true;
						mTarget.tk2dAnim.Play("runup");
						break;
					case AISystemControl.ActorDirectionID.UpRight:
						mTarget.tk2dsprite.FlipX = false;
						mTarget.tk2dAnim.Play("runup");
						break;

				}
			}
			else//方向未改变 并且播放完毕
			{
				if (!mTarget.tk2dAnim.Playing)
				{
					mTarget.tk2dAnim.Play();
				}
			}
		}
	}
}
