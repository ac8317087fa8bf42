/*
 * Drives one soldier unit in battle. Awake caches its sprite components, builds four lists of
 * attack slots around it and registers its finite state machine; Start then finds the
 * GlobalAIControl on the parent. Incoming hits and skills lower HP through one defense formula,
 * and HP at zero or below moves the machine to DieState. Skill debuffs set attack or defense
 * penalties, and a named Invoke timer later clears them. Ranged soldiers fly a pooled projectile
 * along a LeanTween spline; the pool and audio come from GameManager when it exists, otherwise
 * from BattleSystemControl.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleSystemMachine;
using System;
using Battle.Audio;

/// <summary>
/// 英雄兵控制器
/// </summary>
public class SoldierAIControl : AISystemControl
{
    GameObject weaponPrefab;

    public SoldierAIControl() : base() { }

    #region Unity 生命周期

    /// <summary>
    /// maxPosCount must be set before InitActorAtkRange, because that method uses it to size and
    /// fill each slot list. The state machine is built last, after the components it may use are
    /// cached.
    /// </summary>
    void Awake()
    {
        //最大攻击士兵数
        maxPosCount = 5;

        //缓存一：加载模型组件的父物体Transform
        cacheTransform = transform;
        //加载模型
        tk2dsprite = GetComponent<tk2dSprite>();
        tk2dAnim = GetComponent<tk2dSpriteAnimator>();
        //初始化攻击的索敌范围 
        InitActorAtkRange();
        //初始化攻击点
        InitWrapAtkPos();
        //初始化角色状态机
        InitBattleFsmMachine();
    }

    void Start()
    {
        // This relies on Awake having set cacheTransform and on the direct parent having a
        // GlobalAIControl; if the object has no parent, cacheTransform.parent is null and this
        // line throws.
        parent = cacheTransform.parent.GetComponent<GlobalAIControl>();
    }

    void OnDestroy()
    {
        //缓存一：加载模型组件的父物体Transform
        tk2dAnim = null;
        tk2dsprite = null;
        tk2dClipSprite = null;
        skillFontAnimation = null;

        cacheTransform = null;
        attackTarget = null;
        parent = null;
        weaponPrefab = null;

        //清理
        if (atkMeEnemyList != null)
        {
            // Each slot is nulled, then the list is cleared and the field is set to null, so later
            // code sees no list at all.
            for (var i = 0; i < atkMeEnemyList.Count; i++)
            {
                atkMeEnemyList[i] = null;
            }
            atkMeEnemyList.Clear();
            atkMeEnemyList = null;
        }
    }

    #endregion

    #region 角色属性操作与状态判断 基类

    //计算伤害HP
    public override void CaulateAttackDamage(PersonProperty EnemyHeroInfo)
    {
        // The result is atk * 100 / (100 + def). For example, atk 50 and def 25 give 50 -
        // 50*25/125 = 40. Each branch clamps the result to at least 1 and rounds it before
        // subtracting it from SoliderProperty.Hp.
        float atk = 0.0f;
        float damge = 0.0f;
        // Effective defense is base Def minus the defense debuff that CalculateSkillBuff sets, so
        // a debuff weakens every hit taken here.
        float def = HeroInfo.SoliderProperty.Def - HeroInfo.DebuffProperty.Def;

        //敌人是否是英雄
        if (EnemyHeroInfo.AcotrType == ActorType.Hero)
        {
            // The attacker's own attack debuff is subtracted, so a soldier debuffed with type 13
            // deals less damage.
            atk = EnemyHeroInfo.HeroProperty.Attack - EnemyHeroInfo.DebuffProperty.Attk;
            damge = atk - atk * def / (100.0f + def);
            damge = Mathf.Max(1.0f, damge); //最少攻击力为1 

            HeroInfo.SoliderProperty.Hp -= Mathf.RoundToInt(damge);
        }
        //敌人是否是土兵
        else if (EnemyHeroInfo.AcotrType == ActorType.Soldier)
        {
            // The multiplier stays 1 unless this soldier's type is one the attacking soldier is
            // strong against.
            float atkFate = 1.0f;
            atk = EnemyHeroInfo.SoliderProperty.Attack - EnemyHeroInfo.DebuffProperty.Attk;
            damge = atk - atk * def / (100.0f + def);

            // This searches the attacker's TrueShotTypeList for this soldier's SoldierType; an
            // index of -1 means no bonus applies.
            int index = EnemyHeroInfo.SoliderProperty.TrueShotTypeList.FindIndex(a =>
            {
                return a == HeroInfo.SoliderProperty.SoldierType;
            });

            if (index >= 0)
            {
                // TrueShotAtkFate is a percent. A value of 150 turns a 40 damage hit into 60.
                atkFate = EnemyHeroInfo.SoliderProperty.TrueShotAtkFate / 100.0f;
            }

            damge = damge * atkFate;
            damge = Mathf.Max(1.0f, damge); //最少攻击力为1 

            HeroInfo.SoliderProperty.Hp -= Mathf.RoundToInt(damge);
        }
        //敌人是否是城塔
        else if (EnemyHeroInfo.AcotrType == ActorType.TD)
        {
            // Tower attack takes no debuff.
            atk = EnemyHeroInfo.TDProperty.Attack;
            damge = atk - atk * def / (100.0f + def); //士兵是否进行防御
            damge = Mathf.Max(1.0f, damge); //最少攻击力为1 

            HeroInfo.SoliderProperty.Hp -= Mathf.RoundToInt(damge);
        }

        // Soldiers check SoliderProperty.Hp and also play the knockback effect. Any other actor
        // type checks TDProperty.Hp and only gets the transition.
        if (HeroInfo.AcotrType == ActorType.Soldier)
        {
            if (HeroInfo.SoliderProperty.Hp <= 0)
            {
                // In the table built by InitBattleFsmMachine, every state except WaitCamera and
                // Die maps NoHealth to DieState.
                GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
                DieEffect();
            }
        }
        else
        {
            if (HeroInfo.TDProperty.Hp <= 0)
            {
                GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
            }
        }
    }

    //计算技能伤害HP
    public override void CalculateSkillDamage(float enemyAtk, int damageSkillPercent)
    {
        // The same defense formula is used, then scaled by a percent. For example, enemyAtk 50,
        // def 25 and percent 200 give 40 * 2 = 80. The result then goes to the int overload.
        float damge = 0.0f;
        float def = HeroInfo.SoliderProperty.Def - HeroInfo.DebuffProperty.Def;

        damge = enemyAtk - enemyAtk * def / (100.0f + def);
        damge = damge * damageSkillPercent * 0.01f;
        damge = Mathf.Max(1.0f, damge); //最少攻击力为1 

        CalculateSkillDamage(Mathf.RoundToInt(damge), HPType.Sub);
    }

    //计算技能伤害HP 英雄
    public override void CalculateSkillDamage(PersonProperty EnemyHeroInfo, int damageSkillPercent)
    {
        // Only hero attackers are handled here; for any other actor type this call changes
        // nothing.
        float atk = 0.0f;
        float damge = 0.0f;
        float def = HeroInfo.SoliderProperty.Def - HeroInfo.DebuffProperty.Def;

        if (EnemyHeroInfo.AcotrType == ActorType.Hero)
        {
            atk = EnemyHeroInfo.HeroProperty.Attack - EnemyHeroInfo.DebuffProperty.Attk;
            damge = atk - atk * def / (100.0f + def);
            damge = damge * damageSkillPercent * 0.01f;
            damge = Mathf.Max(1.0f, damge); //最少攻击力为1 

            CalculateSkillDamage(Mathf.RoundToInt(damge), HPType.Sub);
        }
    }

    //计算技能伤害HP
    public override void CalculateSkillDamage(int damage, HPType type)
    {
        // The minimum of 1 also applies to heals. Even a heal of 0 restores 1 HP.
        damage = Mathf.Max(1, damage); //最少
        // Sub lowers HP. Any other HPType heals, capped at MaxHP: Hp 90 with MaxHP 100 and a heal
        // of 30 ends at 100.
        if (type == HPType.Sub)
            HeroInfo.SoliderProperty.Hp = HeroInfo.SoliderProperty.Hp - damage;
        else
            HeroInfo.SoliderProperty.Hp = Mathf.Min(HeroInfo.SoliderProperty.Hp + damage, HeroInfo.SoliderProperty.MaxHP);

        // Unlike the attack path, this switches the state directly instead of firing NoHealth, and
        // it plays no DieEffect.
        if (HeroInfo.SoliderProperty.Hp <= 0)
        {
            GetFSMMachine().SetCurrentFSMState(FSMStateID.DieState);
        }
    }

    //计算技能Buff Debuff
    public override void CalculateSkillBuff(Transform effectTranf, GameData.PBSkillProperty skillProperty, BuffType type)
    {
        // Only debuffs are handled; other BuffType values do nothing. The value is replaced, not
        // stacked. With Percent 25 and Def 40, the defense debuff becomes 10, so the damage
        // methods use def 30.
        if (type == BuffType.Debuff)
        {
            if (skillProperty.Type == 13)
            {
                HeroInfo.DebuffProperty.Attk = (skillProperty.Percent * 0.01f) * HeroInfo.SoliderProperty.Attack;
            }
            else if (skillProperty.Type == 14)
            {
                HeroInfo.DebuffProperty.Def = (skillProperty.Percent * 0.01f) * HeroInfo.SoliderProperty.Def;
            }

            //激活持续是间
            ActiveDebuffTime(skillProperty.Type, skillProperty.Duration);
        }
    }
    #endregion

    #region 攻击处理

    //攻击武器效果
    public override void WeaponAttackEffect(string shotPoint = "")
    {
        //攻击音效
        AttackSound();

        //判断攻击是情况
        if (HeroInfo.SoliderProperty.AttackType == 2)
        {
            // AttackSound is called first but has its own guard. Only AttackType 2 goes on to
            // launch a projectile.
            Transform soldierWeaponTranf;

            // Type 6 fires WeaponAmmo, type 7 fires WeaponHotSphere, and every other type fires
            // WeaponBow.
            string weapenName = HeroInfo.SoliderProperty.SoldierType == 6 ? "WeaponAmmo" : "WeaponBow";

            if (HeroInfo.SoliderProperty.SoldierType == 7)
                weapenName = "WeaponHotSphere";

            // The weapon is taken from a pool, and the completion callback gives it back to the
            // same source.
            if (GameManager.Instance != null)
                soldierWeaponTranf = GameManager.Instance.CacheManager.PlayWeapon(weapenName);
            else
                soldierWeaponTranf = BattleSystemControl.Instance.cacheManager.PlayWeapon(weapenName);

            Action callBack = null;

            Vector3 startPosition = new Vector3(transform.position.x, transform.position.y + 0.3f, 0);

            // attackTarget must be set. The target is sampled once, so the shot flies to where it
            // stood when fired. Z is flattened to 0.
            Vector3 endPosition = new Vector3(attackTarget.position.x, attackTarget.position.y, 0);

            // LeanTween splines treat the first and last points as control points, so repeating
            // both endpoints makes the path start and end exactly on them.
            Vector3[] pathArray = new Vector3[] { startPosition, startPosition, endPosition, endPosition };

            float distance = Vector2.Distance(startPosition, endPosition);

            // The shot flies for 0.15 seconds; from a distance of 1.5 units up, each branch raises
            // this to 0.3.
            float onTime = 0.15f;

            if (HeroInfo.SoliderProperty.SoldierType == 6)
            {
                // On arrival the projectile goes back to the pool, and a 1.5 second explosion
                // effect plays at the target's position from when the shot was fired.
                callBack = () =>
                {
                    //回收
                    if (GameManager.Instance != null)
                        GameManager.Instance.CacheManager.Stop(soldierWeaponTranf);
                    else
                        BattleSystemControl.Instance.cacheManager.Stop(soldierWeaponTranf);

                    //爆炸特效
                    if (GameManager.Instance != null)
                        GameManager.Instance.CacheManager.PlaySkillEffect("AmmoBoomPoint", 1.5f, endPosition);
                    else
                        BattleSystemControl.Instance.cacheManager.PlaySkillEffect("AmmoBoomPoint", 1.5f, endPosition);
                };

                startPosition = new Vector3(transform.position.x, transform.position.y + 0.3f, 0);

                pathArray = new Vector3[] { startPosition, startPosition, endPosition, endPosition };

                if (distance >= 1.5f)
                    onTime = 0.3f;
            }
            else if (HeroInfo.SoliderProperty.SoldierType == 7)
            {
                callBack = () =>
                {
                    //回收
                    if (GameManager.Instance != null)
                        GameManager.Instance.CacheManager.Stop(soldierWeaponTranf);
                    else
                        BattleSystemControl.Instance.cacheManager.Stop(soldierWeaponTranf);

                    //爆炸特效
                    if (GameManager.Instance != null)
                        GameManager.Instance.CacheManager.PlaySkillEffect("HotSphereBoomPoint", 1.5f, endPosition);
                    else
                        BattleSystemControl.Instance.cacheManager.PlaySkillEffect("HotSphereBoomPoint", 1.5f, endPosition);
                };

                startPosition = new Vector3(transform.position.x, transform.position.y + 0.3f, 0);

                pathArray = new Vector3[] { startPosition, startPosition, endPosition, endPosition };

                if (distance >= 1.5f)
                    onTime = 0.3f;
            }
            else
            {
                callBack = () =>
                {
                    //回收
                    if (GameManager.Instance != null)
                        GameManager.Instance.CacheManager.Stop(soldierWeaponTranf);
                    else
                        BattleSystemControl.Instance.cacheManager.Stop(soldierWeaponTranf);
                };

                // Only bow shots arc, and only when the target is 1.5 units or more away. Closer
                // shots fly straight along the four-point path.
                if (distance >= 1.5f)
                {
                    //判断方向
                    Vector2 dir = (Vector2)(endPosition - startPosition).normalized;
                    Vector2 mid = dir * (distance * 0.5f);
                    // The soldier is at (0,0), unrotated, and the target is at (2,0.3). Then the
                    // distance is 2, dir is (1,0), and mid is (1,0). After the 1 unit lift, the
                    // apex is (1,1).
                    var midPoint = (Vector2)transform.TransformPoint(mid);
                    midPoint = new Vector2(midPoint.x, midPoint.y + 1.0f);

                    pathArray = new Vector3[] { startPosition, startPosition, midPoint, endPosition, endPosition };
                    onTime = 0.3f;
                }
            }

            //移动
            LTDescr l = LeanTween.moveSpline(soldierWeaponTranf.gameObject, pathArray, onTime);
            // Orient-to-path turns the projectile along its flight. The completion callback
            // recycles it. With estimated time off, the tween follows the scaled game clock.
            l.setEase(LeanTweenType.linear);
            l.setOrientToPath2d(true);
            l.setOnComplete(callBack);
            l.setUseEstimatedTime(false);
        }
    }

    //死亡特效
    void DieEffect()
    {
        // The soldier is knocked 0.5 units away from its attacker. For example, at (0,0) with the
        // attacker at (1,0), it ends at (-0.5,0) by way of (-0.25,0.1). Any exception, such as a
        // missing attackTarget, is only logged.
        try 
        {
            Vector3 stPos = new Vector3(transform.position.x, transform.position.y, 0);

            Vector3 dir = (transform.position - attackTarget.position).normalized;

            Vector3 endPosition = transform.TransformPoint(dir * 0.5f);

            float distance = Vector2.Distance(stPos, endPosition);

            //判断方向
            Vector2 mid = (Vector2)dir * (distance * 0.5f);
            var midPoint = (Vector2)transform.TransformPoint(mid);
            midPoint = new Vector2(midPoint.x, midPoint.y + 0.1f);

            Vector3[] pathArray = new Vector3[] { stPos, stPos, midPoint, endPosition, endPosition };

            //移动
            LTDescr l = LeanTween.moveSpline(transform.gameObject, pathArray, 0.3f);
            l.setEase(LeanTweenType.easeSpring);
            l.setOrientToPath2d(false);
            l.setUseEstimatedTime(false);
        }
        catch(Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    //攻击音效
    public override void AttackSound()
    {
        // Melee soldiers stay silent. Every ranged type plays the bow sound, including ammo and
        // hot sphere shooters.
        if (HeroInfo.SoliderProperty.AttackType != 2)
            return;

        string name = AudioName.BowAttk;

        if (GameManager.Instance != null)
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(name, 0);
        else
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(name, 0);
    }

    //死亡音效
    public override void DieSound()
    {

    }

    #endregion

    #region Debuff处理

    /// <summary>
    /// 激活持续时间
    /// </summary>
    void ActiveDebuffTime(int skillType, float time)
    {
        //减攻
        if (skillType == 13 && !IsInvoking("WaitAtkDebuffTime"))
        {
            // This branch runs only when no reset is pending. A second debuff applied while the
            // timer is still running changes the value but keeps the first expiry. The method is
            // found by its name string, so renaming WaitAtkDebuffTime breaks the reset.
            CancelInvoke("WaitAtkDebuffTime");
            Invoke("WaitAtkDebuffTime", time);
        }
        //减防
        else if (skillType == 14 && !IsInvoking("WaitDefDebuffTime"))
        {
            CancelInvoke("WaitDefDebuffTime");
            Invoke("WaitDefDebuffTime", time);
        }
    }

    //等待持续时间Atk
    void WaitAtkDebuffTime()
    {
        // This clears the whole attack debuff, whatever value the last skill set.
        HeroInfo.DebuffProperty.Attk = 0.0f;
    }

    //等待持续时间Def
    void WaitDefDebuffTime()
    {
        // This clears the whole defense debuff, whatever value the last skill set.
        HeroInfo.DebuffProperty.Def = 0.0f;
    }

    #endregion

    #region 攻击索敌范围初始化

    protected override void InitActorAtkRange()
    {
        // The map already holding four directions means the slots were built before, so this
        // returns without adding duplicate keys.
        if (EnemyAtkMeRangeMap.Count == 4)
            return;

        Vector2 stPoint = Vector2.zero; //左上角
        Vector2 edPoint = new Vector2(0.6f, 0.8f); //右下角

        float x;
        float y = 0;
        // Keys 0 to 3 select quadrants: 0 is (-x,-y), 1 is (+x,+y), 2 is (-x,+y) and 3 is (+x,-y).
        for (int j = 0; j < 4; j++)
        {
            var listPos = new List<Vector2>(maxPosCount);

            // Starting at 1 gives maxPosCount - 1 points per list. With 5, that is four points on
            // the line between (0.8,0) and (0,0.6).
            for (int i = 1; i < maxPosCount; i++)
            {
                // y grows in steps of 0.6/5 = 0.12 while x shrinks from 0.64 in steps of 0.16. i =
                // 2 gives (0.48, 0.24) before the quadrant signs are applied.
                y = edPoint.x / maxPosCount * i;
                x = edPoint.y / maxPosCount * (maxPosCount - i);

                if (j == 0)
                {
                    x = stPoint.x - x;
                    y = stPoint.y - y;
                }
                else if (j == 1)
                {
                    x = stPoint.x + x;
                }
                else if (j == 2)
                {
                    x = stPoint.x - x;
                }
                else if (j == 3)
                {
                    y = stPoint.y - y;
                }

                listPos.Add(new Vector2(x, y));
            }

            //排序
            listPos.Sort(delegate (Vector2 a, Vector2 b)
            {
                // Sorting is by x ascending, so list 1 begins at (0.16, 0.48) and list 0 at
                // (-0.64, -0.12).
                return a.x.CompareTo(b.x);
            });

            EnemyAtkMeRangeMap.Add(j, listPos);
        }
    }

    #endregion

    #region 初始化角色的FSM状态机 SFM

    void InitBattleFsmMachine()
    {
        #region 初始化状态 

        //火星相机已移动状态
        AIWaitCameraState WaitCamera = new AIWaitCameraState(FSMStateID.WaitCameraState, this);

        //空闲状态
        AIIdleState Idle = new AIIdleState(FSMStateID.IdleState, this);
        // Each state maps a transition to a target state ID. A transition a state has no entry for
        // is not mapped here.
        Idle.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        Idle.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);

        //跟踪状态
        AITrackState Track = new AITrackState(FSMStateID.TrackState, this);
        Track.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        Track.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        Track.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        // Track is the only state that can move into WrapTrackTDState.
        Track.AddFSMState(FSMStateTranstion.EnterWrap, FSMStateID.WrapTrackState);
        Track.AddFSMState(FSMStateTranstion.EnterWrapTD, FSMStateID.WrapTrackTDState);
        Track.AddFSMState(FSMStateTranstion.WaitAttack, FSMStateID.WaitAttackState);

        //包抄追击状态
        AIWrapTrackState WrapTrack = new AIWrapTrackState(FSMStateID.WrapTrackState, this);
        WrapTrack.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        WrapTrack.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        WrapTrack.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        WrapTrack.AddFSMState(FSMStateTranstion.WaitAttack, FSMStateID.WaitAttackState);

        //攻击状态 判断目标是否死亡  并判断下一个目标
        AIAttackState attack = new AIAttackState(FSMStateID.AttackState, this);
        attack.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        attack.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        attack.AddFSMState(FSMStateTranstion.WaitAttack, FSMStateID.WaitAttackState);
        attack.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);

        //等待状态
        AIWaitAttackState WaitAttack = new AIWaitAttackState(FSMStateID.WaitAttackState, this);
        WaitAttack.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        WaitAttack.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        WaitAttack.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        WaitAttack.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        WaitAttack.AddFSMState(FSMStateTranstion.EnterWrap, FSMStateID.WrapTrackState);

        //包抄城塔追击状态
        AIWrapTrackTDState WrapTrackTD = new AIWrapTrackTDState(FSMStateID.WrapTrackTDState, this);
        WrapTrackTD.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        WrapTrackTD.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        WrapTrackTD.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        WrapTrackTD.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);

        //跟随头角色状态
        AIFollowHeaderState FollowHeader = new AIFollowHeaderState(FSMStateID.FollowHeaderState, this);
        FollowHeader.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        FollowHeader.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        FollowHeader.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        FollowHeader.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        // Only FollowHeader leads to LineUp, and LineUp leaves only when a target is seen or when
        // HP runs out.
        FollowHeader.AddFSMState(FSMStateTranstion.LineUpAttk, FSMStateID.LineUpState);

        //自己出队列状态
        AISelfDequeueState SelfDequeue = new AISelfDequeueState(FSMStateID.SelfDequeueState, this);
        SelfDequeue.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        // SelfDequeue can only move on to FollowHeader or to death.
        SelfDequeue.AddFSMState(FSMStateTranstion.FollowHeader, FSMStateID.FollowHeaderState);

        //死亡状态
        AIDieState Die = new AIDieState(FSMStateID.DieState, this);

        //队列状态
        AILineUpState LineUp = new AILineUpState(FSMStateID.LineUpState, this);
        LineUp.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        LineUp.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);

        #endregion

        // The manager is created after every state and transition is built. Each state is then
        // registered under the same ID it was constructed with.
        stateMachine = new FSMStateManager<AISystemControl>(this);

        stateMachine.AddFSMState(FSMStateID.IdleState, Idle);
        stateMachine.AddFSMState(FSMStateID.TrackState, Track);
        stateMachine.AddFSMState(FSMStateID.AttackState, attack);
        stateMachine.AddFSMState(FSMStateID.WaitAttackState, WaitAttack);
        stateMachine.AddFSMState(FSMStateID.DieState, Die);
        stateMachine.AddFSMState(FSMStateID.WrapTrackState, WrapTrack);
        stateMachine.AddFSMState(FSMStateID.WrapTrackTDState, WrapTrackTD);
        stateMachine.AddFSMState(FSMStateID.SelfDequeueState, SelfDequeue);
        stateMachine.AddFSMState(FSMStateID.FollowHeaderState, FollowHeader);
        // No transition in this table leads to WaitCamera, so entering it needs a direct state
        // change like the one CalculateSkillDamage uses.
        stateMachine.AddFSMState(FSMStateID.WaitCameraState, WaitCamera); 
        stateMachine.AddFSMState(FSMStateID.LineUpState, LineUp);
    }

    #endregion
}
