/*
 * Defines the byte-backed enums a battle state machine uses to name actor kinds, soldier
 * priorities, battle results, buff kinds, state ids and the transitions between them, plus a small
 * index/value pair.
 */
namespace BattleSystemMachine
{
    public enum ActorType : byte
    {
        Hero,
        Soldier,
        TD
    }
    public enum SoldierType : byte
    {
        Normal = 0,
        PriorityTD = 1
    }
    /// <summary>
    /// Each mode's win is even and its fail the next odd number, e.g. Arena 6/7; IsPveWin reuses
    /// Null's 0, so a zero value names both.
    /// </summary>
    public enum BattleWinFailState : byte
    {
        Null = 0,
        IsPveWin = Null,
        IsPveFail = 1,
        IsPvpWin = 2,
        IsPvpFail = 3,
        IsTeamWin = 4,
        IsTeamFail = 5,
        IsArenaWin = 6,
        IsArenaFail = 7,
        IsUnionBossWin = 8,
        IsUnionBossFail = 9,
        IsCityPointWin = 10,
        IsCityPointFail = 11,
        IsRecordWin = 12,
        IsRecordFail = 13,
        IsWorldBossWin = 14,
        IsWorldBossFail = 15,
        IsRandomBossWin = 16,
        IsRandomBossFail = 17
    }
    public enum BuffType : byte
    {
        Buff = 0,
        Debuff = 1,
        DontSkill = 2,
        DontMove = 3
    }

    /// <summary>
    /// Null is last (3), so a default or unset field of this type reads as BattleSuccess, not Null.
    /// </summary>
    public enum FSMStateBattleFlag : byte
    {
        BattleSuccess, BattleFail, BattleMiss, Null
    }

    public enum FSMStateID : byte
    {
        Null = 0,
        AIGlobalIdleState = 1,
        AIGlobalWalkState = 2,
        AIGlobalDequeueState = 3,
        AIGlobalBusyState = 4,
        AIGlobalDiscreteReadyState = 5,
        AIGlobalDIscreteBusyState = 6,
        FollowHeaderState = 7,
        IdleState = 8,
        TrackState = 9,
        WrapTrackState = 10,
        WrapTrackTDState = 11,
        AttackState = 12,
        WaitAttackState = 13,
        DieState = 14,
        SelfDequeueState = 15,
        WaitCameraState = 16,
        LineUpState = 17,
        SkillReadyState = 18,
        SkillEngineState = 19,
        SkillCastState = 20,
        DontMoveState = 21,
        BattleGlobal = 22,
        BattleWaitCemera = 23,
        BattleReady = 24,
        BattlePlaying = 25,
        BattleEnd = 26,
        AutoSkillReadyState = 27,
        AutoSkillPlayState = 28,
        AutoSkillOverState = 29,
    }

    /// <summary>
    /// Null is 30 here but 0 in FSMStateID, so a default transition is AIGlobalIdle. From
    /// SelfDequeue (15) up, values match the like-named states, e.g. BattleEnd is 26 in both; some
    /// below that are one lower, e.g. FollowHeader 6 against FollowHeaderState 7.
    /// </summary>
    public enum FSMStateTranstion : byte
    {
        AIGlobalIdle = 0,
        AIGlobalWalk = 1,
        AIGlobalDequeue = 2,
        AIGlobalBusy = 3,
        AIGlobalDiscreteReady = 4,
        AIGlobalDIscreteBusy = 5,
        FollowHeader = 6,
        SeeTarget = 7,
        NoHealth = 8,
        EnterWrap = 9,
        EnterWrapTD = 10,
        ReachTarget = 11,
        WaitAttack = 12,
        TargetDie = 13,
        TargetAways = 14,
        SelfDequeue = 15,
        WaitCamera = 16,
        LineUpAttk = 17,
        ReadySkill = 18,
        EngineSkill = 19,
        CastSkill = 20,
        DontMove = 21,
        BattleGlobal = 22,
        BattleWaitCemera = 23,
        BattleReady = 24,
        BattlePlaying = 25,
        BattleEnd = 26,
        AutoSkillReadyingEnd = 27,
        AutoSkillPlayingEnd = 28,
        AutoSkillOverEnd = 29,
        Null = 30

    }

    /// <summary>
    /// Being a struct, it is copied on assignment, so writing index or value on a copy leaves the
    /// original unchanged.
    /// </summary>
    internal struct tdNearStruct
    {
        public int index;
        public float value;
    }
}
