/*
 * Moves an actor in a straight line to the point stored in its WrapTrackPos, then hands it over to
 * WaitAttack. Enter resets the remembered facing and aims a run clip at that point once. Each
 * Excutor tick first runs Response, which checks the actor's own health and whether it has
 * arrived, then Action, which steps toward the point. Exit clears WrapTrackPos to Vector3.zero, so
 * unless the point is set again, the next entry heads for the origin.
 */
using UnityEngine;

namespace BattleSystemMachine
{
    public class AIWrapTrackState : FSMState<AISystemControl>
    {
        AISystemControl enemyCtl;

        public AIWrapTrackState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            // Null guarantees that ActorDirectionChange sees a change and starts a run clip on
            // entry.
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;

            // Facing is aimed once, at entry, toward WrapTrackPos; the straight-line path below
            // never changes direction.
            FindTargetDirection(mTarget.cacheTransform, mTarget.attackTarget);

        }

        public override void Excutor(AISystemControl enter)
        {
            // Response runs before the step, so arrival is detected on the tick after the step
            // that lands on the point. The step still runs on the tick a transition is requested.
            Response(mTarget.cacheTransform, mTarget.attackTarget);
            Action(mTarget.cacheTransform.position, mTarget.WrapTrackPos);
        }

        public override void Exit(AISystemControl enter)
        {
            mTarget.WrapTrackPos = Vector3.zero;
        }

        public override void Response(Transform player, Transform npc)
        {
            //死亡
            int targetHp = 0;
            // For the actor's own health, heroes read HeroProperty and every other type reads
            // SoliderProperty. Zero or less requests NoHealth before any arrival check.
            targetHp = mTarget.HeroInfo.AcotrType == ActorType.Hero ? mTarget.HeroInfo.HeroProperty.Hp : mTarget.HeroInfo.SoliderProperty.Hp;
            if (targetHp <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                return;
            }


            // Measured in x and y only. MoveTowards never overshoots, so the final step lands
            // exactly on the point and the 0.01 tolerance is met.
            float dis = Vector2.Distance(mTarget.WrapTrackPos, mTarget.cacheTransform.position);

            if (dis <= 0.01f)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.WaitAttack);
                return;
            }


        }

        public override void Action(Vector3 from, Vector3 to)
        {
            //空闲则重新播放动画
            if (!mTarget.tk2dAnim.Playing)
            {
                mTarget.tk2dAnim.Play();
            }

            // z is zeroed on both ends, so the step length moveSpeed * deltaTime is spent in the
            // x/y plane. For example, speed 3 with a 0.02 s frame moves 0.06 units.
            Vector3 position = Vector3.MoveTowards(new Vector3(mTarget.cacheTransform.position.x, mTarget.cacheTransform.position.y, 0), new Vector3(to.x, to.y, 0), mTarget.moveSpeed * Time.deltaTime);
            // z is rebuilt from y as y / 10, so an actor at y = 5 sits at z = 0.5, and lower
            // actors get a smaller z.
            mTarget.cacheTransform.position = new Vector3(position.x, position.y, position.y / 10);
        }




        /// <summary>
        /// 目标方向
        /// </summary>
        /// <param name="player">自己的坐标</param>
        /// <param name="npc">目标的坐标</param>
        private void FindTargetDirection(Transform player, Transform npc)
        {
            //方向判断
            ActorDirectionObserver(player.position, mTarget.WrapTrackPos);
            //角色方向
            ActorDirectionChange();

        }

        /// <summary>
        /// 角色方向观察
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        private void ActorDirectionObserver(Vector3 from, Vector3 to)
        {
            // Unlike the attack-wait state, this measures against world up rather than the
            // transform's up. The cross product with (0, 1, 0) has z = dir.x, so sign is +1 for
            // points to the right, and also when dir.x is 0.
            Vector2 dir = to - from;
            float angle = Vector2.Angle(Vector3.up, dir); //z自身up方向与目标夹角
            Vector3 cross = Vector3.Cross(dir, Vector3.up).normalized;
            float sign = Mathf.Sign(cross.z); //得到该方向是左侧或者右侧
            float dotValue = Vector2.Dot(dir, Vector3.up);

            // For example, a point 2 left and 2 down gives 135 degrees with sign -1, so LeftDown.
            if (angle > 20 && angle < 70)
            {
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
                if (sign > 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Right;//右
                }
                else if (sign < 0)
                {
                    mTarget.actorDirectionId = AISystemControl.ActorDirectionID.Left;//左
                }
            }
            else if (angle > 110 && angle < 160)
            {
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
        /// 角色方向改变
        /// 移动方向等级图片方向,播放等级动画,针对面朝左的角色，使用水平翻转
        /// </summary>
        private void ActorDirectionChange()
        {
            // Run clips change only on a new facing, and any running clip is stopped first.
            if (mTarget.actorDirectionId != mTarget.preActorDirectionId)
            {
                mTarget.preActorDirectionId = mTarget.actorDirectionId;

                if (mTarget.tk2dAnim.Playing)
                {
                    mTarget.tk2dAnim.Stop();
                }

                // Each pair shares one run clip and differs only in FlipX, mirrored the same way
                // as the idle clips. Null or unlisted values leave the animation untouched.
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
                    default:
                        break;
                }
            }
            else //如果相同则接着播放,防止半途被其它动画停止
            {
                // With the same facing, the run clip is only resumed if it was stopped.
                if (!mTarget.tk2dAnim.Playing)
                {
                    mTarget.tk2dAnim.Play();
                }
            }

        }
    }
}
