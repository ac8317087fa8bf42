/*
 * Handles a tower-defense hero's death in one step on entry. It marks the actor dead and takes it
 * out of collision and out of the battle's live and attacker bookkeeping. It then plays the death
 * sound and the die clip, and spawns a burst prefab, followed half a second later by an effect
 * prefab. Finally it sets the machine's state to Null. The per-tick and exit hooks do nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// 塔防英雄死亡状态类
/// </summary>

namespace BattleSystemMachine
{
    public class TDDieState : FSMState<AISystemControl>
    {
        /// <summary>
        /// Controller of the actor this hero was attacking. It is used only in Enter, to remove the
        /// hero from that actor's attacker list.
        /// </summary>
        private AISystemControl enemyCtl;
        private float dieWaitTime = 1f, dieTime = 1f;

        public TDDieState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            // Disabling the collider takes the dead actor out of physics contacts and raycasts.
            enter.GetComponent<Collider>().enabled = false;
            enter.isDied = true;
            // Clears this hero from the battle controller's live bookkeeping. The attacker-list
            // step below is skipped when there is no target.
            BattleSystemControl.Instance.RemoveTDLiveFlag(enter);
            if (enter.attackTarget != null)
            {
                enemyCtl = enter.attackTarget.GetComponent<AISystemControl>();
                enemyCtl.RemoveAtkMyEnemy(enter);
            }
            enter.DieSound();
            DiedBoomPoint();
            mTarget.tk2dAnim.Play("die");
            // Sort order -1 draws the body behind sprites with a higher order in the same sorting
            // layer.
            enter.tk2dsprite.SortingOrder = -1;
            // Set last, after all the death effects have been started.
            enter.GetFSMMachine().SetCurrentFSMState(FSMStateID.Null);
        }

        public override void Excutor(AISystemControl enter)
        {
        }

        public override void Exit(AISystemControl enter)
        {
        }

        /// <summary>
        /// Spawns the burst prefab under the hero's transform, 0.5 units above its pivot, and
        /// schedules DiedEffect through LeanTween 0.5 seconds later. The delayed call reads
        /// mTarget.cacheTransform again, so the hero's transform has to exist at that point.
        /// </summary>
        private void DiedBoomPoint()
        {
            GameObject boomPoint = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/Weapon/TDBoomPoint", mTarget.cacheTransform);
            boomPoint.transform.localPosition = new Vector3(0, 0.5f, 0);
            LeanTween.delayedCall(0.5f, new Action(DiedEffect));
        }

        private void DiedEffect()
        {
            GameObject diedEffect = GameTool.Tool.LoadPrefab("Prefabs/BattleSystem/Weapon/TDFX", mTarget.cacheTransform);
        }

        /// <summary>
        /// Chooses between the die45-down and die45-up clips by direction and mirrors them with
        /// FlipX. It first records the direction as the previous one and stops any playing clip.
        /// Directions not listed, such as Null, leave the animation stopped.
        /// </summary>
        private void ActorDirectionChange()
        {
            mTarget.preActorDirectionId = mTarget.actorDirectionId;
            if (mTarget.tk2dAnim.Playing)
            {
                mTarget.tk2dAnim.Stop();
            }
            switch (mTarget.actorDirectionId)
            {
                case AISystemControl.ActorDirectionID.DownLeft:// 下左
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("die45-down");
                    break;
                case AISystemControl.ActorDirectionID.DownRight:// 下右
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("die45-down");
                    break;
                case AISystemControl.ActorDirectionID.Left:// 左
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("die45-up");
                    break;
                case AISystemControl.ActorDirectionID.LeftDown:// 左下
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("die45-down");
                    break;
                case AISystemControl.ActorDirectionID.LeftUp:// 左上
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("die45-up");
                    break;
                case AISystemControl.ActorDirectionID.Right:// 右
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("die45-up");
                    break;
                case AISystemControl.ActorDirectionID.RightDown:// 右下
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("die45-down");
                    break;
                case AISystemControl.ActorDirectionID.RightUp:// 右上
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("die45-up");
                    break;
                case AISystemControl.ActorDirectionID.UpLeft:// 上左
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("die45-up");
                    break;
                case AISystemControl.ActorDirectionID.UpRight:// 上右
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("die45-up");
                    break;

                default:
                    break;
            }
        }
    }
}
