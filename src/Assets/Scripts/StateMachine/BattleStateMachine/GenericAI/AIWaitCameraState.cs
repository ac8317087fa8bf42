/*
 * Holds an actor in an idle pose, facing the opposing side, while a camera sequence plays. Enter
 * sets the facing from whether the actor belongs to the player, and each Excutor tick only
 * restarts the current clip if it has stopped. This state requests no transition of its own.
 */
using UnityEngine;
using System;

namespace BattleSystemMachine
{
    public class AIWaitCameraState : FSMState<AISystemControl>
    {
        private float idleTime = 0f;
          

        /// <summary>
        /// 用来保存默认停止时间
        /// </summary>
        private float defaultIdleTime;

        public AIWaitCameraState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;

            //播放摄像机镜头动画前，先设定方向
            if (enter.HeroInfo.IsPlayer)
            {
                // Player actors face up-right and all others face down-left, so the two sides face
                // each other.
                SetActorDirection(AISystemControl.ActorDirectionID.RightUp);
            }
            else
            {
                SetActorDirection(AISystemControl.ActorDirectionID.LeftDown);
            }


        }

        public override void Excutor(AISystemControl enter)
        {
            // Action ignores both of its arguments, so nulls are passed.
            Action(null, null);

        }



        public override void Exit(AISystemControl enter)
        {
           
        }

        public override void Action(Transform player, Transform npc)
        {
            //空闲则重新播放动画
            if (!mTarget.tk2dAnim.Playing)
            {
                mTarget.tk2dAnim.Play();
            }
        }

        /// <summary>
        /// Applies a facing only visually: it sets FlipX and starts the matching idle clip. It does
        /// not write actorDirectionId or preActorDirectionId, and it does not stop the running clip
        /// first. Left/right pairs share a clip and differ only in FlipX, with the up pair flipped
        /// the other way round. Null and unlisted values do nothing.
        /// </summary>
        private void SetActorDirection(AISystemControl.ActorDirectionID id)
        {
            switch (id)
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
        
    }
}
