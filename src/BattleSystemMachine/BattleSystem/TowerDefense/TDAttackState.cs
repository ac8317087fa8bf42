/*
 * Drives a tower-defense hero's attack step in a finite-state machine. On entry it checks that the
 * hero has a target, caches the target's controller, and turns the hero toward it. The target's
 * angle from the hero's up vector picks one of ten directions, and that direction picks both an
 * attack clip and a weapon point name. Each tick, Response checks the hero's health, the target's
 * health and the distance. In range it fires the weapon effect at the stored point and asks for
 * WaitAttack; otherwise it requests TargetDie, NoHealth or TargetAways.
 */
using System;
using UnityEngine;

/// <summary>
/// 塔防英雄攻击状态类
/// </summary>

namespace BattleSystemMachine
{
    public class TDAttackState : FSMState<AISystemControl>
    {
        /// <summary>
        /// Controller of the current attack target, cached in Enter. Response reads the target's
        /// health from it on every tick.
        /// </summary>
        private AISystemControl enemyCtl;
        /// <summary>
        /// Name of the weapon point passed to WeaponAttackEffect. It is cleared in Enter and filled
        /// only when ActorDirectionChange sees a new direction. Right-facing directions use the
        /// left-facing name with a leading minus, e.g. Right gives -atk180.
        /// </summary>
        private string curWeaponPoint = string.Empty;
        private bool isUseWeapon;
        public TDAttackState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        public override void Enter(AISystemControl enter)
        {
            // Cleared first so that a point from an earlier attack is not reused if no direction
            // case matches below.
            curWeaponPoint = string.Empty;
            enter.curFsmStateID = ID;

            if (enter.attackTarget != null)
            {
                // Resetting the previous direction to Null makes ActorDirectionChange treat the
                // computed direction as new. The attack clip and weapon point are therefore set on
                // entry even when the hero still faces the same way.
                enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
                enemyCtl = enter.attackTarget.GetComponent<AISystemControl>();
                FindTargetDirection(mTarget.cacheTransform, mTarget.attackTarget);
            }
            else
            {
                // Without a target the state cannot act, so it asks the machine for the TargetDie
                // transition and skips the facing setup.
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
                return;
            }
        }

        public override void Excutor(AISystemControl enter)
        {
            // Runs once per machine update, passing the hero's own transform and its current
            // target.
            Response(mTarget.cacheTransform, mTarget.attackTarget);
        }

        public override void Exit(AISystemControl enter)
        {

        }

        public override void Action(Transform player, Transform npc)
        {
        }

