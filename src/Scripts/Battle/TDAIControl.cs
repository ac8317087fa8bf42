/*
 * Controls a stationary defender built on AISystemControl. Awake builds, in order, the slots where
 * attackers stand around it, four vertex points, occupancy flags for those slots, weapon launch
 * points read from a "WeaponPoint" child, and an idle/attack/wait/die state machine. Start then
 * creates the HP bar. Player-layer colliders entering or leaving its trigger are added to or
 * removed from enemyList. Attacks fly a projectile along a spline and damage the target on
 * arrival; incoming hits lower TDProperty.Hp after defense.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BattleSystemMachine;
using Battle.Audio;

public class TDAIControl : AISystemControl
{
    /// <summary>
    /// Left, bottom, right and top points around the defender, computed once from its position in
    /// Awake.
    /// </summary>
    Vector2[] vertexPos;
    float radius = 1f;

    GameObject weaponPrefab;
    Dictionary<string,Vector2> weaponShotPoint;


    void Awake()
    {
        // Must be set before InitActorAtkRange and InitWrapAtkPos, which both size their per-group
        // lists from it: 14 positions and 14 flags per group.
        maxPosCount = 15;
        cacheTransform = transform;
        tk2dsprite = GetComponent<tk2dSprite>();
        tk2dAnim = GetComponent<tk2dSpriteAnimator>();
        enemyList = new List<AISystemControl>();

        InitActorAtkRange();
        CalculateVertexPosition();
        InitWrapAtkPos();
        InitWeaponPoint();
        InitBattleFsmMachine();
    }

    void Start()
    {
        InitHpUI();
    }

    void OnDestroy()
    {
        weaponShotPoint.Clear();
        weaponPrefab = null;
        tk2dAnim = null;
        tk2dsprite = null;
        tk2dClipSprite = null;
        skillFontAnimation = null;
        cacheTransform = null;
        attackTarget = null;
        parent = null;
    }



    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.layer == LayerMask.NameToLayer("Player")) {
            EnemyJoin(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player")) {
            EnemyExit(other.gameObject);
        }
    }

    void EnemyJoin(GameObject go)
    {
        AISystemControl enemyHeroCtl = go.GetComponent<AISystemControl>();
        // A controller already listed or already dead is not added again.
        if(!enemyList.Contains(enemyHeroCtl) && !enemyHeroCtl.isDied) {
            enemyList.Add(enemyHeroCtl);
        }

    }

    void EnemyExit(GameObject go)
    {
        
        AISystemControl enemyHeroCtl = go.GetComponent<AISystemControl>();
        if (enemyList.Contains(enemyHeroCtl)) {
            enemyList.Remove(enemyHeroCtl);
        }
    }



    #region override

    /// <summary>
    /// 计算攻击伤害
    /// </summary>
    public override void CaulateAttackDamage(PersonProperty EnemyHeroInfo)
    {
        // Incoming damage is the attacker's attack minus its attack debuff, reduced by
        // Def/(100+Def). For example, attack 100, debuff 0 and Def 50 give 100 - 100*50/150 =
        // 66.67, which rounds to 67 HP lost.
        float oriAttack = 0;
        float resultHurt = 0;
        if(EnemyHeroInfo.AcotrType == ActorType.Hero) {
            oriAttack = EnemyHeroInfo.HeroProperty.Attack - EnemyHeroInfo.DebuffProperty.Attk;
            resultHurt = oriAttack - oriAttack * HeroInfo.TDProperty.Def / (100 + HeroInfo.TDProperty.Def);

            HeroInfo.TDProperty.Hp -= Mathf.RoundToInt(resultHurt);
        } else {
            float rangeLarge = 1;
            oriAttack = EnemyHeroInfo.SoliderProperty.Attack - EnemyHeroInfo.DebuffProperty.Attk;
            resultHurt = oriAttack - oriAttack * HeroInfo.TDProperty.Def / (100 + HeroInfo.TDProperty.Def);
            // When the attacker's TrueShotTypeList contains this defender's SoldierType, damage is
            // scaled by TrueShotAtkFate percent (150 gives ×1.5); otherwise the multiplier stays
            // 1.
            int schoolIndex = EnemyHeroInfo.SoliderProperty.TrueShotTypeList.FindIndex((a) => { return a == HeroInfo.TDProperty.SoldierType; });
            if(schoolIndex >= 0) {
                rangeLarge = (float)EnemyHeroInfo.SoliderProperty.TrueShotAtkFate / 100;
            }

            resultHurt *= rangeLarge;

            HeroInfo.TDProperty.Hp -= Mathf.RoundToInt(resultHurt);
        }

        UpdataHp(HeroInfo.TDProperty.Hp);
    }

    /// <summary>
    /// 武器攻击特效
    /// </summary>
    public override void WeaponAttackEffect(string shotPoint = "")
    {
        Transform weapon;
        // AttackType 4 fires "WeaponAmmo" and adds a 1.5 s "HotSphereBoomPoint" explosion on
        // impact; every other type fires "WeaponBow2".
        string resName = HeroInfo.TDProperty.AttackType == 4 ? "WeaponAmmo" : "WeaponBow2";
        AISystemControl enemyCtl = attackTarget.GetComponent<AISystemControl>();
        // 加载武器
        if (GameManager.Instance != null) {
            weapon = GameManager.Instance.CacheManager.PlayWeapon(resName);
        } else {
            weapon = BattleSystemControl.Instance.cacheManager.PlayWeapon(resName);
        }
        // The default launch point is 0.3 above the defender. A shotPoint name found in
        // weaponShotPoint replaces it with that child's position stored at Awake; an empty or
        // unknown name keeps the default.
        Vector3 fromVector = new Vector3(transform.position.x, transform.position.y + 0.3f, 0); ;
        Vector3 toVectot = new Vector3(attackTarget.position.x, attackTarget.position.y, 0);

        if (weaponShotPoint.ContainsKey(shotPoint)) {
            fromVector = weaponShotPoint[shotPoint];
        }

        // 武器攻击完成
        Action attackCompleteFunc = () => {
            enemyCtl.CaulateAttackDamage(HeroInfo);
            if (GameManager.Instance != null) {
                GameManager.Instance.CacheManager.Stop(weapon);
            } else {
                BattleSystemControl.Instance.cacheManager.Stop(weapon);
            }

            if(HeroInfo.TDProperty.AttackType == 4) {
                if (GameManager.Instance != null) {
                    GameManager.Instance.CacheManager.PlaySkillEffect("HotSphereBoomPoint", 1.5f, toVectot);
                } else {
                    BattleSystemControl.Instance.cacheManager.PlaySkillEffect("HotSphereBoomPoint", 1.5f, toVectot);
                }
            }
        };
        // A LeanTween spline treats its first and last points as control points, so repeating both
        // ends makes the path run from launch point to target.
        Vector3[] wayPoints = { fromVector, fromVector, toVectot, toVectot };

        // Flight takes 0.13 s for targets under 1.5 units away and 0.3 s otherwise.
        float dis = Vector2.Distance(fromVector, toVectot);
        float timeCount = 0.13f;
        if(dis >= 1.5f) {
            timeCount = 0.3f;
        }

        LTDescr ltDescr = LeanTween.moveSpline(weapon.gameObject, wayPoints, timeCount);
        ltDescr.setEase(LeanTweenType.linear);
        ltDescr.setOrientToPath2d(true);
        ltDescr.setOnComplete(attackCompleteFunc);
        ltDescr.setUseEstimatedTime(false);

        AttackSound();

    }

    public override void AttackSound()
    {
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(AudioName.TDAttk);
        } else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(AudioName.TDAttk);
        }
    }

    public override void DieSound()
    {
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(AudioName.TDDie);
        } else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(AudioName.TDDie);
        }
    }
    #endregion

    /// <summary>
    /// 计算我方英雄方阵位置坐标
    /// </summary>
    void CalculateVertexPosition()
    {
        // With radius 1 and the defender at (0,0), this gives (-1.2,0), (0,-0.9), (1,0) and (0,1).
        vertexPos = new Vector2[4];
        vertexPos[0] = new Vector2(cacheTransform.position.x - radius - 0.2f, cacheTransform.position.y);
        vertexPos[1] = new Vector2(cacheTransform.position.x, cacheTransform.position.y - radius + 0.1f);
        vertexPos[2] = new Vector2(cacheTransform.position.x + radius, cacheTransform.position.y);
        vertexPos[3] = new Vector2(cacheTransform.position.x, cacheTransform.position.y + radius);
    }

    public Vector2[] LoadVertexPosition()
    {
        return vertexPos;
    }

    /// <summary>
    /// 根据BattleField坐标方位，初始化Actor方阵坐标
    /// </summary>
    protected override void InitActorAtkRange()
    {
        float maxMarginWidth = 1;
        float maxMarginHeight = 1.65f;
        // Returns early once four groups exist, so the groups are not added a second time.
        if (EnemyAtkMeRangeMap.Count == 4) {
            return;
        }

        float widthItemVal = 0;
        float heightItemVal = 0;

        for (int i = 0; i < 4; i++) {
            List<Vector2> localVector = new List<Vector2>(maxPosCount);
            for (int j = 1; j < maxPosCount; j++) {

                // For slot j (1 to 14), y grows as j/15 of 1 and x shrinks as (15-j)/15 of 1.65,
                // tracing a diagonal between the axes. For example, j = 1 gives x ≈ 1.54 and y ≈
                // 0.067.
                heightItemVal = maxMarginWidth / maxPosCount * j;
                widthItemVal = maxMarginHeight / maxPosCount * (maxPosCount - j);

                // Sign flips choose the quadrant in local space before TransformPoint: group 0 is
                // (-x,-y), 1 is (+x,+y), 2 is (-x,+y) and 3 is (+x,-y).
                if (i == 0) {
                    widthItemVal = -widthItemVal;
                    heightItemVal = -heightItemVal;
                } else if (i == 1) {
                } else if (i == 2) {
                    widthItemVal = -widthItemVal;
                } else if (i == 3) {
                    heightItemVal = -heightItemVal;
                }
                Vector3 pos = cacheTransform.TransformPoint(new Vector2(widthItemVal, heightItemVal));
                localVector.Add(pos);
            }

            // Groups 2 and 3 are reordered by ascending world x; groups 0 and 1 keep the order in
            // which j built them.
            if(i == 2 || i == 3) {
                localVector.Sort((Vector2 a, Vector2 b) => {
                    return a.x.CompareTo(b.x);
                });
            }

            EnemyAtkMeRangeMap.Add(i, localVector);
        }

    }

    protected override void InitWrapAtkPos()
    {
        for (int i = 0; i < 4; i++) {
            List<bool> flagList = new List<bool>(maxPosCount);
            // One false flag per slot, 14 per group, so flag index i pairs with position index i
            // in EnemyAtkMeRangeMap.
            for (int j = 0; j < maxPosCount - 1; j++) {
                flagList.Add(false);
            }
            EnemyWrapFlagMap.Add(i, flagList);
        }
    }

    public override Vector2 LoadWrapAtkPos(ref int group, ref int index)
    {
        Vector2 pos = Vector2.zero;

        int count = -1;

        // 方阵边界
        count = EnemyWrapFlagMap[group].FindLastIndex((bool a) => {
            bool val = true;
            return a == val;
        });

        // If slots 0 to 2 are taken, count is 2, so slot 3 is marked and returned through index.
        // Once slot 13 is taken, a random index from 0 to 12 is returned without marking, and
        // attackers may then share a slot.
        if (count < maxPosCount - 2) {
            index = count + 1;
            EnemyWrapFlagMap[group][index] = true;
            pos = EnemyAtkMeRangeMap[group][index];
        } else {
            index = UnityEngine.Random.Range(0, maxPosCount - 2);
            pos = EnemyAtkMeRangeMap[group][index];
        }

        return pos;
    }

    private void InitWeaponPoint()
    {
        // Each child of "WeaponPoint" is stored under its name with its world position at Awake; a
        // repeated child name makes Dictionary.Add throw.
        Transform weaponpoint = cacheTransform.Find("WeaponPoint");
        weaponShotPoint = new Dictionary<string, Vector2>();
        for (int i = 0; i < weaponpoint.childCount; i++) {
            Transform tran = weaponpoint.GetChild(i);

            weaponShotPoint.Add(tran.name,tran.position);
        }
    }

    /// <summary>
    /// Idle goes to Attack on ReachTarget. Attack returns to Idle when the target leaves or dies,
    /// moves to WaitAttack on WaitAttack, and stays in Attack on ReachTarget. WaitAttack goes back
    /// to Attack on ReachTarget or to Idle on target loss. Every state except Die goes to Die on
    /// NoHealth, and Die has no exits.
    /// </summary>
    private void InitBattleFsmMachine()
    {
        TDIdleState idle = new TDIdleState(FSMStateID.IdleState, this);
        idle.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        idle.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);

        TDAttackState attack = new TDAttackState(FSMStateID.AttackState, this);
        attack.AddFSMState(FSMStateTranstion.TargetAways, FSMStateID.IdleState);
        attack.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        attack.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        attack.AddFSMState(FSMStateTranstion.WaitAttack, FSMStateID.WaitAttackState);
        attack.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);

        TDWaitAttackState waitAttack = new TDWaitAttackState(FSMStateID.WaitAttackState, this);
        waitAttack.AddFSMState(FSMStateTranstion.TargetAways, FSMStateID.IdleState);
        waitAttack.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        waitAttack.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        waitAttack.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);

        TDDieState die = new TDDieState(FSMStateID.DieState, this);

        stateMachine = new FSMStateManager<AISystemControl>(this);
        // 侦测对手信息
        stateMachine.AddFSMState(FSMStateID.IdleState, idle);
        // 攻击对手
        stateMachine.AddFSMState(FSMStateID.AttackState, attack);
        // 等待攻击状态
        stateMachine.AddFSMState(FSMStateID.WaitAttackState, waitAttack);
        stateMachine.AddFSMState(FSMStateID.DieState, die);
    }
}
