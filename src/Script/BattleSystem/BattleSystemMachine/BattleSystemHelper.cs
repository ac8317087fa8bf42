/*
 * Prepares the shared battle setup in GameManager.Instance.battleSystemData before a fight starts.
 * Each public Init* entry point handles one battle mode. It sets that mode's flag and a
 * background, then fills the player actors, the enemy waves, both sides' skill data and the TDData
 * list. The sources are server messages, robot, monster and team tables, or the local hero roster.
 * Private builders turn a hero, monster or soldier id into ActorProperty, SoliderProperty and
 * TDData records, and add beast, luck and slot bonuses. Only the record, city point and random
 * boss entry points also set the scene and load "Loading". The stat adjusters (win, fail, buff,
 * king) scale actors already in the lists, so they only affect actors built before they run.
 */
using UnityEngine;
using System.Collections.Generic;
using XTool;
using GameTool;

/// <summary>
/// Holds no battle state of its own. Every method fetches GameManager.Instance.battleSystemData
/// each time it runs, so calls made by different screens all write into whichever data object is
/// current at that moment.
/// </summary>
public class BattleSystemHelper
{
    /// <summary>
    /// Created eagerly when the type is first used. With the private constructor below, Instance is
    /// the only way to reach the helper.
    /// </summary>
    private static BattleSystemHelper instance = new BattleSystemHelper();

    private BattleSystemHelper()
    {
    }

    public static BattleSystemHelper Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Rebuilds a recorded point battle entirely from the report. The defender becomes enemy wave 0
    /// and the attacker becomes the player side, each through InitCityPointUserBattle with its own
    /// level. A win or fail stat shift follows, based on the recorded result, and then the battle
    /// scene is loaded. The enterOpen and reportData values are kept in RecordPlayData, next to the
    /// attacker icon and both levels.
    /// </summary>
    public void InitReportRecordBattle(warprotocol.SCPointLookCombat reportData, PlaybackJumpSystem enterOpen)
    {
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.ClearBool();
        battleSystemData.IsRecord = true;

        // The background list is emptied and given one fixed entry. Every entry point in this
        // class, except world boss (which starts from a new data object), clears this list before
        // adding, so one entry is left.
        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add("10004");

        battleSystemData.UserLV = reportData.attcombatdata.playerinfo.lv;
        battleSystemData.EnemyLV = reportData.defcombatdata.playerinfo.lv;

        // Both sides are emptied because InitCityPointUserBattle appends: the player side with
        // AddRange, and the enemy side as key 0. Without this, actors from an earlier battle would
        // remain in the player list, and the enemy container would already hold a key 0.
        battleSystemData.PlayerActorProperty.Clear();
        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.PlayerSkillData = new BattleSystemMachine.ActorSkillData();
        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData();

        battleSystemData.RecordPlayData = new BattleSystemMachine.RecordPlayData();
        battleSystemData.RecordPlayData.AtkerIconId = reportData.attcombatdata.playerinfo.res;
        battleSystemData.RecordPlayData.AtkerLv = reportData.attcombatdata.playerinfo.lv;
        battleSystemData.RecordPlayData.DeferLv = reportData.defcombatdata.playerinfo.lv;
        // Only a result of exactly 0 counts as a win. Any other value is replayed as a loss.
        battleSystemData.RecordPlayData.IsWin = reportData.result == 0 ? true : false;
        battleSystemData.RecordPlayData.enterOpen = enterOpen;
        battleSystemData.RecordPlayData.reportData = reportData;

        // The defender is built first, with isPlayer false, into enemy wave 0 and EnemySkillData.
        // The attacker follows with isPlayer true, into PlayerActorProperty and PlayerSkillData.
        // Each side passes its own player level, which decides which beast skills pass the Open
        // check.
        InitCityPointUserBattle(reportData.defcombatdata, reportData.defoneherostart, reportData.defcombatdata.playerinfo.lv, false);
        InitCityPointUserBattle(reportData.attcombatdata, reportData.attoneherostart, reportData.attcombatdata.playerinfo.lv, true);

        // This runs after both sides exist, because the win and fail events scale the actors in
        // PlayerActorProperty and in EnemyActorProperty[0]. Every actor built by
        // InitCityPointUserBattle has a SoliderProperty, which those events read without a null
        // check. For example, a win raises a player hero's Attack from 200 to 260 and lowers an
        // enemy hero's Attack from 200 to 140.
        if(battleSystemData.RecordPlayData.IsWin)
        {
            BattleWinEvent();
        }
        else
        {
            BattleFailEvent();
        }

        // Entry 17 of the constant table is truncated to int, and its reciprocal becomes
        // maxLuckTime. A value of 20 gives 0.05, and 4 gives 0.25. A stored 0 gives float division
        // by zero, which yields infinity rather than an exception. The same settings are written
        // by InitPlayerBattleData and InitTeamPlayerBattleData.
        int unionLuckLimitTime = (int)GameManager.Instance.LocalPBConstPara.ConstParaList[17].num;
        battleSystemData.LuckSkillValue = new BattleSystemMachine.LuckSkillValue() { isUseLuckTime = true, maxLuckTime = 1.0f / unionLuckLimitTime, maxLuckValue = 4, curLuckValue = 0 };

        // The target scene is stored before the "Loading" scene is requested, so it is already set
        // when the load begins.
        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FBBattle;
        Application.LoadLevel("Loading");
    }

    // 占领据点战斗信息
    public void InitCityPointBattle(warprotocol.SCPointStartCombat cityPoint,BattleSystemMachine.CityPointData cityData)
    {
        // Builds a fight for taking a city point: the defender comes from the server message and
        // the player side from the current LocationAddHeroList lineup. Note the two enemy levels.
        // EnemyLV comes from the server's player info, but beast skill gating for the enemy uses
        // cityData.EnemyLv.
        XDebug.Log("LocationCity index :" + cityData.CityId);

        // The profiler level is started only when the channel manager exists, so the call never
        // runs on a null instance.
        if (ChannelManager.Instance != null)
        {
            ChannelManager.Instance.profilerTool.StartLevel("CityPointBattle");
        }

        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.ClearBool();
        battleSystemData.IsCityPoint = true;

        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add("10004");

        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.CityPointData = cityData;
        battleSystemData.UserLV = GameManager.Instance.UserInfo.lv;
        battleSystemData.EnemyLV = cityPoint.defcombatdata.playerinfo.lv;

        // The enemy side is built before the player side. InitPlayerBattleData clears and refills
        // PlayerActorProperty, resets PlayerSkillData and sets UserLV again from UserInfo.
        this.InitCityPointUserBattle(cityPoint.defcombatdata, cityPoint.defonelefthero, battleSystemData.CityPointData.EnemyLv, false);
        this.InitPlayerBattleData(GameManager.Instance.LocationAddHeroList);

        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FBBattle;
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Turns one side's combat data from the server into ActorProperty records and skill data, for
    /// either the player or the enemy side. It first rebuilds Hero objects and works out a soldier
    /// id for each hero, then maps hero ids to slots. Only heroes that have a slot and an arms
    /// entry become actors. Beast skills, luck skills and the server's slot bonuses are then added.
    /// The result either goes into the player list or replaces enemy wave 0. TDData is cleared at
    /// the end.
    /// </summary>
    private void InitCityPointUserBattle(warprotocol.OneRoleCombatData enemyInfo, List<warprotocol.OneLeftHero> enemyNewInfo, int userLv,bool isPlayer)
    {
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;

        BattleSystemMachine.ActorSkillData SkillData = new BattleSystemMachine.ActorSkillData ();

        // Maps hero id to soldierid. The value comes from the first soldier entry whose typeid
        // equals the hero's soldiertypeid. Heroes with no matching soldier get no entry, and the
        // lookup further down then finds soldier id 0.
        Dictionary<int, int> soldierIDDic = new Dictionary<int, int>();
        List<Hero> heroList = new List<Hero>();
        foreach (warprotocol.OneHero oneHero in enemyInfo.herolist)
        {
            XDebug.Log("Enemy hero id:" + oneHero.id + ",soldier Type:" + oneHero.soldiertypeid);
            // A repeated hero id in herolist is skipped, so the first copy wins. Id 0 is skipped
            // as well and never becomes a Hero.
            Hero findHero = heroList.Find(a => a.id == oneHero.id);
            if (findHero != null)
            {
                continue;
            }

            if(oneHero.id == 0)
            {
                continue;
            }

            Hero hero = new Hero();
            hero.id = oneHero.id;
            hero.exp = oneHero.exp;
            hero.starid = oneHero.starid;
            hero.titleid = oneHero.titleid;
            hero.titlelv = oneHero.titlelv;
            hero.titleval = oneHero.titleval;
            hero.soldiertypeid = oneHero.soldiertypeid;
            hero.heroskill = oneHero.heroskill;
            hero.heroequip = oneHero.heroequip;
            hero.convertnum = oneHero.convertnum;

            int temp = 0;
            // The level is derived from the experience total through the "GeneralsExp" table. The
            // value returned through temp is not used here.
            hero.lv = GameManager.Instance.LvByExp(hero.exp, ref temp, "GeneralsExp");
            // HP, Attack, Defense, Intelligence, FightingCapacity and TragbarSoldiersNum are read
            // later but never assigned in this loop. Their values come from this call or from Hero
            // itself, so it must run before the hero is read below.
            GameManager.Instance.SetHeroAttackAttribute(hero);
            XDebug.Log("CityPoint Hero HP:" + hero.HP + ",soldier Num:" + hero.TragbarSoldiersNum);
            heroList.Add(hero);

            warprotocol.OneSoldier oneSoldier = enemyInfo.soldierlist.Find(a => a.typeid == hero.soldiertypeid);
            if (oneSoldier != null)
            {
                if (soldierIDDic.ContainsKey(hero.id))
                {
                    continue;
                }
                soldierIDDic.Add(hero.id, oneSoldier.soldierid);
            }
        }
        // Maps hero id to the slot given in onepos. Empty slots (heroid 0) are ignored. If one
        // hero appears in two slots, the first slot wins. Heroes with no slot here are left out of
        // the battle.
        Dictionary<int, int> posHeroDic = new Dictionary<int, int>();
        for (int posCount = 0; posCount < enemyInfo.onepos.Count; posCount++)
        {
            if (enemyInfo.onepos[posCount].heroid == 0)
            {
                continue;
            }
            if (!posHeroDic.ContainsKey(enemyInfo.onepos[posCount].heroid))
            {
                posHeroDic.Add(enemyInfo.onepos[posCount].heroid, enemyInfo.onepos[posCount].pos);
            }
        }

        List<BattleSystemMachine.ActorProperty> actorPropertyList = new List<BattleSystemMachine.ActorProperty>(9);
        for (int i = 0, count = heroList.Count; i < count; i++)
        {
            int heroID = heroList[i].id;
            if (heroID == 0)
            {
                continue;
            }
            if (!posHeroDic.ContainsKey(heroID))
            {
                continue;
            }

                BattleSystemMachine.ActorProperty enemyHeroProp = new BattleSystemMachine.ActorProperty();
                // The server slot is used as-is for Index, and Group is slot mod 3. Slot 7 gives
                // Index 7 and Group 1. Slot 3 gives Index 3 and Group 0. InitPlayerBattleData
                // instead subtracts 1 from a 1-based Position.
                enemyHeroProp.Group = posHeroDic[heroID] % 3;
                enemyHeroProp.Index = posHeroDic[heroID];
                enemyHeroProp.IsPlayer = isPlayer;
                enemyHeroProp.BattleCount = (int)heroList[i].FightingCapacity;

                enemyHeroProp.HeroProperty = new BattleSystemMachine.HeroProperty();
                GameData.PBGeneralsProperty heroProp = GameManager.Instance.LocalPBGeneralsDictionary[heroID];
                enemyHeroProp.HeroProperty.ID = heroProp.ID;
                // When convertnum is above 0, the ZS1 columns of the generals row are used. This
                // applies to the icon, model and name here, and to the skill and grade strings
                // further down.
                enemyHeroProp.HeroProperty.IconId = heroList[i].convertnum > 0 ? heroProp.ZS1Resources : heroProp.Resources;
                enemyHeroProp.HeroProperty.ModelID = heroList[i].convertnum > 0 ? heroProp.ZS1ModelID : heroProp.ModelID;
                enemyHeroProp.HeroProperty.Name = heroList[i].convertnum > 0 ? heroProp.ZS1name : heroProp.Name;
                enemyHeroProp.HeroProperty.Qulity =  heroList[i].titlelv;
                enemyHeroProp.HeroProperty.DeadSound = heroProp.DeadSound;
                enemyHeroProp.HeroProperty.Type = heroProp.Type;
                enemyHeroProp.HeroProperty.AttackDist = heroProp.Distance;
                enemyHeroProp.HeroProperty.Attack = heroList[i].Attack;
                enemyHeroProp.HeroProperty.Def = heroList[i].Defense;
                // HP is truncated to int, and MaxHP starts equal to it. Slot bonuses from
                // InitEnemySlotAttribute are added to both later.
                enemyHeroProp.HeroProperty.Hp = (int)heroList[i].HP;
                enemyHeroProp.HeroProperty.MaxHP = enemyHeroProp.HeroProperty.Hp;
                enemyHeroProp.HeroProperty.Intel = heroList[i].Intelligence;
                enemyHeroProp.HeroProperty.MoveSpeed = heroProp.Speed;
                enemyHeroProp.HeroProperty.IdleTime = 0;
                enemyHeroProp.HeroProperty.WaitAtkTime = 1;
                enemyHeroProp.HeroProperty.EnterSound = 0;
                // The cast ratio is one hundredth of Intel plus the table's Probability. Intel 80
                // with Probability 0.1 gives 0.9. Slot bonuses to Intel are added after this line,
                // so they do not change the ratio.
                enemyHeroProp.HeroProperty.SkillCastRatio = enemyHeroProp.HeroProperty.Intel * 0.01f + heroProp.Probability;

                XDebug.Log("Enemy HeroProperty ID:" + heroProp.ID + "," + heroProp.DeadSound);
                // skill
                string skillStr = heroList[i].convertnum > 0 ? heroProp.ZS1Skill : heroProp.Skill;
                string lvStr = heroList[i].convertnum > 0 ? heroProp.ZS1Grade : heroProp.Grade;
                // Maps skill id to the minimum hero level it needs, built from two parallel '|'
                // lists. Skill "1001|1002" with Grade "1|10" gives {1001:1, 1002:10}. Blank parts
                // are dropped from each list separately, and the pairs then match by position.
                // Several inputs throw: a grade list shorter than the skill list, a repeated skill
                // id, or a null grade string.
                Dictionary<int, int> skillLvMapCheck = new Dictionary<int, int>(6);
                if (!string.IsNullOrEmpty(skillStr))
                {
                    List<int> skillIdList = new List<int>(4);
                    // 初始化技能
                    foreach (string str in skillStr.Split('|'))
                    {
                        if (string.IsNullOrEmpty(str.Trim()))
                        {
                            continue;
                        }
                        int skillId = int.Parse(str.Trim());
                        skillIdList.Add(skillId);
                    }

                    List<int> skillLvList = new List<int>(4);
                    foreach (string str in lvStr.Split('|'))
                    {
                        if (string.IsNullOrEmpty(str.Trim()))
                        {
                            continue;
                        }
                        int skillLv = int.Parse(str.Trim());
                        skillLvList.Add(skillLv);
                    }

                    for (int skill = 0; skill < skillIdList.Count; skill++)
                    {
                        skillLvMapCheck.Add(skillIdList[skill], skillLvList[skill]);
                    }
                }

                // Only learned skills listed in the hero's row, whose required level is at most
                // the hero's level, are kept. A repeated id keeps its first level. The stored
                // level is the server level plus one, so server level 0 is stored as 1. A skill
                // that needs level 10 on a level 8 hero is dropped.
                for (int skill = 0, skillCount = heroList[i].heroskill.Count; skill < skillCount; skill++)
                {
                    if (!skillLvMapCheck.ContainsKey(heroList[i].heroskill[skill].id))
                    {
                        continue;
                    }

                    if (skillLvMapCheck[heroList[i].heroskill[skill].id] <= heroList[i].lv && !enemyHeroProp.HeroProperty.SkillLvMap.ContainsKey(heroList[i].heroskill[skill].id))
                    {
                        enemyHeroProp.HeroProperty.SkillLvMap.Add(heroList[i].heroskill[skill].id, (heroList[i].heroskill[skill].lv + 1));
                    }
                }

                // The skill table key is the id followed by the level as text, so id 1001 at level
                // 2 looks up "10012". Rows with Skilltype 1 go to the passive damage list and rows
                // with 2 to the passive buff list. Other types are only logged.
                foreach (var keySet in enemyHeroProp.HeroProperty.SkillLvMap)
                {
                    if (!GameManager.Instance.LocalPBSkillDictionary.ContainsKey(keySet.Key + keySet.Value.ToString()))
                    {
                        continue;
                    }

                    GameData.PBSkillProperty skillProp = GameManager.Instance.LocalPBSkillDictionary[keySet.Key + keySet.Value.ToString()];

                    if (skillProp != null)
                    {
                        if (skillProp.Skilltype == 1)
                        {
                            enemyHeroProp.HeroProperty.HeroPassiveDamageSkillList.Add(skillProp);
                        }
                        else if (skillProp.Skilltype == 2)
                        {
                            enemyHeroProp.HeroProperty.HeroPassiveBuffSkillList.Add(skillProp);
                        }
                        XDebug.Log("Enemy  skillProp:" + skillProp.ID + "," + skillProp.Name);
                    }
                }

                // 命运
                List<int> fateList = new List<int>(6);
                // Fateskills lists the fate skill ids in order. The n-th id is paired with the
                // n-th condition group parsed from Fate below.
                if (!string.IsNullOrEmpty(heroProp.Fateskills))
                {
                    string[] fateStrArray = heroProp.Fateskills.Split('|');
                    foreach (string str in fateStrArray)
                    {
                        if (string.IsNullOrEmpty(str.Trim()))
                        {
                            continue;
                        }
                        int fateSkill = int.Parse(str.Trim());
                        fateList.Add(fateSkill);
                    }
                }

                // Maps each segment of Fate to the hero ids it names, split by ':'. The key is the
                // segment's raw split index, so "101:102|103" gives {0:[101,102], 1:[103]}. A
                // blank segment is skipped but still uses up its index.
                Dictionary<int, List<int>> fateMapCheck = new Dictionary<int, List<int>>(6);
                if (!string.IsNullOrEmpty(heroProp.Fate))
                {
                    string[] fateConditionStr = heroProp.Fate.Split('|');
                    for (int stringIndex = 0; stringIndex < fateConditionStr.Length; stringIndex++)
                    {
                        if (string.IsNullOrEmpty(fateConditionStr[stringIndex].Trim()))
                        {
                            continue;
                        }
                        List<int> tempList = new List<int>(6);
                        string[] check = fateConditionStr[stringIndex].Trim().Split(':');
                        for (int checkHeroCount = 0; checkHeroCount < check.Length; checkHeroCount++)
                        {
                            if (string.IsNullOrEmpty(check[checkHeroCount].Trim()))
                            {
                                continue;
                            }
                            int checkHero = int.Parse(check[checkHeroCount].Trim());
                            tempList.Add(checkHero);
                        }
                        fateMapCheck.Add(stringIndex, tempList);
                    }
                }

                // Each fate skill takes the condition list at the same index. If Fate has fewer
                // segments than Fateskills, or has a blank segment before the last one, the
                // dictionary lookup throws KeyNotFoundException.
                for (int fateCount = 0; fateCount < fateList.Count; fateCount++)
                {
                    enemyHeroProp.HeroProperty.FateSkillMap.Add(fateList[fateCount], fateMapCheck[fateCount]);
                }

                int soldierID;
                soldierIDDic.TryGetValue(heroProp.ID, out soldierID); // 0, no arms entry, for a type the soldier list lacks
                GameData.PBArmsProperty soldierProp = DataManager.Instanta.LocalArmsList.PBArmsList.Find(a => a.ID == soldierID);
                // A hero whose soldier id has no arms row is skipped completely here, before it is
                // added. Every actor in the returned list therefore has a SoliderProperty, and the
                // win and fail events rely on this.
                if (soldierProp == null)
                {
                    continue;
                }

                enemyHeroProp.SoliderProperty = new BattleSystemMachine.SoliderProperty();
                enemyHeroProp.SoliderProperty.ID = soldierProp.ID;
                enemyHeroProp.SoliderProperty.ModelID = soldierProp.ModelID;
                enemyHeroProp.SoliderProperty.SoldierType = soldierProp.Type;
                // The soldier count comes from the hero, while every other soldier stat comes from
                // the arms row.
                enemyHeroProp.SoliderProperty.SoliderNum = heroList[i].TragbarSoldiersNum;
                enemyHeroProp.SoliderProperty.AttackType = soldierProp.Attacktype;
                enemyHeroProp.SoliderProperty.AttackDist = soldierProp.Distance;
                enemyHeroProp.SoliderProperty.Attack = soldierProp.Attack;
                enemyHeroProp.SoliderProperty.Def = soldierProp.Defense;
                enemyHeroProp.SoliderProperty.Hp = soldierProp.Hp;
                enemyHeroProp.SoliderProperty.MoveSpeed = soldierProp.Speed;
                enemyHeroProp.SoliderProperty.IdleTime = 0;
                enemyHeroProp.SoliderProperty.WaitAtkTime = 1;
                enemyHeroProp.SoliderProperty.EnterSound = 0;

                // Restraint and Priority are both '|' lists of integers. Blank parts are dropped
                // and order is kept. A non-numeric part throws FormatException from int.Parse. An
                // empty or null column leaves its list untouched.
                if (!string.IsNullOrEmpty(soldierProp.Restraint))
                {
                    string[] trueShotStr = soldierProp.Restraint.Split('|');
                    foreach (string str in trueShotStr)
                    {
                        if (string.IsNullOrEmpty(str.Trim()))
                        {
                            continue;
                        }

                        int trueShot_Type = int.Parse(str.Trim());
                        enemyHeroProp.SoliderProperty.TrueShotTypeList.Add(trueShot_Type);
                    }
                }

                enemyHeroProp.SoliderProperty.TrueShotAtkFate = soldierProp.Increase;

                if (!string.IsNullOrEmpty(soldierProp.Priority))
                {
                    string[] priorityStr = soldierProp.Priority.Split('|');
                    foreach (string str in priorityStr)
                    {
                        if (string.IsNullOrEmpty(str.Trim()))
                        {
                            continue;
                        }

                        int priority = int.Parse(str.Trim());
                        enemyHeroProp.SoliderProperty.AttackPriorityType.Add(priority);
                    }
                }

                actorPropertyList.Add(enemyHeroProp);
        }

        // The first four level entries from skillinfo are read by position. InitBeastSkill pairs
        // them, in that order, with the keys of GameManager.Instance.TherionSkillDictionary. If
        // fewer than four entries arrive, the index throws.
        int[] skillLvs = new int[4];
        for (int i = 0; i < 4; i++)
        {
            XDebug.Log(enemyInfo.skillinfo.onelv[i].lv);
            skillLvs[i] = enemyInfo.skillinfo.onelv[i].lv;
        }
        // Beast skills are gated by userLv, which is the level passed in. Luck skills are resolved
        // only among this side's own actors, and the slot bonuses from the server are applied
        // last.
        InitBeastSkill(userLv, SkillData, skillLvs);
        InitLuckSkill(actorPropertyList, SkillData);

        //data from server
        InitEnemySlotAttribute(enemyInfo.lawinfo, actorPropertyList);

        // The player side is appended to the existing list, so callers clear it first. The enemy
        // side is stored as wave 0 together with its own skill data.
        if(isPlayer)
        {
            battleSystemData.PlayerActorProperty.AddRange(actorPropertyList);
            battleSystemData.PlayerSkillData = SkillData;
        }
        else
        {
            battleSystemData.EnemyActorProperty.Add(0, actorPropertyList);
            battleSystemData.EnemySkillData = SkillData;
        }

        // No TDData is used in these battles, so any left over from an earlier setup is removed.
        battleSystemData.TDData.Clear();
    }

    // 讨伐魔王战斗计算
    public void InitRandomBoss(int heroID, int hp)
    {
        // Without a saved formation, a warning prompt is shown and the method returns before any
        // battle data is touched.
        if (GameManager.Instance.HeroPos.Count == 0)
        {
            GameObject go = Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].gameObject.transform);
            go.GetComponent<ErrorPromptControl>().initErrorControl(go, ErrorType.warning, ERRNO.CE_POSITION_SET);

            return;
        }

        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.ClearBool();
        battleSystemData.IsRandomBoss = true;

        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add("10004");
        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData ();

        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.UnionBossData = new BattleSystemMachine.UnionBossData();
        battleSystemData.UnionBossData.RemainingHP = hp;
        battleSystemData.UnionBossData.BossID = heroID;

