/*
 * Walk state of a group controller, which moves it toward its attack target and plays a matching
 * run animation. Enter computes a facing from the vector to attackTarget. Because the previous
 * facing was reset, every tk2d animator under the controller then restarts with the matching
 * looping clip and horizontal flip. Each frame, Excutor first runs the distance checks: an empty
 * enemy list requests idle, and being within atkDist plus 0.5 of the target or of the first enemy
 * requests busy. It then steps the controller toward the target. Exit sets every current clip back
 * to playing once.
 */
using UnityEngine;

namespace BattleSystemMachine
{
    public class AIGlobalWalkState : FSMState<AISystemControl>
    {
        public AIGlobalWalkState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        private float moveSpeed = 1.5f;
        /// <summary>
        /// The name of the last run clip started by StartBattleState.
        /// </summary>
        private string curAnimName = string.Empty;

        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
            FindTargetDirection(mTarget.cacheTransform, mTarget.attackTarget);
        }

        public override void Excutor(AISystemControl enter)
        {
            // Response runs before Action, so the distance checks use the position from before
            // this frame's step.
            Response(mTarget.cacheTransform, mTarget.attackTarget);
            Action(mTarget.cacheTransform, mTarget.attackTarget);
        }

        public override void Exit(AISystemControl enter)
        {
            // Switching each current clip to Once lets the looping run animation end after the
            // state is left.
            tk2dSpriteAnimator[] tkAnims = mTarget.cacheTransform.GetComponentsInChildren<tk2dSpriteAnimator>();
            for (int i = 0, length = tkAnims.Length; i < length; i++)
            {
                if (tkAnims[i].CurrentClip != null)
                {
                    tkAnims[i].CurrentClip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Once;
                }
            }
        }

        public override void Action(Transform player, Transform npc)
        {
            if (npc != null)
            {
                // MoveTowards never overshoots. With moveSpeed 1.5 and a 0.02 s frame, the step is
                // 0.03 units, or less when the target is closer. The move includes z.
                player.position = Vector3.MoveTowards(player.position, npc.position, moveSpeed * Time.deltaTime);
            }
        }

        public override void Response(Transform player, Transform npc)
        {
            CalculateAttackDistance(player, npc);
        }

        private void CalculateAttackDistance(Transform player, Transform npc)
        {
            // An empty or null enemy list requests idle and skips the distance checks.
            if (mTarget.enemyList == null || mTarget.enemyList.Count == 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalIdle);
                return;
            }

            if (npc != null)
            {
                float dis = Vector3.Distance(player.position, npc.position);
                // The 0.5 margin widens the reach: with atkDist 1, busy starts at a distance of
                // 1.5.
                if (dis <= mTarget.atkDist+0.5f)
                {
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalBusy);
                }

