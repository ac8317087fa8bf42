/*
 * Runs an AI actor's attack phase. On entry it measures the angle from the actor's up vector to
 * its attack target and sorts it into one of ten direction IDs. It then plays the matching attack
 * clip, mirroring the sprite with FlipX for some directions. While the clip plays, each Excutor
 * call returns at once; once it stops, the state requests NoHealth if hit points are zero or below
 * and WaitAttack otherwise. Direction state lives on the shared AISystemControl, whose
 * preActorDirectionId records the last direction shown so that a clip restarts only when the
 * direction changes.
 */
using UnityEngine;
namespace BattleSystemMachine
{
    public class AISkillCastState : FSMState<AISystemControl>
    {
        AISystemControl enemyCtl;
        bool isUseWeapon;
        public AISkillCastState(FSMStateID id, AISystemControl target)
        {
            ID = id; mTarget = target;
        }
        public override void Enter(AISystemControl enter){
            enter.curFsmStateID = ID;
            if (enter.attackTarget != null)
            {
                // Resetting the previous direction to Null makes ActorDirectionChange treat the
                // direction it finds as new, so a fresh clip is started on entry instead of
                // resuming whatever was loaded.
                enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;
                enemyCtl = enter.attackTarget.GetComponent<AISystemControl>();
                FindTargetDirection(mTarget.cacheTransform, mTarget.attackTarget);
            }
        }
        public override void Excutor(AISystemControl enter){
            // The state ends only once the attack clip has finished; see Response.
            Response(mTarget.cacheTransform, mTarget.attackTarget);           
        }
        public override void Exit(AISystemControl enter){}

