
/*
 * Keeps a tower-defense hero idle while it looks for something to attack. On entry, and then every
 * 0.1 seconds while it has no target, it picks a random enemy from the hero's enemy list. Each
 * tick it checks its own health; if the chosen enemy is within atkDist it requests ReachTarget,
 * and otherwise it drops the target and waits for the next pick. The facing helpers map a target's
 * angle to ten directions and play the matching idle clip, flipping the sprite for mirrored sides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 塔防英雄待机状态类
/// </summary>

namespace BattleSystemMachine
{
    public class TDIdleState : FSMState<AISystemControl>
    {
        /// <summary>
        /// Holds the hero's enemyList reference from the last search; it is read again from mTarget
        /// on each search.
        /// </summary>
        private List<AISystemControl> enemyAISystemCtlList;
        /// <summary>
        /// idleTime counts down between searches, and defaultTime is the value it restarts from.
        /// idleTime is not reset on Enter, so a countdown left from an earlier visit carries over.
        /// </summary>
        private float idleTime = 0.1f, defaultTime = 0.1f;

        public TDIdleState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }
        
        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            // Resets the previous facing to Null so that the next facing update treats any
            // direction as new.
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
            // Searches at once, so a target can be range-checked on the first tick without waiting
            // out the countdown.
            FindAttackTarget();
        }

        public override void Excutor(AISystemControl enter)
        {
            Response(mTarget.cacheTransform, mTarget.attackTarget);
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
        }

        /// <summary>
        /// Health is checked first, so NoHealth wins over any target outcome.
        /// </summary>
        public override void Response(Transform player, Transform npc)
        {
            int hp = mTarget.HeroInfo.TDProperty.Hp;

            if (hp <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                return;
            }
            if (mTarget.attackTarget != null)
            {
                float dis = Vector2.Distance(mTarget.attackTarget.position, mTarget.cacheTransform.position);

                // The comparison is strictly less-than, so a target exactly at atkDist counts as
                // out of range.
                if (dis < mTarget.atkDist)
                {
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.ReachTarget);
                }
                else
                {
                    // An out-of-range pick is dropped rather than kept, so the else branch runs on
                    // later ticks and rolls a new random enemy. Example: with two enemies at
                    // distances 1 and 5 and atkDist 3, each roll has an even chance of the far
                    // one. A far pick means waiting out the countdown before the next roll.
                    mTarget.attackTarget = null;
                }
            }
            else
            {
                // Example: at 60 frames per second deltaTime is about 0.0167, so the 0.1-second
                // countdown reaches zero after about six ticks.
                idleTime -= Time.deltaTime;
                if (idleTime <= 0)
                {
                    idleTime = defaultTime;
                    FindAttackTarget();
                }
            }
        }

        /// <summary>
        /// Clears the target first, so a null or empty enemy list leaves the hero with no target.
        /// Random.Range with int bounds excludes the maximum, so index always falls in 0..Count-1.
        /// The pick ignores distance; range is judged in Response.
        /// </summary>
        private void FindAttackTarget()
        {
            mTarget.attackTarget = null;
            enemyAISystemCtlList = mTarget.enemyList;
            if (enemyAISystemCtlList == null || enemyAISystemCtlList.Count == 0)
            {
                return;
            }
            int index = UnityEngine.Random.Range(0,enemyAISystemCtlList.Count);
            mTarget.attackTarget = enemyAISystemCtlList[index].cacheTransform;
        }

        /// <summary>
        /// With no target, it replays the idle clip for the direction already stored. Otherwise it
        /// recomputes the direction and applies it.
        /// </summary>
        private void FindTargetDirection(Transform player, Transform npc)
        {
            if (npc == null)
            {
                SetActorDirection(mTarget.actorDirectionId);
                return;
            }
            ActorDirectionObserver(player, npc);
            ActorDirectionChange();
        }

        /// <summary>
        /// Uses the same angle bands as the attack state: the unsigned angle between the hero's up
        /// vector and the offset to the target chooses the band, and the sign of the cross
        /// product's z chooses the side. Example: up (0,1) and offset (-1,-1) give angle 135 and
        /// cross.z = -1, so LeftDown.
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
        /// Only a changed direction stops the current clip and switches to the new one. An
        /// unchanged direction just resumes a stopped clip.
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
                SetActorDirection(mTarget.actorDirectionId);
            }
            else if (!mTarget.tk2dAnim.Playing)
            {
                mTarget.tk2dAnim.Play();
            }
        }

        /// <summary>
        /// Maps each direction to one of four idle clips and mirrors them with FlipX for the other
        /// side. The down clip is flipped for DownRight, while the up clip is flipped for UpLeft.
        /// Null or any other id changes nothing.
        /// </summary>
        private void SetActorDirection(AISystemControl.ActorDirectionID id)
        {
            switch (id)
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
    }
}