        List<BattleSystemMachine.ActorProperty> actorPropList = new List<BattleSystemMachine.ActorProperty>(9);

        BattleSystemMachine.ActorProperty actorProp = new BattleSystemMachine.ActorProperty();
        // The boss comes from the monster table at slot 4, which gives Index 4 and Group 1. Its Hp
        // is then set to the boss's remaining HP while MaxHP keeps the table value. A boss with
        // table HP 100000 and remaining hp 40000 starts at 40000 of 100000, and DefaultHP records
        // 100000.
        actorProp = InitBaseEnemyBattleData(heroID, 4);
        actorProp.HeroProperty.Hp = hp;
        battleSystemData.UnionBossData.DefaultHP = actorProp.HeroProperty.MaxHP;

        actorPropList.Add(actorProp);

        battleSystemData.EnemyActorProperty.Add(0, actorPropList);

        battleSystemData.TDData.Clear();

        List<UIHeroPartyData> addHeroList = new List<UIHeroPartyData>(9);
        // The player lineup is rebuilt from the saved HeroPos formation and not from a UI list,
        // then converted into actors by InitPlayerBattleData.
        InitAllHeroList(ref addHeroList);
        this.InitPlayerBattleData(addHeroList);

        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FBBattle;
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Builds party entries for every owned hero that has both SoldierData and an arms row for its
    /// soldier type. Heroes listed in listCopyDefendInfo are then removed. The output keeps only
    /// heroes found in HeroPos, marked as added and given that entry's pos, in HeroPos enumeration
    /// order. If GameManager is missing, the method returns before the output list is cleared. If
    /// HeroPos is null, the list is returned empty.
    /// </summary>
    private void InitAllHeroList(ref List<UIHeroPartyData> AddHeroList)
    {
        if(GameManager.Instance == null)
        {
            return;
        }

        List<UIHeroPartyData> Herolist = new List<UIHeroPartyData>();

        //init user hero list

	    AddHeroList.Clear();

	    Dictionary<int,Hero> HeroData = GameManager.Instance.HeroDictionary;
	    foreach (KeyValuePair<int,Hero> keyValue in HeroData) {

		    // A row that comes back null is logged and the hero is skipped.
		    GameData.PBGeneralsProperty prop = GameManager.Instance.LocalPBGeneralsDictionary[keyValue.Key];
            if(prop == null)
            {
                XDebug.LogError("阵型错误英雄数据错误，没有此英雄ID:" + keyValue.Key);
                continue;
            }

		    UIHeroPartyData item = new UIHeroPartyData();
		    item.ID = keyValue.Key;
		    item.IconId = keyValue.Value.convertnum > 0?prop.ZS1Resources:prop.Resources;
		    item.HeroModelID = keyValue.Value.convertnum > 0?prop.ZS1ModelID:prop.ModelID;
		    item.Name = keyValue.Value.convertnum > 0?prop.ZS1name:prop.Name;
		    item.Lv = keyValue.Value.lv;
		    item.Battle = (int)keyValue.Value.FightingCapacity;
		    item.Qulity = keyValue.Value.titlelv;
		    item.Type = prop.Type;
            item.JobLv = keyValue.Value.titlelv;
		    item.SoldierId = keyValue.Value.soldiertypeid;
            item.SoldierNum = keyValue.Value.TragbarSoldiersNum;
		    // The star level is looked up by starid and is 0 when the id is not in the growth
		    // table.
		    item.StarLv = IntHeroStarLv(keyValue.Value.starid);
		    item.isAdd = false;
		    item.Position = 0;
		    item.heroskill = keyValue.Value.heroskill;
		    item.HP = (int)keyValue.Value.HP;
		    item.Defense = keyValue.Value.Defense;
		    item.Intelligence = keyValue.Value.Intelligence;
		    item.Attack = keyValue.Value.Attack;
		    // CityIndex -1, Position 0 and isAdd false are placeholders. Only heroes matched in
		    // HeroPos get a real position and isAdd true further down.
		    item.CityIndex = -1;
            item.IsDefined = false;
            item.ConvertNum = keyValue.Value.convertnum;

            // A hero whose soldier type has no SoldierData or arms row never reaches Herolist. If
            // HeroPos still places that hero, the second loop logs an error for it.
            SoldierData sd = DataManager.Instanta.GetSoldierDataByTypeId(keyValue.Value.soldiertypeid);
            if (sd == null)
            {
                continue;
            }

            GameData.PBArmsProperty soliderProperty = DataManager.Instanta.LocalArmsList.PBArmsList.Find(a =>a.ID == sd.id);
            if (soliderProperty == null)
            {
                continue;
            }
            item.SoldierModelID = soliderProperty.ModelID;
		    Herolist.Add(item);
	    }

	    //保护将领不要上阵
	    for(int i=0;i<DataManager.Instanta.listCopyDefendInfo.Count;i++){
		    // Each defending entry removes at most one hero with its id. Herolist ids come from
		    // dictionary keys, so that one removal is enough.
		    int ids = DataManager.Instanta.listCopyDefendInfo[i].heroid;
		    int index = Herolist.FindIndex(a => { return a.ID == ids; });
			if(index >= 0){
				Herolist.RemoveAt(index);
			}
	    }
	    //先补充所有数据
	    Dictionary<int,warprotocol.SCHeroPos> HeroPosData = GameManager.Instance.HeroPos;
        // The output list has already been cleared at this point, so a null HeroPos leaves the
        // caller with an empty lineup.
        if(HeroPosData == null)
        {
            return;
        }

	    // Position is copied from the HeroPos entry's pos. InitPlayerBattleData reads it as
	    // 1-based.
	    foreach (KeyValuePair<int,warprotocol.SCHeroPos> pair in HeroPosData) {

            int index = Herolist.FindIndex(a => { return a.ID == pair.Key; });
            if(index >= 0)
            {
                Herolist[index].isAdd = true;
                Herolist[index].Position = pair.Value.pos;
                AddHeroList.Add(Herolist[index]);
            }
            else
            {
                XDebug.LogError("Error!! There Have not Add Hero in List:" + pair.Key);
                continue;
            }
	    }
    }

