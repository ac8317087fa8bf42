
/*
 * Holds a tower-defense hero between attacks for a cooldown read from its TDProperty.WaitAtkTime.
 * Each tick it counts the cooldown down and checks its own health. Once the cooldown has run out,
 * it checks that the target still exists and is alive. If the target is within atkDist, it
 * restarts the countdown and requests ReachTarget to attack again; otherwise it requests
 * TargetAways or TargetDie. The facing helpers turn the hero toward the target using the idle
 * clips.
 */
using System;
using UnityEngine;

/// <summary>
/// 塔防英雄等待下一次攻击状态类
/// </summary>

namespace BattleSystemMachine
{
    public class TDWaitAttackState : FSMState<AISystemControl>
    {
        /// <summary>
        /// Controller of the target, cached in Enter. Its health is read once the cooldown ends.
        /// </summary>
        private AISystemControl enemyCtl;
        /// <summary>
        /// attWaitTime is the full cooldown and attTime is the part that remains. Both are
        /// overwritten in Enter, so the initial 1 second is replaced on every entry.
        /// </summary>
        private float attWaitTime = 1f, attTime = 1f;

        public TDWaitAttackState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            // Resetting the previous facing to Null makes the next facing update treat any
            // direction as new.
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
            // Enter needs attackTarget to be set, since it reads the component straight from it.
            enemyCtl = enter.attackTarget.GetComponent<AISystemControl>();
            attWaitTime = mTarget.HeroInfo.TDProperty.WaitAtkTime;
            // Starting the countdown at the full wait makes each visit wait the whole cooldown.
            // Example: WaitAtkTime 0.8 at 60 frames per second gives about 48 ticks before the
            // target checks run.
            attTime = attWaitTime;
        }

        public override void Excutor(AISystemControl enter)
        {
            Response(mTarget.cacheTransform, mTarget.attackTarget);
        }

        public override void Exit(AISystemControl enter)
        {
        }

        /// <summary>
        /// Resumes the current clip when it has stopped, without changing which clip it is.
        /// </summary>
        public override void Action(Transform player, Transform npc)
        {
            if (!mTarget.tk2dAnim.Playing)
            {
                mTarget.tk2dAnim.Play();
            }
        }

        public override void Response(Transform player, Transform npc)
        {
            // The countdown is decremented before any check, so time still passes on ticks that
            // end early.
            attTime -= Time.deltaTime;

            int hp = mTarget.HeroInfo.TDProperty.Hp;

            if (hp <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                return;
            }

            // During the cooldown only the hero's own health is watched. A lost or dead target is
            // noticed only after the wait ends.
            if (attTime > 0)
            {
                return;
            }

            if (npc == null)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
                return;
            }
            // AcotrType 0 reads the hero health block, and any other value reads the soldier
            // block.
            hp = (byte)enemyCtl.HeroInfo.AcotrType == 0 ? enemyCtl.HeroInfo.HeroProperty.Hp : enemyCtl.HeroInfo.SoliderProperty.Hp;
            if (hp <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
                return;
            }

            float dis = Vector2.Distance(mTarget.attackTarget.position, mTarget.cacheTransform.position);

            // Unlike the attack state there is no 0.2 margin here: any distance above atkDist
            // requests TargetAways, while a distance equal to atkDist counts as in range. Example:
            // with atkDist 2, a target at 2.1 requests TargetAways and one at 2.0 attacks again.
            if (dis > mTarget.atkDist)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetAways);
            }
            else
            {
                if (attTime <= 0)
                {
                    // Refills the countdown together with the ReachTarget request.
                    attTime = attWaitTime;
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.ReachTarget);
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no target. Otherwise it computes the direction and then
        /// applies its idle clip.
        /// </summary>
        private void FindTargetDirection(Transform player, Transform npc)
        {
            if (npc == null)
            {
                return;
            }
            ActorDirectionObserver(player, npc);
            ActorDirectionChange();
        }

        /// <summary>
        /// Uses the same ten-direction sorting as the other states: the angle from the hero's up
        /// vector gives the band, and the sign of the cross product's z gives the side. Mathf.Sign
        /// gives 1 for 0, so a target straight ahead or behind falls to UpRight or DownRight.
        /// </summary>
        private void ActorDirectionObserver(Transform player, Transform npc)
        {
            Vector2 pTonpc = npc.position - player.position;
            float angle = Vector2.Angle(player.up, pTonpc);
            Vector3 cross = Vector3.Cross(pTonpc, player.up).normalized;
            float sign = Mathf.Sign(cross.z);
            float result = Vector2.Dot(pTonpc, player.up);

            if (angle > 20 && angle < 70)
            {
                //右前 // 左前
                if (sign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightUp;
                }
                else if (sign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftUp;
                }
            }
            else if (angle >= 0 && angle <= 20)
            {
                //前右 // 前左
                if (sign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpRight;
                }
                else if (sign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpLeft;
                }
            }
            else if (angle >= 70 && angle <= 110)
            {
                //右 // 左 
                if (sign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Right;
                }
                else if (sign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Left;
                }
            }
            else if (angle > 110 && angle < 160)
            {
                //右下 // 左下
                if (sign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightDown;
                }
                else if (sign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftDown;
                }
            }
            else if (angle >= 160 && angle <= 180)
            {
                //下右 // 下左
                if (sign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownRight;
                }
                else if (sign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownLeft;
                }
            }
        }

        /// <summary>
        /// Switches the clip only when the direction changes, using the idle clips with the same
        /// flips as the idle state. An unchanged direction only resumes a stopped clip.
        /// </summary>
        private void ActorDirectionChange()
        {
            if (mTarget.actorDirectionId != mTarget.preActorDirectionId)
            {
                mTarget.preActorDirectionId = mTarget.actorDirectionId;
                if (mTarget.tk2dAnim.Playing)
                {
                    mTarget.tk2dAnim.Stop();
                }
                // Up and down each share one clip for both sides, mirrored by FlipX. DownRight and
                // UpLeft are flipped; DownLeft and UpRight are not.
                switch (mTarget.actorDirectionId)
                {
                    case AISystemControl.ActorDirectionID.DownLeft:// 下左
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("idledown");
                        break;
                    case AISystemControl.ActorDirectionID.DownRight:// 下右
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("idledown");
                        break;
                    case AISystemControl.ActorDirectionID.Left:// 左
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("idle180");
                        break;
                    case AISystemControl.ActorDirectionID.LeftDown:// 左下
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("idle45-down");
                        break;
                    case AISystemControl.ActorDirectionID.LeftUp:// 左上
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("idle45-up");
                        break;
                    case AISystemControl.ActorDirectionID.Right:// 右
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("idle180");
                        break;
                    case AISystemControl.ActorDirectionID.RightDown:// 右下
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("idle45-down");
                        break;
                    case AISystemControl.ActorDirectionID.RightUp:// 右上
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("idle45-up");
                        break;
                    case AISystemControl.ActorDirectionID.UpLeft:// 上左
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("idleup");
                        break;
                    case AISystemControl.ActorDirectionID.UpRight:// 上右
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("idleup");
                        break;

                    default:
                        break;
                }
            }
            else if (!mTarget.tk2dAnim.Playing)
            {
                mTarget.tk2dAnim.Play();
            }
        }
    }
}
