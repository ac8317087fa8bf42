/*
 * Runs one battle scene as a singleton: on Awake it loads the background, spawns both sides and
 * the towers, attaches the auto-skill controllers, counts every actor, and then builds the battle
 * state machine, which Update advances each frame. Spawned actors report themselves through
 * SaveActorLiveFlag and SaveTDLiveFlag, and they are taken out again on death through
 * RemoveActorLiveFlag and RemoveTDLiveFlag. The per-side live maps group actors by row (index %
 * 3), and targeting, wipe-out checks and the on-screen totals are all read from that shared
 * bookkeeping. BattleSceneOver tears everything down and destroys the object, which triggers
 * OnDestroy to clear the singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using XTool;
using Battle;
using Battle.Audio;

public class BattleSystemControl : MonoBehaviour
{
    private static BattleSystemControl instance = null;

    /// <summary>
    /// Values 0 to 2 equal a slot index modulo 3, so a row number can be cast straight to this
    /// enum; Tower and Null are not rows and never appear as keys in the live maps.
    /// </summary>
    private enum BattleTargetID
    {
        FirstRow = 0,
        SecondRow = 1,
        ThirdRow = 2,
        Tower = 3,
        Null = 4,
    }

    private BattleSystemMachine.FSMStateManager<BattleSystemControl> stateMachine;
    private List<AISystemControl> playerHero;
    private List<AISystemControl> enemyHero;
    private List<AISystemControl> tdActorList;
    private List<AISystemControl> playerGlobalList;
    private List<AISystemControl> enemyGlobalList;
    private List<AISystemControl> allPlayerSoldierList;
    private List<AISystemControl> allEnemySoldierList;
    /// <summary>
    /// Player side live map: the key is the row (index % 3), and each value holds one group per
    /// (Index, Number) pair together with that group's living controllers. A row key exists only
    /// while at least one living actor is in it.
    /// </summary>
    private Dictionary<int, List<ActorDataStruct>> PlayLiveMap = new Dictionary<int, List<ActorDataStruct>>();
    /// <summary>
    /// Enemy counterpart of PlayLiveMap, with the same structure and removal rules.
    /// </summary>
    private Dictionary<int, List<ActorDataStruct>> EnemyLiveMap = new Dictionary<int, List<ActorDataStruct>>();
    private BattleSystemMachine.BattleSystemData battleSystemData;
    public static BattleSystemControl Instance
    {
        get
        {
            return instance;
        }
    }
    public bool IsDebug
    {
        set;
        get;
    }
    public BattleSystemMachine.FSMStateID curFsmStateId;

    private tk2dSpriteFromTexture backGroundImg;

    [System.NonSerialized]
    public CacheObjectManager cacheManager;

    [System.NonSerialized]
    public BattleAudioCache audioCacheMamanger;

    void Awake()
    {
        // The instance is set before any spawning, so code that reaches Instance during the Init
        // calls below finds this object.
        instance = this;
        backGroundImg = transform.Find("BackGroundImg").GetComponent<tk2dSpriteFromTexture>();
        battleSystemData = GameManager.Instance.battleSystemData;
        IsDebug = false;
        InitBackImg();
        // The order matters: actors and towers must be spawned before InitAllActorData finds them
        // by tag, and the state machine is built last, once all battle data is in place.
        InitActorPosition();
        InitTDPosition();
        InitActorAutoSkillState();
        InitAllActorData();
        InitBattleFsmMachine();
        if (Config.IsIphoneX)
        {
            // On that device the camera switches to fit-height scaling instead of its normal mode.
            Camera.main.transform.GetComponent<tk2dCamera>().CurrentResolutionOverride.autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitHeight;
        }

    }

    // Update is called once per frame
    void Update()
    {

        if (stateMachine != null)
        {
            // The state machine is only created at the end of Awake, so this guard also covers any
            // frame before that.
            stateMachine.FSMStateUpdate();
        }



    }


    void OnDestroy()
    {
        instance = null;
        stateMachine = null;
        cacheManager = null;
        audioCacheMamanger = null;
        if (playerHero != null)
        {
            for (int i = 0; i < playerHero.Count; i++)
            {
                playerHero[i] = null;
                playerHero.Clear();
            }
        }
        playerHero = null;
        if (enemyHero != null)
        {
            for (int i = 0; i < enemyHero.Count; i++)
            {
                enemyHero[i] = null;
            }
            enemyHero.Clear();
            enemyHero = null;
        }
        if (tdActorList != null)
        {
            for (int i = 0; i < tdActorList.Count; i++)
            {
                tdActorList[i] = null;
            }
            tdActorList.Clear();
            tdActorList = null;
        }
        PlayLiveMap.Clear();
        PlayLiveMap = null;
        EnemyLiveMap.Clear();
        EnemyLiveMap = null;
        // The battle's lists and maps are released first, so the unload that follows can free
        // assets they no longer reference.
        Resources.UnloadUnusedAssets();
    }

    private void InitBackImg()
    {
        // When no background is configured, the sprite keeps whatever texture the scene already
        // gives it; otherwise only the first entry is used.
        if (battleSystemData.BackGroundImg.Count == 0)
        {
            return;
        }
        Texture2D tex = Resources.Load<Texture2D>("Texture/BattleScreen/" + battleSystemData.BackGroundImg[0]);
        backGroundImg.texture = tex;
        backGroundImg.ForceBuild();
        tex = null;
    }

    /// <summary>
    /// Creates both side lists lazily on the first call, attaches a new GlobalAIControl to the
    /// group, sets the group's attack distances from index, and files it under the side chosen by
    /// isPlayer.
    /// </summary>
    public GlobalAIControl InitGroupGlobalAI(GameObject group, int index,bool isPlayer)
    {
        if (playerGlobalList == null)
        {
            playerGlobalList = new List<AISystemControl>();
        }
        if(enemyGlobalList == null)
        {
            enemyGlobalList = new List<AISystemControl>();
        }
        GlobalAIControl globalAI = group.AddComponent<GlobalAIControl>();
        globalAI.InitAllGroupAtkDist(index);
        if (isPlayer)
        {
            playerGlobalList.Add(globalAI);
        }
        else
        {
            enemyGlobalList.Add(globalAI);
        }
        return globalAI;
    }

    /// <summary>
    /// The counts object is replaced in every case, so when no hero list exists yet it returns
    /// early, leaving the totals at their defaults and the soldier lists null. Each side's roster
    /// is its heroes followed by every object tagged as that side's soldier. Enemy totals are only
    /// filled when the player hero list also exists.
    /// </summary>
    private void InitAllActorData()
    {
        battleSystemData.TotalActorCount = new BattleSystemMachine.TotalActorCount();
        if (playerHero == null)
            return;

        allPlayerSoldierList = new List<AISystemControl>();
        for (int i = 0, count = playerHero.Count; i < count; i++)
        {
            allPlayerSoldierList.Add(playerHero[i] as AISystemControl);
        }

        var pgo = GameObject.FindGameObjectsWithTag("PlayerSoldier");
        for (int i = 0, count = pgo.Length; i < count; i++)
        {
            allPlayerSoldierList.Add(pgo[i].GetComponent<AISystemControl>());
        }
        battleSystemData.TotalActorCount.PlayerCount = allPlayerSoldierList.Count;
        battleSystemData.TotalActorCount.CurPlayerCount = allPlayerSoldierList.Count;
        if (enemyHero == null)
            return;

        allEnemySoldierList = new List<AISystemControl>();
        for (int i = 0, count = enemyHero.Count; i < count; i++)
        {
            allEnemySoldierList.Add(enemyHero[i] as AISystemControl);
        }
        var egos = GameObject.FindGameObjectsWithTag("EnemySoldier");
        for (int j = 0, count = egos.Length; j < count; j++)
        {
            allEnemySoldierList.Add(egos[j].GetComponent<AISystemControl>());
        }
        battleSystemData.TotalActorCount.EnemyCount = allEnemySoldierList.Count;
        battleSystemData.TotalActorCount.CurEnemyCount = allEnemySoldierList.Count;

    }

    /// <summary>
    /// Rebuilds only the enemy roster and totals for the next wave, by the same rule as
    /// InitAllActorData; the player totals are left as they were.
    /// </summary>
    public void RefreshNextAllActorData()
    {
        if (enemyHero == null)
            return;
        allEnemySoldierList = new List<AISystemControl>();
        for (int i = 0, count = enemyHero.Count; i < count; i++)
        {
            allEnemySoldierList.Add(enemyHero[i] as AISystemControl);
        }
        var egos = GameObject.FindGameObjectsWithTag("EnemySoldier");
        for (int j = 0, count = egos.Length; j < count; j++)
        {
            allEnemySoldierList.Add(egos[j].GetComponent<AISystemControl>());
        }
        battleSystemData.TotalActorCount.EnemyCount = allEnemySoldierList.Count;
        battleSystemData.TotalActorCount.CurEnemyCount = allEnemySoldierList.Count;
        XDebug.Log("总兵力:" + battleSystemData.TotalActorCount.PlayerCount + "," + battleSystemData.TotalActorCount.EnemyCount);
    }

    /// <summary>
    /// Returns the opposing side's roster: true gives the enemy list and false gives the player
    /// list. Either may be null before InitAllActorData has run or after BattleSceneOver.
    /// </summary>
    public List<AISystemControl> GetAllActorList(bool IsPlayer)
    {
        return IsPlayer ? allEnemySoldierList : allPlayerSoldierList;
    }

    /// <summary>
    /// Creates the list on first request, so spawn code can add heroes to it before
    /// InitAllActorData reads it.
    /// </summary>
    public List<AISystemControl> GetPlayerHeroList()
    {
        if (playerHero == null)
        {
            playerHero = new List<AISystemControl>();
        }
        return playerHero;
    }

    public List<AISystemControl> GetEnemyHeroList()
    {
        if (enemyHero == null)
        {
            enemyHero = new List<AISystemControl>();
        }
        return enemyHero;
    }

    public List<AISystemControl> GetEnemyGlobalList()
    {
        return enemyGlobalList;
    }

    public List<AISystemControl> GetPlayerGlobalList()
    {
        return playerGlobalList;
    }

    public List<AISystemControl> GetTDActorList()
    {
        return tdActorList;
    }

    public BattleSystemMachine.BattleSystemData LoadBattleSystemData()
    {
        return battleSystemData;
    }

    private void InitActorPosition()
    {
        // The player side always spawns from one property set. The enemy side may hold several
        // teams, and only the first is spawned here.
        transform.Find("PlayerPoints").GetComponent<ObjectSpawn>().InitActor(battleSystemData.PlayerActorProperty);
        if (battleSystemData.EnemyActorProperty.Count > 0)
            transform.Find("EnemyPoints").GetComponent<ObjectSpawn>().InitActor(battleSystemData.EnemyActorProperty[0]);
    }
    /// <summary>
    /// 刷新下一队敌方列表
    /// </summary>
    public void RefreshNextTeamEnemyActorPosition(int next)
    {
        var index = next % battleSystemData.EnemyActorProperty.Count;
        var enemyPoint = transform.Find("EnemyPoints").GetComponent<ObjectSpawn>();
        enemyPoint.StartCoroutine(enemyPoint.InitNextActor(battleSystemData.EnemyActorProperty[index]));
        enemyPoint = null;
        RefreshEnemyAutoSkill(index);
    }

    private void InitTDPosition()
    {
        // The list must exist before InitTD, so towers that register through SaveTDLiveFlag while
        // they spawn have somewhere to go.
        tdActorList = new List<AISystemControl>(4);
        transform.Find("TDPoints").GetComponent<ObjectSpawn>().InitTD(battleSystemData.TDData);
    }

    /// <summary>
    ///初始化自动技能状态机
    /// </summary>
    private void InitActorAutoSkillState()
    {
        // Team battles and single battles attach different controller pairs. Index 0 then loads
        // the first enemy team's skills.
        if (battleSystemData.IsTeam)
        {
            gameObject.AddComponent<TeamAutoSkillControl>().InitActorSkill(battleSystemData);
            gameObject.AddComponent<EnemyTeamAutoSkillControl>().InitActorSkill(battleSystemData);
        }
        else
        {
            gameObject.AddComponent<PlayerAutoSkillControl>().InitActorSkill(battleSystemData);
            gameObject.AddComponent<EnemyAutoSkillControl>().InitActorSkill(battleSystemData);
        }
        RefreshEnemyAutoSkill(0);
    }

    /// <summary>
    /// Replaces the enemy hero skill list with the skill set for team index and resets every
    /// cooldown on the enemy team controller. It does nothing when there is no team map or when
    /// index is past its end.
    /// </summary>
    public void RefreshEnemyAutoSkill(int index)
    {
        if (battleSystemData.EnemySkillData.TeamSkillMap == null)
        {
            return;
        }
        if (battleSystemData.EnemySkillData.TeamSkillMap.Count > 0 && index < battleSystemData.EnemySkillData.TeamSkillMap.Count)
        {
            battleSystemData.EnemySkillData.HeroSkillList.Clear();
            battleSystemData.EnemySkillData.HeroSkillList.AddRange(battleSystemData.EnemySkillData.TeamSkillMap[index]);
            gameObject.GetComponent<EnemyTeamAutoSkillControl>().ClearAllCdSkill();
        }
    }

    public void ResetAutoSkillState()
    {
        // The player side restarts at once. The enemy team controller restarts one second later,
        // and only in team battles.
        BattleAutoSkillControl.Instance.IsStartAutoSkill = true;
        BattleAutoSkillControl.Instance.GetFSMMachine().SetCurrentFSMState(BattleSystemMachine.FSMStateID.AutoSkillReadyState);
        LeanTween.delayedCall(1, () =>
        {
            if (battleSystemData.IsTeam)
            {
                gameObject.GetComponent<EnemyTeamAutoSkillControl>().IsStartAutoSkill = true;
                gameObject.GetComponent<EnemyTeamAutoSkillControl>().GetFSMMachine().SetCurrentFSMState(BattleSystemMachine.FSMStateID.AutoSkillReadyState);
            }
        });

    }

    #region 获取战场对手
    //获取战场阵营对手列表
    public List<AISystemControl> GetBattleActorList(int index, bool IsPlayer)
    {
        // Both maps use the same row key, so the attacker's slot index picks the row to target:
        // index 4 gives row 1.
        int row = index % 3;
        BattleTargetID targetID = BattleTargetID.Null;
        // The player side looks in the enemy map and the enemy side looks in the player map.
        var ActorLiveMap = !IsPlayer ? PlayLiveMap : EnemyLiveMap;
        if (ActorLiveMap == null)
        {
            Debug.Log("Error: GetBattleActorList is null");
            return null;
        }
        targetID = (BattleTargetID)row;
        // When the matching row is empty, the nearest occupied row is tried first and then the far
        // one: row 0 tries 1 then 2, row 1 tries 0 then 2, and row 2 tries 1 then 0. If every row
        // is empty the target stays Tower.
        if (!ActorLiveMap.ContainsKey(row))
        {
            targetID = BattleTargetID.Tower;
            switch (row)
            {
                case (int)BattleTargetID.FirstRow:
                    if (ActorLiveMap.ContainsKey((int)BattleTargetID.SecondRow))
                    {
                        targetID = BattleTargetID.SecondRow;
                    }
                    else if (ActorLiveMap.ContainsKey((int)BattleTargetID.ThirdRow))
                    {
                        targetID = BattleTargetID.ThirdRow;
                    }
                    break;
                case (int)BattleTargetID.SecondRow:
                    if (ActorLiveMap.ContainsKey((int)BattleTargetID.FirstRow))
                    {
                        targetID = BattleTargetID.FirstRow;
                    }
                    else if (ActorLiveMap.ContainsKey((int)BattleTargetID.ThirdRow))
                    {
                        targetID = BattleTargetID.ThirdRow;
                    }
                    break;
                case (int)BattleTargetID.ThirdRow:
                    if (ActorLiveMap.ContainsKey((int)BattleTargetID.SecondRow))
                    {
                        targetID = BattleTargetID.SecondRow;
                    }
                    else if (ActorLiveMap.ContainsKey((int)BattleTargetID.FirstRow))
                    {
                        targetID = BattleTargetID.FirstRow;
                    }
                    break;
                default:
                    break;
            }
        }
        // With no living opponents, a player attacker is sent to the tower list, while an enemy
        // attacker gets null.
        if (targetID == BattleTargetID.Tower)
        {
            if (IsPlayer)
            {
                return tdActorList;
            }
            return null;
        }
        // Only the first group in the chosen row is returned, as the live list of its controllers.
        return ActorLiveMap[(int)targetID][0].actorDataList;
    }

    //保存角色存活状态
    public void SaveActorLiveFlag(AISystemControl ctl, int count = 0)
    {
        if (ctl == null)
        {
            Debug.Log("Error: SaveActorLiveFlag ctl is null");
            return;
        }
        // Each actor is filed by row, then by slot Index, then by count (the Number of its group).
        // A controller already present in its group is not added twice.
        int index = ctl.HeroInfo.Index;
        int row = index % 3;
        var map = ctl.HeroInfo.IsPlayer ? PlayLiveMap : EnemyLiveMap;
        if (map == null)
        {
            Debug.Log("Error: SaveActorLiveFlag is null");
            return;
        }
        if (map.ContainsKey(row))
        {
            // FindAll returns a new list, possibly empty, holding only the groups with this slot
            // index. The lookup by Number then searches that subset.
            List<ActorDataStruct> actorDataList = map[row].FindAll((ActorDataStruct a) => { return a.Index == index; });
            if (actorDataList != null)
            {
                var actorData = actorDataList.Find((ActorDataStruct a) => { return a.Number == count; });
                if (actorData != null)
                {
                    if (!actorData.actorDataList.Contains(ctl))
                    {
                        actorData.actorDataList.Add(ctl);
                    }
                }
                else
                {
                    actorData = new ActorDataStruct();
                    actorData.Number = count;
                    actorData.Index = index;
                    actorData.actorDataList.Add(ctl);
                    map[row].Add(actorData);
                }
            }
            else
            {
                ActorDataStruct actorData = new ActorDataStruct();
                actorData.Number = count;
                actorData.Index = index;
                actorData.actorDataList.Add(ctl);
                map[row].Add(actorData);
            }
        }
        else
        {
            ActorDataStruct actorData = new ActorDataStruct();
            actorData.Number = count;
            actorData.Index = index;
            actorData.actorDataList.Add(ctl);
            List<ActorDataStruct> actorList = new List<ActorDataStruct>();
            actorList.Add(actorData);
            map.Add(row, actorList);
        }
    }

    public void RemoveActorLiveFlag(AISystemControl ctl, int number = 0)
    {
        if (ctl == null)
        {
            Debug.Log("Error: RemoveActorLiveFlag ctl is null");
            return;
        }
        if (ctl.HeroInfo.IsPlayer)
        {
            // The total drops by one for every call with a non-null controller, even when the
            // controller is not found in the map below, and it is clamped so it never goes below
            // zero. Observers are told about the new totals before the map is updated.
            battleSystemData.TotalActorCount.CurPlayerCount = Mathf.Max(0, --battleSystemData.TotalActorCount.CurPlayerCount);
        }
        else
        {
            battleSystemData.TotalActorCount.CurEnemyCount = Mathf.Max(0, --battleSystemData.TotalActorCount.CurEnemyCount);
        }
        BattleSystemMachine.UIBattleModel.Instance.NoticeTotalActorCountObserver();
        int index = ctl.HeroInfo.Index;
        int row = index % 3;
        var map = ctl.HeroInfo.IsPlayer ? PlayLiveMap : EnemyLiveMap;
        if (map == null)
        {
            Debug.Log("Error: RemoveActorLiveFlag is null");
            return;
        }
        if (map.ContainsKey(row))
        {
            List<ActorDataStruct> actorDataList = map[row].FindAll((ActorDataStruct a) => { return a.Index == index; });
            if (actorDataList != null)
            {
                var actorData = actorDataList.Find((ActorDataStruct a) => { return a.Number == number; });
                if (actorData != null)
                {
                    if (actorData.actorDataList.Contains(ctl))
                    {
                        actorData.actorDataList.Remove(ctl);
                        // Empty groups and then empty rows are removed, so a row key disappears
                        // once its last actor dies. This keeps GetBattleActorList's row fallback
                        // and the wipe-out checks correct.
                        if (actorData.actorDataList.Count == 0)
                        {
                            map[row].Remove(actorData);
                        }
                        if (map[row].Count == 0)
                        {
                            map.Remove(row);
                        }
                    }
                }
            }
        }
    }

    //检查是否全灭
    public bool CheckPlayerActorLiveFlag()
    {
        return PlayLiveMap.Count == 0 ? true : false;
    }

    public bool CheckEnemyActorLiveFlag()
    {
        return EnemyLiveMap.Count == 0 ? true : false;
    }

    /// <summary>
    /// tdActorList is created in Awake, so this only works between Awake and the point where the
    /// list is cleared.
    /// </summary>
    public bool CheckTDLiveFlag()
    {
        return tdActorList.Count == 0 ? true : false;
    }

    /// <summary>
    /// Lazily creates the list and ignores null or duplicate towers.
    /// </summary>
    public void SaveTDLiveFlag(AISystemControl ctl)
    {
        if (ctl == null)
        {
            return;
        }
        if (tdActorList == null)
        {
            tdActorList = new List<AISystemControl>(4);
        }
        if (tdActorList.Contains(ctl))
        {
            return;
        }
        tdActorList.Add(ctl);
    }

    public void RemoveTDLiveFlag(AISystemControl ctl)
    {
        if (ctl == null || tdActorList == null)
        {
            return;
        }
        if (tdActorList.Contains(ctl))
        {
            tdActorList.Remove(ctl);
        }
    }
    #endregion

    /// <summary>
    /// The instance check stops a second call from running the teardown again once OnDestroy has
    /// cleared the singleton.
    /// </summary>
    public void BattleSceneOver()
    {
        if (instance == null)
        {
            return;
        }
        if (BattleSystemMachine.UIBattleModel.Instance != null)
        {
            BattleSystemMachine.UIBattleModel.Instance.NoticeBattleOver();
        }
        GameManager.Instance.BattleAudioCache.ClearAudioPool();
        GameManager.Instance.CacheManager.ClearCachePool();
        // Cancelling all tweens also drops the pending one-second enemy restart scheduled by
        // ResetAutoSkillState.
        LeanTween.cancelAll(false);
        if (allPlayerSoldierList != null)
        {
            for (int i = 0; i < allPlayerSoldierList.Count; i++)
            {
                allPlayerSoldierList[i] = null;
            }
            allPlayerSoldierList = null;
        }
        if (allEnemySoldierList != null)
        {
            for (int i = 0; i < allEnemySoldierList.Count; i++)
            {
                allEnemySoldierList[i] = null;
            }
            allEnemySoldierList = null;
        }
        if (playerGlobalList != null)
        {
            for (int i = 0; i < playerGlobalList.Count; i++)
            {
                playerGlobalList[i] = null;
            }
            playerGlobalList = null;
        }
        if (enemyGlobalList != null)
        {
            for (int i = 0; i < enemyGlobalList.Count; i++)
            {
                enemyGlobalList[i] = null;
            }
            enemyGlobalList = null;
        }
        ActorCacheManager._instance.Dispose();
        if (backGroundImg != null)
        {
            // The background texture is unloaded explicitly because it was loaded through
            // Resources in InitBackImg.
            Resources.UnloadAsset(backGroundImg.texture);
            backGroundImg.Clear();
            backGroundImg = null;
        }
        // Immediate destruction runs OnDestroy straight away, which clears the singleton and the
        // remaining lists.
        GameObject.DestroyImmediate(gameObject);
    }
    /// <summary>
    /// 战斗状态机动态创建
    /// </summary>
    private void InitBattleFsmMachine()
    {
        // The flow is wait for camera, then ready, then playing, then end, and end loops back to
        // ready, so a battle can run again without rebuilding the machine. Each state object keeps
        // its own outgoing transition, and the manager is told where to begin.
        var readyState = new BattleSystemMachine.BattleWaitCameraState(BattleSystemMachine.FSMStateID.BattleWaitCemera, this);
        readyState.AddFSMState(BattleSystemMachine.FSMStateTranstion.BattleReady, BattleSystemMachine.FSMStateID.BattleReady);

        var waitstate = new BattleSystemMachine.BattleReadyState(BattleSystemMachine.FSMStateID.BattleReady, this);
        waitstate.AddFSMState(BattleSystemMachine.FSMStateTranstion.BattlePlaying, BattleSystemMachine.FSMStateID.BattlePlaying);

        var playingstate = new BattleSystemMachine.BattlePlayingState(BattleSystemMachine.FSMStateID.BattlePlaying, this);
        playingstate.AddFSMState(BattleSystemMachine.FSMStateTranstion.BattleEnd, BattleSystemMachine.FSMStateID.BattleEnd);

        var endstate = new BattleSystemMachine.BattleExitState(BattleSystemMachine.FSMStateID.BattleEnd, this);
        endstate.AddFSMState(BattleSystemMachine.FSMStateTranstion.BattleReady, BattleSystemMachine.FSMStateID.BattleReady);

        stateMachine = new BattleSystemMachine.FSMStateManager<BattleSystemControl>(this);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.BattleReady, waitstate);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.BattlePlaying, playingstate);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.BattleEnd, endstate);
        stateMachine.AddFSMState(BattleSystemMachine.FSMStateID.BattleWaitCemera, readyState);
        // The machine starts in the camera-wait state, and Update drives it from the first frame
        // on.
        stateMachine.SetCurrentFSMState(BattleSystemMachine.FSMStateID.BattleWaitCemera);
    }

    public BattleSystemMachine.FSMStateManager<BattleSystemControl> GetFSMMachine()
    {
        return stateMachine;
    }
}
