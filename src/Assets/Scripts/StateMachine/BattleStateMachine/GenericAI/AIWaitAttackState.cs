/*
 * Runs one actor's pause between attacks in the battle state machine. On Enter it turns the
 * actor's idle pose toward its attack target once, caches the target's AISystemControl and arms a
 * two-second timer. Each Excutor tick then calls Response and keeps the idle clip running.
 * Response checks the actor's own health on every tick. Only after the timer has run out does it
 * check the target's presence, health and range, then it hands off to a skill, a normal attack or
 * a chase through SetCurrentStateTransition.
 */
using UnityEngine;
using System;

namespace BattleSystemMachine
{
    public class AIWaitAttackState : FSMState<AISystemControl>
    {
        /// <summary>
        /// Cached in Enter only when attackTarget is set; otherwise it keeps whatever it held
        /// before, and Response checks it together with npc.
        /// </summary>
        AISystemControl enemyCtl;

        /// <summary>
        /// The length of one wait and the countdown through it, in seconds. Enter sets both to 2,
        /// so these 1.0 initializers only apply before the first Enter.
        /// </summary>
        private float attWaitTime = 1.0f;
        private float attTime = 1.0f;

        public AIWaitAttackState(FSMStateID id, AISystemControl target)
        {
            this.ID = id;
            this.mTarget = target;
        }

        public override void Enter(AISystemControl enter)
        {
            enter.curFsmStateID = ID;
            // Resetting to Null makes ActorDirectionChange treat the facing as new, so the idle
            // clip restarts on entry even when the actor already faced this way.
            enter.preActorDirectionId = AISystemControl.ActorDirectionID.Null;

            if (enter.attackTarget != null)
            {
                enemyCtl = enter.attackTarget.GetComponent<AISystemControl>();
            }

            // Facing is chosen once, from the positions at entry; Excutor does not re-aim while
            // waiting.
            FindTargetDirection(mTarget.cacheTransform, mTarget.attackTarget);

            // At about 60 frames per second, two seconds is roughly 120 Excutor ticks before
            // Response acts on the target.
            attWaitTime = 2.0f;
            attTime = attWaitTime;
        }

        public override void Excutor(AISystemControl enter)
        {
            // Response may request a transition, and the animation restart below still runs on
            // this same tick.
            Response(mTarget.cacheTransform, mTarget.attackTarget);

            if (!mTarget.tk2dAnim.Playing)
            {
                mTarget.tk2dAnim.Play();
            }
        }

        public override void Exit(AISystemControl enter)
        {
           
        }



        public override void Response(Transform player, Transform npc)
        {
            // Counts down by frame time. For example, with attTime at 0.01 and a 0.0167 s frame it
            // goes negative, and the target checks below run on this tick.
            attTime -= Time.deltaTime;
            //死亡
            int targetHp = 0;
            // For the actor's own health, heroes read HeroProperty and every other type reads
            // SoliderProperty. The check runs even while the wait is still counting, so a dead
            // actor leaves at once.
            targetHp = mTarget.HeroInfo.AcotrType == ActorType.Hero ? mTarget.HeroInfo.HeroProperty.Hp : mTarget.HeroInfo.SoliderProperty.Hp;
            if (targetHp <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                return;
            }

            if (attTime > 0)
                return;

            // npc is the live attackTarget, so this catches a target cleared during the wait as
            // well as one that had no controller at Enter.
            if (npc == null || enemyCtl == null)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
                return;
            }


            // For an actor type not listed, targetHp keeps the actor's own health from above,
            // which is positive at this point, so the check below lets it pass.
            switch (enemyCtl.HeroInfo.AcotrType)
            {
                case ActorType.Hero:
                    targetHp = enemyCtl.HeroInfo.HeroProperty.Hp;
                    break;
                case ActorType.Soldier:
                    targetHp = enemyCtl.HeroInfo.SoliderProperty.Hp;
                    break;
                case ActorType.TD:
                    targetHp = enemyCtl.HeroInfo.TDProperty.Hp;
                    break;
                default:
                    break;
            }

