/*
 * Caches the player's formation data for the hero formation screens so that other UI and battle
 * code can read it from one place. Init builds AllHeroList from GameManager's hero dictionary and
 * local config, then drops heroes already committed elsewhere for the active view. It fills
 * AddHeroList from saved positions, computes battle power and notifies the registered observers.
 * AddHeroList normally holds the same objects as AllHeroList, so isAdd and Position set through
 * one list show in the other. InitAddPartyUIView must run before Init, because each init step
 * branches on activeUIView. The Init*BattleData methods hand AddHeroList to BattleSystemHelper and
 * request the "Loading" scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameData;
using UnityEngine;
using warprotocol;
using XTool;

/// <summary>
/// 阵型上阵英雄的数值缓存管理，操作数据都需透过此Model顺便缓存到本地，方便其他演算功能可以直接取得管理数据
/// </summary>
public class UIHeroPartyModel : MonoBehaviour, IHeroPartyModel
{
    /// <summary>
    /// Backing field for the singleton; Awake assigns it, so the most recently awakened component
    /// wins, and it is null before any Awake runs.
    /// </summary>
    private static UIHeroPartyModel _instance = null;
    public static UIHeroPartyModel Instance
    {
        get { return _instance; }
        private set { _instance = value; }
    }
    //观察者
    private List<IHeroPartyObserve> partyObserver; //阵型观察者
    /// <summary>
    /// Storage observers are notified only when an already added hero changes position inside the
    /// formation.
    /// </summary>
    private List<IHeroStorageObserver> storageObserver; //仓库观察者
    /// <summary>
    /// Luck observers are notified from Init, the automatic fill and from adding or removing a
    /// hero, but not from repositioning an added hero.
    /// </summary>
    private List<IHeroLuckObserver> luckObserver; //技能、幸运值 观察者
    /// <summary>
    /// Hero-list observers are notified only through NoticeHeroListObserver, which nothing in this
    /// class calls.
    /// </summary>
    private List<IHeroListObserver> heroListObserver;
    //阵型管理
    private HeroPartyUIView activeUIView; //当前开启添加阵型的界面
    /// <summary>
    /// Set together with activeUIView by InitAddPartyUIView; it defaults to 0 when no uid is
    /// passed.
    /// </summary>
    private int enemyUid; //玩家pvp敌人id

    //英雄阵型资料
    private List<UIHeroPartyData> AllHeroList;
    /// <summary>
    /// Holds the heroes on the formation, each with a Position from 1 to 9; the initial capacity of
    /// 9 matches those slots.
    /// </summary>
    private List<UIHeroPartyData> AddHeroList;

    //玩家自定义防守阵容数据
    private List<UIHeroPartyData> AddDefinedHeroList;

    //进攻军队相关
    private Dictionary<int, int> EnemyAddSoliderMaskMap;

    //进攻要塞相关
    private UITodayHotPointData TodayHotPointData;

    //战斗力资料
    private int BostBattleCount;
    /// <summary>
    /// TotalBattleCount is the sum of the added heroes' Battle, BostBattleCount comes from beast
    /// skills and slotBattleCount from slot attributes; their sum is the power shown to the player.
    /// </summary>
    private int TotalBattleCount;
    private int slotBattleCount;
    //阵型管理
    private int MaxAddPartyCount;

    //-------国王上阵保底属性-------
    public struct KingAttData
    {
        /// <summary>
        /// InitKingAtt sets -1 when no guaranteed value applies, and 0 when the rank's privileges
        /// hold no formation attribute id.
        /// </summary>
        public int att;//保底属性数值
        public string name;//职位名字
    };
    /// <summary>
    /// Filled by InitKingAtt, which only runs at the end of InitAddHeroList, and read by
    /// InitFbBattleData for the AddPartyBattle view.
    /// </summary>
    public KingAttData KingAtt;
   
    /// <summary>
    /// The lists must exist before any observer registers, because the Register methods call
    /// Contains without a null check.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        AllHeroList = new List<UIHeroPartyData>();
        AddHeroList = new List<UIHeroPartyData>(9);
        AddDefinedHeroList = new List<UIHeroPartyData>(9);
        partyObserver = new List<IHeroPartyObserve>();
        storageObserver = new List<IHeroStorageObserver>();
        luckObserver = new List<IHeroLuckObserver>();
        heroListObserver = new List<IHeroListObserver>();
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// After this runs, the Register methods would throw on the null lists, while the UnRegister
    /// methods return early because they check for null. Each observer slot is set to null before
    /// its list is dropped.
    /// </summary>
    private void ClearAll()
    {
        _instance = null;
        Instance = null;
        AllHeroList = null;
        AddHeroList = null;
        AddDefinedHeroList = null;
        if (EnemyAddSoliderMaskMap != null)
        {
            EnemyAddSoliderMaskMap.Clear();
        }
        EnemyAddSoliderMaskMap = null;
        TodayHotPointData = null;
        for (int i = 0; i < partyObserver.Count; i++)
        {
            partyObserver[i] = null;
        }
        for (int i = 0; i < storageObserver.Count; i++)
        {
            storageObserver[i] = null;
        }
        for (int i = 0; i < luckObserver.Count; i++)
        {
            luckObserver[i] = null;
        }
        for (int i = 0; i < heroListObserver.Count; i++)
        {
            heroListObserver[i] = null;
        }
        partyObserver = null;
        storageObserver = null;
        luckObserver = null;
        heroListObserver = null;
    }

    #region 初始化相关
    /// <summary>
    /// The order matters: AllHeroList must be built before the view-specific steps look heroes up
    /// in it. Only the one step whose view matches activeUIView refills AddHeroList. The
    /// beast-skill and slot bonuses must be computed before InitBattleCount adds them into the
    /// total.
    /// </summary>
    public void Init()
    {
        InitAllHeroList();
        InitAddHeroList();
        InitWorldBossAddHeroList();
        InitPVPAddHeroList();
        InitAddDefinedHeroList();
        InitBeastSkillBattle();
        InitSlotAttribute();
        //重算战斗力等数值
        InitBattleCount();
        //最大上阵数量
        CalcuateMaxAddHeroCount();
        //通知观察者
        NoticeAllObserver();
        NoticeLuckObserver();
    }

    /// <summary>
    /// Creates one entry per hero in GameManager.HeroDictionary. A hero with no general config
    /// stops the whole build with a logged error and keeps only the entries added so far. Heroes
    /// whose soldier type or arms config cannot be found are skipped silently.
    /// </summary>
    private void InitAllHeroList()
    {
        if (GameManager.Instance == null) return;
        AllHeroList.Clear();
        Dictionary<int, Hero> heroDict = GameManager.Instance.HeroDictionary;
        foreach (var kv in heroDict)
        {
            // Uses the dictionary indexer, so a hero id absent from LocalPBGeneralsDictionary
            // raises KeyNotFoundException before the null check is reached.
            PBGeneralsProperty heroProperty = GameManager.Instance.LocalPBGeneralsDictionary[kv.Key];
            if (heroProperty == null)
            {
                XDebug.LogError("阵型错误英雄数据错误，没有此英雄ID:" + kv.Key);
                return;
            }
            UIHeroPartyData data = new UIHeroPartyData(); //启动数据时，所有英雄原始数据
            data.ID = kv.Key;
            // A converted hero (convertnum above 0, for example 1) takes its icon, model and name
            // from the ZS1 fields; with convertnum 0 it uses the base fields.
            data.IconId = kv.Value.convertnum > 0 ? heroProperty.ZS1Resources : heroProperty.Resources;
            data.HeroModelID = kv.Value.convertnum > 0 ? heroProperty.ZS1ModelID : heroProperty.ModelID;
            data.Lv = kv.Value.lv;
            data.Battle = (int)kv.Value.FightingCapacity;
            data.Name = kv.Value.convertnum > 0 ? heroProperty.ZS1name : heroProperty.Name;
            // Qulity and JobLv are both taken from titlelv.
            data.Qulity = kv.Value.titlelv;
            data.Type = heroProperty.Type;
            data.JobLv = kv.Value.titlelv;
            data.SoldierId = kv.Value.soldiertypeid;
            data.SoldierNum = kv.Value.TragbarSoldiersNum;
            // Converts the star id to a star count through the star growth config; unknown ids
            // give 0.
            data.StarLv = IntHeroStarLv(kv.Value.starid);
            data.isAdd = false;
            data.Position = 0;
            data.heroskill = kv.Value.heroskill;

            data.HP = (int)kv.Value.HP;
            data.Defense = kv.Value.Defense;
            data.Intelligence = kv.Value.Intelligence;
            data.Attack = kv.Value.Attack;

            // Fresh entries start outside every formation: not added, Position 0, CityIndex -1.
            data.CityIndex = -1;
            data.IsDefined = false;
            data.ConvertNum = kv.Value.convertnum;

            // Soldier model lookup goes from soldier type id to SoldierData, then by its id to the
            // arms config.
            SoldierData sd = DataManager.Instanta.GetSoldierDataByTypeId(kv.Value.soldiertypeid);
            if (sd == null)
            {
                continue;
            }
            PBArmsProperty soldierProperty = DataManager.Instanta.LocalArmsList.PBArmsList.Find(a => a.ID == sd.id);
            if (soldierProperty == null)
            {
                continue;
            }
            data.SoldierModelID = soldierProperty.ModelID;

            AllHeroList.Add(data);
            heroProperty = null;
            XDebug.Log(data.ToString());
            XDebug.Log(string.Format("hp:{0}, def:{1}, atk:{2}, inte:{3}", data.HP, data.Defense, data.Attack, data.Intelligence));
        }

        // Filters out heroes that are busy elsewhere, and the rule depends on the view that opened
        // the screen. Views without a case here keep the full list.
        switch (activeUIView)
        {
            case HeroPartyUIView.AddPartyBattle: //添加出征阵型
            case HeroPartyUIView.AddMainCity: //添加主城防守阵型
            case HeroPartyUIView.AddUnionBoss: //添加联盟Boss
            case HeroPartyUIView.AddLocationCity: // 添加占领城池
            case HeroPartyUIView.AddWorldBoss: //添加世界Boss
                // For these views, every hero listed in listCopyDefendInfo is removed so it cannot
                // be picked again.
                for (int i = 0; i < DataManager.Instanta.listCopyDefendInfo.Count; i++)
                {
                    int index = DataManager.Instanta.listCopyDefendInfo[i].heroid;
                    int count = AllHeroList.FindIndex(a => a.ID == index);
                    if (count >= 0)
                    {
                        AllHeroList.RemoveAt(count);
                    }
                }
                break;
            // For the custom defence view, heroes placed in the other cities' defence slots are
            // removed; the entry at index myCity.type is skipped so the city being edited keeps
            // its own defenders.
            case HeroPartyUIView.AddPartyDefined: //自定义防守阵型
                MyCity myCity = GameManager.Instance.MyCity;
                List<SCCityDefPosInfo> cityDefPos = myCity.citydefposinfo;
                for (int i = 0; i < cityDefPos.Count; i++)
                {
                    // Index myCity.type is the same entry InitAddDefinedHeroList reads as the
                    // local city.
                    if (i == myCity.type)
                        continue;
                    foreach (var pair1 in cityDefPos[i].heropos)
                    {
                        if (pair1.heroid == 0) continue;
                        XDebug.Log(pair1.heroid + "," + pair1.pos);
                        int count = AllHeroList.FindIndex(a => a.ID == pair1.heroid);
                        if (count >= 0)
                        {
                            AllHeroList.RemoveAt(count);
                        }
                    }
                }
                break;
            // For plunder, heroes in every city's defence slots are removed, including the current
            // city's; a heroid of 0 marks an empty slot.
            case HeroPartyUIView.AddPartyPlunder:
                MyCity myCity2 = GameManager.Instance.MyCity;
                List<SCCityDefPosInfo> citydefposinfo = myCity2.citydefposinfo;
                for (int i = 0; i < citydefposinfo.Count; i++)
                {
                    foreach (var pair1 in citydefposinfo[i].heropos)
                    {
                        if (pair1.heroid == 0) continue;

                        int count = AllHeroList.FindIndex(a => a.ID == pair1.heroid);
                        if (count >= 0)
                        {
                            AllHeroList.RemoveAt(count);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds the added list from GameManager.HeroPos, marking each matching AllHeroList entry
    /// with its saved position. It only runs for the battle, main city and union boss views.
    /// </summary>
    private void InitAddHeroList()
    {
        if (GameManager.Instance == null) return;
        // Any other view returns here and leaves AddHeroList as the previous step left it.
        if (activeUIView != HeroPartyUIView.AddPartyBattle && activeUIView != HeroPartyUIView.AddMainCity && activeUIView != HeroPartyUIView.AddUnionBoss)
            return;

        AddHeroList.Clear();
        Dictionary<int, SCHeroPos> addHero = GameManager.Instance.HeroPos;
        if (addHero != null)
        {
            foreach (var pair in addHero)
            {
                int index = AllHeroList.FindIndex(a => a.ID == pair.Key);
                if (index >= 0)
                {
                    AllHeroList[index].isAdd = true;
                    AllHeroList[index].Position = pair.Value.pos;
                    AddHeroList.Add(AllHeroList[index]);
                }
                else
                {
                    XDebug.LogError("Error!! There Have not Add Hero in List:" + pair.Key);
                    // An id that was filtered out of AllHeroList ends the method here, so the
                    // enemy mask and the king attribute are not set up.
                    return;
                }
            }
        }

        // The enemy soldier mask is only needed when attacking.
        if (activeUIView == HeroPartyUIView.AddPartyBattle)
        {
            InitEnemyAddSoldierMask();
        }

        // KingAtt is refreshed for all three views, but only the AddPartyBattle path of
        // InitFbBattleData applies it.
        InitKingAtt();
    }

    /// <summary>
    /// For the world boss view, AddHeroList comes from GameManager.HeroPos the first time and
    /// afterwards from the lineup cached by InitWorldBossBattleData.
    /// </summary>
    private void InitWorldBossAddHeroList()
    {
        if (GameManager.Instance == null) return;
        if (activeUIView != HeroPartyUIView.AddWorldBoss)
            return;

        AddHeroList.Clear();

        // worldBossAddHeros stays null until a world boss battle has been started once.
        if (GameManager.Instance.worldBossAddHeros == null)
        {
            Dictionary<int, SCHeroPos> addHero = GameManager.Instance.HeroPos;
            if (addHero != null)
            {
                foreach (var pair in addHero)
                {
                    int index = AllHeroList.FindIndex(a => a.ID == pair.Key);
                    if (index >= 0)
                    {
                        AllHeroList[index].isAdd = true;
                        AllHeroList[index].Position = pair.Value.pos;
                        AddHeroList.Add(AllHeroList[index]);
                    }
                    else
                    {
                        XDebug.LogError("Error!! There are not Add Hero in List:" + pair.Key);
                        return;
                    }
                }
            }
        }
        else
        {
            // The cached objects are the ones put into AddHeroList, so their Position is copied
            // onto the matching AllHeroList entries and isAdd is set there. Cached heroes with no
            // match in AllHeroList stay in AddHeroList anyway.
            AddHeroList.AddRange(GameManager.Instance.worldBossAddHeros);
            for (int i = 0; i < AddHeroList.Count; i++)
            {
                int index = AllHeroList.FindIndex(a => a.ID == AddHeroList[i].ID);
                if (index >= 0)
                {
                    AllHeroList[index].isAdd = true;
                    AllHeroList[index].Position = AddHeroList[i].Position;
                }
            }
        }
    }

    /// <summary>
    /// Same rebuild as InitAddHeroList, but it reads the PVP lineup from PVPBaseData.HeroPos.
    /// </summary>
    private void InitPVPAddHeroList()
    {
        if (GameManager.Instance == null) return;
        if (activeUIView != HeroPartyUIView.AddPartyPvp)
            return;

        AddHeroList.Clear();
        Dictionary<int, SCHeroPos> addHero = GameManager.Instance.PVPBaseData.HeroPos;
        if (addHero != null)
        {
            foreach (var pair in addHero)
            {
                int index = AllHeroList.FindIndex(a => a.ID == pair.Key);
                if (index >= 0)
                {
                    AllHeroList[index].isAdd = true;
                    AllHeroList[index].Position = pair.Value.pos;
                    AddHeroList.Add(AllHeroList[index]);
                }
                else
                {
                    XDebug.LogError("Error!! There Have not Add Hero in List:" + pair.Key);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Builds the custom defence lineup from the current city's entry, at index myCity.type in
    /// citydefposinfo, skipping empty slots with heroid 0.
    /// </summary>
    private void InitAddDefinedHeroList()
    {
        if (GameManager.Instance == null) return;
        if (activeUIView != HeroPartyUIView.AddPartyDefined)
            return;

        AddHeroList.Clear();
        MyCity myCity = GameManager.Instance.MyCity;
        List<SCCityDefPosInfo> cityDefPos = myCity.citydefposinfo;
        // The list is indexed by myCity.type, so that value must be a valid index; an index out of
        // range throws before the null test.
        if (cityDefPos == null || cityDefPos[myCity.type] == null) return;
        //local city info
        foreach (var pair in cityDefPos[myCity.type].heropos)
        {
            if (pair.heroid == 0) continue;
            int index = AllHeroList.FindIndex(a => a.ID == pair.heroid);
            if (index >= 0)
            {
                AllHeroList[index].isAdd = true;
                AllHeroList[index].Position = pair.pos;
                AddHeroList.Add(AllHeroList[index]);
                XDebug.Log(pair.heroid + "," + pair.pos);
            }
            else
            {
                XDebug.LogError("Error!! There Have not Add Hero in List:" + pair.heroid);
                return;
            }
        }
    }

    //进攻军队相关
    private void InitEnemyAddSoldierMask()
    {
        // Maps a formation key to an enemy soldier type. Keys come from the first entry of
        // EnemyActorProperty, and tower entries are keyed by Pos + 9. The map is recreated on each
        // call and stays empty when there is no battle data.
        EnemyAddSoliderMaskMap = new Dictionary<int, int>(13);
        //获取敌人对应的兵种
        if (GameManager.Instance.battleSystemData == null || GameManager.Instance.battleSystemData.EnemyActorProperty.Count == 0)
        {
            return;
        }

        // Only the first enemy group is read, and actors without soldier data are left out.
        List<BattleSystemMachine.ActorProperty> enemyProp = GameManager.Instance.battleSystemData.EnemyActorProperty[0];
        for (int i = 0; i < enemyProp.Count; i++)
        {
            if (enemyProp[i].SoliderProperty == null)
            {
                continue;
            }
            EnemyAddSoliderMaskMap.Add(enemyProp[i].Index, enemyProp[i].SoliderProperty.SoldierType);
        }

        for (int i = 0; i < GameManager.Instance.battleSystemData.TDData.Count; i++)
        {
            // Dictionary.Add throws if a tower key equals an enemy actor Index already stored.
            EnemyAddSoliderMaskMap.Add(GameManager.Instance.battleSystemData.TDData[i].Pos + 9, GameManager.Instance.battleSystemData.TDData[i].SoldierType);
        }
    }

    /// <summary>
    /// Rebuilds GameManager.SlotAtrributeMap from the formation's slot levels. For each slot index
    /// i with a level above 0, it looks for the methods config with number == i and a matching Lv,
    /// stores it under i, and adds its attack, defense, Hp and inte to slotBattleCount. Key 99
    /// holds a record that carries only the name of the break level.
    /// </summary>
    private void InitSlotAttribute()
    {
        if (FormationUIScene.formationInfo == null || FormationUIScene.formationInfo.lawlvinfo == null) return;
        List<OneLv> slotAtts = new List<OneLv>(FormationUIScene.formationInfo.lawlvinfo.Count);
        slotAtts.AddRange(FormationUIScene.formationInfo.lawlvinfo);
        XDebug.Log("Slot Attribute Count:" + FormationUIScene.formationInfo.lawlvinfo.Count);
        if (GameManager.Instance.SlotAtrributeMap == null)
        {
            GameManager.Instance.SlotAtrributeMap = new Dictionary<int, PBMethodsProperty>(9);
        }
        else
        {
            GameManager.Instance.SlotAtrributeMap.Clear();
        }

        // Reset before summing, so repeated calls do not accumulate.
        slotBattleCount = 0;
        for (int i = 0; i < slotAtts.Count; i++)
        {
            if (slotAtts[i].lv == 0)
            {
                continue;
            }
            // The slot's position in lawlvinfo is used as its config number, so list order must
            // match the config numbering.
            List<PBMethodsProperty> property = GameManager.Instance.LocalPBMethods.MethodsList.FindAll(a => a.number == i);
            if (property == null)
            {
                continue;
            }
            PBMethodsProperty pb = property.Find(a => a.Lv == slotAtts[i].lv);
            if (pb == null)
            {
                continue;
            }
            // Add throws if key i is already present, which the Clear or fresh allocation above
            // prevents.
            GameManager.Instance.SlotAtrributeMap.Add(i, pb);
            XDebug.Log(string.Format("index:{0}, atk:{1},def:{2},hp:{3},int:{4}", i, pb.attack, pb.defense, pb.Hp, pb.inte));
            slotBattleCount += pb.attack + pb.defense + pb.Hp + pb.inte;
        }

        // The break record is taken by using lawbreaknum directly as the list index into
        // MethodbList.
        PBMethodbProperty pbmethodB = GameManager.Instance.LocalPBMethodb.MethodbList[FormationUIScene.formationInfo.lawbreaknum];
        var propertyB = new PBMethodsProperty();
        propertyB.Name = pbmethodB.Name;
        GameManager.Instance.SlotAtrributeMap.Add(99, propertyB);

        // The raw sum is scaled by the factor in ConstParaList[69] and truncated; for example,
        // slots summing 40 and 60 with a factor of 0.5 give 50.
        slotBattleCount = (int)(slotBattleCount * GameManager.Instance.LocalPBConstPara.ConstParaList[69].num);

        XDebug.Log("slotBattleCount:" + slotBattleCount);

        // Party observers refresh their slot attribute display after the map is rebuilt.
        NoticeSlotAttribute();

    }

    /// <summary>
    /// 为了强化战斗力更新,重新锁定玩家英雄提升等级数据
    /// </summary>
    public void UpdateAllHeroList()
    {
        // InitAllHeroList replaces every entry with a new object, so the current lineup is copied
        // first and then re-linked by ID to the rebuilt objects, keeping each Position.
        List<UIHeroPartyData> AddHeroIDList = new List<UIHeroPartyData>(9);
        for (int i = 0; i < AddHeroList.Count; i++)
        {
            AddHeroIDList.Add(AddHeroList[i]);
        }

        // Heroes filtered out by the rebuild are silently dropped from the lineup.
        InitAllHeroList();
        AddHeroList.Clear();
        for (int i = 0; i < AddHeroIDList.Count; i++)
        {
            int index = AllHeroList.FindIndex(a => a.ID == AddHeroIDList[i].ID);
            if (index >= 0)
            {
                AllHeroList[index].isAdd = true;
                AllHeroList[index].Position = AddHeroIDList[i].Position;
                AddHeroList.Add(AllHeroList[index]);
            }
        }
        AddHeroIDList.Clear();
        InitBattleCount();
        NoticeAllObserver();
    }

    /// <summary>
    /// Returns the live map and not a copy; it is null until InitEnemyAddSoldierMask has run for an
    /// AddPartyBattle session.
    /// </summary>
    public Dictionary<int, int> LoadEnemySoldierMask()
    {
        return EnemyAddSoliderMaskMap;
    }

    /// <summary>
    /// 取出星级
    /// </summary>
    /// <param name="starId"></param>
    /// <returns></returns>
    private int IntHeroStarLv(int starId)
    {
        return GameManager.Instance.LocalPBStargrowthDictionary.ContainsKey(starId) ? GameManager.Instance.LocalPBStargrowthDictionary[starId].Star : 0;
    }

    /// <summary>
    /// Formation size by player level: up to 3 gives 4, 4–6 gives 5, 7–10 gives 6, 11–15 gives 7,
    /// 16–20 gives 8, 21 and above gives 9. For example, level 12 allows 7 heroes.
    /// </summary>
    private void CalcuateMaxAddHeroCount()
    {
        if (GameManager.Instance.UserInfo.lv <= 3)
        {
            MaxAddPartyCount = 4;
        }
        else if (GameManager.Instance.UserInfo.lv >= 4 && GameManager.Instance.UserInfo.lv <= 6)
        {
            MaxAddPartyCount = 5;
        }
        else if (GameManager.Instance.UserInfo.lv >= 7 && GameManager.Instance.UserInfo.lv <= 10)
        {
            MaxAddPartyCount = 6;
        }
        else if (GameManager.Instance.UserInfo.lv >= 11 && GameManager.Instance.UserInfo.lv <= 15)
        {
            MaxAddPartyCount = 7;
        }
        else if (GameManager.Instance.UserInfo.lv >= 16 && GameManager.Instance.UserInfo.lv <= 20)
        {
            MaxAddPartyCount = 8;
        }
        else if (GameManager.Instance.UserInfo.lv >= 21)
        {
            MaxAddPartyCount = 9;
        }
    }

    /// <summary>
    /// Recomputes the hero part of the power, publishes the full sum on UserInfo.totalBattleNum and
    /// re-sorts AllHeroList for display. Every method that changes the lineup calls it.
    /// </summary>
    private void InitBattleCount()
    {
        TotalBattleCount = 0;
        //进攻根据等级与野兽技能计分
        foreach (var item in AddHeroList)
        {
            TotalBattleCount += item.Battle;
        }
        // The same sum that LoadAddHeroBattleCount returns.
        GameManager.Instance.UserInfo.totalBattleNum = TotalBattleCount + BostBattleCount + slotBattleCount;
        // Sorting happens after the sum, so added heroes move to the front of the display list.
        SortGroupHeroList(AllHeroList);
    }
    #endregion

    /// <summary>
    /// Fills the formation automatically with the strongest heroes. It clears every isAdd flag,
    /// sorts by Battle descending, and places the first min(MaxAddPartyCount, hero count) heroes at
    /// positions 1 to n. With a cap of 5 and 3 heroes, all 3 go to positions 1–3.
    /// </summary>
    public void InitOneKeyHero()
    {
        if (AllHeroList.Count == 0) return;
        // Passes isShow false with null data and callbacks to every party observer before the
        // lineup is replaced.
        Instance.InitHeroFunction(transform, false, null, null, null);
        for (int i = 0, max = AllHeroList.Count; i < max; i++)
        {
            AllHeroList[i].isAdd = false;
        }
        AddHeroList.Clear();
        // Sorting AllHeroList in place changes the order that LoadAllHeroList returns until
        // InitBattleCount sorts it again.
        AllHeroList.Sort((a, b) => b.Battle.CompareTo(a.Battle));
        // MaxAddPartyCount is only set by Init, so Init must have run first.
        int count = MaxAddPartyCount > AllHeroList.Count ? AllHeroList.Count : MaxAddPartyCount;
        for (int i = 0; i < count; i++)
        {
            AllHeroList[i].isAdd = true;
            AllHeroList[i].Position = i + 1;
            AddHeroList.Add(AllHeroList[i]);
        }
        InitBattleCount();
        NoticeAllObserver();
        NoticeHotHeroObserver();
        NoticeLuckObserver();
    }

    //今日热点上阵
    public void InitOneKeyHeroByHotPoint()
    {
        // Like InitOneKeyHero, but today's recommended heroes are placed first. It requires
        // TodayHotPointData to be set through InitTodayHotPointData. The recommended heroes keep
        // the order of uiTodayHeroData, not Battle order.
        if (AllHeroList.Count == 0) return;
        Instance.InitHeroFunction(transform, false, null, null, null);
        for (int i = 0, max = AllHeroList.Count; i < max; i++)
        {
            AllHeroList[i].isAdd = false;
        }
        AddHeroList.Clear();
        AllHeroList.Sort((a, b) => b.Battle.CompareTo(a.Battle));
        //优先上阵今日热点推荐的武将
        ArrayList arr = new ArrayList();
        // arr collects the AllHeroList indices of the recommended heroes that are available; the
        // indices refer to the order after the sort above.
        for (int i = 0; i < TodayHotPointData.uiTodayHeroData.Count; i++)
        {
            int heroId = TodayHotPointData.uiTodayHeroData[i].ID;
            int index = AllHeroList.FindIndex(a => a.ID == heroId);
            if (index >= 0)
                arr.Add(index);
        }

        //先找出是否有足够的热门英雄上阵
        int count = MaxAddPartyCount > AllHeroList.Count ? AllHeroList.Count : MaxAddPartyCount;
        // With fewer recommended heroes than slots, all of them are placed and the rest are filled
        // from the strongest heroes not yet added. For example, a cap of 6 with 2 recommended
        // heroes puts those at positions 1–2 and four others at 3–6.
        if (count > arr.Count)
        {
            int j = 0;
            for (int i = 0; i < arr.Count; i++)
            {
                AllHeroList[(int)arr[i]].isAdd = true;
                AllHeroList[(int)arr[i]].Position = i + 1;
                j = i + 1;
                AddHeroList.Add(AllHeroList[(int)arr[i]]);
            }
            // j carries on from the last recommended position, so the filler heroes get
            // consecutive positions.
            int tempcount = MaxAddPartyCount - arr.Count;
            for (int i = 0; i < AllHeroList.Count && tempcount > 0; i++)
            {
                if (AllHeroList[i].isAdd)
                {
                    continue;
                }
                j++;
                AllHeroList[i].isAdd = true;
                AllHeroList[i].Position = j;
                tempcount--;
                AddHeroList.Add(AllHeroList[i]);
            }
        }
        else
        {
            // Otherwise only the first count recommended heroes, in uiTodayHeroData order, are
            // placed.
            for (int i = 0; i < count; i++)
            {
                AllHeroList[(int)arr[i]].isAdd = true;
                AllHeroList[(int)arr[i]].Position = i + 1;
                AddHeroList.Add(AllHeroList[(int)arr[i]]);
            }
        }
        InitBattleCount();
        NoticeAllObserver();
        NoticeHotHeroObserver();
    }

    //----------------UI跳转相关--------------------
    //准备战斗数据
    public void InitFbBattleData()
    {
        // Starts a regular battle from the current lineup and does nothing when no hero is added.
        if (AddHeroList.Count == 0)
        {
            XDebug.Log("没有上阵英雄");
            return;
        }
        BattleSystemHelper.Instance.InitPlayerBattleData(AddHeroList);

        //是不是主角色
        if (activeUIView == HeroPartyUIView.AddPartyBattle)
        {
            // KingAtt.att may be -1 here, meaning no guaranteed attribute; it is passed on
            // unchanged.
            BattleSystemHelper.Instance.InitKingAttribute(KingAtt.att);
        }

        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FBBattle;
        // The target scene is recorded on SceneManager.GlobalScene before the "Loading" scene is
        // requested.
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Sets up a union boss battle with the given boss id and hp, then the player's lineup.
    /// </summary>
    public void InitUnionBossBattleData(int boosId, int hp)
    {
        BattleSystemHelper.Instance.InitUnionBossBattle(boosId, hp);
        BattleSystemHelper.Instance.InitPlayerBattleData(AddHeroList);

        BattleSystemMachine.BattleSystemData data = GameManager.Instance.battleSystemData;
        // Runs after both helper calls and strips every passive damage skill of Type 3 from each
        // player actor in battleSystemData.
        foreach (var player in data.PlayerActorProperty)
        {
            player.HeroProperty.HeroPassiveDamageSkillList.RemoveAll(a => a.Type == 3);
        }

        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FBBattle;
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Sets up a world boss battle. It returns silently if the boss id in TodayHotPointData has no
    /// config. After requesting the scene, it counts the attempt as big or small and caches the
    /// lineup for the next InitWorldBossAddHeroList.
    /// </summary>
    public void InitWorldBossBattleData()
    {
        if (!GameManager.Instance.LocalPBWorldBoss.ContainsKey(TodayHotPointData.WorldBossID))
        {
            return;
        }
        PBWorldBossProperty data = GameManager.Instance.LocalPBWorldBoss[TodayHotPointData.WorldBossID];
        TodayHotPointData.EnemyID = data.NpcID;
        // IsAddBuf is true only when every recommended hero is flagged IsAdd; for example 3 of 3
        // gives true and 2 of 3 false. An empty recommendation list also gives true, since 0
        // equals 0.
        TodayHotPointData.IsAddBuf = TodayHotPointData.uiTodayHeroData.FindAll(a => a.IsAdd == true).Count == TodayHotPointData.uiTodayHeroData.Count;
        BattleSystemHelper.Instance.InitWorldBossEnemyBattle(TodayHotPointData);
        BattleSystemHelper.Instance.InitPlayerBattleData(AddHeroList);
        // The buff setup runs after both the enemy and the player data have been built.
        BattleSystemHelper.Instance.InitWorldBossPlayerBuffBattle(TodayHotPointData);

        BattleSystemMachine.BattleSystemData sysdata = GameManager.Instance.battleSystemData;
        foreach (var player in sysdata.PlayerActorProperty)
        {
            player.HeroProperty.HeroPassiveDamageSkillList.RemoveAll(a => a.Type == 3);
        }

        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FBBattle;
        Application.LoadLevel("Loading");

        // The counters are updated after LoadLevel is called, in the same frame, so they count the
        // start of the battle and not its result.
        if (TodayHotPointData.IsBigBoss)
        {
            GameManager.Instance.worldBossBaseInfo.bigtimes++;
        }
        else
        {
            GameManager.Instance.worldBossBaseInfo.smalltimes++;
        }
        // The cache is cleared and refilled rather than replaced, so any holder of the existing
        // list sees the new lineup.
        if (GameManager.Instance.worldBossAddHeros == null)
        {
            GameManager.Instance.worldBossAddHeros = new List<UIHeroPartyData>(9);
        }
        GameManager.Instance.worldBossAddHeros.Clear();
        GameManager.Instance.worldBossAddHeros.AddRange(AddHeroList);
    }

    /// <summary>
    /// Computes the beast skill power bonus. The first pass copies the values of
    /// TherionSkillDictionary into a fixed array of 4, so a fifth entry would throw
    /// IndexOutOfRangeException. The second pass enumerates the unchanged dictionary in the same
    /// order, so index[j] is paired with its own key.
    /// </summary>
    private void InitBeastSkillBattle()
    {
        int[] index = new int[4];
        int i = 0;
        foreach (var pair in GameManager.Instance.TherionSkillDictionary)
        {
            index[i++] = pair.Value;
        }
        int BeastSkillSum = 0;
        string key;
        int j = 0;
        foreach (var pair in GameManager.Instance.TherionSkillDictionary)
        {
            // The skill key is the dictionary key followed by its value as text; for example, key
            // 3 with value 5 gives "35".
            key = string.Format("{0}{1}", pair.Key, index[j++]);
            if (GameManager.Instance.LocalPBSkillDictionary.ContainsKey(key))
            {
                PBSkillProperty skill = GameManager.Instance.LocalPBSkillDictionary[key];
                if (skill.Open <= GameManager.Instance.UserInfo.lv)
                {
                    BeastSkillSum += skill.Lv;
                }
                XDebug.Log(skill.Name + "," + skill.Lv + "," + skill.Open + ",Lv:" + GameManager.Instance.UserInfo.lv);
            }
        }

        // Skills unlocked at or below the player level contribute their Lv. The result is (sum ×
        // 0.5 + ConstParaList[18]) × level × 0.5, truncated; for example, a sum of 10, a constant
        // of 20 and level 4 give (5 + 20) × 4 × 0.5 = 50.
        BostBattleCount = (int)(((BeastSkillSum * 0.5f) + GameManager.Instance.LocalPBConstPara.ConstParaList[18].num) * GameManager.Instance.UserInfo.lv * 0.5f);
    }

    #region interface impliment
    #region AddHeroRegister

    /// <summary>
    /// Duplicate registrations are ignored, so each observer gets one callback per notice.
    /// </summary>
    public void RegisterObserver(IHeroPartyObserve o)
    {
        if (partyObserver.Contains(o)) return;
        partyObserver.Add(o);
    }

    public void UnRegisterObserver(IHeroPartyObserve o)
    {
        // The null check lets observers unregister safely after ClearAll has dropped the list; the
        // other UnRegister overloads do the same.
        if (partyObserver == null) return;
        if (partyObserver.Contains(o))
        {
            partyObserver.Remove(o);
        }
    }
    #endregion

    #region HeroLuckObserver
    public void RegisterObserver(IHeroLuckObserver o)
    {
        if (luckObserver.Contains(o)) return;
        luckObserver.Add(o);
    }

    public void UnRegisterObserver(IHeroLuckObserver o)
    {
        if (luckObserver == null) return;
        if (luckObserver.Contains(o))
        {
            luckObserver.Remove(o);
        }
    }
    #endregion

    #region HeroStorageRigister
    public void RegisterObserver(IHeroStorageObserver o)
    {
        if (storageObserver.Contains(o)) return;
        storageObserver.Add(o);
    }

    public void UnRegisterObserver(IHeroStorageObserver o)
    {
        if (storageObserver == null) return;
        if (storageObserver.Contains(o))
        {
            storageObserver.Remove(o);
        }
    }
    #endregion

    #region HeroListRigister

    public void RegisterObserver(IHeroListObserver o)
    {
        if (heroListObserver.Contains(o)) return;
        heroListObserver.Add(o);
    }

    public void UnRegisterObserver(IHeroListObserver o)
    {
        if (heroListObserver == null) return;
        if (heroListObserver.Contains(o))
        {
            heroListObserver.Remove(o);
        }
    }
    #endregion
    #endregion

    #region 通知相关
    /// <summary>
    /// The notices enumerate the lists with foreach, so an observer that registers or unregisters
    /// from inside its callback makes the enumeration throw InvalidOperationException.
    /// </summary>
    public void NoticeAllObserver()
    {
        foreach (var o in partyObserver)
        {
            o.UpdataHeroUI();
        }
    }

    public void NoticeHotHeroObserver()
    {
        // Hot-hero, slot-attribute, button and InitHeroFunction calls also go to party observers
        // only.
        foreach (var o in partyObserver)
        {
            o.UpdataHotHeroUI();
        }
    }

    public void NoticeStorageObserver()
    {
        foreach (var o in storageObserver)
        {
            o.UpdataStorageUI();
        }
    }

    /// <summary>
    /// Raised from InitSlotAttribute once SlotAtrributeMap has been rebuilt.
    /// </summary>
    public void NoticeSlotAttribute()
    {
        foreach (var o in partyObserver)
        {
            o.UpdataSlotAttUI();
        }
    }

    public void NoticeLuckObserver()
    {
        foreach (var o in luckObserver)
        {
            o.UpdataLuckUI();
        }
    }
    public void NoticeHeroListObserver()
    {
        foreach (var o in heroListObserver)
        {
            o.UpdataHeroListUI();
        }
    }
    #endregion

    #region 阵型管理
    /// <summary>
    /// 管理阵型选择处理流程
    /// </summary>
    public void InitAddPartyUIView(HeroPartyUIView view, int uid = 0)
    {
        // Must be called before Init, since the filtering and the choice of which lineup to load
        // both depend on activeUIView.
        activeUIView = view;
        enemyUid = uid;
    }

    /// <summary>
    /// Reorders the list in place in three passes: by JobLv, then starred heroes to the front by
    /// star count, then by Battle. The final order is added heroes first, then the rest, each group
    /// by descending Battle.
    /// </summary>
    private void SortGroupHeroList(List<UIHeroPartyData> allHeroList)
    {
        //Sort Job
        allHeroList.Sort((a, b) => b.JobLv.CompareTo(a.JobLv));

        // FindAll, RemoveAll and InsertRange keep the relative order of the entries they move.
        List<UIHeroPartyData> headHeros = allHeroList.FindAll(a => a.StarLv > 0);
        headHeros.Sort((a, b) => b.StarLv.CompareTo(a.StarLv));
        allHeroList.RemoveAll(a => a.StarLv > 0);
        allHeroList.InsertRange(0, headHeros);

        //Sort its can be add
        allHeroList.Sort((a, b) => b.Battle.CompareTo(a.Battle));
        // Moving the added heroes to the front keeps the current lineup at the top of the display.
        headHeros = allHeroList.FindAll(a => a.isAdd == true);
        allHeroList.RemoveAll(a => a.isAdd == true);
        allHeroList.InsertRange(0, headHeros);
    }
    #endregion

    #region 今日热点英雄
    /// <summary>
    /// Keeps the caller's object by reference; InitOneKeyHeroByHotPoint and InitWorldBossBattleData
    /// write through it.
    /// </summary>
    public void InitTodayHotPointData(UITodayHotPointData list)
    {
        TodayHotPointData = list;
    }

    public void LoadTodayHotPointData(ref UITodayHotPointData list)
    {
        list = TodayHotPointData;
    }
    #endregion

    #region 资料载入
    /// <summary>
    /// Copies the entries into the caller's list, which must be non-null; the entries themselves
    /// are shared, so changing them changes the model.
    /// </summary>
    public void LoadAllHeroList(ref List<UIHeroPartyData> list)
    {
        list.Clear();
        list.AddRange(AllHeroList);
    }

    public void LoadAddHeroList(ref List<UIHeroPartyData> list)
    {
        list.Clear();
        list.AddRange(AddHeroList);
    }

    /// <summary>
    /// Returns the same three-part sum that InitBattleCount writes to UserInfo.totalBattleNum.
    /// </summary>
    public void LoadAddHeroBattleCount(ref int value)
    {
        value = TotalBattleCount + BostBattleCount + slotBattleCount;
        XDebug.Log(string.Format("totalBattle:{0},BeastBattle:{1}, slotBattleCount:{2}", TotalBattleCount, BostBattleCount, slotBattleCount));
    }

    public void LoadMaxAddHeroCount(ref int value)
    {
        value = MaxAddPartyCount;
    }

    /// <summary>
    /// Returns the lowest position from 1 to 9 not used by an added hero, or -1 when all nine are
    /// taken; for example, with 1, 2 and 4 used it returns 3.
    /// </summary>
    public int LoadAddHeroIndex()
    {
        int MaxIndex = 9;
        int targetIndex = -1;
        List<int> ExsitIndex = new List<int>(MaxIndex);
        for (int i = 1; i <= MaxIndex; i++)
        {
            int index = AddHeroList.FindIndex(a => a.Position == i);
            if (index >= 0)
            {
                continue;
            }
            else
            {
                targetIndex = i;
                break;
            }
        }

        return targetIndex;
    }

    /// <summary>
    /// 在进阵型阶段后，状态处理检查都会放在Model实作处理，避免在各个ui介面去判定
    /// </summary>
    public void IncreaseAddHeroList(UIHeroPartyData data, int index)
    {
        // Drops data on position index. If data is already in the lineup, this is a move: it swaps
        // with any hero on index, or else just moves there, and only storage observers are told.
        // Otherwise a new hero joins and replaces any occupant of index. For example, with A at 2
        // and B at 5, dropping A on 5 leaves A at 5 and B at 2.
        if (AddHeroList.Contains(data))
        {
            // i is the hero already on the target slot.
            int i = AddHeroList.FindIndex(a => a.Position == index);
            if (i >= 0)
            {
                int temp = data.Position;
                int j = AddHeroList.FindIndex(a => a.Position == data.Position);

                AddHeroList[j].Position = index;
                AddHeroList[j].isAdd = true;

                AddHeroList[i].Position = temp;
                AddHeroList[i].isAdd = true;
            }
            else
            {
                int j = AddHeroList.FindIndex(a => a.Position == data.Position);
                AddHeroList[j].Position = index;
                AddHeroList[j].isAdd = true;
            }
            InitBattleCount();
            NoticeStorageObserver();
        }
        else
        {
            // A new hero on an occupied slot pushes the occupant out: its AllHeroList entry is
            // reset to Position 0 and not added.
            int i = AddHeroList.FindIndex(a => a.Position == index);
            if (i >= 0)
            {
                int temp = AllHeroList.FindIndex(a => a.ID == AddHeroList[i].ID);
                if (temp >= 0)
                {
                    AllHeroList[temp].Position = 0;
                    AllHeroList[temp].isAdd = false;
                }

                // The occupant is removed by index before data is appended, so the list never
                // holds two heroes on one slot.
                AddHeroList.RemoveAt(i);

                data.isAdd = true;
                data.Position = index;
                AddHeroList.Add(data);
            }
            else
            {
                data.isAdd = true;
                data.Position = index;
                AddHeroList.Add(data);
                // The matching AllHeroList entry is flagged too, for the case where data is a
                // separate object with the same ID.
                int j = AllHeroList.FindIndex(a => a.ID == data.ID);
                if (j >= 0)
                {
                    AllHeroList[j].Position = data.Position;
                    AllHeroList[j].isAdd = true;
                }
            }
            InitBattleCount();
            //分开通知
            NoticeAllObserver();
            NoticeHotHeroObserver();
            NoticeLuckObserver();
        }
    }

    public void ExitAddHeroList(UIHeroPartyData data)
    {
        if (AddHeroList.Contains(data))
        {
            AddHeroList.Remove(data);
            // The model's own entry is reset by ID, which also clears its parent, so the display
            // list shows the hero as free.
            int i = AllHeroList.FindIndex(a => a.ID == data.ID);
            if (i >= 0)
            {
                AllHeroList[i].Position = 0;
                AllHeroList[i].isAdd = false;
                AllHeroList[i].parent = null;
            }

            InitBattleCount();
            NoticeAllObserver();
            NoticeHotHeroObserver();
            NoticeLuckObserver();
        }
    }

    /// <summary>
    /// Forwards the call to every party observer; the model itself keeps no state from it.
    /// </summary>
    public void InitHeroFunction(Transform parent, bool isShow, UIHeroPartyData data, Action<UIHeroPartyData> aexit, Action achange)
    {
        foreach (var o in partyObserver)
        {
            o.InitHeroFunction(parent, isShow, data, aexit, achange);
        }
    }

    /// <summary>
    /// Both button toggles only forward to the party observers.
    /// </summary>
    public void InActiveButton()
    {
        foreach (var o in partyObserver)
        {
            o.InActiveButton();
        }
    }

    public void ActiveButton()
    {
        foreach (var o in partyObserver)
        {
            o.ActiveButton();
        }
    }

    //国王保底属性
    private void InitKingAtt()
    {
        // Resets the guaranteed attribute to -1 on every call, so an earlier value never carries
        // over.
        KingAtt = new KingAttData();
        KingAtt.att = -1;

        int kingRank = GameManager.Instance.UserInfo.throneRank;
        // A throneRank of -1 means the player holds no rank, and att stays -1.
        if (kingRank == -1)
        {
            //没有国王，所以reset保底数据
            return;
        }
        // A positive remainder means the term is still running; the guaranteed value only applies
        // once it has run out.
        int timeRemaining = GameManager.Instance.ThroneTimeRemaining - GameManager.Instance.NowTime;
        XDebug.Log("king Remaining time: " + timeRemaining);
        if (timeRemaining > 0)
        {
            //任职期间，按正常显示
            return;
        }

        // The rank table is keyed by rank + 1.
        if (!GameManager.Instance.LocalPBkingranDictionary.ContainsKey(kingRank + 1))
        {
            //缓存没有该职位记录
            return;
        }

        // Privilege is a '|'-separated list of ids; blank tokens are skipped after trimming.
        string[] privileges = GameManager.Instance.LocalPBkingranDictionary[kingRank + 1].Privilege.Split(new char[] { '|' });
        if (privileges == null || privileges.Length == 0)
        {
            return;
        }

        int val = 0;

        Func<int, bool> isKingAtt = (id) =>
        {
            //上阵英雄保底属性 2号、7号、9号及10-17号key
            return id == 2 || id == 7 || id == 9 || id >= 10 && id <= 17;
        };

        for (int i = 0; i < privileges.Length; i++)
        {
            privileges[i] = privileges[i].Trim();
            if (string.IsNullOrEmpty(privileges[i]))
                continue;

            // int.Parse throws FormatException on a non-numeric token. The first id that counts as
            // a formation attribute and has a kingpr entry decides the value; for example,
            // "1|7|12" uses entry 7 if it exists.
            int id = int.Parse(privileges[i]);
            if (isKingAtt(id))
            {
                //上阵属性的保底属性
                if (!GameManager.Instance.LocalPBkingprDictionary.ContainsKey(id)) continue;
                val = GameManager.Instance.LocalPBkingprDictionary[id].Privileged;
                break;
            }
        }

        // val is still 0 here when no privilege matched, so a ranked player past the term gets att
        // 0 rather than -1.
        KingAtt.att = val;
        KingAtt.name = GameManager.Instance.LocalPBkingranDictionary[kingRank + 1].Office;
        XDebug.Log(string.Format("king name:{0}, att:{1} ", KingAtt.name, KingAtt.att));
    }
    #endregion
}
