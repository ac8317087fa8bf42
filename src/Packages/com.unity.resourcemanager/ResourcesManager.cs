/*
 * Keeps a session-wide registry that maps each RESOURCES_LOAD_PREFABS value to a path under a
 * Unity Resources folder, and loads the asset at that path when asked. The component fills the
 * table once in Awake, publishes itself through the static instance field, and marks its
 * GameObject to survive scene loads, so one registry serves every later scene. Callers go through
 * instance.GetResourcesLoad with an enum value. That method looks up the path and calls
 * Resources.Load, returning the prefab asset, which the caller still has to instantiate. Nothing
 * is loaded up front; each asset is loaded only when a lookup for it is made.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Meant to sit on one GameObject. A second copy would build its own table, take over instance in
/// its Awake, and also persist, so two registries would then exist side by side.
/// </summary>
public class ResourcesManager : MonoBehaviour
{
    /// <summary>
    /// Stays null until some copy's Awake has run. Reading it from another script's Awake can
    /// therefore find null, depending on the execution order of the scripts.
    /// </summary>
    public static ResourcesManager instance;
  
    /// <summary>
    /// Public and mutable, so other code can add or replace entries after Awake. Keys are unique.
    /// Values are paths relative to a Resources folder, written without a file extension, which is
    /// the form Resources.Load expects.
    /// </summary>
    public Dictionary<RESOURCES_LOAD_PREFABS, string> LocalResourcesPathDictionary = new Dictionary<RESOURCES_LOAD_PREFABS, string>();

    /// <summary>
    /// Runs once when the object is created, before any Start in the same scene. That makes it the
    /// point where the registry becomes usable.
    /// </summary>
    void Awake()
    {
        // Assigned unconditionally, so whichever copy woke most recently is the one other scripts
        // reach.
        instance = this;
        // The table is filled here rather than in Start. Since every Awake in a loaded scene runs
        // before any Start, other components can rely on lookups from their own Start onward.
        ResourcesLoad();
        // Keeps this GameObject alive across scene changes, so the table is built once and
        // instance stays valid after the first scene is unloaded. This applies to root objects
        // only.
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        
    }
    
    //资源加载
    private void ResourcesLoad()
    {
        // Each Add registers one key. Dictionary.Add throws ArgumentException if the key is
        // already present, which would end Awake before DontDestroyOnLoad runs, so every enum
        // value may appear in this list only once. Enum values never listed here have no path, and
        // GetResourcesLoad fails for them.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroManager,            "Prefabs/HeroPrefabs/HeroMainUI/HeroManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroItem,               "Prefabs/HeroPrefabs/HeroMainUI/HeroItem");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroInfoManarge,        "Prefabs/HeroPrefabs/HeroInfoManarge");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.TurnBackManager,        "Prefabs/TurnBackManager/TurnBackManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.TurnBackInfoUI,         "Prefabs/TurnBackManager/TurnBackInfoUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroEquip,              "Prefabs/HeroPrefabs/HeroEquip");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.EquipBreak,             "Prefabs/HeroPrefabs/EquipBreak");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroUpgrade,            "Prefabs/HeroPrefabs/HeroUpgrade");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroStarLevel,          "Prefabs/HeroPrefabs/HeroStarLevel");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroPeerage,            "Prefabs/HeroPrefabs/HeroPeerage");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.SkillCountRevertAffirmUI,"Prefabs/HeroPrefabs/SkillCountRevertAffirmUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.MaterialFragment,       "Prefabs/HeroPrefabs/MaterialFragment");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.RightSoulSource,        "Prefabs/HeroPrefabs/RightSoulSource");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroFateUI,             "Prefabs/HeroPrefabs/HeroFateUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.FateHeroItem,           "Prefabs/HeroPrefabs/FateHeroItem");

        // The folder is written into each string, not derived from the key. SignInManager,
        // FreeActivityManager and MissionManager in this block point at their own folders rather
        // than MainCityUI.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.MainCityManarge,        "Prefabs/MainCityUI/MainCityManarge");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.AllServiceAwardUI,      "Prefabs/MainCityUI/AllServiceAwardUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.SignInManager,          "Prefabs/SignInManager/SignInManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.FreeActivityManager,    "Prefabs/FreeActivityManager/FreeActivityManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.DiamondUpgradeAffirmUI, "Prefabs/MainCityUI/DiamondUpgradeAffirmUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.ImmediatelyUpgradeAffirmUI, "Prefabs/MainCityUI/ImmediatelyUpgradeAffirmUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.GranaryUpgradeUI,       "Prefabs/MainCityUI/GranaryUpgradeUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CancelCityUpgradeUI,    "Prefabs/MainCityUI/CancelCityUpgradeUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CityDefenceInfoUI,      "Prefabs/MainCityUI/CityDefenceInfoUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.GoldOreUpgradeUI,       "Prefabs/MainCityUI/GoldOreUpgradeUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CashGiftBagUI,          "Prefabs/MainCityUI/CashGiftBagUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.BarracksUpgradeUI,      "Prefabs/MainCityUI/BarracksUpgradeUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.MissionManager,         "Prefabs/MissionManager/MissionManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.OptionsUI,              "Prefabs/MainCityUI/OptionsUI");

        // A string must match the asset's folder and name exactly. A wrong path is not caught
        // here; it shows up only when GetResourcesLoad returns null for that key.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CarnivalManager,        "Prefabs/CarnivalManager/CarnivalManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.RandomNameUI,           "Prefabs/MainCityUI/RandomNameUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.PlotGuideUI,            "Prefabs/MainCityUI/PlotGuideUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.TherionSkillManager,    "Prefabs/TherionSkillManager/TherionSkillManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.TransitionLoading,      "Prefabs/MainCityUI/TransitionLoading");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CityDefenceUpgradeUI,   "Prefabs/MainCityUI/CityDefenceUpgradeUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.MainCityInfoUI,         "Prefabs/MainCityUI/MainCityInfoUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.MainCityUpgradeUI,      "Prefabs/MainCityUI/MainCityUpgradeUI");

        // Stronghold screens and items share the StrongholdManager folder. If those prefabs are
        // moved, each of these strings has to change with them.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.StrongholdBattleUI,     "Prefabs/StrongholdManager/StrongholdBattleUI");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.StrongholdItem,         "Prefabs/StrongholdManager/StrongholdItem");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.StrongholdManager,      "Prefabs/StrongholdManager/StrongholdManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.MarchLine,              "Prefabs/StrongholdManager/MarchLine");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.StrongholdRulesUI,               "Prefabs/StrongholdManager/StrongholdRulesUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.StrongholdHelpUI,               "Prefabs/StrongholdManager/StrongholdHelpUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.TowerItme,              "Prefabs/MainCityUI/TowerItme");
		LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.DoubleRebateUI,         "Prefabs/MainCityUI/DoubleRebateUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.WeChatShareUI,          "Prefabs/MainCityUI/WeChatShareUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.BidUI,                  "Prefabs/MainCityUI/BidUI");

        // Throne-related screens all live under ThroneManager, so renaming that folder means
        // editing all eight strings in this block.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.SendBroadcastUI,        "Prefabs/ThroneManager/SendBroadcastUI");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CampaignManager,        "Prefabs/ThroneManager/CampaignManager");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.HeroPrepare,            "Prefabs/ThroneManager/HeroPrepare");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.SoldierPrepare,         "Prefabs/ThroneManager/SoldierPrepare");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.FormationManager,       "Prefabs/ThroneManager/FormationManager");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.TitlePrivilegeUI,       "Prefabs/ThroneManager/TitlePrivilegeUI");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.ThroneFlauntUI,         "Prefabs/ThroneManager/ThroneFlauntUI");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.RankingItem,            "Prefabs/ThroneManager/RankingItem");

        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.NoticePanelUI,          "Prefabs/MainCityUI/NoticePanelUI");

        // Climb-tower prefabs, six entries in one folder.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.ClimbTowerManager,      "Prefabs/ClimbTowerManager/ClimbTowerManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.IntegralGradingText,    "Prefabs/ClimbTowerManager/IntegralGradingText");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.RankingPointsRewardUI,  "Prefabs/ClimbTowerManager/RankingPointsRewardUI");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CombatCopy,             "Prefabs/ClimbTowerManager/CombatCopy");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.ChestsCopy,             "Prefabs/ClimbTowerManager/ChestsCopy");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.FairyCopy,              "Prefabs/ClimbTowerManager/FairyCopy");

        // RewardItem sits in MainCityUI, while Reward, RewardHero, ContentDescribe and
        // FightingPromptText sit in Prefabs/Common. The grouping in this list follows use, not
        // folder.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.BackpackManager,        "Prefabs/MainCityUI/BackpackManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Reward,                 "Prefabs/Common/Reward");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.ContentDescribe,        "Prefabs/Common/ContentDescribe");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.FightingPromptText,     "Prefabs/Common/FightingPromptText");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.RewardHero,             "Prefabs/Common/RewardHero");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.RewardItem,             "Prefabs/MainCityUI/RewardItem");

        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.PlunderManager,         "Prefabs/PlunderManager/PlunderManager");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.ShopManager,            "Prefabs/ShopManager/ShopManager");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.GoodsBuy,               "Prefabs/ShopManager/GoodsBuy");
	    LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.BuyMessageBox,          "Prefabs/ShopManager/BuyMessageBox");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.BattlefieldReportManager, "Prefabs/PlunderManager/BattlefieldReportManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CopyTeamManager,        "Prefabs/CopyTeam/CopyTeamManager");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.VIPManager,             "Prefabs/VIPManager/VIPManager");

        // From here many paths start at a different top folder instead of Prefabs. Resources.Load
        // searches every folder named Resources in the project, so either root resolves as long as
        // it sits directly under one.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_BZList,           "cyletor/NewPrefabs/Soldier/Panel_BZList");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Advance,          "cyletor/NewPrefabs/Soldier/Panel_Advance");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_StudyObtain,      "cyletor/NewPrefabs/Soldier/Panel_StudyObtain");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.TeamPanel,              "Prefabs/TeamPanel/TeamPanel");

        // MessageBox and the wealth, recharge and player-upgrade panels, split across
        // Prefabs/Common and the other root.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.MessageBox,             "Prefabs/Common/MessageBox");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_WealthInfo,       "cyletor/NewPrefabs/Panel_WealthInfo");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.RechargeBox,            "cyletor/NewPrefabs/RechargeBox");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_PlayerUpgrade,    "cyletor/NewPrefabs/Panel_PlayerUpgrade");

        // Copy panels, from the main copy UI through battle, defence, win, lose and reward
        // screens, all under one Copy folder.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.UICopy, "cyletor/NewPrefabs/Copy/UICopy");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Battle, "cyletor/NewPrefabs/Copy/Panel_Battle");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Defense, "cyletor/NewPrefabs/Copy/Panel_Defense");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_DefenseInfo, "cyletor/NewPrefabs/Copy/Panel_DefenseInfo");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_GoodLuckPack, "cyletor/NewPrefabs/Copy/Panel_GoodLuckPack");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Lose, "cyletor/NewPrefabs/Copy/Panel_Lose");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_StarReward, "cyletor/NewPrefabs/Copy/Panel_StarReward");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Win, "cyletor/NewPrefabs/Copy/Panel_Win");

        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Obtain, "cyletor/NewPrefabs/Obtain");

        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_BuyAttPromptBox, "cyletor/NewPrefabs/Copy/Panel_BuyAttPromptBox");

        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_BattleCartoon, "cyletor/NewPrefabs/Copy/Panel_BattleCartoon");

        // Tavern panels.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_TavernUIScene, "cyletor/NewPrefabs/Tavern/Panel_TavernUIScene");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_EnlistSucceed, "cyletor/NewPrefabs/Tavern/Panel_EnlistSucceed");

        // Tower-build, city-defence and friend panels come first, followed by the eight
        // NewArmyGroup entries, which share one folder.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_TowerBuild, "cyletor/NewPrefabs/CityDefend/Panel_TowerBuild");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_CityDefendMain, "cyletor/NewPrefabs/CityDefend/Panel_CityDefendMain");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Friend, "cyletor/NewPrefabs/Friend/Panel_Friend");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ArmyList, "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyList");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ArmyWelfare, "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyWelfare");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ArmyMemberList, "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyMemberList");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ArmyMain, "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyMain");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ArmyDiscuss, "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyDiscuss");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ArmyGreatGenerals, "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyGreatGenerals");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ArmyStore, "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyStore");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ArmyRanking, "cyletor/NewPrefabs/NewArmyGroup/Panel_ArmyRanking");

        // Single-panel features, each kept in a folder of its own name.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_DeityAnimal, "cyletor/NewPrefabs/DeityAnimal/Panel_DeityAnimal");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_BubblePlot, "cyletor/NewPrefabs/BubblePlot/Panel_BubblePlot");

        // Chat, recharge, pay-activity, store, travel, formation and other feature panels. Each
        // lookup still costs only one dictionary access, whatever the number of entries.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_NewChat, "cyletor/NewPrefabs/NewChat/Panel_NewChat");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_NewContent, "cyletor/NewPrefabs/NewChat/Panel_NewContent");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_ChatFace, "cyletor/NewPrefabs/NewChat/Panel_ChatFace");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_OneOffGiftBag, "cyletor/NewPrefabs/Recharge/Panel_OneOffGiftBag");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_FirstRecharge, "cyletor/NewPrefabs/Recharge/Panel_FirstRecharge");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_PayActivity, "cyletor/NewPrefabs/PayActivity/Panel_PayActivity");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_PropConvert, "cyletor/NewPrefabs/PayActivity/Panel_PropConvert");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_GoldStore, "cyletor/NewPrefabs/GoldStore/Panel_GoldStore");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_QuickPrompt, "cyletor/NewPrefabs/Panel_QuickPrompt");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_TravelOuter, "cyletor/NewPrefabs/Travel/Panel_TravelOuter");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_TravelInter, "cyletor/NewPrefabs/Travel/Panel_TravelInter");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Activity520, "cyletor/NewPrefabs/Activity520/Panel_Activity520");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_DiamondConvert, "cyletor/NewPrefabs/GoldStore/Panel_DiamondConvert");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Formation, "cyletor/NewPrefabs/Foamation/Panel_Formation");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_NowGenerals, "cyletor/NewPrefabs/NowGenerals/Panel_NowGenerals");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_WeekTable, "cyletor/NewPrefabs/WeekTable/Panel_WeekTable");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Answer, "cyletor/NewPrefabs/Answer/Panel_Answer");

        // Last of the UI panels; effect prefabs follow.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_BoxAnswer, "cyletor/NewPrefabs/BoxAnswer/Panel_BoxAnswer");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_RedPacket, "cyletor/NewPrefabs/RedPacket/Panel_RedPacket");



        // Effect entries resolve under an Effect folder. GetResourcesLoad casts the loaded asset
        // to GameObject, so each of these must be a prefab; any other asset type at the path would
        // come back as null.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CJ_sg_mai, "Effect/CJ_sg_mai");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CJ_sg_jin, "Effect/CJ_sg_jin");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CJ_sg_zuan, "Effect/CJ_sg_zuan");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.zCJ_shenji, "Effect/zCJ_shenji");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.StrongholdReward, "Effect/StrongholdReward");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.SignInEffect, "Effect/SignInEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.OnlineGiftEffect, "Effect/OnlineGiftEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.MissionPromptEffect, "Effect/MissionPromptEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.KeYaoSJEffect, "Effect/KeYaoSJEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.KeYaoEffect, "Effect/KeYaoEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.YaoEffect, "Effect/YaoEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.GuideEffect, "Effect/GuideEffect");

        // Equipment and character effects, also loaded as GameObject prefabs.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.EquipRefineEffect, "Effect/EquipRefineEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.EquipBreakEffect, "Effect/EquipBreakEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.WuJiangGuangQuaEffect, "Effect/WuJiangGuangQuaEffect");

        // Effects used on skill counts, buttons and rewards.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.SkillAddCountEffect, "Effect/SkillAddCountEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.ChallengeBtnEffect, "Effect/ChallengeBtnEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.StrongholdBtnEffect, "Effect/StrongholdBtnEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CopyTeamBtnEffect, "Effect/CopyTeamBtnEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.VIPHeroRewardEffect, "Effect/VIPHeroRewardEffect");

        // Bid and turn-back effects.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.BidEffect, "Effect/BidEffect");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.TurnBackEffect, "Effect/TurnBackEffect");

        // Battle result panels live under BattleSystem/BattleWinFail.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.BattleFailPanel, "Prefabs/BattleSystem/BattleWinFail/BattleFailPanel");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.BattleWinPanel, "Prefabs/BattleSystem/BattleWinFail/BattleWinPanel");
        // The key name and the file name differ here (RechargePanel). Lookups go by key, so only
        // the string has to match the asset.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.Panel_Recharge, "Prefabs/Recharge/RechargePanel");

        // The three WorldBoss keys load files whose names end in Panel rather than the key names.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.WorldBossManager, "Prefabs/WorldBossManager/WorldBossPanel");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.WorldBossRank, "Prefabs/WorldBossManager/WorldBossRankPanel");
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.WorldBossRule, "Prefabs/WorldBossManager/WorldBossRulePanel");

        // Final registration. After this the table holds every key listed above, and this class
        // does not write to it again.
        LocalResourcesPathDictionary.Add(RESOURCES_LOAD_PREFABS.CommonCostTips, "Prefabs/Common/CostTips");

    }
    /// <summary>
    /// 获取预置prefabs
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetResourcesLoad(RESOURCES_LOAD_PREFABS name)
    {
        // Uses the dictionary indexer, so an enum value missing from the table throws
        // KeyNotFoundException rather than returning null. If no asset exists at the path, or it
        // is not a GameObject, the result is null, and callers should check before passing it to
        // Instantiate.
        return Resources.Load(LocalResourcesPathDictionary[name]) as GameObject;
    }
    /// <summary>
    /// Clears the shared reference and then asks Unity to release loaded assets that nothing still
    /// references.
    /// </summary>
    void Destroy()
    {
        // From here instance is null, and any caller that reads it without a null check will throw
        // NullReferenceException.
        instance = null;
        // Returns an AsyncOperation that is not waited on, so the memory is freed some time after
        // this method returns.
        Resources.UnloadUnusedAssets();
    }
}