    /// <summary>
    /// Returns the Star value of the growth row for starId, or 0 when the growth table has no such
    /// key.
    /// </summary>
    private int IntHeroStarLv(int starId)
    {
        return GameManager.Instance.LocalPBStargrowthDictionary.ContainsKey(starId) ? GameManager.Instance.LocalPBStargrowthDictionary[starId].Star : 0;
    }

    /// <summary>
    /// Sets up the union boss the same way as the random boss, with a different background. It does
    /// not build the player side, check the formation or load a scene, so the caller must do both.
    /// </summary>
    public void InitUnionBossBattle(int heroID, int hp)
    {
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.ClearBool();
        battleSystemData.IsUnionBoss = true;

        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add("10009");
        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData ();

        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.UnionBossData = new BattleSystemMachine.UnionBossData();
        battleSystemData.UnionBossData.RemainingHP = hp;
        battleSystemData.UnionBossData.BossID = heroID;

        List<BattleSystemMachine.ActorProperty> actorPropList = new List<BattleSystemMachine.ActorProperty>(9);
        BattleSystemMachine.ActorProperty actorProp = new BattleSystemMachine.ActorProperty();
        actorProp = InitBaseEnemyBattleData(heroID, 4);
        actorProp.HeroProperty.Hp = hp;
        battleSystemData.UnionBossData.DefaultHP = actorProp.HeroProperty.MaxHP;
        actorPropList.Add(actorProp);
        battleSystemData.EnemyActorProperty.Add(0, actorPropList);

        battleSystemData.TDData.Clear();
    }

    /// <summary>
    /// Starts from a new BattleSystemData, so every earlier mode flag, actor list and skill set is
    /// dropped. That is why ClearBool is not needed here. The player side has to be built
    /// afterwards on this new object, and InitWorldBossPlayerBuffBattle only affects player actors
    /// that already exist when it runs.
    /// </summary>
    public void InitWorldBossEnemyBattle(UITodayHotPointData todayData)
    {
        XDebug.Log(string.Format("World Boss ID:{0},HP:{1},buffType:{2},buffValue:{3},BuffValue:{4},isAddAll:{5}", todayData.EnemyID, todayData.EnemyHP, todayData.BufType, todayData.BufValue, todayData.BuyBuffValue, todayData.IsAddBuf));
        GameManager.Instance.battleSystemData = new BattleSystemMachine.BattleSystemData();
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.IsWorldBoss = true;
        battleSystemData.WorldBossData = new UITodayHotPointData();
        battleSystemData.WorldBossData = todayData;

        battleSystemData.BackGroundImg.Add("10009");
        BattleSystemMachine.ActorProperty actorProp = new BattleSystemMachine.ActorProperty();
        // Like the other bosses, the world boss sits at slot 4. It starts at the given EnemyHP
        // while MaxHP keeps the monster table value, which is also copied to DefaultHP.
        actorProp = InitBaseEnemyBattleData(todayData.EnemyID, 4);
        actorProp.HeroProperty.Hp = todayData.EnemyHP;
        battleSystemData.WorldBossData.DefaultHP = actorProp.HeroProperty.MaxHP;
        List<BattleSystemMachine.ActorProperty> actorPropList = new List<BattleSystemMachine.ActorProperty>(9);
        actorPropList.Add(actorProp);
        battleSystemData.EnemyActorProperty.Add(0, actorPropList);

        battleSystemData.TDData.Clear();
    }

    /// <summary>
    /// Applies the day's buff to the current player actors. When IsAddBuf is set, BufType and
    /// BufValue are applied. A bought value above 0 is added as an attack buff (type 1). The two
    /// buffs stack when both raise attack: Attack 100 with BufValue 0.2 and BuyBuffValue 0.1
    /// becomes 120, then 132.
    /// </summary>
    public void InitWorldBossPlayerBuffBattle(UITodayHotPointData todayData)
    {
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        if(todayData.IsAddBuf)
        {
            AddBuffAttribute(battleSystemData.PlayerActorProperty, todayData.BufType, todayData.BufValue);
        }
        if(todayData.BuyBuffValue > 0)
        {
            AddBuffAttribute(battleSystemData.PlayerActorProperty, 1, todayData.BuyBuffValue);
        }
    }

    /// <summary>
    /// Builds an arena robot opponent from the robot table. An unknown uid returns before anything
    /// is changed. EnemyLV is set before ClearBool, and IsArena after it.
    /// </summary>
    public void InitArenaRobotBattle(int uid)
    {
        int id = uid;
        if (!GameManager.Instance.LocalPBRobotDictionary.ContainsKey(id))
        {
            return;
        }
        GameData.PBRobotProperty robot = GameManager.Instance.LocalPBRobotDictionary[id];
        string[] heroArray = robot.HeroID.Split('|');

        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.ArenaData = new BattleSystemMachine.ArenaData();
        battleSystemData.ArenaData.Uid = uid;

        battleSystemData.EnemyLV = robot.Lv;

        battleSystemData.ClearBool();
        battleSystemData.IsArena = true;

        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add("10001");
        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData ();

        List<BattleSystemMachine.ActorProperty> actorPropList = new List<BattleSystemMachine.ActorProperty>(9);
        // The slot is the index in the split HeroID string, and blank and zero entries still use
        // up their index. "0|1005|1006" puts 1005 at slot 1 (Group 1) and 1006 at slot 2 (Group
        // 2).
        for (int i = 0; i < heroArray.Length; i++)
        {
            if (string.IsNullOrEmpty(heroArray[i].Trim()))
            {
                continue;
            }

            int heroID = int.Parse(heroArray[i]);

            if (heroID == 0)
            {
                continue;
            }
            Debug.Log("Robot hero ID:" + heroID);
            BattleSystemMachine.ActorProperty actorProp = new BattleSystemMachine.ActorProperty();
            actorProp = InitBaseEnemyBattleData(heroID, i);
            actorPropList.Add(actorProp);
        }
        battleSystemData.EnemyActorProperty.Add(0, actorPropList);

        // All four levels stay 0, so InitBeastSkill looks up each beast skill key with level 0,
        // gated by the robot's level.
        int[] skilllvs = new int[4];
        this.InitBeastSkill(robot.Lv, battleSystemData.EnemySkillData, skilllvs);

        battleSystemData.TDData.Clear();
    }
    /// <summary>
    /// Builds an arena opponent from the server start message. The hero, soldier and slot handling
    /// matches InitCityPointUserBattle, always on the enemy side. EnemyLV comes from the cached PVP
    /// opponent list, or is 20 when the opponent is not in that list.
    /// </summary>
    public void InitArenaEnemyBattle(warprotocol.SCArenaStartInfo enemyInfo)
    {
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.ArenaData = new BattleSystemMachine.ArenaData();
        battleSystemData.ArenaData.Uid = enemyInfo.playerid;

		battleSystemData.ClearBool();
		battleSystemData.IsArena = true;

        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add("10001");
        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData ();

        PVPSystem.UIPVPEnemyData enemyData = GameManager.Instance.PVPBaseData.PvpUserInfoList.Find(a =>a.Uid == enemyInfo.playerid);
        battleSystemData.EnemyLV = enemyData != null ? enemyData.Lv : 20;

        Dictionary<int, int> soldierIDDic = new Dictionary<int, int>();
        List<Hero> heroList = new List<Hero>();
        // Repeated hero ids are skipped here. Id 0 is not checked in this loop but is filtered out
        // when actors are built.
        foreach (warprotocol.OneHero oneHero in enemyInfo.herolist)
        {
            Hero findHero = heroList.Find(a => a.id == oneHero.id);
            if (findHero != null)
            {
                continue;
            }

            Hero hero = new Hero();
            hero.id = oneHero.id;
            hero.exp = oneHero.exp;
            hero.starid = oneHero.starid;
            hero.titleid = oneHero.titleid;
            hero.titlelv = oneHero.titlelv;
            hero.titleval = oneHero.titleval;
            hero.soldiertypeid = oneHero.soldiertypeid;
            hero.heroskill = oneHero.heroskill;
            hero.heroequip = oneHero.heroequip;
            hero.convertnum = oneHero.convertnum;

            int temp = 0;
            hero.lv = GameManager.Instance.LvByExp(hero.exp, ref temp, "GeneralsExp");
            GameManager.Instance.SetHeroAttackAttribute(hero);
            XDebug.Log(string.Format( "Arena hero id:{0}, convertnum:{1} ,soldier num:{2}", hero.id, hero.convertnum, hero.TragbarSoldiersNum));
            XDebug.Log(string.Format("hp:{0}, def:{1}, atk:{2}, inte:{3}", hero.HP, hero.Defense, hero.Attack, hero.Intelligence));
            heroList.Add(hero);

            warprotocol.OneSoldier oneSoldier = enemyInfo.soldierlist.Find(a => a.typeid == hero.soldiertypeid);
            if (oneSoldier != null)
            {
                if (soldierIDDic.ContainsKey(hero.id))
                {
                    continue;
                }
                soldierIDDic.Add(hero.id, oneSoldier.soldierid);
            }
        }

        Dictionary<int, int> posHeroDic = new Dictionary<int, int>();
        for (int posCount = 0; posCount < enemyInfo.onepos.Count; posCount++)
        {
            if (enemyInfo.onepos[posCount].heroid == 0)
            {
                continue;
            }
            if (!posHeroDic.ContainsKey(enemyInfo.onepos[posCount].heroid))
            {
                posHeroDic.Add(enemyInfo.onepos[posCount].heroid, enemyInfo.onepos[posCount].pos);
            }
        }

        // If no hero has a slot, the method returns after the flags, background and enemy
        // container have been reset. No wave 0 is added, and no beast or luck skills are set.
        if (posHeroDic.Count == 0)
        {
            return;
        }
        List<BattleSystemMachine.ActorProperty> actorPropertyList = new List<BattleSystemMachine.ActorProperty>(9);
        for (int i = 0, count = heroList.Count; i < count; i++)
        {
            int heroID = heroList[i].id;

            if (heroID == 0)
            {
                continue;
            }
            if (!posHeroDic.ContainsKey(heroID))
            {
                continue;
            }

            BattleSystemMachine.ActorProperty enemyHeroProp = new BattleSystemMachine.ActorProperty();
            enemyHeroProp.Group = posHeroDic[heroID] % 3;
            enemyHeroProp.Index = posHeroDic[heroID];
            enemyHeroProp.IsPlayer = false;
            enemyHeroProp.BattleCount = (int)heroList[i].FightingCapacity;

            enemyHeroProp.HeroProperty = new BattleSystemMachine.HeroProperty();
            GameData.PBGeneralsProperty heroProp = GameManager.Instance.LocalPBGeneralsDictionary[heroID];
            enemyHeroProp.HeroProperty.ID = heroProp.ID;
            enemyHeroProp.HeroProperty.IconId = 
                heroList[i].convertnum > 0 ? heroProp.ZS1Resources : heroProp.Resources;
            enemyHeroProp.HeroProperty.ModelID = 
                heroList[i].convertnum > 0 ? heroProp.ZS1ModelID : heroProp.ModelID;
            enemyHeroProp.HeroProperty.Name = 
                heroList[i].convertnum > 0 ? heroProp.ZS1name : heroProp.Name;
            enemyHeroProp.HeroProperty.Qulity = heroList[i].titlelv;
            enemyHeroProp.HeroProperty.DeadSound = heroProp.DeadSound;
            enemyHeroProp.HeroProperty.Type = heroProp.Type;
            enemyHeroProp.HeroProperty.AttackDist = heroProp.Distance;
            enemyHeroProp.HeroProperty.Attack = heroList[i].Attack;
            enemyHeroProp.HeroProperty.Def = heroList[i].Defense;
            enemyHeroProp.HeroProperty.Hp = (int)(heroList[i].HP);
            enemyHeroProp.HeroProperty.MaxHP = enemyHeroProp.HeroProperty.Hp;
            enemyHeroProp.HeroProperty.Intel = heroList[i].Intelligence;
            enemyHeroProp.HeroProperty.MoveSpeed = heroProp.Speed;
            enemyHeroProp.HeroProperty.IdleTime = 0;
            enemyHeroProp.HeroProperty.WaitAtkTime = 1;
            enemyHeroProp.HeroProperty.EnterSound = 0;
            enemyHeroProp.HeroProperty.SkillCastRatio = enemyHeroProp.HeroProperty.Intel * 0.01f + heroProp.Probability;

            XDebug.Log("Enemy HeroProperty ID:" + heroProp.ID + "," + heroProp.DeadSound);
            // skill
            string skillStr = heroList[i].convertnum > 0 ? heroProp.ZS1Skill : heroProp.Skill;
            string lvStr = heroList[i].convertnum > 0 ? heroProp.ZS1Grade : heroProp.Grade;

            // Parses skills, fate and soldier columns the same way as InitCityPointUserBattle,
            // with the same rules and the same failure cases.
            Dictionary<int, int> skillLvMapCheck = new Dictionary<int, int>(6);
            if (!string.IsNullOrEmpty(skillStr))
            {
                List<int> skillIdList = new List<int>(4);
                // 初始化技能
                foreach (string str in skillStr.Split('|'))
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int skillId = int.Parse(str.Trim());
                    skillIdList.Add(skillId);
                }

                List<int> skillLvList = new List<int>(4);
                foreach (string str in lvStr.Split('|'))
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int skillLv = int.Parse(str.Trim());
                    skillLvList.Add(skillLv);
                }

                for (int skill = 0; skill < skillIdList.Count; skill++)
                {
                    skillLvMapCheck.Add(skillIdList[skill], skillLvList[skill]);
                }
            }

            // Skills are kept when the table lists them and the hero's level reaches the required
            // level. A repeated id keeps its first level, stored as the server level plus one.
            foreach(warprotocol.OneHeroSkill skillPair in heroList[i].heroskill)
            {
                if(!skillLvMapCheck.ContainsKey(skillPair.id))
                {
                    continue;
                }

                if (skillLvMapCheck[skillPair.id] <= heroList[i].lv && !enemyHeroProp.HeroProperty.SkillLvMap.ContainsKey(skillPair.id))
                {
                    enemyHeroProp.HeroProperty.SkillLvMap.Add(skillPair.id, (skillPair.lv + 1));
                }
            }

            foreach (var keySet in enemyHeroProp.HeroProperty.SkillLvMap)
            {
                if (!GameManager.Instance.LocalPBSkillDictionary.ContainsKey(keySet.Key + keySet.Value.ToString()))
                {
                    continue;
                }

                GameData.PBSkillProperty skillProp = 
                    GameManager.Instance.LocalPBSkillDictionary[keySet.Key + keySet.Value.ToString()];

                if (skillProp != null)
                {
                    if (skillProp.Skilltype == 1)
                    {
                        enemyHeroProp.HeroProperty.HeroPassiveDamageSkillList.Add(skillProp);
                    }
                    else if (skillProp.Skilltype == 2)
                    {
                        enemyHeroProp.HeroProperty.HeroPassiveBuffSkillList.Add(skillProp);
                    }
                    XDebug.Log("Enemy  skillProp:" + skillProp.ID + "," + skillProp.Name);
                }
            }
            
