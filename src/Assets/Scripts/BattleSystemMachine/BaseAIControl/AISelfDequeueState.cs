/*
 * Walks an AI actor to a fixed spot offset from its parent transform and then stands it there
 * facing the way it walked, as one state of the AISystemControl state machine. Enter sets
 * WrapTrackPos to the parent's position plus dequeuePos, faces the actor toward it and starts the
 * matching run clip. Each Excutor tick runs Response, which requests NoHealth on zero health and
 * swaps to the idle clip once on arrival, then Action, which steps the actor toward WrapTrackPos.
 * Exit clears WrapTrackPos and the arrival flag so the next Enter starts fresh.
 */
using UnityEngine;

namespace BattleSystemMachine {
    public class AISelfDequeueState : FSMState<AISystemControl> {
        Transform parent;
        /// <summary>
        /// Set once the actor reaches WrapTrackPos, so the idle clip is started only once per visit
        /// to this state.
        /// </summary>
        private bool isState;


        public AISelfDequeueState(FSMStateID id, AISystemControl target) {
            ID = id;
            mTarget = target;
        }
        public override void Enter(AISystemControl enter) {
            enter.curFsmStateID = ID;
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
            isState = false;
            // The actor's transform must have a parent here. This state computes the destination
            // only on Enter, so a later move of the parent does not change it.
            parent = mTarget.cacheTransform.parent;
            mTarget.WrapTrackPos = parent.position + mTarget.dequeuePos;
            // Facing is taken from the destination, not from attackTarget, so the run clip points
            // where the actor will walk.
            FindTargetDirection(mTarget.cacheTransform, mTarget.attackTarget);
        }
        public override void Excutor(AISystemControl enter) {
            // Response runs before Action, so arrival is tested against the position left by the
            // previous tick. The idle clip therefore starts on the tick after the actor reaches
            // the spot.
            Response(mTarget.cacheTransform, mTarget.attackTarget);
            Action(mTarget.cacheTransform.position, mTarget.WrapTrackPos);

        }
        public override void Exit(AISystemControl enter) {
            // Zeroing the destination and the arrival flag leaves nothing for a later visit to
            // reuse.
            mTarget.WrapTrackPos = Vector3.zero;
            isState = false;
        }
        public override void Response(Transform player, Transform npc) {
            int hp = (mTarget.HeroInfo.AcotrType == ActorType.Hero) ? mTarget.HeroInfo.HeroProperty.Hp : mTarget.HeroInfo.SoliderProperty.Hp;
            if (hp <= 0) {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                return;
            }
            float distance = Vector2.Distance(mTarget.WrapTrackPos, mTarget.cacheTransform.position);
            // 0.01 is the arrival tolerance, and the flag stops the idle switch from repeating on
            // later ticks while the actor stays there. This state requests no transition on
            // arrival.
            if (distance <= 0.01f && !isState) {
                isState = true;
                SetActorDirection(mTarget.actorDirectionId);
                return;
            }
        }

        public override void Action(Vector3 from, Vector3 to) {
            //播放跑步动作
            if (!mTarget.tk2dAnim.Playing) {
                mTarget.tk2dAnim.Play();
            }
            // Steps from the transform's current XY position toward the destination by moveSpeed *
            // deltaTime, landing exactly on it rather than overshooting. After arrival each call
            // leaves the actor in place.
            Vector3 v = Vector3.MoveTowards(new Vector3(mTarget.cacheTransform.position.x, mTarget.cacheTransform.position.y, 0), new Vector3(to.x, to.y, 0), mTarget.moveSpeed * Time.deltaTime);
            // z is derived from y for depth ordering; for example, y = 3 gives z = 0.3, so actors
            // lower on screen get a smaller z.
            mTarget.cacheTransform.position = new Vector3(v.x, v.y, v.y / 10);
        }
        /// <summary>
        /// Faces the destination rather than either Transform argument.
        /// </summary>
        private void FindTargetDirection(Transform player, Transform npc) {
            ActorDirectionObserver(player.position, mTarget.WrapTrackPos);
            ActorDirectionChange();
        }

        /// <summary>
        /// Uses the same ten-way mapping as the idle state, but measured against world up instead
        /// of the actor's own up axis. Up to 20 degrees gives Up*, up to 70 a diagonal up, up to
        /// 110 sideways, up to 160 a diagonal down, and the rest Down*. The cross product's z sign
        /// picks right (+) or left (-). For example, from (0,0) to (-2,-2) the angle is 135 and z =
        /// (-2)(1) - (-2)(0) = -2, giving LeftDown.
        /// </summary>
        private void ActorDirectionObserver(Vector3 from, Vector3 to) {
            Vector2 dir = to - from;
            float angle = Vector2.Angle(Vector3.up, dir);
            Vector3 cross = Vector3.Cross(dir, Vector3.up).normalized;
            float sign = Mathf.Sign(cross.z);
            float dot = Vector2.Dot(dir, Vector3.up);
            if (angle > 20 && angle < 70) {
                if (sign > 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightUp;
                } else if (sign < 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftUp;
                }
            } else if (angle >= 0 && angle <= 20) {
                if (sign > 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpRight;
                } else if (sign < 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpLeft;
                }
            } else if (angle >= 70 && angle <= 110) {
                if (sign > 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Right;
                } else if (sign < 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Left;
                }
            } else if (angle > 110 && angle < 160) {
                if (sign > 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightDown;
                } else if (sign < 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftDown;
                }
            } else if (angle >= 160 && angle <= 180) {
                if (sign > 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownRight;
                } else if (sign < 0) {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownLeft;
                }
            }
        }
        /// <summary>
        /// On a new facing, stops and rewinds the current clip and starts the matching run clip;
        /// with an unchanged facing it only resumes a stopped clip. Flip rules match the idle
        /// clips, including the reversed up pair.
        /// </summary>
        private void ActorDirectionChange() {
            if (mTarget.actorDirectionId != mTarget.preActorDirectionId) {
                mTarget.preActorDirectionId = mTarget.actorDirectionId;
                if (mTarget.tk2dAnim.Playing) {
                    mTarget.tk2dAnim.StopAndResetFrame();
                }
                switch (mTarget.actorDirectionId) {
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
                    default:
                        break;
                }
            } else {
                if (!mTarget.tk2dAnim.Playing) {
                    mTarget.tk2dAnim.Play();
                }
            }
        }

        /// <summary>
        /// Unlike ActorDirectionChange, this always stops and replays without checking
        /// preActorDirectionId. That lets the arrival switch from a run clip to an idle clip happen
        /// even though the facing has not changed.
        /// </summary>
        private void SetActorDirection(AISystemControl.ActorDirectionID id) {
            if (mTarget.tk2dAnim.Playing) {
                mTarget.tk2dAnim.StopAndResetFrame();
            }
            switch (id) {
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