        /// <summary>
        /// The checks run in a fixed order: the hero's own health first, so NoHealth wins over
        /// every target outcome. Next come whether the target transform still exists, then the
        /// target's health, and only then the distance. Each failed check requests one transition
        /// and returns.
        /// </summary>
        public override void Response(Transform player, Transform npc)
        {
            int hp = mTarget.HeroInfo.TDProperty.Hp;

            if (hp <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                return;
            }

            if (npc == null)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
                return;
            }
            // AcotrType 0 reads the hero health block and any other value reads the soldier block,
            // so heroes and soldiers can both be targets. enemyCtl comes from Enter, not from npc.
            hp = (byte)enemyCtl.HeroInfo.AcotrType == 0 ? enemyCtl.HeroInfo.HeroProperty.Hp : enemyCtl.HeroInfo.SoliderProperty.Hp;
            if (hp <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
                return;
            }
            // Distance is measured in the XY plane only, since both positions become Vector2.
            float dis = Vector2.Distance(mTarget.attackTarget.position, mTarget.cacheTransform.position);
            // Between atkDist and atkDist + 0.2 neither branch runs, so the state stays as it is
            // on that tick. Example: with atkDist 2, a distance of 1.9 attacks, 2.1 stays here,
            // and 2.3 requests TargetAways.
            if (dis < mTarget.atkDist)
            {
                // Fires the weapon effect at the point chosen from the hero's facing, then hands
                // over to WaitAttack.
                mTarget.WeaponAttackEffect(curWeaponPoint);

                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.WaitAttack);
            }
            else if (dis > mTarget.atkDist + 0.2f)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetAways);
            }
        }

        /// <summary>
        /// Turns the hero toward npc by first working out the direction and then applying its clip.
        /// It does nothing when there is no target.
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
        /// Sorts the target into one of ten directions. angle is the unsigned angle (0 to 180
        /// degrees) between the hero's up vector and the offset to the target, and it picks the
        /// band; the z of the cross product picks the side. Example: up (0,1) and offset (1,1) give
        /// angle 45 and cross.z = 1, so RightUp. Mathf.Sign returns 1 for 0, so a target straight
        /// ahead or behind, where the cross product is zero, gets UpRight or DownRight.
        /// </summary>
        private void ActorDirectionObserver(Transform player, Transform npc)
        {
            Vector2 pTonpc = npc.position - player.position;
            float angle = Vector2.Angle(player.up, pTonpc);
            Vector3 cross = Vector3.Cross(pTonpc, player.up).normalized;
            float sign = Mathf.Sign(cross.z);
            float result = Vector2.Dot(pTonpc, player.up);

            // The five bands, 0-20, 20-70, 70-110, 110-160 and 160-180, cover the whole range with
            // no gap, so one of them always matches.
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
        /// Switches the clip only when the direction has changed since the last recorded one;
        /// otherwise it just resumes a stopped animation.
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
                switch (mTarget.actorDirectionId)
                {
                    case AISystemControl.ActorDirectionID.DownLeft:// 下左
                    case AISystemControl.ActorDirectionID.DownRight:// 下右
                        curWeaponPoint = "atkdown";
                        // For ModelID 158001, FlipX is left as it is. Every other model gets the
                        // flip set per direction: false for left, up and down facings, and true
                        // for right ones.
                        if (mTarget.HeroInfo.TDProperty.ModelID != 158001)
                        {
                            mTarget.tk2dsprite.FlipX = false;
                        }
                        mTarget.tk2dAnim.Play("atkdown");
                        break;
                    case AISystemControl.ActorDirectionID.Left:// 左
                        curWeaponPoint = "atk180";
                        if (mTarget.HeroInfo.TDProperty.ModelID != 158001)
                        {
                            mTarget.tk2dsprite.FlipX = false;
                        }
                        mTarget.tk2dAnim.Play("atk180");
                        break;
                    case AISystemControl.ActorDirectionID.LeftDown:// 左下
                        curWeaponPoint = "atk45-down";
                        if (mTarget.HeroInfo.TDProperty.ModelID != 158001)
                        {
                            mTarget.tk2dsprite.FlipX = false;
                        }
                        mTarget.tk2dAnim.Play("atk45-down");
                        break;
                    case AISystemControl.ActorDirectionID.LeftUp:// 左上
                        curWeaponPoint = "atk45-up";
                        if (mTarget.HeroInfo.TDProperty.ModelID != 158001)
                        {
                            mTarget.tk2dsprite.FlipX = false;
                        }
                        mTarget.tk2dAnim.Play("atk45-up");
                        break;
                    // Right-facing cases reuse the left-facing clips, mirrored with FlipX true,
                    // and use the minus-prefixed weapon point name.
                    case AISystemControl.ActorDirectionID.Right:// 右
                        if (mTarget.HeroInfo.TDProperty.ModelID != 158001)
                        {
                            mTarget.tk2dsprite.FlipX = true;
                        }
                        mTarget.tk2dAnim.Play("atk180");
                        curWeaponPoint = "-atk180";
                        break;
                    case AISystemControl.ActorDirectionID.RightDown:// 右下
                        curWeaponPoint = "-atk45-down";
                        if (mTarget.HeroInfo.TDProperty.ModelID != 158001)
                        {
                            mTarget.tk2dsprite.FlipX = true;
                        }
                        mTarget.tk2dAnim.Play("atk45-down");
                        break;
                    case AISystemControl.ActorDirectionID.RightUp:// 右上
                        curWeaponPoint = "-atk45-up";
                        if (mTarget.HeroInfo.TDProperty.ModelID != 158001)
                        {
                            mTarget.tk2dsprite.FlipX = true;
                        }
                        mTarget.tk2dAnim.Play("atk45-up");
                        break;
                    case AISystemControl.ActorDirectionID.UpLeft:// 上左
                    // Both up directions share one unflipped clip and point, as do both down
                    // directions.
                    case AISystemControl.ActorDirectionID.UpRight:// 上右
                        curWeaponPoint = "atkup";
                        if (mTarget.HeroInfo.TDProperty.ModelID != 158001)
                        {
                            mTarget.tk2dsprite.FlipX = false;
                        }
                        mTarget.tk2dAnim.Play("atkup");
                        break;

                    // Null or any other id changes nothing more after the stop above.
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