            if (targetHp <= 0)
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.TargetDie);
                return;
            }


            // Distance uses x and y only. With atkDist 1.5 and a target MaxAttkOffset of 0.5,
            // anything beyond 2.0 sends the actor back to chasing via SeeTarget.
            float currentDistance = Vector2.Distance(mTarget.attackTarget.position, mTarget.cacheTransform.position);
            if (currentDistance > (mTarget.atkDist + enemyCtl.HeroInfo.MaxAttkOffset))
            {
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.SeeTarget);
                return;
            }


            // Reaching here means the wait has run out; the timer is re-armed before the hand-off.
            if (attTime <= 0)
            {
                attTime = attWaitTime;

                // A successful skill roll leads to ReadySkill; otherwise ReachTarget leads to a
                // normal attack.
                bool isCastSkill = IsSkillCateEvent();
                if (isCastSkill)
                {
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.ReadySkill);
                }
                else
                {
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.ReachTarget);
                }
                return;
            }
        }

        /// <summary>
        /// 判断是否是技能攻击
        /// 1.英雄
        /// 2.非处于沉默
        /// 3.对方是英雄或士兵。
        /// 3.几率满足施法条件
        /// </summary>
        private bool IsSkillCateEvent()
        {
            // Only heroes can cast here. A hero also needs at least one entry in
            // HeroPassiveDamageSkillList, must not have DontSkill set, and must have a target with
            // a controller whose type is not TD.
            if (mTarget.HeroInfo.AcotrType == ActorType.Hero)
            {
                if (mTarget.HeroInfo.HeroProperty.HeroPassiveDamageSkillList.Count == 0)
                {
                    return false;
                }

                if (mTarget.HeroInfo.DebuffProperty.DontSkill == true)
                {
                    return false;
                }

                if (enemyCtl != null && enemyCtl.HeroInfo.AcotrType != ActorType.TD)
                {
                    // Reseeds Unity's shared generator from the current UTC time before each roll.
                    // Range(0, 100) yields 0 to 99 and the comparison is inclusive, so a
                    // SkillCastRatio of 30 succeeds on draws 0 to 30, which is 31 of the 100
                    // values.
                    UnityEngine.Random.seed = (int)DateTime.Now.ToUniversalTime().ToBinary();
                    int random = UnityEngine.Random.Range(0, 100);
                    if (random <= mTarget.HeroInfo.HeroProperty.SkillCastRatio)
                    {
                        return true;
                    }
                }
            }

            return false;

        }


        /// <summary>
        /// 目标方向
        /// </summary>
        /// <param name="player">自己的坐标</param>
        /// <param name="npc">目标的坐标</param>
        private void FindTargetDirection(Transform player, Transform npc)
        {
            // With no target, the current facing and animation stay as they are.
            if (npc == null)
                return;

            // A UnityException thrown while aiming or switching clips is caught and dropped, which
            // leaves whatever facing was reached before it.
            try
            {
                //方向判断
                ActorDirectionObserver(player, npc);
                //角色方向
                ActorDirectionChange();
            }
            catch (UnityException)
            {
            }

        }

        /// <summary>
        /// 角色方向观察
        /// </summary>
        /// <param name="player"></param>
        /// <param name="npc"></param>
        private void ActorDirectionObserver(Transform player, Transform npc)
        {
            Vector2 dir = npc.position - player.position;
            float angle = Vector2.Angle(player.up, dir); //z自身up方向与目标夹角
            // For an unrotated actor, player.up is (0, 1, 0) and the cross product is (0, 0,
            // dir.x), so sign is +1 when the target lies to the right. Mathf.Sign returns 1 for
            // zero, so a target straight above or below counts as the right side.
            Vector3 cross = Vector3.Cross(dir, player.up).normalized;
            float sign = Mathf.Sign(cross.z); //得到该方向是左侧或者右侧
            float dotValue = Vector2.Dot(dir, player.up);

            // The 0 to 180 degree angle from up is cut into five bands, and sign picks the side.
            // For example, a target 1 right and 1 up gives 45 degrees with sign +1, so RightUp. An
            // exact 20 falls in the up band; an exact 70 or 110 falls in the side band.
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
            // Clips change only when the facing differs from the last one applied, so repeated
            // calls do not restart the clip.
            if (mTarget.actorDirectionId != mTarget.preActorDirectionId)
            {
                mTarget.preActorDirectionId = mTarget.actorDirectionId;

                if (mTarget.tk2dAnim.Playing)
                {
                    mTarget.tk2dAnim.StopAndResetFrame();
                }

                // Each left/right pair shares one idle clip and differs only in FlipX. Right-hand
                // variants flip, except in the up pair, where UpLeft flips and UpRight does not.
                // Null and unlisted values change nothing.
                switch (mTarget.actorDirectionId)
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
            else //如果相同则接着播放,防止半途被其它动画停止
            {
                // With the same facing, the clip is only resumed if something stopped it.
                if (!mTarget.tk2dAnim.Playing)
                {
                    mTarget.tk2dAnim.Play();
                }
            }

        }
    }
}
