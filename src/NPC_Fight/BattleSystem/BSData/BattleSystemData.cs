/*
 * Plain data holders describing a battle (actor stats, skill lists, drops, timing and per-mode
 * details), gathered under BattleSystemData. The auto-skill controls read EnemySkillData and the
 * isEnemyStart flag from it, and the list order in ActorSkillData sets the order in which skills
 * are tried. Creating a BattleSystemData also builds an AutoSkillData, which seeds the PlayerPrefs
 * key "AutoSkill" with 0 if no value is stored. Capacities passed to list and dictionary
 * constructors are starting sizes, not limits.
 */
namespace BattleSystemMachine
{
    using System.Collections.Generic;

    using GameData;

    using AutoSkillSystem;

    using warprotocol;

    /// <summary>
    /// A struct, so reading one out of DropItemMap or TeamDropItemMap gives a copy; changing that
    /// copy has no effect until it is stored back.
    /// </summary>
    public struct DropItemData
    {
        public int Id { get; set; }
        public int Num { get; set; }
        public string Name { get; set; }
        public string ItemIcon { get; set; }
    }
    /// <summary>
    /// Name and Path pair; both are null until set.
    /// </summary>
    public class AudioSoundProperty
    {
        public AudioSoundProperty() { }
        public string Name { get; set; }
        public string Path { get; set; }
    }
    /// <summary>
    /// Luck counter: curLuckTime runs from 0 to 1 at maxLuckTime per second, and each arrival adds
    /// a point to curLuckValue. Accrual, gated by isUseLuckTime, stops at maxLuckValue.
    /// </summary>
    public class LuckSkillValue
    {
        public LuckSkillValue() { }
        public float maxLuckTime { get; set; }
        public float curLuckTime { get; set; }
        public int maxLuckValue { get; set; }
        public int curLuckValue { get; set; }
        public bool isUseLuckTime { get; set; }
        public bool isPlayerStart { get; set; }
        public bool isEnemyStart { get; set; }
    }
    /// <summary>
    /// Values start at 0 and false; PersonProperty keeps one instance for buffs and another for
    /// debuffs.
    /// </summary>
    public class BuffProperty
    {
        public BuffProperty() { }
        public float Attk { get; set; }
        public float Def { get; set; }
        public bool DontSkill { get; set; }
        public bool DontMove { get; set; }
    }
    /// <summary>
    /// HeroProperty and SoliderProperty have no initial value, so they are null until assigned.
    /// </summary>
    public class ActorProperty
    {
        public ActorProperty() { }
        public int Index { get; set; }
        public int Group { get; set; }
        public bool IsPlayer { get; set; }
        public int BattleCount { get; set; }
        public int TeamSkillId { get; set; }
        public HeroProperty HeroProperty { get; set; }
        public SoliderProperty SoliderProperty { get; set; }
    }
    public class HeroProperty
    {
        public HeroProperty() { }
        public int ID { get; set; }
        public int IconId { get; set; }
        public int ModelID { get; set; }
        public int UserUID { get; set; }
        public int Qulity { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public float Attack { get; set; }
        public float Intel { get; set; }
        public float Def { get; set; }
        public int Hp { get; set; }
        public int MaxHP { get; set; }
        public float SkillCastRatio { get; set; }
        public float AttackDist { get; set; }
        public float MoveSpeed { get; set; }
        public int EnterSound { get; set; }
        public string DeadSound { get; set; }
        public float IdleTime { get; set; }
        public float WaitAtkTime { get; set; }
        public bool IsBossEffect { get; set; }

        // special type skill start
        public Dictionary<int, int> SkillLvMap = new Dictionary<int, int>(10);
        /// <summary>
        /// These skill collections start empty rather than null, but as public fields they can be
        /// replaced.
        /// </summary>
        public Dictionary<int, List<int>> FateSkillMap = new Dictionary<int, List<int>>(10);
        public List<PBSkillProperty> HeroPassiveBuffSkillList = new List<PBSkillProperty>(10);
        public List<PBSkillProperty> HeroPassiveDamageSkillList = new List<PBSkillProperty>(10);
        // special type skill end
    }
    public class SoliderProperty
    {
        public SoliderProperty() { }
        public int ID { get; set; }
        public int ModelID { get; set; }
        public int SoliderNum { get; set; }
        public string Name { get; set; }
        public int SoldierType { get; set; }
        public int AttackType { get; set; }
        public float Attack { get; set; }
        public float Def { get; set; }
        public int Hp { get; set; }
        public int MaxHP { get; set; }
        public float AttackDist { get; set; }
        public float MoveSpeed { get; set; }
        public float IdleTime { get; set; }
        public float WaitAtkTime { get; set; }
        public List<int> TrueShotTypeList = new List<int>(13);
        public int TrueShotAtkFate { get; set; }
        public List<int> AttackPriorityType = new List<int>(5);
        public int EnterSound { get; set; }
    }