                // This second check measures to the first enemy's own transform rather than to
                // attackTarget, which other states set to an enemy's transform parent. Both checks
                // can request busy in the same frame.
                dis = Vector3.Distance(player.position, mTarget.enemyList[0].cacheTransform.position);
                if (dis <= mTarget.atkDist + 0.5f)
                {
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.AIGlobalBusy);
                }
            }
        }

        private void FindTargetDirection(Transform player, Transform npc)
        {
            // Without a target, the facing and the animation are left unchanged.
            if (npc == null)
                return;

            ActorDirectionObserver(player, npc);
            ActorDirectionChange();

        }

        /// <summary>
        /// Classifies the direction to the target into one of ten facings. It uses the unsigned
        /// angle from player.up, which runs from 0 to 180, together with the side given by the
        /// cross product. For example, with up (0,1) and the target offset (3,3), the angle is 45
        /// and cross.z is 3, which gives RightUp.
        /// </summary>
        private void ActorDirectionObserver(Transform player, Transform npc)
        {
            // 方向
            Vector2 dir = npc.position - player.position;
            // 夹角
            var angle = Vector2.Angle(player.up, dir);
            // 判断主角是在朝向目标的左边还是右边
            Vector3 cross = Vector3.Cross(dir, player.up).normalized;

            // Mathf.Sign returns 1 for 0, so a target exactly ahead or behind counts as the
            // right-hand side, and deltaX is always 1 or -1.
            float deltaX = Mathf.Sign(cross.z);

            // 测出是否在朝向目标的前后
            float dot = Vector2.Dot(dir, player.up);

            // The five bands [0,20], (20,70), [70,110], (110,160) and [160,180] cover every
            // possible angle, so a facing is always assigned.
            if (angle > 20f && angle < 70f)//45
            {
                if (deltaX > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightUp;
 
                }
                else if (deltaX < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftUp;

                }
            }
            else if (angle >= 0 && angle <= 20)//up
            {
                if (deltaX > 0)
                {
						
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpRight; 
                }
                else if (deltaX < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpLeft;
                }
            }
            else if (angle >= 70 && angle <= 110)//90
            {
                if (deltaX > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Right;

                }
                else if (deltaX < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Left;

                }
            }
            else if (angle > 110 && angle < 160)//135
            {
                if (deltaX > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightDown;
                }
                else if (deltaX < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftDown;

                }
            }
            else if (angle >= 160 && angle <= 180)//180
            {
                if (deltaX > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownRight; 
                }
                else if (deltaX < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownLeft;

                }
            }
        }

        private void ActorDirectionChange()
        {
            // Enter resets preActorDirectionId to Null, so this plays a clip on each entry unless
            // the facing is Null. It is reached only from Enter, so the animation is not re-chosen
            // while walking.
            if (mTarget.actorDirectionId != mTarget.preActorDirectionId)
            {
                mTarget.preActorDirectionId = mTarget.actorDirectionId;
                switch (mTarget.actorDirectionId)
                {
                    case AISystemControl.ActorDirectionID.DownLeft:
                        StartBattleState("rundown", false);
                        break;
                    case AISystemControl.ActorDirectionID.DownRight:
                        StartBattleState("rundown", true);
                        break;
                    case AISystemControl.ActorDirectionID.Left:
                        StartBattleState("run180", false);
                        break;
                    case AISystemControl.ActorDirectionID.LeftDown:
                        StartBattleState("run45-down", false);
                        break;
                    case AISystemControl.ActorDirectionID.LeftUp:
                        StartBattleState("run45-up", false);
                        break;
                    case AISystemControl.ActorDirectionID.Right:
                        StartBattleState("run180", true);
                        break;
                    case AISystemControl.ActorDirectionID.RightDown:
                        StartBattleState("run45-down", true);
                        break;
                    case AISystemControl.ActorDirectionID.RightUp:
                        StartBattleState("run45-up", true);
                        break;
                    // For the two up facings, the flip is the reverse of the pattern the other
                    // left/right pairs use.
                    case AISystemControl.ActorDirectionID.UpLeft:
                        StartBattleState("runup", true);
                        break;
                    case AISystemControl.ActorDirectionID.UpRight:
                        StartBattleState("runup", false);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// For each tk2d animator under the controller, this sets its current clip to Once and
        /// resets its frame. It then makes the named clip loop, applies the horizontal flip and
        /// plays that clip.
        /// </summary>
        private void StartBattleState(string animName, bool isFlip)
        {
            curAnimName = animName;

            tk2dSpriteAnimator[] tkAnims = mTarget.cacheTransform.GetComponentsInChildren<tk2dSpriteAnimator>();
            for (int i = 0, length = tkAnims.Length; i < length; i++)
            {
                if (tkAnims[i].CurrentClip != null)
                {
                    tkAnims[i].CurrentClip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Once;
                }

                tkAnims[i].StopAndResetFrame();
                tkAnims[i].GetClipByName(animName).wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
                tkAnims[i].Sprite.FlipX = isFlip;
                tkAnims[i].Play(animName);
            }
        }
    }
}