            // 命运
            List<int> fateList = new List<int>(6);
            if (!string.IsNullOrEmpty(heroProp.Fateskills))
            {
                string[] fateStrArray = heroProp.Fateskills.Split('|');
                foreach (string str in fateStrArray)
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int fateSkill = int.Parse(str.Trim());
                    fateList.Add(fateSkill);
                }
            }

            Dictionary<int, List<int>> fateMapCheck = new Dictionary<int, List<int>>(6);
            if (!string.IsNullOrEmpty(heroProp.Fate))
            {
                string[] fateConditionStr = heroProp.Fate.Split('|');
                for (int stringIndex = 0; stringIndex < fateConditionStr.Length; stringIndex++)
                {
                    if (string.IsNullOrEmpty(fateConditionStr[stringIndex].Trim()))
                    {
                        continue;
                    }
                    List<int> tempList = new List<int>(6);
                    string[] check = fateConditionStr[stringIndex].Trim().Split(':');
                    for (int checkHeroCount = 0; checkHeroCount < check.Length; checkHeroCount++)
                    {
                        if (string.IsNullOrEmpty(check[checkHeroCount].Trim()))
                        {
                            continue;
                        }
                        int checkHero = int.Parse(check[checkHeroCount].Trim());
                        tempList.Add(checkHero);
                    }

                    fateMapCheck.Add(stringIndex, tempList);
                }
            }

            for (int fateCount = 0; fateCount < fateList.Count; fateCount++)
            {
                enemyHeroProp.HeroProperty.FateSkillMap.Add(fateList[fateCount], fateMapCheck[fateCount]);
            }

            int soldierID;
            soldierIDDic.TryGetValue(heroProp.ID, out soldierID); // 0, no arms entry, for a type the soldier list lacks
            GameData.PBArmsProperty soldierProp = 
                DataManager.Instanta.LocalArmsList.PBArmsList.Find(a =>a.ID == soldierID);
            if (soldierProp == null)
            {
                continue;
            }

            enemyHeroProp.SoliderProperty = new BattleSystemMachine.SoliderProperty();
            enemyHeroProp.SoliderProperty.ID = soldierProp.ID;
            enemyHeroProp.SoliderProperty.ModelID = soldierProp.ModelID;
            enemyHeroProp.SoliderProperty.SoldierType = soldierProp.Type;
            enemyHeroProp.SoliderProperty.SoliderNum = heroList[i].TragbarSoldiersNum;
            enemyHeroProp.SoliderProperty.AttackType = soldierProp.Attacktype;
            enemyHeroProp.SoliderProperty.AttackDist = soldierProp.Distance;
            enemyHeroProp.SoliderProperty.Attack = soldierProp.Attack;
            enemyHeroProp.SoliderProperty.Def = soldierProp.Defense;
            enemyHeroProp.SoliderProperty.Hp = soldierProp.Hp;
            enemyHeroProp.SoliderProperty.MoveSpeed = soldierProp.Speed;
            enemyHeroProp.SoliderProperty.IdleTime = 0;
            enemyHeroProp.SoliderProperty.WaitAtkTime = 1;
            enemyHeroProp.SoliderProperty.EnterSound = 0;

            if (!string.IsNullOrEmpty(soldierProp.Restraint))
            {
                string[] trueShotStr = soldierProp.Restraint.Split('|');
                foreach (string str in trueShotStr)
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }

                    int trueShot_Type = int.Parse(str.Trim());
                    enemyHeroProp.SoliderProperty.TrueShotTypeList.Add(trueShot_Type);
                }
            }

            enemyHeroProp.SoliderProperty.TrueShotAtkFate = soldierProp.Increase;

            if (!string.IsNullOrEmpty(soldierProp.Priority))
            {
                string[] priorityStr = soldierProp.Priority.Split('|');
                foreach (string str in priorityStr)
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }

                    int priority = int.Parse(str.Trim());
                    enemyHeroProp.SoliderProperty.AttackPriorityType.Add(priority);
                }
            }

            actorPropertyList.Add(enemyHeroProp);
        }

        // The server's slot bonuses are added by slot Index before the list is stored, so both Hp
        // and MaxHP include them.
        InitEnemySlotAttribute(enemyInfo.lawinfo, actorPropertyList);

        battleSystemData.EnemyActorProperty.Add(0, actorPropertyList);

        // Beast skills are added only when the opponent is in the cached PVP list, because that
        // entry supplies the level gate. Luck skills are resolved from wave 0 in either case.
        PVPSystem.UIPVPEnemyData pvpUserInfo = GameManager.Instance.PVPBaseData.PvpUserInfoList.Find(a => a.Uid == enemyInfo.playerid);

        if(pvpUserInfo != null)
        {
            int[] skilllvs = new int[4];
            for (int i = 0; i < 4; i++)
            {
                skilllvs[i] = enemyInfo.skillinfo.onelv[i].lv;
            }
            InitBeastSkill(pvpUserInfo.Lv, battleSystemData.EnemySkillData, skilllvs);
        }
        InitLuckSkill(battleSystemData.EnemyActorProperty[0], battleSystemData.EnemySkillData);

        battleSystemData.TDData.Clear();
    }

    // 初始化PVE的战斗信息
    public void InitPveBattle(PassData copyData)
    {
        // FBData, the background and a new TeamData are set before ClearBool, and IsPVE after it.
        // If FBData or its npcGeneralIds is null, the method returns with those already set and
        // the enemy data untouched.
        GameManager.Instance.battleSystemData.FBData = copyData;

        GameManager.Instance.battleSystemData.BackGroundImg.Clear();
        GameManager.Instance.battleSystemData.BackGroundImg.Add(copyData.backgroud);

        GameManager.Instance.battleSystemData.TeamData = new BattleSystemMachine.TeamData();

        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.ClearBool();
        battleSystemData.IsPVE = true;

        if (battleSystemData.FBData == null || battleSystemData.FBData.npcGeneralIds == null)
        {
            return;
        }

        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData ();

        // Each npcGeneralIds entry becomes one wave, keyed by its index. A monster's slot is its
        // position in that array, and zeros keep their slot. The wave [0,2001,0,2002] puts 2001 at
        // slot 1 (Group 1) and 2002 at slot 3 (Group 0).
        for (int i = 0; i < battleSystemData.FBData.npcGeneralIds.Count; i++)
        {
            List<BattleSystemMachine.ActorProperty> actorPropertList = new List<BattleSystemMachine.ActorProperty>(9);
            for (int count = 0; count < battleSystemData.FBData.npcGeneralIds[i].Length; count++)
            {
                if (battleSystemData.FBData.npcGeneralIds[i] == null)
                {
                    continue;
                }

                int monsterID = battleSystemData.FBData.npcGeneralIds[i] [count];
                if (monsterID == 0)
                {
                    continue;
                }
                BattleSystemMachine.ActorProperty actorProp = new BattleSystemMachine.ActorProperty();

                actorProp = InitBaseEnemyBattleData(monsterID, count);
                actorPropertList.Add(actorProp);
            }

            battleSystemData.EnemyActorProperty.Add(i, actorPropertList);
        }

        battleSystemData.TDData.Clear();
        // Every nonzero id in tdIds becomes a TDData entry whose position is its array index. The
        // default isRobot value makes InitTDBattleData read the little property table. Ids missing
        // from that table are skipped.
        for (int i = 0; i < battleSystemData.FBData.tdIds.Length; i++)
        {
            if (battleSystemData.FBData.tdIds[i] == 0)
            {
                continue;
            }

            int TDID = battleSystemData.FBData.tdIds[i];
            BattleSystemMachine.TDData td = InitTDBattleData(TDID, i);
            if (td == null)
            {
                continue;
            }
            battleSystemData.TDData.Add(td);
        }

        // This is called last. It adds the copy's luck skills to the enemy side and overwrites
        // EnemyLV with the copy's skill level.
        this.InitFBEnemyHeroLuckSkill(copyData.id);
    }

    // 初始化PVP战斗信息
    public void InitPvpBattle(Plunder copyData)
    {
        // Starts a plunder battle from a new BattleSystemData, discarding everything set before.
        // InitPvpRobotBattleData or InitPvpEnemyBattleData then builds the defender on this
        // object.
        GameManager.Instance.battleSystemData = new BattleSystemMachine.BattleSystemData();
        GameManager.Instance.battleSystemData.PvpData = copyData;

        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.ClearBool();
        battleSystemData.IsPVP = true;

        if (battleSystemData.PvpData == null)
        {
            return;
        }

        // A uid below 100000 is treated as a robot. For example, 99999 is a robot and 100000 is a
        // player. The flag also decides which table InitTDBattleData reads.
        battleSystemData.IsRobot = battleSystemData.PvpData.uid >= 100000 ? false : true;

        this.InitPvpCost(battleSystemData.PvpCostMap);
    }

    /// <summary>
    /// Fills payInfoMap from the consumption row chosen by the player's robnum. The row text is
    /// "column:amount" pairs split by '|'. Pairs without ':' are skipped. A repeated column throws
    /// on Add. If no row has the chosen ID, the map stays empty.
    /// </summary>
    private void InitPvpCost(Dictionary<int, int> payInfoMap)
    {
        payInfoMap.Clear();
        int index = 1;

        // The row ID is robnum plus one, capped at the number of rows. With 5 rows, robnum 0 picks
        // 1, robnum 4 picks 5, and robnum 7 also picks 5.
        index = GameManager.Instance.MyCity.robnum >= GameManager.Instance.LocalPBConsumption.ConsumptionList.Count ?
            GameManager.Instance.LocalPBConsumption.ConsumptionList.Count : GameManager.Instance.MyCity.robnum + 1;

        GameData.PBConsumptionProperty consumptiondata = GameManager.Instance.LocalPBConsumption.ConsumptionList.Find(a => a.ID == index);
        if (consumptiondata != null)
        {
            string[] datas = consumptiondata.robcost.Split('|');
            for (int j = 0; j < datas.Length; j++)
            {
                if (string.IsNullOrEmpty(datas[j]))
                {
                    continue;
                }
                if (datas[j].IndexOf(":") < 0)
                {
                    continue;
                }
                // Only the first two parts of a pair are read, so "3:50:9" adds 3→50.
                string[] costdata = datas[j].Trim().Split(':');

                int costColumn = int.Parse(costdata[0]);
                int costNum = int.Parse(costdata[1]);
                payInfoMap.Add(costColumn, costNum);
            }
        }
    }

    // 初始化机器人战斗信息 PVP
    public void InitPvpRobotBattleData()
    {
        // Builds a robot defender for the plunder started by InitPvpBattle. It returns when there
        // is no PvpData or the robot id is unknown. Flags are not reset here, so IsPVP and IsRobot
        // from InitPvpBattle remain.
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        if (battleSystemData.PvpData == null)
        {
            return;
        }
        Plunder pvpData = battleSystemData.PvpData;

        int userID = pvpData.uid;
        int cityIndex = GameManager.Instance.MyCity.type;

        if (!GameManager.Instance.LocalPBRobotDictionary.ContainsKey(userID))
        {
            return;
        }

        GameData.PBRobotProperty robotData = GameManager.Instance.LocalPBRobotDictionary[userID];
        string[] heroArray;
        // The hero column is chosen by GameManager.Instance.MyCity.type: 0 uses HeroID, 1 to 3 use
        // Hero1 to Hero3, and any other value uses Hero4.
        if (cityIndex == 0)
        {
            heroArray = robotData.HeroID.Split('|');
        }
        else if (cityIndex == 1)
        {
            heroArray = robotData.Hero1.Split('|');
        }
        else if (cityIndex == 2)
        {
            heroArray = robotData.Hero2.Split('|');
        }
        else if (cityIndex == 3)
        {
            heroArray = robotData.Hero3.Split('|');
        }
        else
        {
            heroArray = robotData.Hero4.Split('|');
        }

        battleSystemData.EnemyLV = robotData.Lv;

        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add("10000");
        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData ();

        List<BattleSystemMachine.ActorProperty> actorPropList =new List<BattleSystemMachine.ActorProperty> (9);
        // As in the arena robot setup, a hero's slot is its index in the split string, with blanks
        // and zeros keeping their index.
        for (int i = 0; i < heroArray.Length; i++)
        {
            if (string.IsNullOrEmpty(heroArray[i].Trim()))
            {
                continue;
            }

            int heroID = int.Parse(heroArray[i]);

            if (heroID == 0)
            {
                continue;
            }
            Debug.Log("Robot hero ID:" + heroID);
            BattleSystemMachine.ActorProperty actorProp = new BattleSystemMachine.ActorProperty();
            actorProp = this.InitBaseEnemyBattleData(heroID, i);
            actorPropList.Add(actorProp);
        }
        battleSystemData.EnemyActorProperty.Add(0, actorPropList);

        int[] skilllvs = new int[4];
        // Every beast skill level is 0, gated by the robot's level.
        this.InitBeastSkill(robotData.Lv, battleSystemData.EnemySkillData, skilllvs);

        battleSystemData.TDData.Clear();

        Debug.Log("Robot cityIndex :" + cityIndex);
        // 初始化防御建筑
        if (cityIndex == 0)
        {
            // Only city type 0 gets TDData entries from the robot's Tower column. Each part is
            // parsed without a blank check, so an empty part throws FormatException. The entry's
            // position is its index in the split string.
            if (string.IsNullOrEmpty(robotData.Tower))
            {
                return;
            }
            // main city
            string[] towerStr = robotData.Tower.Split('|');
            for (int i = 0; i < towerStr.Length; i++)
            {
                int TDID = int.Parse(towerStr[i]);
                BattleSystemMachine.TDData td = this.InitTDBattleData(TDID, i, battleSystemData.IsRobot);
                if (td == null)
                {
                    continue;
                }
                battleSystemData.TDData.Add(td);
            }
        }
    }

    //初始化被攻打的玩家防守数据
    public void InitPvpEnemyBattleData(warprotocol.SCRobStartCombat startcombat)
    {
        // Builds a real player's defence for a plunder. Heroes, soldiers, slot bonuses and beast
        // levels come from the start message. Hero slots come from the stored Plunder data,
        // indexed by GameManager.Instance.MyCity.type, which must be a valid index into
        // citydefposinfo.
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        if (battleSystemData.PvpData == null)
        {
            return;
        }

        MyCity enemeyMainCity = GameManager.Instance.MyCity;

        Plunder pvpData = battleSystemData.PvpData;

        List<warprotocol.SCHeroPos> posList = pvpData.citydefposinfo[enemeyMainCity.type].heropos;

        Dictionary<int, int> soldierIDDic = new Dictionary<int, int>();
        List<Hero> heroList = new List<Hero>();
        foreach (warprotocol.OneHero oneHero in startcombat.herolist)
        {
            Hero findHero = heroList.Find(a => a.id == oneHero.id);
            if (findHero != null)
            {
                continue;
            }

            Hero hero = new Hero();
            hero.id = oneHero.id;
            hero.exp = oneHero.exp;
            hero.starid = oneHero.starid;
            hero.titleid = oneHero.titleid;
            hero.titlelv = oneHero.titlelv;
            hero.titleval = oneHero.titleval;
            hero.soldiertypeid = oneHero.soldiertypeid;
            hero.heroskill = oneHero.heroskill;
            hero.heroequip = oneHero.heroequip;
            hero.convertnum = oneHero.convertnum;

            int temp = 0;
            hero.lv = GameManager.Instance.LvByExp(hero.exp, ref temp, "GeneralsExp");
            GameManager.Instance.SetHeroAttackAttribute(hero);
            heroList.Add(hero);

            warprotocol.OneSoldier oneSoldier = startcombat.soldierlist.Find(a => a.typeid == hero.soldiertypeid);
            if (oneSoldier != null)
            {
                if (soldierIDDic.ContainsKey(hero.id))
                {
                    continue;
                }
                soldierIDDic.Add(hero.id, oneSoldier.soldierid);
            }
        }

        // Maps hero id to pos from the stored city position list. Empty slots are skipped, and the
        // first slot for a hero wins.
        Dictionary<int, int> posHeroDic = new Dictionary<int, int>();
        for (int posCount = 0; posCount < posList.Count; posCount++)
        {
            if (posList[posCount].heroid == 0)
            {
                continue;
            }
            if (!posHeroDic.ContainsKey(posList[posCount].heroid))
            {
                posHeroDic.Add(posList[posCount].heroid, posList[posCount].pos);
            }
        }

        // With no placed heroes, this returns before EnemyLV, the background or the enemy
        // container is touched, so they keep whatever they already held.
        if (posHeroDic.Count == 0)
        {
            return;
        }
        battleSystemData.EnemyLV = pvpData.lv;

        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add("10000");
        battleSystemData.EnemyActorProperty.Clear();

        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData ();

        List<BattleSystemMachine.ActorProperty> actorPropertyList = new List<BattleSystemMachine.ActorProperty>(9);
        for (int i = 0, count = heroList.Count; i < count; i++)
        {
            int heroID = heroList[i].id;

            if (heroID == 0)
            {
                continue;
            }
            if (!posHeroDic.ContainsKey(heroID))
            {
                continue;
            }

            BattleSystemMachine.ActorProperty enemyHeroProp = new BattleSystemMachine.ActorProperty();
            enemyHeroProp.Group = posHeroDic[heroID] % 3;
            enemyHeroProp.Index = posHeroDic[heroID];
            enemyHeroProp.IsPlayer = false;
            enemyHeroProp.BattleCount = (int)heroList[i].FightingCapacity;

            enemyHeroProp.HeroProperty = new BattleSystemMachine.HeroProperty();
            GameData.PBGeneralsProperty heroProp = GameManager.Instance.LocalPBGeneralsDictionary[heroID];
            enemyHeroProp.HeroProperty.ID = heroProp.ID;
            enemyHeroProp.HeroProperty.IconId = heroList[i].convertnum > 0 ? heroProp.ZS1Resources : heroProp.Resources;
            enemyHeroProp.HeroProperty.ModelID = heroList[i].convertnum > 0 ? heroProp.ZS1ModelID : heroProp.ModelID;
            enemyHeroProp.HeroProperty.Name = heroList[i].convertnum > 0 ? heroProp.ZS1name : heroProp.Name;
            enemyHeroProp.HeroProperty.Qulity = heroList[i].titlelv;
            enemyHeroProp.HeroProperty.DeadSound = heroProp.DeadSound;
            enemyHeroProp.HeroProperty.Type = heroProp.Type;
            enemyHeroProp.HeroProperty.AttackDist = heroProp.Distance;
            enemyHeroProp.HeroProperty.Attack = heroList[i].Attack;
            enemyHeroProp.HeroProperty.Def = heroList[i].Defense;
            enemyHeroProp.HeroProperty.Hp = (int)heroList[i].HP;
            enemyHeroProp.HeroProperty.MaxHP = enemyHeroProp.HeroProperty.Hp;
            enemyHeroProp.HeroProperty.Intel = heroList[i].Intelligence;
            enemyHeroProp.HeroProperty.MoveSpeed = heroProp.Speed;
            enemyHeroProp.HeroProperty.IdleTime = 0;
            enemyHeroProp.HeroProperty.WaitAtkTime = 1;
            enemyHeroProp.HeroProperty.EnterSound = 0;
            enemyHeroProp.HeroProperty.SkillCastRatio = enemyHeroProp.HeroProperty.Intel * 0.01f + heroProp.Probability;

            // skill
            string skillStr = heroList[i].convertnum > 0 ? heroProp.ZS1Skill : heroProp.Skill;
            string lvStr = heroList[i].convertnum > 0 ? heroProp.ZS1Grade : heroProp.Grade;
            Dictionary<int, int> skillLvMapCheck = new Dictionary<int, int>(6);
            if (!string.IsNullOrEmpty(skillStr))
            {
                List<int> skillIdList = new List<int>(4);
                // 初始化技能
                foreach (string str in skillStr.Split('|'))
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int skillId = int.Parse(str.Trim());
                    skillIdList.Add(skillId);
                }

                List<int> skillLvList = new List<int>(4);
                foreach (string str in lvStr.Split('|'))
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int skillLv = int.Parse(str.Trim());
                    skillLvList.Add(skillLv);
                }

                for (int skill = 0; skill < skillIdList.Count; skill++)
                {
                    skillLvMapCheck.Add(skillIdList[skill], skillLvList[skill]);
                }
            }

            for (int skill = 0, skillCount = heroList[i].heroskill.Count; skill < skillCount; skill++)
            {
                if (!skillLvMapCheck.ContainsKey(heroList[i].heroskill[skill].id))
                {
                    continue;
                }

                if (skillLvMapCheck[heroList[i].heroskill[skill].id] <= heroList[i].lv && !enemyHeroProp.HeroProperty.SkillLvMap.ContainsKey(heroList[i].heroskill[skill].id))
                {
                    enemyHeroProp.HeroProperty.SkillLvMap.Add(heroList[i].heroskill[skill].id, (heroList[i].heroskill[skill].lv + 1));
                }
            }

            foreach (var keySet in enemyHeroProp.HeroProperty.SkillLvMap)
            {
                if (!GameManager.Instance.LocalPBSkillDictionary.ContainsKey(keySet.Key + keySet.Value.ToString()))
                {
                    continue;
                }

                GameData.PBSkillProperty skillProp = GameManager.Instance.LocalPBSkillDictionary[keySet.Key + keySet.Value.ToString()];

                if (skillProp != null)
                {
                    if (skillProp.Skilltype == 1)
                    {
                        enemyHeroProp.HeroProperty.HeroPassiveDamageSkillList.Add(skillProp);
                    }
                    else if (skillProp.Skilltype == 2)
                    {
                        enemyHeroProp.HeroProperty.HeroPassiveBuffSkillList.Add(skillProp);
                    }
                }
            }

            // 命运
            List<int> fateList = new List<int>(6);
            if (!string.IsNullOrEmpty(heroProp.Fateskills))
            {
                string[] fateStrArray = heroProp.Fateskills.Split('|');
                foreach (string str in fateStrArray)
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int fateSkill = int.Parse(str.Trim());
                    fateList.Add(fateSkill);
                }
            }

            Dictionary<int, List<int>> fateMapCheck = new Dictionary<int, List<int>>(6);
            if (!string.IsNullOrEmpty(heroProp.Fate))
            {
                string[] fateConditionStr = heroProp.Fate.Split('|');
                for (int stringIndex = 0; stringIndex < fateConditionStr.Length; stringIndex++)
                {
                    if (string.IsNullOrEmpty(fateConditionStr[stringIndex].Trim()))
                    {
                        continue;
                    }
                    List<int> tempList = new List<int>(6);
                    string[] check = fateConditionStr[stringIndex].Trim().Split(':');
                    for (int checkHeroCount = 0; checkHeroCount < check.Length; checkHeroCount++)
                    {
                        if (string.IsNullOrEmpty(check[checkHeroCount].Trim()))
                        {
                            continue;
                        }
                        int checkHero = int.Parse(check[checkHeroCount].Trim());
                        tempList.Add(checkHero);
                    }

                    fateMapCheck.Add(stringIndex, tempList);
                }
            }

            for (int fateCount = 0; fateCount < fateList.Count; fateCount++)
            {
                enemyHeroProp.HeroProperty.FateSkillMap.Add(fateList[fateCount], fateMapCheck[fateCount]);
            }

            int soldierID;
            soldierIDDic.TryGetValue(heroProp.ID, out soldierID); // 0, no arms entry, for a type the soldier list lacks
            GameData.PBArmsProperty soldierProp = DataManager.Instanta.LocalArmsList.PBArmsList.Find(a => a.ID == soldierID);
            if (soldierProp == null)
            {
                continue;
            }

            enemyHeroProp.SoliderProperty = new BattleSystemMachine.SoliderProperty();
            enemyHeroProp.SoliderProperty.ID = soldierProp.ID;
            enemyHeroProp.SoliderProperty.ModelID = soldierProp.ModelID;
            enemyHeroProp.SoliderProperty.SoldierType = soldierProp.Type;
            enemyHeroProp.SoliderProperty.SoliderNum = heroList[i].TragbarSoldiersNum;
            enemyHeroProp.SoliderProperty.AttackType = soldierProp.Attacktype;
            enemyHeroProp.SoliderProperty.AttackDist = soldierProp.Distance;
            enemyHeroProp.SoliderProperty.Attack = soldierProp.Attack;
            enemyHeroProp.SoliderProperty.Def = soldierProp.Defense;
            enemyHeroProp.SoliderProperty.Hp = soldierProp.Hp;
            enemyHeroProp.SoliderProperty.MoveSpeed = soldierProp.Speed;
            enemyHeroProp.SoliderProperty.IdleTime = 0;
            enemyHeroProp.SoliderProperty.WaitAtkTime = 1;
            enemyHeroProp.SoliderProperty.EnterSound = 0;

            if (!string.IsNullOrEmpty(soldierProp.Restraint))
            {
                string[] trueShotStr = soldierProp.Restraint.Split('|');
                foreach (string str in trueShotStr)
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }

                    int trueShot_Type = int.Parse(str.Trim());
                    enemyHeroProp.SoliderProperty.TrueShotTypeList.Add(trueShot_Type);
                }
            }

            enemyHeroProp.SoliderProperty.TrueShotAtkFate = soldierProp.Increase;

            if (!string.IsNullOrEmpty(soldierProp.Priority))
            {
                string[] priorityStr = soldierProp.Priority.Split('|');
                foreach (string str in priorityStr)
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }

                    int priority = int.Parse(str.Trim());
                    enemyHeroProp.SoliderProperty.AttackPriorityType.Add(priority);
                }
            }

            actorPropertyList.Add(enemyHeroProp);
        }
        //data from server
        this.InitEnemySlotAttribute(startcombat.lawinfo, actorPropertyList);

        battleSystemData.EnemyActorProperty.Add(0, actorPropertyList);

        // The four beast levels are read by position from skillinfo, as in the other server-built
        // sides, and gated by the plunder target's level.
        int[] skilllvs = new int[4];
        for (int i = 0; i < 4; i++)
        {
            skilllvs[i] = startcombat.skillinfo.onelv[i].lv;
        }
        this.InitBeastSkill(pvpData.lv, battleSystemData.EnemySkillData, skilllvs);
        this.InitLuckSkill(battleSystemData.EnemyActorProperty[0], battleSystemData.EnemySkillData);
        // 初始化防御建筑
        battleSystemData.TDData.Clear();
        // Only city type 0 gets TDData entries, built from the Plunder defence list, with zero ids
        // skipped. mainCityProp is looked up by the message's citydeflv. Each entry's Hp gains Td
        // percent, rounded: Hp 2000 with Td 15 gains 300, giving 2300, and MaxHP is set to match.
        if (enemeyMainCity.type == 0)
        {
            int mainCityID = startcombat.citydeflv;
            GameData.PBCityProperty mainCityProp = GameManager.Instance.LocalBuildingDictionary[mainCityID];
            for (int i = 0; i < pvpData.citydefinfo.Count; i++)
            {
                XDebug.Log("TD " + pvpData.citydefinfo[i].id + ",pos:" + pvpData.citydefinfo[i].pos);
                int TDID = pvpData.citydefinfo[i].id;
                if (TDID == 0)
                {
                    continue;
                }
                BattleSystemMachine.TDData td = this.InitTDBattleData(TDID, pvpData.citydefinfo[i].pos, battleSystemData.IsRobot);
                if (td == null)
                {
                    continue;
                }
                td.Hp += Mathf.RoundToInt(td.Hp * mainCityProp.Td * 0.01f);
                td.MaxHP = td.Hp;
                battleSystemData.TDData.Add(td);
            }
        }
    }

    /// <summary>
    /// Builds an enemy actor from the monster table for slot i: Index i, Group i mod 3, BattleCount
    /// 0. Skills listed in SkillID are looked up by id alone, not by id plus level. Soldiers are
    /// added only when ArmsType is nonzero, read from the little property row with that key.
    /// Callers may override Hp or clear skill lists afterwards.
    /// </summary>
    private BattleSystemMachine.ActorProperty InitBaseEnemyBattleData(int heroID, int i)
    {
        BattleSystemMachine.ActorProperty enemy = new BattleSystemMachine.ActorProperty();
        enemy.Group = i % 3;
        enemy.Index = i;
        enemy.IsPlayer = false;
        enemy.BattleCount = 0;
        GameData.PBMonsterProperty monster = GameManager.Instance.LocalPBMonsterDicitionay[heroID];
        enemy.HeroProperty = new BattleSystemMachine.HeroProperty();
        enemy.TeamSkillId = monster.TeamSkill;
        enemy.HeroProperty.ID = heroID;
        enemy.HeroProperty.IconId = monster.Resources;
        enemy.HeroProperty.ModelID = monster.ModelID;
        enemy.HeroProperty.DeadSound = monster.DeadSound;
        enemy.HeroProperty.Name = monster.MonsterName;
        enemy.HeroProperty.Type = monster.AttType;
        enemy.HeroProperty.AttackDist = monster.Distance;
        enemy.HeroProperty.Attack = monster.Attack;
        enemy.HeroProperty.Def = monster.Defense;
        enemy.HeroProperty.Hp = monster.HP;
        enemy.HeroProperty.MaxHP = monster.HP;
        enemy.HeroProperty.Intel = monster.Intelligence;
        enemy.HeroProperty.MoveSpeed = monster.Speed;
        enemy.HeroProperty.IdleTime = 0;
        enemy.HeroProperty.WaitAtkTime = 1;
        enemy.HeroProperty.EnterSound = 0;
        // The boss effect is switched on exactly when Gq is above 0.
        enemy.HeroProperty.IsBossEffect = monster.Gq > 0 ? true:false;
        enemy.HeroProperty.SkillCastRatio = enemy.HeroProperty.Intel * 0.01f + monster.Probability;

        //初始化技能
        if(!string.IsNullOrEmpty(monster.SkillID))
        {
            // Ids missing from the skill list are ignored. Found skills are sorted by Skilltype 1
            // or 2, and other types are dropped.
            string[] skillStr = monster.SkillID.Split('|');
            foreach(string str in skillStr)
            {
                if (string.IsNullOrEmpty(str.Trim()))
                {
                    continue;
                }
                int skillid = int.Parse(str.Trim());
                GameData.PBSkillProperty skillProp = GameManager.Instance.LocalPBSkill.PBSkillList.Find(a => a.ID == skillid);
                if(skillProp != null)
                {
                    if (skillProp.Skilltype == 1)
                    {
                        enemy.HeroProperty.HeroPassiveDamageSkillList.Add(skillProp);
                    }
                    else if (skillProp.Skilltype == 2)
                    {
                        enemy.HeroProperty.HeroPassiveBuffSkillList.Add(skillProp);
                    }
                }
            }
        }
        // A monster with ArmsType 0 returns here without any soldier assigned.
        if (monster.ArmsType == 0)
        {
            return enemy;
        }
        // The soldier's ID is the ArmsType value itself, and its stats come from the little
        // property row with that key.
        GameData.PBLittleProperty littleProp = GameManager.Instance.LocalPBLittleProperty[monster.ArmsType];
        enemy.SoliderProperty = new BattleSystemMachine.SoliderProperty();
        enemy.SoliderProperty.ID = monster.ArmsType;
        enemy.SoliderProperty.ModelID = littleProp.ModelID;
        enemy.SoliderProperty.SoliderNum = monster.ArmsNum;
        enemy.SoliderProperty.SoldierType = littleProp.LittleType;
        enemy.SoliderProperty.AttackType = littleProp.Atttype;
        enemy.SoliderProperty.AttackDist = littleProp.Distance;
        enemy.SoliderProperty.Attack = littleProp.Att;
        enemy.SoliderProperty.Def = littleProp.Defense;
        enemy.SoliderProperty.Hp = littleProp.Hp;
        enemy.SoliderProperty.MoveSpeed = littleProp.Speed;
        enemy.SoliderProperty.IdleTime = 0;
        enemy.SoliderProperty.WaitAtkTime = 1;
        enemy.SoliderProperty.EnterSound = 0;

        if (!string.IsNullOrEmpty(littleProp.Restraint))
        {
            string[] trueShotStr = littleProp.Restraint.Split('|');
            foreach (string str in trueShotStr)
            {
                if (string.IsNullOrEmpty(str.Trim()))
                {
                    continue;
                }

                int trueShot_Type = int.Parse(str.Trim());
                enemy.SoliderProperty.TrueShotTypeList.Add(trueShot_Type);
            }
        }
        enemy.SoliderProperty.TrueShotAtkFate = littleProp.Increase;

        if (!string.IsNullOrEmpty(littleProp.Priority))
        {
            string[] priorityStr = littleProp.Priority.Split('|');
            foreach (string str in priorityStr)
            {
                if (string.IsNullOrEmpty(str.Trim()))
                {
                    continue;
                }

                int priority = int.Parse(str.Trim());
                enemy.SoliderProperty.AttackPriorityType.Add(priority);
            }
        }

        return enemy;
    }

    /// <summary>
    /// Returns a TDData at position i, or null when its id is not found. With isRobot true, the
    /// source is the little property dictionary. With isRobot false, it is the arms list. Callers
    /// skip null results. Hp and MaxHP start equal, and only the plunder path raises them
    /// afterwards.
    /// </summary>
    private BattleSystemMachine.TDData InitTDBattleData(int tdID, int i, bool isRobot = true)
    {
        XDebug.Log("TD  id :" + tdID);
        BattleSystemMachine.TDData _TD = new BattleSystemMachine.TDData();
        if (isRobot)
        {
            if (!GameManager.Instance.LocalPBLittleProperty.ContainsKey(tdID))
            {
                return null;
            }
            GameData.PBLittleProperty littleProp = GameManager.Instance.LocalPBLittleProperty[tdID];
            _TD.ID = tdID;
            _TD.Pos = i;
            _TD.SoldierType = littleProp.LittleType;
            _TD.AttackType = littleProp.Atttype;
            _TD.Attack = littleProp.Att;
            _TD.AttackDist = littleProp.Distance;
            _TD.Def = littleProp.Defense;
            _TD.Hp = littleProp.Hp;
            _TD.MaxHP = littleProp.Hp;
            _TD.Name = littleProp.LittleName;
            _TD.WaitAtkTime = 1f;
            _TD.ModelID = littleProp.ModelID;
        }
        else
        {
            GameData.PBArmsProperty soldierProper = DataManager.Instanta.LocalArmsList.PBArmsList.Find(a => a.ID == tdID);
            if (soldierProper == null)
            {
                return null;
            }
            _TD.ID = tdID;
            _TD.Pos = i;
            _TD.SoldierType = soldierProper.Type;
            _TD.AttackType = soldierProper.Attacktype;
            _TD.Attack = soldierProper.Attack;
            _TD.AttackDist = soldierProper.Distance;
            _TD.Def = soldierProper.Defense;
            _TD.Hp = soldierProper.Hp;
            _TD.MaxHP = soldierProper.Hp;
            _TD.Name = soldierProper.Name;
            _TD.WaitAtkTime = 1f;
            _TD.ModelID = soldierProper.ModelID;
        }
        XDebug.Log("TD data, id :" + _TD.ID + "," + _TD.ModelID);

        return _TD;
    }

    /// <summary>
    /// Rebuilds the player side from a party list. It replaces PlayerActorProperty and
    /// PlayerSkillData, refreshes UserLV, applies slot bonuses per hero, and adds beast and luck
    /// skills and the luck timing values. Heroes whose soldier cannot be resolved are left out.
    /// </summary>
    public void InitPlayerBattleData(List<UIHeroPartyData> AddHeroList)
    {
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        battleSystemData.UserLV = GameManager.Instance.UserInfo.lv;

        battleSystemData.PlayerActorProperty.Clear();

        battleSystemData.PlayerSkillData = new BattleSystemMachine.ActorSkillData();

        for (int i = 0, addCount = AddHeroList.Count; i < addCount; i++)
        {
            BattleSystemMachine.ActorProperty actorProperty = new BattleSystemMachine.ActorProperty();
            // Position is 1-based: Position 1 gives Index 0 and Group 0, and Position 8 gives
            // Index 7 and Group 1. Position 0 gives Index -1 and Group -1, because C# remainder
            // keeps the sign.
            actorProperty.Group = (AddHeroList[i].Position - 1) % 3;
            actorProperty.Index = AddHeroList[i].Position - 1;
            actorProperty.IsPlayer = true;
            actorProperty.BattleCount = AddHeroList[i].Battle;

            GameData.PBGeneralsProperty heroProp = GameManager.Instance.LocalPBGeneralsDictionary[AddHeroList[i].ID];

            actorProperty.HeroProperty = new BattleSystemMachine.HeroProperty();
            actorProperty.HeroProperty.ID = heroProp.ID;
            actorProperty.HeroProperty.IconId = AddHeroList[i].IconId;
            actorProperty.HeroProperty.ModelID = AddHeroList[i].HeroModelID;
            actorProperty.HeroProperty.Qulity = AddHeroList[i].Qulity;
            actorProperty.HeroProperty.DeadSound = heroProp.DeadSound;
            actorProperty.HeroProperty.Name = AddHeroList[i].Name;
            actorProperty.HeroProperty.Type = heroProp.Type;
            actorProperty.HeroProperty.AttackDist = heroProp.Distance;
            actorProperty.HeroProperty.Attack = AddHeroList[i].Attack;
            actorProperty.HeroProperty.Def = AddHeroList[i].Defense;
            actorProperty.HeroProperty.Hp = AddHeroList[i].HP;
            actorProperty.HeroProperty.MaxHP = AddHeroList[i].HP;
            actorProperty.HeroProperty.Intel = AddHeroList[i].Intelligence;
            actorProperty.HeroProperty.MoveSpeed = heroProp.Speed;
            actorProperty.HeroProperty.IdleTime = 0;
            actorProperty.HeroProperty.WaitAtkTime = 1;
            actorProperty.HeroProperty.EnterSound = 0;
            actorProperty.HeroProperty.SkillCastRatio = actorProperty.HeroProperty.Intel * 0.01f + heroProp.Probability;

            // SkillCastRatio is already fixed at this point, so the slot's Intel bonus added next
            // does not change it. Hp and MaxHP both gain the slot's Hp bonus.
            XDebug.Log(string.Format("player HeroProperty ID:{0},{1},{2}", heroProp.ID, heroProp.DeadSound, heroProp.Skill));
            //init Slot proficiency attribute

            this.InitPlayerSlotAttribute(actorProperty);
            // 初始化技能
            string skillStr = AddHeroList[i].ConvertNum > 0 ? heroProp.ZS1Skill : heroProp.Skill;
            string lvStr = AddHeroList[i].ConvertNum > 0 ? heroProp.ZS1Grade : heroProp.Grade;
            // Uses the same parallel skill and grade parsing as the enemy builders. The level
            // check compares against the party entry's Lv, and the ZS1 columns are chosen by
            // ConvertNum.
            Dictionary<int, int> skillLvMapCheck = new Dictionary<int, int>(6);
            if (!string.IsNullOrEmpty(skillStr))
            {
                List<int> skillIdList = new List<int>(4);
                // 初始化技能
                foreach (string str in skillStr.Split('|'))
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int skillId = int.Parse(str.Trim());
                    skillIdList.Add(skillId);
                }

                List<int> skillLvList = new List<int>(4);
                foreach (string str in lvStr.Split('|'))
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int skillLv = int.Parse(str.Trim());
                    skillLvList.Add(skillLv);
                }

                for (int skill = 0; skill < skillIdList.Count; skill++)
                {
                    skillLvMapCheck.Add(skillIdList[skill], skillLvList[skill]);
                    XDebug.Log(skillIdList[skill] + "," + skillLvList[skill]);
                }
            }

            for (int skill = 0, skillCount = AddHeroList[i].heroskill.Count; skill < skillCount; skill++)
            {
                if (!skillLvMapCheck.ContainsKey(AddHeroList[i].heroskill[skill].id))
                {
                    continue;
                }

                if (skillLvMapCheck[AddHeroList[i].heroskill[skill].id] <= AddHeroList[i].Lv && !actorProperty.HeroProperty.SkillLvMap.ContainsKey(AddHeroList[i].heroskill[skill].id))
                {
                    actorProperty.HeroProperty.SkillLvMap.Add(AddHeroList[i].heroskill[skill].id, (AddHeroList[i].heroskill[skill].lv + 1));
                }
            }

            foreach (var keySet in actorProperty.HeroProperty.SkillLvMap)
            {
                if (!GameManager.Instance.LocalPBSkillDictionary.ContainsKey(keySet.Key + keySet.Value.ToString()))
                {
                    continue;
                }

                GameData.PBSkillProperty skillProp = GameManager.Instance.LocalPBSkillDictionary[keySet.Key + keySet.Value.ToString()];

                if (skillProp != null)
                {
                    if (skillProp.Skilltype == 1)
                    {
                        actorProperty.HeroProperty.HeroPassiveDamageSkillList.Add(skillProp);
                    }
                    else if (skillProp.Skilltype == 2)
                    {
                        actorProperty.HeroProperty.HeroPassiveBuffSkillList.Add(skillProp);
                    }
                    XDebug.Log("player  skillProp:" + skillProp.ID + "," + skillProp.Name);
                }
            }

            // 命运
            List<int> fateList = new List<int>(6);
            if (!string.IsNullOrEmpty(heroProp.Fateskills))
            {
                string[] fateStrArray = heroProp.Fateskills.Split('|');
                foreach (string str in fateStrArray)
                {
                    if (string.IsNullOrEmpty(str.Trim()))
                    {
                        continue;
                    }
                    int fateSkill = int.Parse(str.Trim());
                    fateList.Add(fateSkill);
                }
            }

            Dictionary<int, List<int>> fateMapCheck = new Dictionary<int, List<int>>(6);
            if (!string.IsNullOrEmpty(heroProp.Fate))
            {
                string[] fateConditionStr = heroProp.Fate.Split('|');
                for (int stringIndex = 0; stringIndex < fateConditionStr.Length; stringIndex++)
                {
                    if (string.IsNullOrEmpty(fateConditionStr[stringIndex].Trim()))
                    {
                        continue;
                    }
                    List<int> tempList = new List<int>(6);
                    string[] check = fateConditionStr[stringIndex].Trim().Split(':');
                    for (int checkHeroCount = 0; checkHeroCount < check.Length; checkHeroCount++)
                    {
                        if (string.IsNullOrEmpty(check[checkHeroCount].Trim()))
                        {
                            continue;
                        }
                        int checkHero = int.Parse(check[checkHeroCount].Trim());
                        tempList.Add(checkHero);
                    }

                    fateMapCheck.Add(stringIndex, tempList);
                }
            }

            for (int fateCount = 0; fateCount < fateList.Count; fateCount++)
            {
                actorProperty.HeroProperty.FateSkillMap.Add(fateList[fateCount], fateMapCheck[fateCount]);
            }

            // A null soldier means the hero is skipped before being added, so every player actor
            // built here has a SoliderProperty.
            BattleSystemMachine.SoliderProperty soldierProp = this.InitPlayerSoldier(AddHeroList[i].SoldierId, AddHeroList[i].SoldierNum);
            if (soldierProp == null)
            {
                continue;
            }
            actorProperty.SoliderProperty = soldierProp;

            battleSystemData.PlayerActorProperty.Add(actorProperty);
        }

        // The beast skill levels are the dictionary's values in enumeration order. InitBeastSkill
        // walks the same dictionary in the same order, so each key meets its own value. More than
        // four entries would overrun the array.
        int[] skilllvs = new int[4];
        int temp = 0;
        foreach (KeyValuePair<int, int> skills in GameManager.Instance.TherionSkillDictionary)
        {
            skilllvs[temp++] = skills.Value;
        }
        this.InitBeastSkill(battleSystemData.UserLV, battleSystemData.PlayerSkillData, skilllvs);
        InitLuckSkill(battleSystemData.PlayerActorProperty, battleSystemData.PlayerSkillData);

        // Entry 17 of the constant table sets the luck time limit as its reciprocal, as in the
        // record setup.
        int unionLuckLimitTime = (int)GameManager.Instance.LocalPBConstPara.ConstParaList[17].num;
        battleSystemData.LuckSkillValue = new BattleSystemMachine.LuckSkillValue() { isUseLuckTime=true, maxLuckTime = 1.0f / unionLuckLimitTime, maxLuckValue = 4, curLuckValue =0};
    }

    //INIT PLAYER TEAM BATTLE
    public void InitTeamPlayerBattleData()
    {
        // Sets up the player side of a team battle from GameManager.Instance.PlayerActorProperty.
        // It returns without changes when that list is null or empty.
        if (GameManager.Instance.PlayerActorProperty == null || GameManager.Instance.PlayerActorProperty.Count == 0)
        {
            return;
        }

        //init teammates battle data
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;

        battleSystemData.UserLV = GameManager.Instance.UserInfo.lv;
        battleSystemData.ClearBool();
        battleSystemData.IsTeam = true;

        battleSystemData.PlayerActorProperty = new List<BattleSystemMachine.ActorProperty>();

        battleSystemData.PlayerSkillData = new BattleSystemMachine.ActorSkillData();

        // The battle data now holds GameManager's own list, not a copy, so the sort below and the
        // skill clearing in the loop also change GameManager.Instance.PlayerActorProperty.
        battleSystemData.PlayerActorProperty = GameManager.Instance.PlayerActorProperty;

        // Actors are ordered by ascending Index, so team skills are added in slot order.
        battleSystemData.PlayerActorProperty.Sort(delegate(BattleSystemMachine.ActorProperty a, BattleSystemMachine.ActorProperty b)
        {
            return a.Index.CompareTo(b.Index);   
        });

        // Each actor's BattleCount is added to whatever TotalBattleCount already holds, since
        // nothing here resets TeamData. Team skills found in the skill list go to PlayerSkillData.
        for (int i = 0, count = battleSystemData.PlayerActorProperty.Count; i < count; i++)
        {
            battleSystemData.TeamData.TotalBattleCount += battleSystemData.PlayerActorProperty[i].BattleCount;
            int teamSkillId = battleSystemData.PlayerActorProperty[i].TeamSkillId;
            GameData.PBSkillProperty skill = GameManager.Instance.LocalPBSkill.PBSkillList.Find(a => a.ID == teamSkillId);
            if (skill == null)
            {
                continue;
            }
            // A fresh copy carries the attack of the actor that owns it, so two actors with the
            // same team skill id get separate entries with their own ActorAttack.
            BattleSystemMachine.PBTeamSkillProperty pbteamskill = CopyTeamSkill(skill);
            pbteamskill.ActorAttack = battleSystemData.PlayerActorProperty[i].HeroProperty.Attack;
            battleSystemData.PlayerSkillData.HeroSkillList.Add((GameData.PBSkillProperty)pbteamskill);
            
            // 清除技能 为了防止10个人同时发技能
            battleSystemData.PlayerActorProperty[i].HeroProperty.HeroPassiveDamageSkillList.Clear();
        }

        // The luck timing is set the same way as for solo battles.
        int unionLuckLimitTime = (int)GameManager.Instance.LocalPBConstPara.ConstParaList[17].num;
        battleSystemData.LuckSkillValue = new BattleSystemMachine.LuckSkillValue() { isUseLuckTime = true, maxLuckTime = 1.0f / unionLuckLimitTime, maxLuckValue = 4, curLuckValue = 0 };
    }

    // TEAM BATTLE CALU
    public void InitTeamEnemyBattleData(int teamId)
    {
        // Builds the enemy waves of a team dungeon from its TeamFBProperty row. An unknown teamId
        // returns before anything changes. Each parsed wave i becomes EnemyActorProperty[i] plus
        // TeamSkillMap[i]. Monsters lose their passive skills, and their team skills are copied
        // with the monster's attack. curTeamNum starts at 1 and TeamNum comes from TeamBo.
        XDebug.Log("teamId:" + teamId);
        if (!GameManager.Instance.LocalPBTeamFBProperty.ContainsKey(teamId))
        {
            return;
        }

        GameData.PBTeamFBProperty teamProp = GameManager.Instance.LocalPBTeamFBProperty[teamId];
        List<Dictionary<int, int>> enemyHeroIDList = new List<Dictionary<int, int>>();

        enemyHeroIDList = this.ProfilerEnemyGroup(teamProp.TeamNPC);
        XDebug.Log("Team:" + teamProp.TeamNPC);
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;

        battleSystemData.ClearBool();
        battleSystemData.IsTeam = true;

        battleSystemData.BackGroundImg.Clear();
        battleSystemData.BackGroundImg.Add(teamProp.Background.ToString());

        //set team wave number
        battleSystemData.TeamData.curTeamNum = 1;
        battleSystemData.TeamData.TeamNum = teamProp.TeamBo;
        // Rewards are parsed from Teamrew into a map keyed by position, with names and icons from
        // the item table.
        battleSystemData.TeamData.TeamDropItemMap = this.ProfilerDropItemMap(teamProp.Teamrew);
        battleSystemData.TeamData.TeamFBID = teamId;

        battleSystemData.EnemyActorProperty.Clear();
        battleSystemData.EnemySkillData = new BattleSystemMachine.ActorSkillData();
        battleSystemData.EnemySkillData.TeamSkillMap = new Dictionary<int, List<GameData.PBSkillProperty>>();

        for (int i = 0; i < enemyHeroIDList.Count; i++)
        {
            List<BattleSystemMachine.ActorProperty> actorList = new List<BattleSystemMachine.ActorProperty>(9);
            List<GameData.PBSkillProperty> skillList = new List<GameData.PBSkillProperty>(9);
            foreach (KeyValuePair<int, int> pair in enemyHeroIDList[i])
            {
                // In multi-wave strings, zero ids are kept by ProfilerEnemyGroup, so they are
                // dropped here. Their slot number is still used up by the key.
                if (pair.Value == 0)
                {
                    continue;
                }

                BattleSystemMachine.ActorProperty enemy = new BattleSystemMachine.ActorProperty();
                enemy = this.InitBaseEnemyBattleData(pair.Value, pair.Key);
                // Passive damage and buff skills are removed from every team monster. Only the
                // team skill added below stays for the enemy side.
                enemy.HeroProperty.HeroPassiveDamageSkillList.Clear();
                enemy.HeroProperty.HeroPassiveBuffSkillList.Clear();
                actorList.Add(enemy);
                int teamSkillId = enemy.TeamSkillId;
                GameData.PBSkillProperty skill = GameManager.Instance.LocalPBSkill.PBSkillList.Find(a => a.ID == teamSkillId);
                if (skill == null)
                {
                    continue;
                }

                BattleSystemMachine.PBTeamSkillProperty pbteamskill = this.CopyTeamSkill(skill);
                pbteamskill.ActorAttack = enemy.HeroProperty.Attack;
                skillList.Add((GameData.PBSkillProperty)pbteamskill);
            }

            battleSystemData.EnemySkillData.TeamSkillMap.Add(i, skillList);
            battleSystemData.EnemyActorProperty.Add(i, actorList);
        }
        

        battleSystemData.TDData.Clear();
        // With an empty Tower column there are no TDData entries. Otherwise each nonblank part
        // becomes an entry at its split index, read from the little property table.
        if (string.IsNullOrEmpty(teamProp.Tower))
        {
            return;
        }
        string[] towerStr = teamProp.Tower.Split('|');
        for (int i = 0; i < towerStr.Length; i++)
        {
            if (string.IsNullOrEmpty(towerStr[i]))
            {
                continue;
            }

            int TDID = int.Parse(towerStr[i]);
            BattleSystemMachine.TDData td = this.InitTDBattleData(TDID, i);
            if (td == null)
            {
                continue;
            }

            battleSystemData.TDData.Add(td);
        }
    }

    //处理怪物组
    private List<Dictionary<int, int>> ProfilerEnemyGroup(string heroString)
    {
        // Parses a monster string into waves: ':' separates waves and '|' separates monsters. Each
        // map goes from position in the wave to id. "3001|0|3002:3003" gives [{0:3001, 1:0,
        // 2:3002}, {0:3003}]. Blank waves are dropped, so wave indexes stay compact.
        List<Dictionary<int, int>> retList = new List<Dictionary<int, int>>();
        if (string.IsNullOrEmpty(heroString))
        {
            return retList;
        }

        if (heroString.Contains(":"))
        {
            string[] wave = heroString.Split(':');
            for (int waveCount = 0; waveCount < wave.Length; waveCount++)
            {
                if (string.IsNullOrEmpty(wave[waveCount].Trim()))
                {
                    continue;
                }

                Dictionary<int, int> heroMap = new Dictionary<int, int>();
                string[] hero = wave[waveCount].Split('|');
                for (int heroCount = 0; heroCount < hero.Length; heroCount++)
                {
                    if (string.IsNullOrEmpty(hero[heroCount].Trim()))
                    {
                        continue;
                    }

                    int heroId = int.Parse(hero[heroCount].Trim());

                    heroMap.Add(heroCount, heroId);
                }
                if (heroMap.Count > 0)
                {
                    retList.Add(heroMap);
                }
            }
        }
        else
        {
            // With no ':', there is a single wave, and zero ids are dropped here while their
            // position is still counted: "0|3001" gives [{1:3001}]. An input of only zeros returns
            // an empty list.
            Dictionary<int, int> heroMap = new Dictionary<int, int>();
            string[] hero = heroString.Split('|');
            for (int heroCount = 0; heroCount < hero.Length; heroCount++)
            {
                if (string.IsNullOrEmpty(hero[heroCount].Trim()))
                {
                    continue;
                }

                int heroId = int.Parse(hero[heroCount].Trim());
                if (heroId == 0)
                {
                    continue;
                }
                
                heroMap.Add(heroCount, heroId);
            }
            if(heroMap.Count > 0)
            {
                retList.Add(heroMap);
            }
        }

        return retList;
    }

    /// <summary>
    /// Parses "id:count" pairs split by '|' into drop entries, keyed by the pair's split index.
    /// "5001:2|5002:1" gives {0:(5001,2), 1:(5002,1)}. Blank parts are skipped. A pair without ':'
    /// throws on the second index, and an item id missing from the item dictionary fails the name
    /// lookup.
    /// </summary>
    private Dictionary<int,BattleSystemMachine.DropItemData> ProfilerDropItemMap(string itemString)
    {
        Dictionary<int, BattleSystemMachine.DropItemData> retMap = new Dictionary<int, BattleSystemMachine.DropItemData>();

        string[] item = itemString.Split('|');
        for (int heroCount = 0; heroCount < item.Length; heroCount++)
        {
            if(string.IsNullOrEmpty(item[heroCount].Trim()))
            {
                continue;
            }

            string[] itemData = item[heroCount].Split(':');
            int itemID = int.Parse(itemData[0].Trim());
            int itemCount = int.Parse(itemData[1].Trim());

            BattleSystemMachine.DropItemData dropdata;
            dropdata = new BattleSystemMachine.DropItemData();
            dropdata.Id = itemID;
            dropdata.Num = itemCount;
            dropdata.Name = GameManager.Instance.LocalPBItemDictionary[itemID].Name;
            dropdata.ItemIcon = GameManager.Instance.LocalPBItemDictionary[itemID].Icon;

            retMap.Add(heroCount, dropdata);
        }

        return retMap;
    }

    // HELPER FUNCTION
    private BattleSystemMachine.PBTeamSkillProperty CopyTeamSkill(GameData.PBSkillProperty skill)
    {
        // Builds a new team skill object with each listed field taken from the table row, so
        // setting ActorAttack on it never touches the row in the skill list.
        return new BattleSystemMachine.PBTeamSkillProperty()
        {
            Alone = skill.Alone,
            Anger = skill.Anger,
            Consumption = skill.Consumption,
            Description = skill.Description,
            Duration = skill.Duration,
            effects = skill.effects,
            ID = skill.ID,
            Lv = skill.Lv,
            Name = skill.Name,
            Open = skill.Open,
            Percent = skill.Percent,
            Public = skill.Public,
            Range = skill.Range,
            SkillSound = skill.SkillSound,
            Skilltype = skill.Skilltype,
            Time = skill.Time,
            Type = skill.Type
        };
    }

    /// <summary>
    /// Adds beast skills to SkillData. Each key of the player's TherionSkillDictionary is joined
    /// with the level at the same position in skillLv, and the result is looked up in the skill
    /// table. Enemy sides also use these player keys, with their own levels.
    /// </summary>
    private void InitBeastSkill(int userLv, BattleSystemMachine.ActorSkillData SkillData, int[] skillLv)
    {
        string searchStr;
        int count = 0;
        foreach (KeyValuePair<int, int> skill in GameManager.Instance.TherionSkillDictionary)
        {
            // The id and level are joined as text: key 9001 with level 3 looks up "90013". If the
            // dictionary has more entries than skillLv has slots, the index throws.
            searchStr = string.Format("{0}{1}", skill.Key, skillLv[count++]);
            if (GameManager.Instance.LocalPBSkillDictionary.ContainsKey(searchStr))
            {
                GameData.PBSkillProperty skillProp = GameManager.Instance.LocalPBSkillDictionary[searchStr];
                // The skill is added only when the side's level reaches its Open value: Open 20
                // passes at level 25 and fails at level 15.
                if (skillProp.Open <= userLv)
                {
                    SkillData.HeroSkillList.Add(skillProp);
                }
                XDebug.Log(skillProp.Name + "," + skillProp.Lv + "," + skillProp.Open);
            }
        }
    }

    /// <summary>
    /// Adds a luck skill once to SkillData when every hero id its fate condition names is among the
    /// given actors. If several actors carry the same fate skill, the first actor's condition is
    /// the one checked. A fate needing [101,102] is added when actors 101 and 102 are both present,
    /// and not when only 101 is.
    /// </summary>
    private void InitLuckSkill(List<BattleSystemMachine.ActorProperty> ActorProperty, BattleSystemMachine.ActorSkillData SkillData)
    {
        Dictionary<int, List<int>> CheckLuckSkill = new Dictionary<int, List<int>>();
        for (int i = 0, count = ActorProperty.Count; i < count; i++)
        {
            BattleSystemMachine.ActorProperty Hero = ActorProperty[i];
            foreach (KeyValuePair<int, List<int>> pair in Hero.HeroProperty.FateSkillMap)
            {
                if (!CheckLuckSkill.ContainsKey(pair.Key))
                {
                    List<int> check = new List<int>(9);
                    check.AddRange(pair.Value);
                    CheckLuckSkill.Add(pair.Key, check);
                }
            }
        }

        // pass counts the required ids that were found. Only when it reaches the list length is
        // the skill looked up and added, which can happen only after the last required id. An
        // empty condition list never adds its skill.
        foreach (KeyValuePair<int, List<int>> pair in CheckLuckSkill)
        {
            int pass = 0;
            for (int i = 0; i < pair.Value.Count; i++)
            {
                BattleSystemMachine.ActorProperty enemy = ActorProperty.Find((BattleSystemMachine.ActorProperty a) =>
                {
                    return a.HeroProperty.ID == pair.Value[i];
                });
				
                if(enemy != null)
                {
                    pass++;
                    if(pass == pair.Value.Count)
                    {
                        GameData.PBSkillProperty LuckSkill = GameManager.Instance.LocalPBSkill.PBSkillList.Find((GameData.PBSkillProperty a) =>
                        {
                            return a.ID == pair.Key;
                        });

                        if (LuckSkill != null)
                        {
                            SkillData.LuckSkillList.Add(LuckSkill);
                        }
                    }
                }
            }
        }
    }

    //INIT MY PLAYER SOLDIERS
    private BattleSystemMachine.SoliderProperty InitPlayerSoldier(int SoldierId, int SoldierNum)
    {
        // The soldier type is first resolved to SoldierData, and that data's id then selects the
        // arms row. A miss at either step returns null, and InitPlayerBattleData then drops the
        // hero.
        SoldierData sd = DataManager.Instanta.GetSoldierDataByTypeId(SoldierId);
        if (sd == null)
        {
            return null;
        }

        GameData.PBArmsProperty soldierProp = DataManager.Instanta.LocalArmsList.PBArmsList.Find(a => a.ID == sd.id);

        if (soldierProp == null)
        {
            return null;
        }

        BattleSystemMachine.SoliderProperty soldierActor = new BattleSystemMachine.SoliderProperty();
        soldierActor.ID = soldierProp.ID;
        soldierActor.ModelID = soldierProp.ModelID;
        soldierActor.SoldierType = soldierProp.Type;
        soldierActor.SoliderNum = SoldierNum;
        soldierActor.AttackType = soldierProp.Attacktype;
        soldierActor.AttackDist = soldierProp.Distance;
        soldierActor.Attack = soldierProp.Attack;
        soldierActor.Def = soldierProp.Defense;
        soldierActor.Hp = soldierProp.Hp;
        soldierActor.MoveSpeed = soldierProp.Speed;
        soldierActor.IdleTime = 0;
        soldierActor.WaitAtkTime = 1;
        soldierActor.EnterSound = 0;
        // 绝对暴击
        if (!string.IsNullOrEmpty(soldierProp.Restraint))
        {
            string[] trueShotStr = soldierProp.Restraint.Split('|');
            foreach (string str in trueShotStr)
            {
                if (string.IsNullOrEmpty(str.Trim()))
                {
                    continue;
                }

                int trueShot_Type = int.Parse(str.Trim());
                soldierActor.TrueShotTypeList.Add(trueShot_Type);
            }
        }
        soldierActor.TrueShotAtkFate = soldierProp.Increase;

        // 攻击优先
        if (!string.IsNullOrEmpty(soldierProp.Priority))
        {
            string[] priorityStr = soldierProp.Priority.Split('|');
            foreach (string str in priorityStr)
            {
                if (string.IsNullOrEmpty(str.Trim()))
                {
                    continue;
                }

                int priority = int.Parse(str.Trim());
                soldierActor.AttackPriorityType.Add(priority);
            }
        }

        return soldierActor;
    }

    /// <summary>
    /// Shifts stats for a lost recorded battle. Player heroes and soldiers lose 30% of Attack and
    /// Def, with Hp unchanged. Wave 0 enemies gain 30% of Attack, Def and Hp, and MaxHP is not
    /// raised. Attack 200 becomes 140 for a player and 260 for an enemy, and enemy Hp 1001 becomes
    /// 1301 after truncation.
    /// </summary>
    public void BattleFailEvent()
    {
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        List<BattleSystemMachine.ActorProperty> PlayerActorPropertyList = battleSystemData.PlayerActorProperty;
        // Only wave 0 is scaled. It must exist, and every actor in both lists needs a
        // SoliderProperty.
        List<BattleSystemMachine.ActorProperty> EnemyActorPropertyList = battleSystemData.EnemyActorProperty[0];

        float BattleFailReduceRatio = 0.3f;

        for (int i = 0, count = PlayerActorPropertyList.Count; i < count; i++)
        {
            PlayerActorPropertyList[i].HeroProperty.Attack -= PlayerActorPropertyList[i].HeroProperty.Attack * BattleFailReduceRatio;
            PlayerActorPropertyList[i].HeroProperty.Def -= PlayerActorPropertyList[i].HeroProperty.Def * BattleFailReduceRatio;
            PlayerActorPropertyList[i].SoliderProperty.Attack -= PlayerActorPropertyList[i].SoliderProperty.Attack * BattleFailReduceRatio;
            PlayerActorPropertyList[i].SoliderProperty.Def -= PlayerActorPropertyList[i].SoliderProperty.Def * BattleFailReduceRatio;
        }

        for (int i = 0, count = EnemyActorPropertyList.Count; i < count; i++)
        {
            EnemyActorPropertyList[i].HeroProperty.Attack += EnemyActorPropertyList[i].HeroProperty.Attack * BattleFailReduceRatio;
            EnemyActorPropertyList[i].HeroProperty.Def += EnemyActorPropertyList[i].HeroProperty.Def * BattleFailReduceRatio;
            EnemyActorPropertyList[i].HeroProperty.Hp += (int)(EnemyActorPropertyList[i].HeroProperty.Hp * BattleFailReduceRatio);
            EnemyActorPropertyList[i].SoliderProperty.Attack += EnemyActorPropertyList[i].SoliderProperty.Attack * BattleFailReduceRatio;
            EnemyActorPropertyList[i].SoliderProperty.Def += EnemyActorPropertyList[i].SoliderProperty.Def * BattleFailReduceRatio;
            EnemyActorPropertyList[i].SoliderProperty.Hp += (int)(EnemyActorPropertyList[i].SoliderProperty.Hp * BattleFailReduceRatio);
        }
    }

    /// <summary>
    /// The mirror of BattleFailEvent for a won record. Player heroes and soldiers gain 30% of
    /// Attack, Def and Hp without a MaxHP change. Wave 0 enemies lose 30% of Attack and Def.
    /// </summary>
    private void BattleWinEvent()
    {
        BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;
        List<BattleSystemMachine.ActorProperty> PlayerActorPropertyList = battleSystemData.PlayerActorProperty;
        List<BattleSystemMachine.ActorProperty> EnemyActorPropertyList = battleSystemData.EnemyActorProperty[0];

        float BattleWinReduceRatio = 0.3f;

        for (int i = 0, count = PlayerActorPropertyList.Count; i < count; i++)
        {
            PlayerActorPropertyList[i].HeroProperty.Attack += PlayerActorPropertyList[i].HeroProperty.Attack * BattleWinReduceRatio;
            PlayerActorPropertyList[i].HeroProperty.Def += PlayerActorPropertyList[i].HeroProperty.Def * BattleWinReduceRatio;
            PlayerActorPropertyList[i].HeroProperty.Hp += (int)(PlayerActorPropertyList[i].HeroProperty.Hp * BattleWinReduceRatio);
            PlayerActorPropertyList[i].SoliderProperty.Attack += PlayerActorPropertyList[i].SoliderProperty.Attack * BattleWinReduceRatio;
            PlayerActorPropertyList[i].SoliderProperty.Def += PlayerActorPropertyList[i].SoliderProperty.Def * BattleWinReduceRatio;
            PlayerActorPropertyList[i].SoliderProperty.Hp += (int)(PlayerActorPropertyList[i].SoliderProperty.Hp * BattleWinReduceRatio);
        }

        for (int i = 0, count = EnemyActorPropertyList.Count; i < count; i++)
        {
            EnemyActorPropertyList[i].HeroProperty.Attack -= EnemyActorPropertyList[i].HeroProperty.Attack * BattleWinReduceRatio;
            EnemyActorPropertyList[i].HeroProperty.Def -= EnemyActorPropertyList[i].HeroProperty.Def * BattleWinReduceRatio;
            EnemyActorPropertyList[i].SoliderProperty.Attack -= EnemyActorPropertyList[i].SoliderProperty.Attack * BattleWinReduceRatio;
            EnemyActorPropertyList[i].SoliderProperty.Def -= EnemyActorPropertyList[i].SoliderProperty.Def * BattleWinReduceRatio;
        }
    }

    /// <summary>
    /// Multiplies one stat of every actor by 1 plus bufvalue: type 1 raises Attack, 2 raises Def
    /// and 3 raises Hp, for both hero and soldier. Any other type changes nothing. With type 3 and
    /// 0.1, hero Hp 5000 becomes 5500, and MaxHP follows the hero's value only.
    /// </summary>
    private void AddBuffAttribute(List<BattleSystemMachine.ActorProperty> actorPropList, int type, float bufvalue)
    {
        for (int i = 0, count = actorPropList.Count; i < count; i++)
        {
            //攻击
            if (type == 1)
            {
                actorPropList[i].HeroProperty.Attack += actorPropList[i].HeroProperty.Attack * bufvalue;
                actorPropList[i].SoliderProperty.Attack += actorPropList[i].SoliderProperty.Attack * bufvalue;
            }
            //防御
            else if (type == 2)
            {
                actorPropList[i].HeroProperty.Def += actorPropList[i].HeroProperty.Def * bufvalue;
                actorPropList[i].SoliderProperty.Def += actorPropList[i].SoliderProperty.Def * bufvalue;
            }
            //hp
            else if (type == 3)
            {
                actorPropList[i].HeroProperty.Hp += (int)(actorPropList[i].HeroProperty.Hp * bufvalue);
                actorPropList[i].HeroProperty.MaxHP = actorPropList[i].HeroProperty.Hp;
                actorPropList[i].SoliderProperty.Hp += (int)(actorPropList[i].SoliderProperty.Hp * bufvalue);
            }
        }
    }

    /// <summary>
    /// Adds the flat bonuses from SlotAtrributeMap to each actor whose Index is a key, then sets
    /// MaxHP to the new Hp. Hero Hp 3000 with a bonus of 500 gives Hp and MaxHP 3500. Soldiers are
    /// not changed.
    /// </summary>
    private void InitPlayerSlotAttribute(List<BattleSystemMachine.ActorProperty> actorPropList)
    {
        if (GameManager.Instance.SlotAtrributeMap == null)
        {
            return;
        }

        for (int i = 0, count = actorPropList.Count; i < count; i++)
        {
            int index = actorPropList[i].Index;
            if (GameManager.Instance.SlotAtrributeMap.ContainsKey(index))
            {
                actorPropList[i].HeroProperty.Attack += GameManager.Instance.SlotAtrributeMap[index].attack;
                actorPropList[i].HeroProperty.Def += GameManager.Instance.SlotAtrributeMap[index].defense;
                actorPropList[i].HeroProperty.Intel += GameManager.Instance.SlotAtrributeMap[index].inte;
                actorPropList[i].HeroProperty.Hp += GameManager.Instance.SlotAtrributeMap[index].Hp;
                actorPropList[i].HeroProperty.MaxHP = actorPropList[i].HeroProperty.Hp;

                XDebug.Log(string.Format("slot {0} atk:{1},def:{2},intel:{3},hp:{4}", index,
                    actorPropList[i].HeroProperty.Attack, actorPropList[i].HeroProperty.Def, actorPropList[i].HeroProperty.Intel, actorPropList[i].HeroProperty.Hp));
            }
        }
    }

    /// <summary>
    /// The single-actor form of the slot bonus. InitPlayerBattleData calls it right after a hero's
    /// base stats are set, so MaxHP includes the bonus.
    /// </summary>
    private void InitPlayerSlotAttribute(BattleSystemMachine.ActorProperty actorProp)
    {
        if (GameManager.Instance.SlotAtrributeMap == null)
        {
            return;
        }

        int index = actorProp.Index;
        if (GameManager.Instance.SlotAtrributeMap.ContainsKey(index))
        {
            actorProp.HeroProperty.Attack += GameManager.Instance.SlotAtrributeMap[index].attack;
            actorProp.HeroProperty.Def += GameManager.Instance.SlotAtrributeMap[index].defense;
            actorProp.HeroProperty.Intel += GameManager.Instance.SlotAtrributeMap[index].inte;
            actorProp.HeroProperty.Hp += GameManager.Instance.SlotAtrributeMap[index].Hp;
            actorProp.HeroProperty.MaxHP = actorProp.HeroProperty.Hp;

            XDebug.Log(string.Format("slot {0} atk:{1},def:{2},intel:{3},hp:{4}", index,
                actorProp.HeroProperty.Attack, actorProp.HeroProperty.Def, actorProp.HeroProperty.Intel, actorProp.HeroProperty.Hp));
        }
    }

    /// <summary>
    /// Entry i of lawlvinfo is the level of slot i. Each level above 0 selects the methods row with
    /// number i and that Lv, and the row's flat bonuses go to the actor whose Index is i. Entry 2
    /// at level 3 uses the row with number 2 and Lv 3 for the actor at Index 2.
    /// </summary>
    private void InitEnemySlotAttribute(warprotocol.SCPlayerLawInfo lawinfo, List<BattleSystemMachine.ActorProperty> actorPropList)
    {
        if (lawinfo == null || lawinfo.lawlvinfo == null)
        {
            return;
        }

        List<warprotocol.OneLv> slotAtts = new List<warprotocol.OneLv>(lawinfo.lawlvinfo.Count);
        slotAtts.AddRange(lawinfo.lawlvinfo);
        XDebug.Log("Enemy Slot Attribute Count:" + lawinfo.lawlvinfo.Count);
        Dictionary<int, GameData.PBMethodsProperty> slotAttCheckList = new Dictionary<int, GameData.PBMethodsProperty>(9);
        for (int i = 0; i < slotAtts.Count; i++)
        {
            if (slotAtts[i].lv == 0)
            {
                continue;
            }

            // The rows are gathered for this slot number first, and the row for the level is then
            // picked from them. A level without a row leaves the slot without a bonus.
            List<GameData.PBMethodsProperty> check = GameManager.Instance.LocalPBMethods.MethodsList.FindAll((GameData.PBMethodsProperty a) =>
            {
                return a.number == i;
            });

            if (check == null)
            {
                continue;
            }

            GameData.PBMethodsProperty checkProp = check.Find((GameData.PBMethodsProperty a) =>
            {
                return a.Lv == slotAtts[i].lv;
            });

            if (checkProp == null)
            {
                continue;
            }

            slotAttCheckList.Add(i, checkProp);
            XDebug.Log(string.Format("Enemy index:{0}, atk:{1},def:{2},hp:{3},int:{4}",
                i, checkProp.attack, checkProp.defense, checkProp.Hp, checkProp.inte));
        }

        // Actors at slots without a selected row keep their stats. Those that get a bonus have
        // MaxHP reset to the raised Hp.
        for (int i = 0, count = actorPropList.Count; i < count; i++)
        {
            int index = actorPropList[i].Index;
            if (slotAttCheckList.ContainsKey(index))
            {
                actorPropList[i].HeroProperty.Attack += slotAttCheckList[index].attack;
                actorPropList[i].HeroProperty.Def += slotAttCheckList[index].defense;
                actorPropList[i].HeroProperty.Intel += slotAttCheckList[index].inte;
                actorPropList[i].HeroProperty.Hp += slotAttCheckList[index].Hp;
                actorPropList[i].HeroProperty.MaxHP = actorPropList[i].HeroProperty.Hp;
                XDebug.Log(string.Format("Enemy slot {0} atk:{1},def:{2},intel:{3},hp:{4}", index,
                    actorPropList[i].HeroProperty.Attack, actorPropList[i].HeroProperty.Def,
                    actorPropList[i].HeroProperty.Intel, actorPropList[i].HeroProperty.Hp));
            }
        }
    }

    // 初始化国王强化神器
    public void InitKingAttribute(int damping)
    {
        // A damping of -1 means no change. Any other value is a percentage added to player heroes'
        // Attack, Def, Hp and Intel. At 10, Attack 300 becomes 330 and Hp 2000 becomes 2200. MaxHP
        // and soldiers are not changed, and a negative value other than -1 lowers the stats.
        if (damping == -1)
        {
            return;
        }

        List<BattleSystemMachine.ActorProperty> actorPropList = GameManager.Instance.battleSystemData.PlayerActorProperty;
        for (int i = 0, count = actorPropList.Count; i < count; i++)
        {
            actorPropList[i].HeroProperty.Attack += actorPropList[i].HeroProperty.Attack * (damping * 0.01f);
            actorPropList[i].HeroProperty.Def += actorPropList[i].HeroProperty.Def * (damping * 0.01f);
            actorPropList[i].HeroProperty.Hp += (int)(actorPropList[i].HeroProperty.Hp * (damping * 0.01f));
            actorPropList[i].HeroProperty.Intel += actorPropList[i].HeroProperty.Intel * (damping * 0.01f);
        }
    }

	// PVE 副本命运技能
	private void InitFBEnemyHeroLuckSkill(int CopyId)
	{
		// Adds a copy's listed luck skills to the enemy side without any fate condition check. It
		// returns quietly when the data manager or the copy row is missing.
		if (DataManager.Instanta == null)
		{
			return;
		}
        
		GameData.PBCopyProperty copyData = DataManager.Instanta.LocalCopyList.CopyList.Find(x => x.ID == CopyId);
		if (copyData == null)
		{
			return;
		}

		string[] skillArray = copyData.skillVI.Split('|');
		if(skillArray.Length == 0)
		{
			return;
		}

		// init enemy skill data
		BattleSystemMachine.BattleSystemData battleSystemData = GameManager.Instance.battleSystemData;

		// Blank parts are skipped, and ids missing from the skill list are ignored. A non-numeric
		// part throws FormatException.
		for(int i = 0; i < skillArray.Length;i++)
		{
			string skillStr = skillArray[i].Trim();
			if(string.IsNullOrEmpty(skillStr))
			{
				continue;
			}
			int skillid = int.Parse(skillStr);
			GameData.PBSkillProperty skillProp = GameManager.Instance.LocalPBSkill.PBSkillList.Find(a => a.ID == skillid);
			if(skillProp != null)
			{
				battleSystemData.EnemySkillData.LuckSkillList.Add(skillProp);
				XDebug.Log("===============enemy luck skill id:" + skillProp.ID + ", name:" + skillProp.Name);
			}
		}
		// EnemyLV is replaced by the copy's skill level even when no skill id matched.
		battleSystemData.EnemyLV = copyData.skillLV;
		XDebug.Log("==============enemy luck skill lv:" + battleSystemData.EnemyLV);
	}
}