    /// <summary>
    /// LoadCanUseSkill walks LuckSkillList before HeroSkillList and takes the first skill not
    /// cooling down, so list order is cast priority.
    /// </summary>
    public class ActorSkillData
    {
        public List<PBSkillProperty> HeroSkillList = new List<PBSkillProperty>(9);
        /// <summary>
        /// TeamSkillMap has no initializer and stays null until assigned, unlike the two lists.
        /// </summary>
        public Dictionary<int, List<PBSkillProperty>> TeamSkillMap;
        public List<PBSkillProperty> LuckSkillList = new List<PBSkillProperty>(4);

        public ActorSkillData()
        {
        }
    }
    /// <summary>
    /// Unlike the hero and soldier records, attack, defence, health and range here are whole
    /// numbers.
    /// </summary>
    public class TDData
    {
        public TDData() { }
        public int ID { get; set; }
        public int ModelID { get; set; }
        public int Pos { get; set; }
        public string Name { get; set; }
        public int SoldierType { get; set; }
        public int AttackType { get; set; }
        public int Attack { get; set; }
        public int Def { get; set; }
        public int Hp { get; set; }
        public int MaxHP { get; set; }
        public int AttackDist { get; set; }
        public float WaitAtkTime { get; set; }
    }
    public class BattleTimeData
    {
        public BattleTimeData() { }
        public float StartTime { get; set; }
        public float EndTime { get; set; }
        public int TotalTime { get; set; }
    }
    /// <summary>
    /// Drops are kept twice, as the ordered DropItemMap and as TeamDropItemMap keyed by an int.
    /// Nothing here links them, so updating one leaves the other as it was.
    /// </summary>
    public class TeamData
    {
        public List<DropItemData> DropItemMap = new List<DropItemData>(10);
        public Dictionary<int, DropItemData> TeamDropItemMap = new Dictionary<int, DropItemData>();

        public int TeamNum { get; set; }
        public int curTeamNum { get; set; }
        public int TeamSkillId { get; set; }
        public int HeroId { get; set; }
        public int TeamFBID { get; set; }
        public int TotalBattleCount { get; set; }
        public BattleWinFailState NetWorkWinFailState;
    }
    public class ArenaData
    {
        public ArenaData() { }
        public int Uid { get; set; }
        public int Lv { get; set; }
    }
    public class UnionBossData
    {
        public UnionBossData() { }
        public int RemainingHP { get; set; }
        public int DefaultHP { get; set; }
        public int BossID { get; set; }
    }
    public class CityPointData
    {
        public CityPointData() { }
        public int EnemyUid { get; set; }
        public int EnemyLv { get; set; }
        public int CityId { get; set; }
    }
    /// <summary>
    /// reportData holds a warprotocol message; both object properties are null until set.
    /// </summary>
    public class RecordPlayData
    {
        public RecordPlayData() { }

