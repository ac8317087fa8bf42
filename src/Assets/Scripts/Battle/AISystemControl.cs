/*
 * Holds the battle state of one actor (hero, soldier or tower) and ticks its state machine from
 * Update once stateMachine is set. InitActorInfo or InitTDInfo builds HeroInfo first. InitHpUI
 * then reads HeroInfo to build the HP bar, and UpdataHp redraws it. Enemies that reach this actor
 * register through SaveAtkMyEnemy. LoadWrapAtkPos hands them surround slots, tracking use in
 * EnemyWrapFlagMap and reading offsets from EnemyAtkMeRangeMap; both maps are keyed by group 0 to
 * 3. The virtual damage, buff and sound methods are empty here and do nothing unless a derived
 * class overrides them.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleSystemMachine;

/// <summary>
/// 玩家英雄的AI脚本
/// </summary>
public class AISystemControl : MonoBehaviour
{

	/// <summary>
	/// Update and GetFSMMachine use this as it is, so while it is null Update does nothing.
	/// </summary>
	protected FSMStateManager<AISystemControl> stateMachine;
	[System.NonSerialized]
	public tk2dSpriteAnimator tk2dAnim;
	[System.NonSerialized]
	public tk2dSprite tk2dsprite;

	[System.NonSerialized]
	public SkillFontAnimation skillFontAnimation;
	/// <summary>
	/// Set by InitHpUI from the Hp prefab; UpdataHp returns at once while it is null.
	/// </summary>
	protected tk2dClippedSprite tk2dClipSprite;
	[System.NonSerialized]
	protected tk2dTextMesh heroName;
	//------------------------ 角色方向  -------------------------------

	public enum ActorDirectionID : byte
	{
		/// <summary>
		/// Null (0) means no facing yet; AITrackState.Enter resets preActorDirectionId to it so
		/// that the next direction check always counts as a change.
		/// </summary>
		Null = 0,
		/// <summary>
		/// Values run on from 1 in declaration order. AITrackState's direction check never assigns
		/// Up, Down or Null.
		/// </summary>
		Up = 1, UpLeft, UpRight, Down, DownLeft, DownRight, Left,
		LeftUp, LeftDown, Right, RightUp, RightDown
	}


	/// <summary>
	/// The facing computed each tick. It is compared with preActorDirectionId to decide whether the
	/// run clip must be switched.
	/// </summary>
	[System.NonSerialized]
	public ActorDirectionID actorDirectionId;
	[System.NonSerialized]
	public ActorDirectionID preActorDirectionId;


	/// <summary>
	/// AITrackState moves this transform and reads its up axis to work out facing.
	/// </summary>
	public Transform cacheTransform;
	/// <summary>
	/// AITrackState expects an AISystemControl on this transform and clears this field when this
	/// actor's own HP reaches zero.
	/// </summary>
	public Transform attackTarget;


	[System.NonSerialized]
	public Vector3 dequeuePos = Vector3.zero;

	public bool isDied = false;
	

	/// <summary>
	/// 英雄的索引
	/// </summary>
	public int Index = -1;

	/// <summary>
	/// Full HP used as the divisor in UpdataHp; it is set only in InitHpUI, so it stays 0 until
	/// that runs.
	/// </summary>
	private int actorDefaultHP;
	[System.NonSerialized]
	public AISystemControl parent;

	public float atkDist;

	public float moveSpeed;

	/// <summary>
	/// Slots per surround group. InitWrapAtkPos creates maxPosCount-1 = 6 flags per group, and
	/// LoadWrapAtkPos hands out indices 0 to 5, or a random 0 to 4 once all groups are full.
	/// </summary>
	protected int maxPosCount = 7;
	protected Vector3 wrapTrackPos = Vector3.zero;
	public Vector3 WrapTrackPos
	{
		get{ return wrapTrackPos; }
		// Drops z, so a world point from TransformPoint is stored flat in the xy plane.
		set
		{
			wrapTrackPos = new Vector3(value.x, value.y, 0);
		}
	}

	/// <summary>
	/// Local offsets read at the same [group][index] as EnemyWrapFlagMap, so each group in use
	/// needs a point for every index LoadWrapAtkPos can return (0 to 5).
	/// </summary>
	protected Dictionary<int, List<Vector2>> EnemyAtkMeRangeMap = new Dictionary<int, List<Vector2>>();

	/// <summary>
	/// True means the slot at that index was handed out by LoadWrapAtkPos and not yet released by
	/// RemoveWrapAtkPos.
	/// </summary>
	protected Dictionary<int, List<bool>> EnemyWrapFlagMap = new Dictionary<int, List<bool>>();//每组环绕对应7个位置

	public PersonProperty HeroInfo;//英雄属性

	[System.NonSerialized]
	public List<AISystemControl> enemyList;//本方互相可见的敌人

	[System.NonSerialized]
	public List<AISystemControl> atkMeEnemyList = new List<AISystemControl>();//可攻击到自己的敌人

	[System.NonSerialized]
	protected Dictionary<int, Transform> BuffFlagMap;//binfMap

	public FSMStateID curFsmStateID;


	public virtual FSMStateManager<AISystemControl> GetFSMMachine()
	{
		return stateMachine;
	}
	void Update()
	{
		if (stateMachine != null)
			stateMachine.FSMStateUpdate();
	}

	/// <summary>
	/// Copies the given data field by field into a fresh PersonProperty instead of keeping the
	/// caller's object. The actor kind comes from the GameObject tag, not from heroInfo: PlayerHero
	/// or EnemyHero makes a Hero, and any other tag makes a Soldier. Only the matching
	/// sub-property, HeroProperty or SoliderProperty, is read from heroInfo.
	/// </summary>
	public void InitActorInfo(ActorProperty heroInfo)
	{
		HeroInfo = new PersonProperty();
		//头目或雇员
		if (gameObject.tag == "PlayerHero" || gameObject.tag == "EnemyHero")
			HeroInfo.AcotrType = ActorType.Hero;
		else
			HeroInfo.AcotrType = ActorType.Soldier;

		HeroInfo.Group = heroInfo.Group;
		HeroInfo.Index = heroInfo.Index;
		HeroInfo.IsPlayer = heroInfo.IsPlayer;
		
		if (HeroInfo.AcotrType == ActorType.Hero)
		{
			HeroInfo.HeroProperty = new HeroProperty();
			HeroInfo.HeroProperty.ID = heroInfo.HeroProperty.ID;
			HeroInfo.HeroProperty.IconId = heroInfo.HeroProperty.IconId;
			HeroInfo.HeroProperty.ModelID = heroInfo.HeroProperty.ModelID;
			HeroInfo.HeroProperty.DeadSound = heroInfo.HeroProperty.DeadSound;
			HeroInfo.HeroProperty.Name = heroInfo.HeroProperty.Name;
			HeroInfo.HeroProperty.Qulity = heroInfo.HeroProperty.Qulity;
			HeroInfo.HeroProperty.Type = heroInfo.HeroProperty.Type;
			HeroInfo.HeroProperty.AttackDist = heroInfo.HeroProperty.AttackDist;
			
			HeroInfo.HeroProperty.Attack = heroInfo.HeroProperty.Attack;
			HeroInfo.HeroProperty.Def = heroInfo.HeroProperty.Def;
			HeroInfo.HeroProperty.Hp = heroInfo.HeroProperty.Hp;
			HeroInfo.HeroProperty.MaxHP = heroInfo.HeroProperty.MaxHP;

			HeroInfo.HeroProperty.Intel = heroInfo.HeroProperty.Intel;
			HeroInfo.HeroProperty.MoveSpeed = heroInfo.HeroProperty.MoveSpeed;
			HeroInfo.HeroProperty.IdleTime = heroInfo.HeroProperty.IdleTime;
			HeroInfo.HeroProperty.WaitAtkTime = heroInfo.HeroProperty.WaitAtkTime;
			HeroInfo.HeroProperty.EnterSound = heroInfo.HeroProperty.EnterSound;
			HeroInfo.HeroProperty.SkillCastRatio = heroInfo.HeroProperty.SkillCastRatio;

			HeroInfo.HeroProperty.UserUID = heroInfo.HeroProperty.UserUID;

			// Appends the source skills to the new HeroProperty's own lists instead of assigning
			// the source lists, so those lists must already exist.
			HeroInfo.HeroProperty.HeroPassiveDamageSkillList.AddRange(heroInfo.HeroProperty.HeroPassiveDamageSkillList);
			HeroInfo.HeroProperty.HeroPassiveBuffSkillList.AddRange(heroInfo.HeroProperty.HeroPassiveBuffSkillList);


			// AITrackState reads these cached range and speed values directly, not through
			// HeroInfo.
			atkDist = HeroInfo.HeroProperty.AttackDist;
			moveSpeed = HeroInfo.HeroProperty.MoveSpeed;

			// The offset is 0.5 for heroes, 0.2 for soldiers below and 1 for towers in InitTDInfo.
			HeroInfo.MaxAttkOffset = 1f / 2;

			// Heroes get both buff and debuff containers. Soldiers get only DebuffProperty, so
			// their BuffProperty is not assigned here.
			HeroInfo.DebuffProperty = new BuffProperty();
			HeroInfo.BuffProperty = new BuffProperty();
		}
		else
		{
			HeroInfo.SoliderProperty = new SoliderProperty();
			HeroInfo.SoliderProperty.ID = heroInfo.SoliderProperty.ID;
			HeroInfo.SoliderProperty.ModelID = heroInfo.SoliderProperty.ModelID;
			HeroInfo.SoliderProperty.SoldierType = heroInfo.SoliderProperty.SoldierType;
			HeroInfo.SoliderProperty.AttackType = heroInfo.SoliderProperty.AttackType;
			HeroInfo.SoliderProperty.AttackDist = heroInfo.SoliderProperty.AttackDist;
			HeroInfo.SoliderProperty.Attack = heroInfo.SoliderProperty.Attack;
			HeroInfo.SoliderProperty.Def = heroInfo.SoliderProperty.Def;
			HeroInfo.SoliderProperty.Hp = heroInfo.SoliderProperty.Hp;
			// MaxHP is taken from the source Hp, so a soldier starts at full health whatever its
			// source MaxHP is.
			HeroInfo.SoliderProperty.MaxHP = heroInfo.SoliderProperty.Hp;
			HeroInfo.SoliderProperty.MoveSpeed = heroInfo.SoliderProperty.MoveSpeed;
			HeroInfo.SoliderProperty.IdleTime = heroInfo.SoliderProperty.IdleTime;
			HeroInfo.SoliderProperty.WaitAtkTime = heroInfo.SoliderProperty.WaitAtkTime;
			HeroInfo.SoliderProperty.EnterSound = heroInfo.SoliderProperty.EnterSound;

			HeroInfo.SoliderProperty.TrueShotTypeList.AddRange(heroInfo.SoliderProperty.TrueShotTypeList);
			HeroInfo.SoliderProperty.TrueShotAtkFate = heroInfo.SoliderProperty.TrueShotAtkFate;
			HeroInfo.SoliderProperty.AttackPriorityType.AddRange(heroInfo.SoliderProperty.AttackPriorityType);



			// atkDist and moveSpeed are read before SoldierPropertyAddtiveByHeroSkill runs. Any
			// change that call makes to AttackDist or MoveSpeed does not reach these two fields.
			atkDist = HeroInfo.SoliderProperty.AttackDist;
			HeroInfo.MaxAttkOffset = 1f / 5;
			moveSpeed = HeroInfo.SoliderProperty.MoveSpeed;

			//雇员属性根据英雄技能加成属性
			SoldierPropertyHelp.SoldierPropertyAddtiveByHeroSkill(HeroInfo, heroInfo);

			HeroInfo.DebuffProperty = new BuffProperty();
		
		}
	}

	/// <summary>
	/// A null tdInfo leaves HeroInfo as it was. Otherwise the tower keeps the given TDData object
	/// itself rather than a copy, is marked non-player, and gets no moveSpeed.
	/// </summary>
	public void InitTDInfo(TDData tdInfo)
	{
		//找敌人TD
		if (tdInfo == null)
			return;
		HeroInfo = new PersonProperty();
		HeroInfo.AcotrType = ActorType.TD;
		HeroInfo.IsPlayer = false;
		HeroInfo.TDProperty = tdInfo;
		HeroInfo.MaxAttkOffset = 1;
		atkDist = tdInfo.AttackDist;
	}


	#region 血量显示

	/// <summary>
	/// Must run after InitActorInfo or InitTDInfo, because it reads HeroInfo for the bar height,
	/// the full HP and the sprite. Sprite id is 2 for any non-player actor. It is 1 for a player
	/// hero whose ID and UserUID match the team data in a team battle, and 3 for any other player
	/// actor.
	/// </summary>
	protected void InitHpUI()
	{
		GameObject hpobj = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/BattleSystem/UI/Hp"));
		hpobj.transform.parent = transform;
		hpobj.transform.localScale = Vector3.one;
		// In the parent's local space, the bar sits 0.9 above non-tower actors and 1.43 above
		// towers.
		hpobj.transform.localPosition = new Vector3(0, HeroInfo.AcotrType != ActorType.TD ? 0.9f : 1.43f, 0f);
		hpobj.name = "Hp";
		tk2dClipSprite = hpobj.GetComponent<tk2dClippedSprite>();
		// Full HP is fixed here, so a later change to MaxHP does not alter the divisor that
		// UpdataHp uses.
		actorDefaultHP = HeroInfo.AcotrType != ActorType.TD ? HeroInfo.HeroProperty.MaxHP : HeroInfo.TDProperty.MaxHP;
		int id = 3;
		if (!HeroInfo.IsPlayer)
		{
			id = 2;
		}
		else
		{
			BattleSystemData bsData = BattleSystemControl.Instance.LoadBattleSystemData();
			if (bsData.IsTeam && HeroInfo.HeroProperty.ID == bsData.TeamData.HeroId && HeroInfo.HeroProperty.UserUID == GameManager.Instance.UserInfo.uid)//玩家组队对象
			{
				id = 1;
			}
			else
				id = 3;
		}


		tk2dClipSprite.SetSprite(id);
		// Draws the starting fill straight away from the current Hp.
		UpdataHp(HeroInfo.AcotrType != ActorType.TD ? HeroInfo.HeroProperty.Hp : HeroInfo.TDProperty.Hp);
		hpobj = null;
	}
	
	

	/// <summary>
	/// Besides redrawing the bar, it passes the raw HP to the boss HP observer when this actor is
	/// the boss of a union, random or world boss battle. All three checks use the same notifier.
	/// </summary>
	protected void UpdataHp(float remaingHp)
	{
		if (tk2dClipSprite == null) return;
		BattleSystemData bsData = BattleSystemControl.Instance.LoadBattleSystemData();
		if (bsData.IsUnionBoss && bsData.UnionBossData != null && bsData.UnionBossData.BossID == this.HeroInfo.HeroProperty.ID)
		{
			UIBattleModel.Instance.NoticeUnionBossHpObserver(remaingHp);//通知审查模块
		}

		if (bsData.IsRandomBoss && bsData.UnionBossData != null && bsData.UnionBossData.BossID == HeroInfo.HeroProperty.ID)
		{
			UIBattleModel.Instance.NoticeUnionBossHpObserver(remaingHp);//通知审查模块
		}
		//world boss
		if (bsData.IsWorldBoss && bsData.WorldBossData.EnemyID == HeroInfo.HeroProperty.ID)
		{
			UIBattleModel.Instance.NoticeUnionBossHpObserver(remaingHp);//通知审查模块
		}

		// Turns HP into the lost fraction and shifts the clip rect left by it. Example: full HP
		// 200 and remaining 50 give 0.25, so 0.75 is lost and rect x is -0.75. Clamp01 holds
		// overheal at 0 and negative HP at 1.
		remaingHp /= actorDefaultHP;
		remaingHp = Mathf.Clamp01(1 - remaingHp);
		Rect rect = new Rect(-remaingHp, 0f, 1f, 1f);
		tk2dClipSprite.ClipRect = rect;
		// The lost fraction reaches 1 at zero or negative HP. The bar and the name label are then
		// hidden, and nothing here shows them again.
		if (remaingHp >= 1)//血量为0时hp栏消失
		{
			tk2dClipSprite.gameObject.SetActive(false);
			if (heroName != null)
			{
				heroName.gameObject.SetActive(false);
			}
		}
	}

	#endregion

	#region 英雄攻击 和被攻击

	protected virtual void InitActorAtkRange()
	{	
	}


	/// <summary>
	/// Builds four groups, keys 0 to 3, each with maxPosCount-1 = 6 false flags. A second call
	/// throws, because Dictionary.Add rejects an existing key.
	/// </summary>
	protected virtual void InitWrapAtkPos()
	{
		for (int i = 0; i < 4; i++)
		{
			List<bool> cache = new List<bool>(maxPosCount);
			for(int j=0;j < maxPosCount-1 ;j++)
				cache.Add(false);
			EnemyWrapFlagMap.Add(i, cache);
		}
	}


	/// <summary>
	/// Returns a local offset for an attacker to stand at and writes back the group and index it
	/// reserved; a caller needs those to release the slot through RemoveWrapAtkPos. A slot is taken
	/// just after the last taken flag, not at the first free one. With flags T,F,T,F,F,F,
	/// FindLastIndex gives 2 and index 3 is reserved, while index 1 stays free.
	/// </summary>
	public virtual Vector2 LoadWrapAtkPos(ref int group,ref int index)
	{
		Vector2 pos = Vector2.zero;
		//优先搜索本组Index
		int j = EnemyWrapFlagMap[group].FindLastIndex(a => { bool flag = true; return a == flag;});
		// j below 5 keeps index j+1 at most 5, the last of the six flags; j = 5 means the final
		// slot is taken and the group counts as full.
		if (j < maxPosCount - 2)//0～5 7-2 
		{
			//优先剩余数最少
			index = j + 1;
			EnemyWrapFlagMap[group][index] = true;
			pos = EnemyAtkMeRangeMap[group][index];
		}
		else
		{
			
			// When the requested group is full, other groups are tried in this order: from 0, try
			// 1, 2, 3; from 1, try 0, 2, 3; from 2, try 3, 0, 1; from 3, try 2, 1, 0.
			switch(group)
			{
				case 0:
					j = EnemyWrapFlagMap[1].FindLastIndex(a => { bool flag = true; return a == flag; });
					if (j < maxPosCount - 2)
					{
						//队列优先级 2
						group = 1;
						index = j + 1;
						EnemyWrapFlagMap[group][index] = true;
						pos = EnemyAtkMeRangeMap[group][index];
					}
					else
					{
						j = EnemyWrapFlagMap[2].FindLastIndex(a => { bool flag = true; return a == flag; });
						if(j < maxPosCount - 2)
						{
							//队列优先级 3
							group = 2;
							index = j + 1;
							EnemyWrapFlagMap[group][index] = true;
							pos = EnemyAtkMeRangeMap[group][index];
						}
						else
						{
							j = EnemyWrapFlagMap[3].FindLastIndex(a => { bool flag = true; return a == flag; });
							if (j < maxPosCount - 2)
							{
								//队列优先级最后
								group = 3;
								index = j + 1;
								EnemyWrapFlagMap[group][index] = true;
								pos = EnemyAtkMeRangeMap[group][index];
							}
							else
							{
								//随机环绕
								index = Random.Range(0, maxPosCount - 2);
								// With every group full, the index is random from 0 to 4, because
								// the int Random.Range excludes its upper bound. No flag is set,
								// and group keeps the requested value, so several attackers can
								// share one point.
								pos = EnemyAtkMeRangeMap[group][index];
							}
						}
					}
				break;
				case 1:
				j = EnemyWrapFlagMap[0].FindLastIndex(a => { bool flag = true; return a == flag; });
				if (j < maxPosCount - 2)
				{
					//队列优先级 2
					group = 0;
					index = j + 1;
					EnemyWrapFlagMap[group][index] = true;
					pos = EnemyAtkMeRangeMap[group][index];
				}
				else
				{
					j = EnemyWrapFlagMap[2].FindLastIndex(a => { bool flag = true; return a == flag; });
					if(j < maxPosCount - 2)
					{
						//队列优先级 3
						group = 2;
						index = j + 1;
						EnemyWrapFlagMap[group][index] = true;
						pos = EnemyAtkMeRangeMap[group][index];
					}
					else
					{
						j = EnemyWrapFlagMap[3].FindLastIndex(a => { bool flag = true; return a == flag; });
						if (j < maxPosCount - 2)
						{
							//队列优先级最后
							group = 3;
							index = j + 1;
							EnemyWrapFlagMap[group][index] = true;
							pos = EnemyAtkMeRangeMap[group][index];
						}
						else
						{
							//随机环绕
							index = Random.Range(0, maxPosCount - 2);
							pos = EnemyAtkMeRangeMap[group][index];
						}
					}
				}
				break;
				case 2:
					j = EnemyWrapFlagMap[3].FindLastIndex(a => { bool flag = true; return a == flag; });
					if (j < maxPosCount - 2)
					{
						//队列优先级 2
						group = 3;
						index = j + 1;
						EnemyWrapFlagMap[group][index] = true;
						pos = EnemyAtkMeRangeMap[group][index];
					}
					else
					{
						j = EnemyWrapFlagMap[0].FindLastIndex(a => { bool flag = true; return a == flag; });
						if(j < maxPosCount - 2)
						{
							//队列优先级 3
							group = 0;
							index = j + 1;
							EnemyWrapFlagMap[group][index] = true;
							pos = EnemyAtkMeRangeMap[group][index];
						}
						else
						{
							j = EnemyWrapFlagMap[1].FindLastIndex(a => { bool flag = true; return a == flag; });
							if (j < maxPosCount - 2)
							{
								//队列优先级最后
								group = 1;
								index = j + 1;
								EnemyWrapFlagMap[group][index] = true;
								pos = EnemyAtkMeRangeMap[group][index];
							}
							else
							{
								//随机环绕
								index = Random.Range(0, maxPosCount - 2);
								pos = EnemyAtkMeRangeMap[group][index];
							}
						}
					}
				break;
				case 3:
					j = EnemyWrapFlagMap[2].FindLastIndex(a => { bool flag = true; return a == flag; });
					if (j < maxPosCount - 2)
					{
						//队列优先级 2
						group = 2;
						index = j + 1;
						EnemyWrapFlagMap[group][index] = true;
						pos = EnemyAtkMeRangeMap[group][index];
					}
					else
					{
						j = EnemyWrapFlagMap[1].FindLastIndex(a => { bool flag = true; return a == flag; });
						if(j < maxPosCount - 2)
						{
							//队列优先级 3
							group = 1;
							index = j + 1;
							EnemyWrapFlagMap[group][index] = true;
							pos = EnemyAtkMeRangeMap[group][index];
						}
						else
						{
							j = EnemyWrapFlagMap[0].FindLastIndex(a => { bool flag = true; return a == flag; });
							if (j < maxPosCount - 2)
							{
								//队列优先级最后
								group = 0;
								index = j + 1;
								EnemyWrapFlagMap[group][index] = true;
								pos = EnemyAtkMeRangeMap[group][index];
							}
							else
							{
								//随机环绕
								index = Random.Range(0, maxPosCount - 2);
								pos = EnemyAtkMeRangeMap[group][index];
							}
						}
					}
				break;
			}
		}

		return pos;
	}

	/// <summary>
	/// Frees a slot so that LoadWrapAtkPos can hand it out again. An unknown group is ignored, and
	/// index must lie within 0 to 5.
	/// </summary>
	public virtual void RemoveWrapAtkPos(int group,int index)
	{
		//重绕时重新搜索可用的环绕点
		if (EnemyWrapFlagMap.ContainsKey(group))
			EnemyWrapFlagMap[group][index] = false;
	}

	#endregion

	#region 英雄音效
	/// <summary>
	/// Empty here; calls do nothing unless a derived class overrides them.
	/// </summary>
	public virtual void AttackSound()
	{

	}
	public virtual void DieSound()
	{

	}


	#endregion

	/// <summary>
	/// 伤害计算基类
	/// </summary>
	public virtual void CaulateAttackDamage(PersonProperty EnemyHeroInfo)
	{

	}
    /// <summary>
    /// 技能伤害,技能效果是伤害
    /// </summary>
    /// <param name="enemyAtk"></param>
    public virtual void CalculateSkillDamage(float enemyAtk, int damageSkillPercent)
    {

    }

    public virtual void CalculateSkillDamage(PersonProperty EnemyHeroInfo, int damageSkillPercent)
	{

	}

	public virtual void CalculateSkillDamage(int damage, HPType type)
	{

	}

	/// <summary>
	/// 技能 BUFF 技能效果的计算
	/// </summary>
	/// <param name="effectTranf">特效节点</param>
	/// <param name="skillProperty">技能属性</param>
	public virtual void CalculateSkillBuff(Transform effectTranf, GameData.PBSkillProperty skillProperty, BuffType type)
	{
		
	}

	/// <summary>
	/// 英雄死亡/复活事件
	/// </summary>
	protected virtual void HeroDieLiveEvent(PersonProperty EnemyHeroInfo)
	{

	}


	/// <summary>
	/// Ignores null and already listed enemies, so each attacker is listed once.
	/// </summary>
	public void SaveAtkMyEnemy(AISystemControl enemy)
	{
		if (enemy == null) return;
		if (atkMeEnemyList.Contains(enemy)) return;
		atkMeEnemyList.Add(enemy);
	}

	/// <summary>
	/// Null or unlisted enemies are ignored.
	/// </summary>
	public void RemoveAtkMyEnemy(AISystemControl enemy)
	{
		if (enemy == null) return;
		if (!atkMeEnemyList.Contains(enemy)) return;
		atkMeEnemyList.Remove(enemy);
	}

	/// <summary>
	/// Returns null when no one is registered, and otherwise a random entry with index 0 to
	/// Count-1. AITrackState treats a non-null result as the signal to surround instead of
	/// attacking directly.
	/// </summary>
	public AISystemControl LoadAtkMyEnemy()//可用作 判断前方有无敌人
	{
		if (atkMeEnemyList.Count == 0)
			return null;
		int index = Random.Range(0, atkMeEnemyList.Count);
		return atkMeEnemyList[index];
	}

	public virtual void WeaponAttackEffect(string shotPoint="")
	{
		
	}
}