        public override void Response(Transform player,Transform npc)
        {
            // Returns while the attack clip still plays, so the state holds for one full clip
            // before any transition is requested.
            if (mTarget.tk2dAnim.Playing) return;
            int curActorHealth = mTarget.HeroInfo.HeroProperty.Hp;
            // Zero or negative hit points take the NoHealth transition instead of going back to
            // WaitAttack.
            if (curActorHealth <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                return;
            }
            mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.WaitAttack);
            isUseWeapon = false;
        }
        private void FindTargetDirection(Transform player,Transform npc)
        {
            if (npc == null) return;
            ActorDirectionObserver(player, npc);
            ActorDirectionChange();
        }
        /// <summary>
        /// Sets actorDirectionId from two values: the unsigned angle between the actor's up vector
        /// and the direction to the target (0 to 180 degrees), and the sign of the cross product's
        /// z, which picks the side. The bands are 0–20 up, 20–70 diagonal up, 70–110 side, 110–160
        /// diagonal down and 160–180 down; 20 falls in up, 70 and 110 in side, and 160 in down.
        /// </summary>
        private void ActorDirectionObserver(Transform player, Transform npc)
        {
            Vector2 targetDir = npc.position - player.position;
            float targetAngl = Vector2.Angle(player.up, targetDir);
            // With up = (0, 1), the z of this cross product equals targetDir.x, so it is positive
            // for a target to the right. Mathf.Sign returns 1 for zero, so a target straight ahead
            // or behind takes the right-hand branch, and the negative branches are reached only
            // for targets on the left.
            Vector3 targetNor = Vector3.Cross(targetDir, player.up).normalized;
            float targetSign = Mathf.Sign(targetNor.z);
            float dot = Vector2.Dot(targetDir, player.up);
            // Example: with up (0, 1), a target offset of (1, 1) gives 45 degrees and sign 1, so
            // RightUp; an offset of (-1, 0) gives 90 degrees and sign -1, so Left.
            if (targetAngl > 20 && targetAngl < 70)
            {
                if (targetSign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightUp;
                }
                else if (targetSign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftUp;
                }
            }
            else if (targetAngl >= 0 && targetAngl <= 20)
            {
                if (targetSign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpRight;
                }
                else if (targetSign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.UpLeft;
                }
            }
            else if (targetAngl >= 70 && targetAngl <= 110)
            {
                if (targetSign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Right;
                }
                else if (targetSign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Left;
                }
            }
            else if (targetAngl > 110 && targetAngl < 160)
            {
                if (targetSign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.RightDown;
                }
                else if (targetSign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.LeftDown;
                }
            }
            else if (targetAngl >= 160 && targetAngl <= 180)
            {
                if (targetSign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownRight;
                }
                else if (targetSign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.DownLeft;
                }
            }
        }
        /// <summary>
        /// Plays the clip for actorDirectionId only when it differs from the last direction shown.
        /// An unchanged direction just resumes the current clip if it has stopped. When the
        /// direction changes, any running clip is stopped and reset before the new clip is chosen.
        /// </summary>
        private void ActorDirectionChange()
        {
            if (mTarget.actorDirectionId != mTarget.preActorDirectionId)
            {
                mTarget.preActorDirectionId = mTarget.actorDirectionId;
                if (mTarget.tk2dAnim.Playing)
                    mTarget.tk2dAnim.StopAndResetFrame();

                // Each direction pairs one of five clips with a FlipX setting, and each left/right
                // pair shares a clip; for example, Left plays atk180 unflipped and Right plays it
                // flipped.
                switch ((int)mTarget.actorDirectionId)
                {
                    case (int)AISystemControl.ActorDirectionID.DownLeft:
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("atkdown");
                        break;
                    case (int)AISystemControl.ActorDirectionID.DownRight:
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("atkdown");
                        break;
                    case (int)AISystemControl.ActorDirectionID.Left:
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("atk180");
                        break;
                    case (int)AISystemControl.ActorDirectionID.LeftDown:
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("atk45-down");
                        break;
                    case (int)AISystemControl.ActorDirectionID.LeftUp:
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("atk45-up");
                        break;
                    case (int)AISystemControl.ActorDirectionID.Right:
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("atk180");
                        break;
                    case (int)AISystemControl.ActorDirectionID.RightDown:
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("atk45-down");
                        break;
                    case (int)AISystemControl.ActorDirectionID.RightUp:
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("atk45-up");
                        break;
                    case (int)AISystemControl.ActorDirectionID.UpLeft:
                        mTarget.tk2dsprite.FlipX = false;
                        mTarget.tk2dAnim.Play("atkup");
                        break;
                    case (int)AISystemControl.ActorDirectionID.UpRight:
                        mTarget.tk2dsprite.FlipX = true;
                        mTarget.tk2dAnim.Play("atkup");
                        break;
                }
            }
            else
            {
                if (!mTarget.tk2dAnim.Playing)
                    mTarget.tk2dAnim.Play();
            }
        }
        /// <summary>
        /// Uses the same direction-to-clip and FlipX mapping as ActorDirectionChange but does not
        /// compare against the previous direction, then resumes playback if nothing is playing.
        /// </summary>
        private void SetActorDirection(AISystemControl.ActorDirectionID id)
        {
            switch ((int)id)
            {
                case (int)AISystemControl.ActorDirectionID.DownLeft:
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("atkdown");
                    break;
                case (int)AISystemControl.ActorDirectionID.DownRight:
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("atkdown");
                    break;
                case (int)AISystemControl.ActorDirectionID.Left:
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("atk180");
                    break;
                case (int)AISystemControl.ActorDirectionID.LeftDown:
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("atk45-down");
                    break;
                case (int)AISystemControl.ActorDirectionID.LeftUp:
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("atk45-up");
                    break;
                case (int)AISystemControl.ActorDirectionID.Right:
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("atk180");
                    break;
                case (int)AISystemControl.ActorDirectionID.RightDown:
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("atk45-down");
                    break;
                case (int)AISystemControl.ActorDirectionID.RightUp:
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("atk45-up");
                    break;
                case (int)AISystemControl.ActorDirectionID.UpLeft:
                    mTarget.tk2dsprite.FlipX = false;
                    mTarget.tk2dAnim.Play("atkup");
                    break;
                case (int)AISystemControl.ActorDirectionID.UpRight:
                    mTarget.tk2dsprite.FlipX = true;
                    mTarget.tk2dAnim.Play("atkup");
                    break;
            }
            if (!mTarget.tk2dAnim.Playing)
                mTarget.tk2dAnim.Play();
        }
    }
}
