/*
 * Keeps an AI actor standing in place while it looks for an enemy to attack, as one state of the
 * state machine driven through AISystemControl. On Enter it removes dead enemies from the
 * controller's enemyList and picks attackTarget: the nearest enemy when enemies are of type TD, a
 * random one otherwise. It then turns the actor toward that target and plays the matching idle
 * clip. Each Excutor tick runs Response, which requests NoHealth when hit points are gone,
 * SeeTarget once a target is set, and otherwise keeps the idle animation running.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BattleSystemMachine {
    public class AIIdleState : FSMState<AISystemControl> {

        private float idleTime;
        private float defaultIdleTime;

        public AIIdleState(FSMStateID id, AISystemControl target) {
            ID = id;
            mTarget = target;
        }

        public override void Enter(AISystemControl enter) {
            enter.curFsmStateID = ID;
            // Clearing the previous facing makes ActorDirectionChange treat the computed direction
            // as new, so the idle clip restarts for it, unless that direction is itself Null.
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
            // Target selection must run before the facing step, because FindTargetDirection reads
            // the attackTarget it writes.
            FindAttackTarget();
            FindTargetDirection(mTarget.cacheTransform, mTarget.attackTarget);
        }

        public override void Excutor(AISystemControl enter) {
            // This state picks a target only on Enter; every later tick just re-checks health and
            // whether a target was found.
            Response(mTarget.cacheTransform, mTarget.attackTarget);
        }

        public override void Exit(AISystemControl enter) {

        }

        public override void Action(Transform player, Transform npc) {
            // Both arguments are ignored; the call only resumes the loaded clip if it has stopped.
            if (!mTarget.tk2dAnim.Playing) {
                mTarget.tk2dAnim.Play();
            }
        }

        public override void Response(Transform player, Transform npc) {
            // Heroes keep hit points in HeroProperty, every other actor type in SoliderProperty.
            int hp = (mTarget.HeroInfo.AcotrType == ActorType.Hero) ? mTarget.HeroInfo.HeroProperty.Hp : mTarget.HeroInfo.SoliderProperty.Hp;
            // Health is checked before the target, so a dead actor leaves Idle even when it has a
            // target.
            if (hp <= 0) {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                return;
            }
            if (mTarget.attackTarget == null) {
                Action(null, null);
            } else {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.SeeTarget);
            }
        }
        /// <summary>
        /// Picks the enemy closest to this actor. For example, distances 4.0, 1.5 and 3.2 sort to
        /// indices 1, 2, 0, so enemyList[1] becomes the target.
        /// </summary>
        private void FindNearestTDTarget() {
            if (mTarget.enemyList[0].HeroInfo.AcotrType == ActorType.TD) {
                List<tdNearStruct> list = new List<tdNearStruct>(4);
                for (int i = 0, l = mTarget.enemyList.Count; i < l; i++) {
                    float distance = Vector2.Distance(mTarget.cacheTransform.position, mTarget.enemyList[i].cacheTransform.position);
                    tdNearStruct st = new tdNearStruct() { index = i, value = distance };
                    list.Add(st);
                }
                if (list.Count == 0) {
                    return;
                }
                list.Sort((tdNearStruct a, tdNearStruct b) => {
                    return a.value.CompareTo(b.value);
                });
                mTarget.attackTarget = mTarget.enemyList[(list[0].index)].cacheTransform;
            }
        }

        private void FindAttackTarget() {
            // Reset first so a failed search leaves no target from an earlier pass.
            mTarget.attackTarget = null;
            if (mTarget.enemyList != null) {
                mTarget.enemyList.RemoveAll(a => a.isDied == true);
            }
            var list = mTarget.enemyList;
            if (list == null || list.Count == 0) {
                // With nobody to face, keep the last facing and play its idle clip directly,
                // bypassing the change check.
                SetActorDirection(mTarget.actorDirectionId);
                return;

            }

            // Only the first enemy's type is checked, so the whole list is handled as TD or as
            // non-TD.
            if (list[0].HeroInfo.AcotrType == ActorType.TD) {
                FindNearestTDTarget();
            } else {
                // Random.Range with int arguments excludes the upper bound, so index runs from 0
                // to Count - 1.
                int index = Random.Range(0, list.Count);
                mTarget.attackTarget = list[index].cacheTransform;
            }
        }

        private void FindTargetDirection(Transform player, Transform npc) {
            if (npc == null) {
                return;
            }
            ActorDirectionObserver(player, npc);
            ActorDirectionChange();
        }

        /// <summary>
        /// Maps the offset to the target into one of ten facings, using the angle from the actor's
        /// own up axis (0 to 180). Up to 20 degrees gives Up*, up to 70 a diagonal up, up to 110
        /// sideways, up to 160 a diagonal down, and the rest Down*. The sign of the cross product's
        /// z picks right (+) or left (-). For example, with up = (0,1) and offset (1,1), the angle
        /// is 45 and z = 1*1 - 1*0 = 1, giving RightUp. Mathf.Sign returns 1 for zero, so a target
        /// straight ahead or behind gives UpRight or DownRight.
        /// </summary>
        private void ActorDirectionObserver(Transform player, Transform npc) {
            Vector2 dir = npc.position - player.position;
            float angle = Vector2.Angle(player.up, dir);
            Vector3 cross = Vector3.Cross(dir, player.up).normalized;
            float sign = Mathf.Sign(cross.z);
            float dot = Vector2.Dot(dir, player.up);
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
        /// Restarts the animation only when the facing changed since the last call; with the same
        /// facing it only resumes the current clip, so frames are not reset.
        /// </summary>
        private void ActorDirectionChange() {
            if (mTarget.actorDirectionId != mTarget.preActorDirectionId) {
                mTarget.preActorDirectionId = mTarget.actorDirectionId;
                if (mTarget.tk2dAnim.Playing) {
                    mTarget.tk2dAnim.StopAndResetFrame();
                }
                SetActorDirection(mTarget.actorDirectionId);

            } else {
                if (!mTarget.tk2dAnim.Playing) {
                    mTarget.tk2dAnim.Play();
                }
            }
        }

        /// <summary>
        /// Sets the sprite flip and plays the idle clip for a facing. Left facings use unflipped
        /// art and right facings flipped art, except the up pair, where UpLeft flips and UpRight
        /// does not; Null changes nothing.
        /// </summary>
        private void SetActorDirection(AISystemControl.ActorDirectionID id) {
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
