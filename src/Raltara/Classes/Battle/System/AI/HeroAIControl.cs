/*
 * Drives one battle hero: it builds the hero's behaviour state machine and attack-position tables
 * in Awake, then attaches the name label, HP bar and boss-slider hook in Start. Incoming hits and
 * skills come in through the damage and buff overrides. Each override first works out an effective
 * defence from base, debuff and buff values. It then lowers or raises HeroInfo.HeroProperty.Hp,
 * shows a floating number and refreshes the HP bar, and on zero or below moves the state machine
 * toward DieState. Buffs and debuffs write into HeroInfo and are cleared later by named Invoke
 * timers, and OnDestroy cancels these timers before dropping references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Battle.Audio;
using BattleSystemMachine;
using UnityEngine;

public class HeroAIControl : AISystemControl
{
    /// <summary>
    /// Order matters here: maxPosCount and cacheTransform must be set before InitActorAtkRange,
    /// which loops over maxPosCount and reads cacheTransform. The state machine is built last,
    /// after the lookups it works with are ready.
    /// </summary>
    private void Awake()
    {
        this.maxPosCount = 7;
        this.cacheTransform = base.transform;
        this.tk2dsprite = base.GetComponent<tk2dSprite>();
        this.tk2dAnim = base.GetComponent<tk2dSpriteAnimator>();
        this.BuffFlagMap = new Dictionary<int, Transform>();
        // The skill-font prefab is loaded as a child of cacheTransform, so cacheTransform has to
        // be assigned on the line above first.
        this.skillFontAnimation = GameTool.Tool.LoadPrefab("SkillPrefabs/SkillFont", this.cacheTransform).GetComponent<SkillFontAnimation>();
        this.InitActorAtkRange();
        this.InitWrapAtkPos();
        this.InitBattleFsmMachine();
    }

    /// <summary>
    /// Start runs after every Awake, so the parent GlobalAIControl and HeroInfo-dependent UI are
    /// resolved only once the hierarchy is set up. HeroInfo has to be filled in before this point,
    /// because InitHeroName and the boss hook both read it.
    /// </summary>
    private void Start()
    {
        this.parent = this.cacheTransform.parent.GetComponent<GlobalAIControl>();
        this.InitHpUI();
        this.InitHeroName();
        this.InitUnionBossTotalBattleUIEvent();
    }

    private void OnDestroy()
    {
        // Cancelling all pending Invoke calls stops the buff and debuff reset timers from firing
        // against HeroInfo after this component is gone.
        base.CancelInvoke();
        this.heroName = null;
        this.tk2dAnim = null;
        this.tk2dsprite = null;
        this.tk2dClipSprite = null;
        this.skillFontAnimation = null;
        this.cacheTransform = null;
        this.attackTarget = null;
        this.parent = null;
        this.EnemyAtkMeRangeMap.Clear();
        this.EnemyAtkMeRangeMap = null;
        this.EnemyWrapFlagMap.Clear();
        this.EnemyWrapFlagMap = null;
        if (this.atkMeEnemyList != null)
        {
            for (int i = 0; i < this.atkMeEnemyList.Count; i++)
            {
                this.atkMeEnemyList[i] = null;
            }
            this.atkMeEnemyList.Clear();
            this.atkMeEnemyList = null;
        }
        if (this.BuffFlagMap != null)
        {
            foreach (KeyValuePair<int, Transform> keyValuePair in this.BuffFlagMap)
            {
                this.BuffFlagMap[keyValuePair.Key] = null;
            }
            this.BuffFlagMap.Clear();
            this.BuffFlagMap = null;
        }
    }

    /// <summary>
    /// Creates a text label from a Resources prefab, parents it to this hero and fills it with the
    /// hero's name. The label is kept in heroName so other code can reach it.
    /// </summary>
    private void InitHeroName()
    {
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/BattleSystem/UI/Name"));
        gameObject.transform.parent = base.transform;
        gameObject.transform.localScale = Vector3.one;
        // TD actors get a higher label offset (1.6) than other actor types (1.07), so the name
        // clears their taller sprite.
        gameObject.transform.localPosition = new Vector3(0f, (this.HeroInfo.AcotrType != BattleSystemMachine.ActorType.TD) ? 1.07f : 1.6f, 0f);
        gameObject.name = "Name";
        this.heroName = gameObject.GetComponent<tk2dTextMesh>();
        this.heroName.text = this.HeroInfo.HeroProperty.Name;
        // Player-side heroes and opposing heroes get different label colours, so the two sides can
        // be told apart at a glance.
        if (!this.HeroInfo.IsPlayer)
        {
            this.heroName.color = new Color(0.9411765f, 0.28235295f, 0.05882353f);
        }
        else
        {
            this.heroName.color = new Color(0.4509804f, 0.9411765f, 0.047058824f);
        }
        gameObject = null;
    }

    /// <summary>
    /// Hooks this hero into the total battle slider when it is the boss of the current battle. That
    /// is the case when its ID matches UnionBossData.BossID in a union-boss or random-boss battle,
    /// or WorldBossData.EnemyID in a world-boss battle.
    /// </summary>
    private void InitUnionBossTotalBattleUIEvent()
    {
        BattleSystemMachine.BattleSystemData battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
        if (battleSystemData.IsUnionBoss && battleSystemData.UnionBossData != null && battleSystemData.UnionBossData.BossID == this.HeroInfo.HeroProperty.ID)
        {
            BattleSystemMachine.UIBattleView.mInstance.TotalBattleSliderUIEvent += new BattleSystemMachine.UIBattleView.TotalBattleSliderUI(this.UpdateUnionBossHPByTotalActor);
        }
        if (battleSystemData.IsRandomBoss && battleSystemData.UnionBossData != null && battleSystemData.UnionBossData.BossID == this.HeroInfo.HeroProperty.ID)
        {
            BattleSystemMachine.UIBattleView.mInstance.TotalBattleSliderUIEvent += new BattleSystemMachine.UIBattleView.TotalBattleSliderUI(this.UpdateUnionBossHPByTotalActor);
        }
        if (battleSystemData.IsWorldBoss && battleSystemData.WorldBossData.EnemyID == this.HeroInfo.HeroProperty.ID)
        {
            BattleSystemMachine.UIBattleView.mInstance.TotalBattleSliderUIEvent += new BattleSystemMachine.UIBattleView.TotalBattleSliderUI(this.UpdateUnionBossHPByTotalActor);
        }
    }

    /// <summary>
    /// Turns an HP amount into a fraction of this hero's MaxHP for the slider, with 0 as the lower
    /// limit. For example, hp 2500 with MaxHP 10000 returns 0.25, and hp -300 returns 0.
    /// </summary>
    public float UpdateUnionBossHPByTotalActor(float hp)
    {
        return Mathf.Max(0f, (float)hp * 1f / (float)this.HeroInfo.HeroProperty.MaxHP);
    }

    /// <summary>
    /// Applies one normal hit from the attacker described by EnemyHeroInfo. The raw attack depends
    /// on the attacker's actor type and is then reduced by this hero's effective defence. For any
    /// other actor type num2 stays 0, so Hp is left as it is.
    /// </summary>
    public override void CaulateAttackDamage(BattleSystemMachine.PersonProperty EnemyHeroInfo)
    {
        float num = 0f;
        float num2 = 0f;
        // Effective defence is base Def minus the debuffed amount plus the buffed amount. Both
        // amounts are absolute values that CalculateSkillBuff writes.
        float num3 = (float)(this.HeroInfo.HeroProperty.Def - this.HeroInfo.DebuffProperty.Def + this.HeroInfo.BuffProperty.Def);
        if (EnemyHeroInfo.AcotrType == BattleSystemMachine.ActorType.Hero)
        {
            num = (float)(EnemyHeroInfo.HeroProperty.Attack - EnemyHeroInfo.DebuffProperty.Attk + EnemyHeroInfo.BuffProperty.Attk);
            // atk - atk*def/(100+def) equals atk*100/(100+def). For example, attack 200 against
            // defence 100 gives 200 - 20000/200 = 100. The result is floored at 1 and rounded
            // before it is subtracted from Hp.
            num2 = num - num * num3 / (100f + num3);
            num2 = Mathf.Max(1f, num2);
            this.HeroInfo.HeroProperty.Hp -= Mathf.RoundToInt(num2);
        }
        else if (EnemyHeroInfo.AcotrType == BattleSystemMachine.ActorType.Soldier)
        {
            // Soldier attack uses only the base value minus the debuff; no buff term is added.
            num = (float)(EnemyHeroInfo.SoliderProperty.Attack - EnemyHeroInfo.DebuffProperty.Attk);
            num2 = num - num * num3 / (100f + num3);
            num2 = Mathf.Max(1f, num2);
            this.HeroInfo.HeroProperty.Hp -= Mathf.RoundToInt(num2);
        }
        else if (EnemyHeroInfo.AcotrType == BattleSystemMachine.ActorType.TD)
        {
            // TD attackers use TDProperty.Attack directly, with no buff or debuff adjustment.
            num2 = EnemyHeroInfo.TDProperty.Attack - EnemyHeroInfo.TDProperty.Attack * num3 / (100f + num3);
            num2 = Mathf.Max(1f, num2);
            this.HeroInfo.HeroProperty.Hp -= Mathf.RoundToInt(num2);
        }
        // The floating number appears one unit above the hero's position, with z set to 0.
        Vector3 vector = new Vector3(this.cacheTransform.position.x, this.cacheTransform.position.y + 1f, 0f);
        // The effect cache comes from GameManager when it exists and from BattleSystemControl
        // otherwise. Every effect and sound call in this class follows the same pattern.
        if (GameManager.Instance != null)
        {
            GameManager.Instance.CacheManager.PlayHPEffect(num2, vector, HPType.Sub, 1f, this.HeroInfo.IsPlayer);
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlayHPEffect(num2, vector, HPType.Sub, 1f, this.HeroInfo.IsPlayer);
        }
        this.UpdataHp(this.HeroInfo.HeroProperty.Hp);
        // Death from a normal hit goes through the NoHealth transition rather than a direct state
        // set. It also reports the kill and starts the knockback and camera shake.
        if (this.HeroInfo.HeroProperty.Hp <= 0)
        {
            base.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.NoHealth);
            this.HeroDieLiveEvent(EnemyHeroInfo);
            this.DieEffect();
        }
    }

    /// <summary>
    /// Skill damage is the same defence-reduced attack, scaled by damageSkillPercent/100. For
    /// example, attack 200 against defence 100 gives 100, and at 150 percent that becomes 150. It
    /// is floored at 1, rounded, and passed to the int overload.
    /// </summary>
    public override void CalculateSkillDamage(float enemyAtk, int damageSkillPercent)
    {
        float num = 0f;
        float num2 = (float)(this.HeroInfo.HeroProperty.Def - this.HeroInfo.DebuffProperty.Def + this.HeroInfo.BuffProperty.Def);
        num = (enemyAtk - enemyAtk * num2 / (100f + num2)) * (float)damageSkillPercent * 0.01f;
        num = Mathf.Max(1f, num);
        this.CalculateSkillDamage(Mathf.RoundToInt(num), HPType.Sub);
    }

    /// <summary>
    /// Only hero attackers are handled; for any other actor type this overload changes nothing.
    /// </summary>
    public override void CalculateSkillDamage(BattleSystemMachine.PersonProperty EnemyHeroInfo, int damageSkillPercent)
    {
        float num = 0f;
        float num2 = 0f;
        float num3 = (float)(this.HeroInfo.HeroProperty.Def - this.HeroInfo.DebuffProperty.Def + this.HeroInfo.BuffProperty.Def);
        if (EnemyHeroInfo.AcotrType == BattleSystemMachine.ActorType.Hero)
        {
            num = (float)(EnemyHeroInfo.HeroProperty.Attack - EnemyHeroInfo.DebuffProperty.Attk + EnemyHeroInfo.BuffProperty.Attk);
            num2 = (num - num * num3 / (100f + num3)) * (float)damageSkillPercent * 0.01f;
            num2 = Mathf.Max(1f, num2);
            this.CalculateSkillDamage(Mathf.RoundToInt(num2), HPType.Sub);
        }
    }

    /// <summary>
    /// HPType.Sub subtracts at least 1 point. Every other HPType adds the amount as healing, capped
    /// at MaxHP.
    /// </summary>
    public override void CalculateSkillDamage(int damage, HPType type)
    {
        if (type == HPType.Sub)
        {
            this.HeroInfo.HeroProperty.Hp -= Mathf.Max(1, damage);
        }
        else
        {
            // For example, Hp 90 with MaxHP 100 and a heal of 30 becomes 100, not 120.
            this.HeroInfo.HeroProperty.Hp = Mathf.Min(this.HeroInfo.HeroProperty.Hp + damage, this.HeroInfo.HeroProperty.MaxHP);
        }
        Vector3 vector = new Vector3(this.cacheTransform.position.x, this.cacheTransform.position.y + 1f, 0f);
        if (GameManager.Instance != null)
        {
            // The popup shows the damage value that was passed in, even when the Max(1, ...) on
            // the subtraction raised the amount actually removed.
            GameManager.Instance.CacheManager.PlayHPEffect(damage, vector, type, 1f, this.HeroInfo.IsPlayer);
        }
        else
        {
            BattleSystemControl.Instance.cacheManager.PlayHPEffect(damage, vector, type, 1f, this.HeroInfo.IsPlayer);
        }
        this.UpdataHp(this.HeroInfo.HeroProperty.Hp);
        if (this.HeroInfo.HeroProperty.Hp <= 0)
        {
            // Skill deaths hide the child named "fazhen" and jump straight to DieState instead of
            // using the NoHealth transition. This path does not call HeroDieLiveEvent or
            // DieEffect.
            base.transform.Find("fazhen").gameObject.SetActive(false);
            base.GetFSMMachine().SetCurrentFSMState(FSMStateID.DieState);
        }
    }

    /// <summary>
    /// Writes skill-driven stat changes into HeroInfo and starts the timer that later clears them.
    /// Values are assigned, not added, so a second application of the same kind replaces the first
    /// one.
    /// </summary>
    public override void CalculateSkillBuff(Transform effectTranf, GameData.PBSkillProperty skillProperty, BuffType type)
    {
        if (type == BuffType.Debuff)
        {
            // Type 13 sets the attack debuff and Type 14 sets the defence debuff. Both are stored
            // as absolute amounts taken from base Attack or Def.
            if (skillProperty.Type == 13)
            {
                if (skillProperty.Skilltype == 4)
                {
                    int lv = skillProperty.Lv;
                    // With Skilltype 4 the percent grows with level as Percent*0.01*(1+Lv). For
                    // example, Percent 10 at Lv 2 gives 0.1 + 0.2 = 0.3, so 30 percent of base
                    // Attack.
                    float num = (float)skillProperty.Percent * 0.01f + (float)skillProperty.Percent * 0.01f * (float)lv;
                    this.HeroInfo.DebuffProperty.Attk = num * (float)this.HeroInfo.HeroProperty.Attack;
                }
                else
                {
                    this.HeroInfo.DebuffProperty.Attk = (float)skillProperty.Percent * 0.01f * (float)this.HeroInfo.HeroProperty.Attack;
                }
            }
            else if (skillProperty.Type == 14)
            {
                if (skillProperty.Skilltype == 4)
                {
                    int lv2 = skillProperty.Lv;
                    float num2 = (float)skillProperty.Percent * 0.01f + (float)skillProperty.Percent * 0.01f * (float)lv2;
                    this.HeroInfo.DebuffProperty.Def = num2 * (float)this.HeroInfo.HeroProperty.Def;
                }
                else
                {
                    this.HeroInfo.DebuffProperty.Def = (float)skillProperty.Percent * 0.01f * (float)this.HeroInfo.HeroProperty.Def;
                }
            }
            // The reset timer is chosen by skillProperty.Type. A Type that ActiveDebuffTime does
            // not map leaves the value in place with no timer.
            this.ActiveDebuffTime(skillProperty.Type, skillProperty.Duration);
        }
        else if (type == BuffType.Buff)
        {
            // Type 5 sets the attack buff and Type 29 sets the defence buff, each as a percentage
            // of the base stat.
            if (skillProperty.Type == 5)
            {
                this.HeroInfo.BuffProperty.Attk = (float)skillProperty.Percent * 0.01f * (float)this.HeroInfo.HeroProperty.Attack;
            }
            else if (skillProperty.Type == 29)
            {
                this.HeroInfo.BuffProperty.Def = (float)skillProperty.Percent * 0.01f * (float)this.HeroInfo.HeroProperty.Def;
            }
            this.ActiveDebuffTime(skillProperty.Type, skillProperty.Duration);
        }
        else if (type == BuffType.DontSkill)
        {
            // The DontSkill and DontMove flags are cleared only if skillProperty.Type maps to the
            // matching timer in ActiveDebuffTime (4 for skills, 3 for movement).
            this.HeroInfo.DebuffProperty.DontSkill = true;
            this.ActiveDebuffTime(skillProperty.Type, skillProperty.Duration);
        }
        else if (type == BuffType.DontMove)
        {
            this.HeroInfo.DebuffProperty.DontMove = true;
            this.ActiveDebuffTime(skillProperty.Type, skillProperty.Duration);
        }
    }

    /// <summary>
    /// Reports a hero-on-hero kill to the battle UI. The event is always written from the player's
    /// side, so the player fields describe whichever of the two heroes is on the player's team.
    /// </summary>
    protected override void HeroDieLiveEvent(BattleSystemMachine.PersonProperty EnemyHeroInfo)
    {
        if (EnemyHeroInfo.AcotrType != BattleSystemMachine.ActorType.Hero)
        {
            return;
        }
        // The dying hero is on the player's side here, so the player lost. Otherwise the killer is
        // the player's hero and the player won.
        if (this.HeroInfo.IsPlayer)
        {
            BattleSystemMachine.BattleLiveProperty battleLiveProperty = new BattleSystemMachine.BattleLiveProperty();
            battleLiveProperty.IsPlayerWin = false;
            battleLiveProperty.PlayerID = this.HeroInfo.HeroProperty.IconId;
            battleLiveProperty.EnemyID = EnemyHeroInfo.HeroProperty.IconId;
            battleLiveProperty.PlayerName = this.HeroInfo.HeroProperty.Name;
            battleLiveProperty.EnemyName = EnemyHeroInfo.HeroProperty.Name;
            battleLiveProperty.PlayerQuaily = this.HeroInfo.HeroProperty.Qulity;
            battleLiveProperty.EnemyQuaily = EnemyHeroInfo.HeroProperty.Qulity;
            UIBattleModel.Instance.NoticeHeroLiveObserver(battleLiveProperty);
        }
        else
        {
            BattleSystemMachine.BattleLiveProperty battleLiveProperty2 = new BattleSystemMachine.BattleLiveProperty();
            battleLiveProperty2.IsPlayerWin = true;
            battleLiveProperty2.PlayerID = EnemyHeroInfo.HeroProperty.IconId;
            battleLiveProperty2.EnemyID = this.HeroInfo.HeroProperty.IconId;
            battleLiveProperty2.PlayerName = EnemyHeroInfo.HeroProperty.Name;
            battleLiveProperty2.EnemyName = this.HeroInfo.HeroProperty.Name;
            battleLiveProperty2.PlayerQuaily = EnemyHeroInfo.HeroProperty.Qulity;
            battleLiveProperty2.EnemyQuaily = this.HeroInfo.HeroProperty.Qulity;
            UIBattleModel.Instance.NoticeHeroLiveObserver(battleLiveProperty2);
        }
    }

    /// <summary>
    /// Plays the attack sound and, for heroes with Type 2, flies a projectile along a spline to the
    /// current target. Nothing happens when there is no target.
    /// </summary>
    public override void WeaponAttackEffect(string shotPoint = "")
    {
        if (this.attackTarget == null)
        {
            return;
        }
        this.AttackSound();
        if (this.HeroInfo.HeroProperty.Type == 2)
        {
            Transform W2CurvePointTransform;
            if (GameManager.Instance != null)
            {
                W2CurvePointTransform = GameManager.Instance.CacheManager.PlayWeapon("WeaponActor");
            }
            else
            {
                W2CurvePointTransform = BattleSystemControl.Instance.cacheManager.PlayWeapon("WeaponActor");
            }
            // The projectile starts 0.3 above the shooter. The target point is read once here, so
            // the flight ends where the target stood at launch.
            Vector3 from = new Vector3(base.transform.position.x, base.transform.position.y + 0.3f, 0f);
            Vector3 vector = new Vector3(this.attackTarget.position.x, this.attackTarget.position.y, 0f);
            // LeanTween splines treat the first and last points as control points. Repeating each
            // end makes the path actually start and stop at those two positions.
            Vector3[] array = new Vector3[]
            {
                from,
                from,
                vector,
                vector
            };
            // When the flight ends, the projectile goes back to the cache and an impact effect
            // plays at the launch-time target point.
            System.Action action = delegate()
            {
                if (GameManager.Instance != null)
                {
                    GameManager.Instance.CacheManager.Stop(W2CurvePointTransform);
                    GameManager.Instance.CacheManager.PlaySkillEffect("ActorBoomPoint", 1f, vector);
                }
                else
                {
                    BattleSystemControl.Instance.cacheManager.Stop(W2CurvePointTransform);
                    BattleSystemControl.Instance.cacheManager.PlaySkillEffect("ActorBoomPoint", 1f, vector);
                }
            };
            float num = Vector2.Distance(from, vector);
            // Targets closer than 1.5 units get a 0.15 s flight and farther ones get 0.4 s; the
            // flight time does not scale with distance.
            float time = (num < 1.5f) ? 0.15f : 0.4f;
            LTDescr ltdescr = LeanTween.moveSpline(W2CurvePointTransform.gameObject, array, time);
            ltdescr.setEase(LeanTweenType.linear);
            ltdescr.setOrientToPath2d(true);
            ltdescr.setOnComplete(action);
            ltdescr.setUseEstimatedTime(false);
        }
    }

    /// <summary>
    /// Runs on a normal-hit death. It hides the hero's children, shakes the main camera, and knocks
    /// the hero back away from its attacker along a short curved spline. Any exception is logged
    /// and not rethrown, so the caller's death handling still finishes.
    /// </summary>
    private void DieEffect()
    {
        try
        {
            if (this.cacheTransform == null)
            {
                return;
            }
            int i = 0;
            int childCount = this.cacheTransform.childCount;
            while (i < childCount)
            {
                // Every child that is active in the hierarchy is switched off, which includes the
                // name label and any attached effects.
                if (this.cacheTransform.GetChild(i).gameObject.activeInHierarchy)
                {
                    this.cacheTransform.GetChild(i).gameObject.SetActive(false);
                }
                i++;
            }
            // A running LeanTween on the camera is cancelled first so it does not move the camera
            // during the iTween shake. The shake lasts 0.5 s and ignores time scale.
            if (LeanTween.isTweening(Camera.main.gameObject))
            {
                LeanTween.cancel(Camera.main.gameObject);
            }
            iTween.ShakePosition(Camera.main.gameObject, iTween.Hash(new object[]
            {
                "amount",
                new Vector3(0.1f, 0.1f, 0f),
                "ignoretimescale",
                true,
                "time",
                0.5f
            }));
            Vector3 from = new Vector3(base.transform.position.x, base.transform.position.y, 0f);
            // The knockback direction points from the attacker to this hero. TransformPoint moves
            // it into world space, one local unit out from the hero.
            Vector3 vector = (base.transform.position - this.attackTarget.position).normalized;
            Vector3 to = base.transform.TransformPoint(vector * 1f);
            float num = Vector2.Distance(from, to);
            Vector2 point = vector * (num * 0.5f);
            // The middle control point sits halfway along the knockback and 0.1 higher, which
            // gives the motion a slight arc.
            Vector2 vector2 = base.transform.TransformPoint(point);
            vector2 = new Vector2(vector2.x, vector2.y + 0.1f);
            Vector3[] array = new Vector3[]
            {
                from,
                from,
                vector2,
                to,
                to
            };
            LTDescr ltdescr = LeanTween.moveSpline(base.transform.gameObject, array, 0.3f);
            ltdescr.setEase(LeanTweenType.easeSpring);
            ltdescr.setOrientToPath2d(false);
            ltdescr.setUseEstimatedTime(false);
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Maps a skill type to the method that later resets its effect, and schedules that method
    /// after time seconds. Cancelling first means a reapplied effect restarts its full duration
    /// instead of being cleared early by the older timer.
    /// </summary>
    private void ActiveDebuffTime(int skillType, float time)
    {
        if (skillType == 4)
        {
            base.CancelInvoke("WaitSkillEnableTime");
            base.Invoke("WaitSkillEnableTime", time);
        }
        else if (skillType == 13)
        {
            base.CancelInvoke("WaitAtkDebuffTime");
            base.Invoke("WaitAtkDebuffTime", time);
        }
        else if (skillType == 14)
        {
            base.CancelInvoke("WaitDefDebuffTime");
            base.Invoke("WaitDefDebuffTime", time);
        }
        else if (skillType == 3)
        {
            base.CancelInvoke("WaitMoveEnableTime");
            base.Invoke("WaitMoveEnableTime", time);
        }
        else if (skillType == 5)
        {
            base.CancelInvoke("WaitAtkBuffTime");
            base.Invoke("WaitAtkBuffTime", time);
        }
        else if (skillType == 29)
        {
            base.CancelInvoke("WaitDefBuffTime");
            base.Invoke("WaitDefBuffTime", time);
        }
    }

    /// <summary>
    /// Each reset method below is reached only by name through Invoke in ActiveDebuffTime. Each one
    /// zeroes or clears exactly one buff or debuff value.
    /// </summary>
    private void WaitAtkBuffTime()
    {
        this.HeroInfo.BuffProperty.Attk = 0f;
    }

    private void WaitDefBuffTime()
    {
        this.HeroInfo.BuffProperty.Def = 0f;
    }

    private void WaitAtkDebuffTime()
    {
        this.HeroInfo.DebuffProperty.Attk = 0f;
    }

    private void WaitDefDebuffTime()
    {
        this.HeroInfo.DebuffProperty.Def = 0f;
    }

    private void WaitSkillEnableTime()
    {
        this.HeroInfo.DebuffProperty.DontSkill = false;
    }

    private void WaitMoveEnableTime()
    {
        this.HeroInfo.DebuffProperty.DontMove = false;
    }

    /// <summary>
    /// Keeps at most one effect transform per skill type. A live effect already in the slot is
    /// stopped through the cache before the new one takes its place.
    /// </summary>
    private void RefreshBuffFlag(int skillType, Transform effectObj)
    {
        if (this.BuffFlagMap.ContainsKey(skillType))
        {
            // Unity's bool conversion is false for a destroyed object. A slot whose effect is
            // already gone is therefore overwritten without calling Stop.
            if (this.BuffFlagMap[skillType])
            {
                if (GameManager.Instance != null)
                {
                    GameManager.Instance.CacheManager.Stop(this.BuffFlagMap[skillType]);
                }
                else
                {
                    BattleSystemControl.Instance.cacheManager.Stop(this.BuffFlagMap[skillType]);
                }
                this.BuffFlagMap[skillType] = effectObj;
            }
            else
            {
                this.BuffFlagMap[skillType] = effectObj;
            }
        }
        else
        {
            this.BuffFlagMap.Add(skillType, effectObj);
        }
    }

    /// <summary>
    /// Destroys every live buff effect and empties the map. The live transforms are copied out
    /// first, so the dictionary is cleared before any object is destroyed and is not changed while
    /// it is being iterated.
    /// </summary>
    private void DestroyAllBuffFlag()
    {
        BetterList<Transform> betterList = new BetterList<Transform>();
        foreach (KeyValuePair<int, Transform> keyValuePair in this.BuffFlagMap)
        {
            if (keyValuePair.Value)
            {
                betterList.Add(keyValuePair.Value);
            }
        }
        this.BuffFlagMap.Clear();
        for (int i = 0; i < betterList.size; i++)
        {
            UnityEngine.Object.DestroyImmediate(betterList[i].gameObject);
        }
        betterList.Clear();
    }

    public override void AttackSound()
    {
        // Type 2 heroes, the same ones that fire projectiles in WeaponAttackEffect, use the bow
        // sound; every other type uses the general hero attack sound.
        string audioName = (this.HeroInfo.HeroProperty.Type != 2) ? Battle.Audio.AudioName.HeroAttk : Battle.Audio.AudioName.BowAttk;
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(audioName, 0f);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(audioName, 0f);
        }
    }

    public override void DieSound()
    {
        string deadSound = this.HeroInfo.HeroProperty.DeadSound;
        // Heroes with no death sound configured play nothing.
        if (string.IsNullOrEmpty(deadSound))
        {
            return;
        }
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(deadSound, 0f);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(deadSound, 0f);
        }
    }

    /// <summary>
    /// Builds four lists of relative attack slots, keyed 0 to 3, one for each diagonal quadrant
    /// around the hero. Each list holds maxPosCount-1 points.
    /// </summary>
    protected override void InitActorAtkRange()
    {
        // The guard stops a second call from adding keys that are already there, which
        // Dictionary.Add would reject.
        if (this.EnemyAtkMeRangeMap.Count == 4)
        {
            return;
        }
        float num = 1f;
        float num2 = 1.8f;
        float num3;
        float num4 = 0f;
        for (int i = 0; i < 4; i++)
        {
            List<Vector2> list = new List<Vector2>(this.maxPosCount);
            for (int j = 1; j < this.maxPosCount; j++)
            {
                // y rises by 1/maxPosCount per step while x falls from 1.8 toward 0. With
                // maxPosCount 7, j=1 gives x ≈ 1.543, y ≈ 0.143, and j=6 gives x ≈ 0.257, y ≈
                // 0.857, before the y offset.
                num4 = num / (float)this.maxPosCount * (float)j;
                num3 = num2 / (float)this.maxPosCount * (float)(this.maxPosCount - j);
                // Quadrant 0 flips both axes, 1 keeps both positive, 2 flips only x and 3 flips
                // only y.
                if (i == 0)
                {
                    num3 = -num3;
                    num4 = -num4;
                }
                else if (i != 1)
                {
                    if (i == 2)
                    {
                        num3 = -num3;
                    }
                    else if (i == 3)
                    {
                        num4 = -num4;
                    }
                }
                Vector3 vector = this.cacheTransform.TransformPoint(new Vector2(num3, num4 - 0.2114f));
                // The stored points are local offsets with y shifted down by 0.2114, not world
                // positions.
                list.Add(new Vector2(num3, num4 - 0.2114f));
            }
            // Sorting by x puts each quadrant's slots in left-to-right order.
            list.Sort((Vector2 a, Vector2 b) => a.x.CompareTo(b.x));
            this.EnemyAtkMeRangeMap.Add(i, list);
        }
    }

    /// <summary>
    /// Builds every behaviour state with its allowed transitions and registers them all with a new
    /// FSMStateManager. NoHealth leads to DieState from every state except WaitCameraState and
    /// DieState, which have no transitions. A NoHealth transition requested while in either of
    /// those two states therefore has no mapping here.
    /// </summary>
    private void InitBattleFsmMachine()
    {
        AIWaitCameraState aiwaitCameraState = new AIWaitCameraState(FSMStateID.WaitCameraState, this);
        AIIdleState aiidleState = new AIIdleState(FSMStateID.IdleState, this);
        aiidleState.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        aiidleState.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        aiidleState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiidleState.AddFSMState(FSMStateTranstion.EnterWrapTD, FSMStateID.WrapTrackTDState);
        AITrackState aitrackState = new AITrackState(FSMStateID.TrackState, this);
        aitrackState.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        aitrackState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aitrackState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aitrackState.AddFSMState(FSMStateTranstion.EnterWrap, FSMStateID.WrapTrackState);
        aitrackState.AddFSMState(FSMStateTranstion.EnterWrapTD, FSMStateID.WrapTrackTDState);
        aitrackState.AddFSMState(FSMStateTranstion.WaitAttack, FSMStateID.WaitAttackState);
        AIWrapTrackState aiwrapTrackState = new AIWrapTrackState(FSMStateID.WrapTrackState, this);
        aiwrapTrackState.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        aiwrapTrackState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiwrapTrackState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aiwrapTrackState.AddFSMState(FSMStateTranstion.WaitAttack, FSMStateID.WaitAttackState);
        AIAttackState aiattackState = new AIAttackState(FSMStateID.AttackState, this);
        aiattackState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aiattackState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiattackState.AddFSMState(FSMStateTranstion.WaitAttack, FSMStateID.WaitAttackState);
        aiattackState.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        aiattackState.AddFSMState(FSMStateTranstion.ReadySkill, FSMStateID.SkillReadyState);
        AIWaitAttackState aiwaitAttackState = new AIWaitAttackState(FSMStateID.WaitAttackState, this);
        aiwaitAttackState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aiwaitAttackState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiwaitAttackState.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        aiwaitAttackState.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        aiwaitAttackState.AddFSMState(FSMStateTranstion.EnterWrap, FSMStateID.WrapTrackState);
        aiwaitAttackState.AddFSMState(FSMStateTranstion.ReadySkill, FSMStateID.SkillReadyState);
        AIWrapTrackTDState aiwrapTrackTDState = new AIWrapTrackTDState(FSMStateID.WrapTrackTDState, this);
        aiwrapTrackTDState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aiwrapTrackTDState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiwrapTrackTDState.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        aiwrapTrackTDState.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        AIFollowHeaderState aifollowHeaderState = new AIFollowHeaderState(FSMStateID.FollowHeaderState, this);
        aifollowHeaderState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aifollowHeaderState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aifollowHeaderState.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        aifollowHeaderState.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        // SelfDequeueState can leave only by dying or by switching to FollowHeaderState.
        AISelfDequeueState aiselfDequeueState = new AISelfDequeueState(FSMStateID.SelfDequeueState, this);
        aiselfDequeueState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiselfDequeueState.AddFSMState(FSMStateTranstion.FollowHeader, FSMStateID.FollowHeaderState);
        AISkillReadyState aiskillReadyState = new AISkillReadyState(FSMStateID.SkillReadyState, this);
        aiskillReadyState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiskillReadyState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aiskillReadyState.AddFSMState(FSMStateTranstion.EngineSkill, FSMStateID.SkillEngineState);
        aiskillReadyState.AddFSMState(FSMStateTranstion.CastSkill, FSMStateID.SkillCastState);
        aiskillReadyState.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        AISkillEngineState aiskillEngineState = new AISkillEngineState(FSMStateID.SkillEngineState, this);
        aiskillEngineState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiskillEngineState.AddFSMState(FSMStateTranstion.CastSkill, FSMStateID.SkillCastState);
        aiskillEngineState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        AISkillCastState aiskillCastState = new AISkillCastState(FSMStateID.SkillCastState, this);
        aiskillCastState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aiskillCastState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aiskillCastState.AddFSMState(FSMStateTranstion.WaitAttack, FSMStateID.WaitAttackState);
        AIDontMoveState aidontMoveState = new AIDontMoveState(FSMStateID.DontMoveState, this);
        aidontMoveState.AddFSMState(FSMStateTranstion.NoHealth, FSMStateID.DieState);
        aidontMoveState.AddFSMState(FSMStateTranstion.SeeTarget, FSMStateID.TrackState);
        aidontMoveState.AddFSMState(FSMStateTranstion.TargetDie, FSMStateID.IdleState);
        aidontMoveState.AddFSMState(FSMStateTranstion.ReachTarget, FSMStateID.AttackState);
        AIDieState aidieState = new AIDieState(FSMStateID.DieState, this);
        // Each state object is bound to this controller, and the manager is stored in
        // stateMachine, which base.GetFSMMachine uses in the damage methods.
        this.stateMachine = new FSMStateManager<AISystemControl>(this);
        this.stateMachine.AddFSMState(FSMStateID.IdleState, aiidleState);
        this.stateMachine.AddFSMState(FSMStateID.TrackState, aitrackState);
        this.stateMachine.AddFSMState(FSMStateID.AttackState, aiattackState);
        this.stateMachine.AddFSMState(FSMStateID.WaitAttackState, aiwaitAttackState);
        this.stateMachine.AddFSMState(FSMStateID.DieState, aidieState);
        this.stateMachine.AddFSMState(FSMStateID.WrapTrackState, aiwrapTrackState);
        this.stateMachine.AddFSMState(FSMStateID.WrapTrackTDState, aiwrapTrackTDState);
        this.stateMachine.AddFSMState(FSMStateID.SelfDequeueState, aiselfDequeueState);
        this.stateMachine.AddFSMState(FSMStateID.FollowHeaderState, aifollowHeaderState);
        this.stateMachine.AddFSMState(FSMStateID.WaitCameraState, aiwaitCameraState);
        this.stateMachine.AddFSMState(FSMStateID.SkillReadyState, aiskillReadyState);
        this.stateMachine.AddFSMState(FSMStateID.SkillEngineState, aiskillEngineState);
        this.stateMachine.AddFSMState(FSMStateID.SkillCastState, aiskillCastState);
        this.stateMachine.AddFSMState(FSMStateID.DontMoveState, aidontMoveState);
    }
}