        public int AtkerIconId { get; set; }
        public int AtkerLv { get; set; }
        public int DeferLv { get; set; }
        public bool IsWin { get; set; }
        public PlaybackJumpSystem enterOpen { get; set; }
        public warprotocol.SCPointLookCombat reportData { get; set; }
    }
    /// <summary>
    /// Held in BattleSystemData as a field, so its counts can be set in place there; copying it to
    /// a local and changing that copy leaves the battle data untouched.
    /// </summary>
    public struct TotalActorCount
    {
        public int CurPlayerCount { get; set; }
        public int PlayerCount { get; set; }
        public int CurEnemyCount { get; set; }
        public int EnemyCount { get; set; }
    }
    /// <summary>
    /// Aggregate for one battle. Every collection and sub-object initialised here starts empty or
    /// at default values, while the mode-specific data such as FBData or TeamData stay null until
    /// assigned.
    /// </summary>
    public class BattleSystemData
    {
        public List<string> BackGroundImg = new List<string>(3);
        public BattleTimeData BattleTime = new BattleTimeData();
        public List<ActorProperty> PlayerActorProperty = new List<ActorProperty>(9);
        public Dictionary<int, List<ActorProperty>> EnemyActorProperty = new Dictionary<int, List<ActorProperty>>();
        public Dictionary<int, int> PvpCostMap = new Dictionary<int, int>();
        public ActorSkillData PlayerSkillData = new ActorSkillData();
        public ActorSkillData EnemySkillData = new ActorSkillData();
        public List<TDData> TDData = new List<TDData>(4);
        public TotalActorCount TotalActorCount;
        /// <summary>
        /// A separate instance from any control's own counter; the enemy control reads only
        /// isEnemyStart from this one to decide whether luck accrues.
        /// </summary>
        public LuckSkillValue LuckSkillValue = new LuckSkillValue();
        public AutoSkillData AutoSkillData = new AutoSkillData("AutoSkill", 0);

        public int UserLV { get; set; }
        public int EnemyLV { get; set; }
        public PassData FBData { get; set; }
        public Plunder PvpData { get; set; }
        public UITodayHotPointData WorldBossData { get; set; }
        public TeamData TeamData { get; set; }
        public ArenaData ArenaData { get; set; }
        public UnionBossData UnionBossData { get; set; }
        public CityPointData CityPointData { get; set; }
        public RecordPlayData RecordPlayData { get; set; }

        public bool IsRobot { get; set; }
        public bool IsPVP { get; set; }
        public bool IsPVE { get; set; }
        public bool IsArena { get; set; }
        public bool IsTeam { get; set; }
        public bool IsUnionBoss { get; set; }
        public bool IsWorldBoss { get; set; }
        public bool IsCityPoint { get; set; }
        public bool IsRecord { get; set; }
        public bool IsRandomBoss { get; set; }
        public BattleWinFailState BattleWinState { get; set; }

        /// <summary>
        /// Resets the mode flags only; IsRobot and BattleWinState keep their values.
        /// </summary>
        public void ClearBool()
        {
            this.IsPVP = false;
            this.IsPVE = false;
            this.IsArena = false;
            this.IsTeam = false;
            this.IsUnionBoss = false;
            this.IsWorldBoss = false;
            this.IsCityPoint = false;
            this.IsRecord = false;
            this.IsRandomBoss = false;
        }
    }

    /// <summary>
    /// Derives from PBSkillProperty, so it fits wherever a skill property is expected, and adds
    /// ActorAttack.
    /// </summary>
    public class PBTeamSkillProperty : GameData.PBSkillProperty
    {
        public PBTeamSkillProperty() { }
        public float ActorAttack { get; set; }
    }
    /// <summary>
    /// Extends ActorProperty with an actor type, an attack offset, TDProperty data and separate
    /// buff and debuff records.
    /// </summary>
    public class PersonProperty : ActorProperty
    {
        public PersonProperty() { }
        public ActorType AcotrType { get; set; }
        public float MaxAttkOffset { get; set; }
        public TDData TDProperty { get; set; }

        public BuffProperty BuffProperty = new BuffProperty();
        public BuffProperty DebuffProperty = new BuffProperty();
    }

    /// <summary>
    /// Flat record of both sides' IDs, names and quality values plus whether the player won.
    /// </summary>
    public class BattleLiveProperty
    {
        public BattleLiveProperty() { }
        public int EnemyID { get; set; }
        public int PlayerID { get; set; }
        public int EnemyQuaily { get; set; }
        public int PlayerQuaily { get; set; }
        public bool IsPlayerWin { get; set; }
        public string PlayerName { get; set; }
        public string EnemyName { get; set; }
    }
}
