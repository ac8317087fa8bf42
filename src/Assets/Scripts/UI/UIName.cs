/// <summary>
/// String constants for panel names. When passed to UIManager.SetVisible or GetUI, a value must
/// equal a registered GameObject name, a dicPrefabResource key, or a RESOURCES_LOAD_PREFABS member
/// name, or SetVisible warns and returns null. Each value matches its constant name except one.
/// </summary>
public class UIName
{
    public const string Panel_BZList = "Panel_BZList";
    public const string Panel_Advance = "Panel_Advance";
    public const string Panel_StudyObtain = "Panel_StudyObtain";
    public const string Panel_Pass = "Panel_Pass";
    public const string Panel_InterfaceButton = "Panel_InterfaceButton";
    public const string Panel_Section = "Panel_Section";
    public const string Panel_WealthInfo = "Panel_WealthInfo";
    public const string Panel_Battle = "Panel_Battle";
    public const string Panel_StarReward = "Panel_StarReward";
    public const string Panel_Lose = "Panel_Lose";
    public const string Panel_Win = "Panel_Win";
    public const string Panel_GoodLuckPack = "Panel_GoodLuckPack";
    public const string Panel_DefenseInfo = "Panel_DefenseInfo";
    public const string Panel_Defense = "Panel_Defense";
    public const string Obtain = "Obtain";
    public const string Panel_BuyAttPromptBox = "Panel_BuyAttPromptBox";
    public const string Panel_BattleCartoon = "Panel_BattleCartoon";
    public const string Panel_TavernUIScene = "Panel_TavernUIScene";
    public const string Panel_EnlistSucceed = "Panel_EnlistSucceed";
    public const string Panel_CityDefendMain = "Panel_CityDefendMain";
    public const string Panel_TowerBuild = "Panel_TowerBuild";
    public const string Panel_PlayerUpgrade = "Panel_PlayerUpgrade";
    public const string RechargeBox = "RechargeBox";
    public const string Panel_Friend = "Panel_Friend";
    public const string Panel_ArmyList = "Panel_ArmyList";
    public const string Panel_ArmyWelfare = "Panel_ArmyWelfare";
    public const string Panel_ArmyMemberList = "Panel_ArmyMemberList";
    public const string Panel_ArmyMain = "Panel_ArmyMain";
    public const string Panel_ArmyDiscuss = "Panel_ArmyDiscuss";
    public const string Panel_ArmyGreatGenerals = "Panel_ArmyGreatGenerals";
    public const string Panel_ArmyStore = "Panel_ArmyStore";
    public const string Panel_ArmyRanking = "Panel_ArmyRanking";
    public const string Panel_NewChat = "Panel_NewChat";
    /// <summary>
    /// The value is "Panel_NewContent", not the constant's name, so lookups through this constant
    /// use "Panel_NewContent".
    /// </summary>
    public const string Panel_NewChatContent = "Panel_NewContent";
    public const string Panel_ChatFace = "Panel_ChatFace";
    public const string Panel_OneOffGiftBag = "Panel_OneOffGiftBag";
    public const string Panel_FirstRecharge = "Panel_FirstRecharge";
    public const string Panel_PayActivity = "Panel_PayActivity";
    public const string Panel_PropConvert = "Panel_PropConvert";
    public const string Panel_GoldStore = "Panel_GoldStore";
    public const string Panel_QuickPrompt = "Panel_QuickPrompt";
    public const string Panel_TravelInter = "Panel_TravelInter";
    public const string Panel_TravelOuter = "Panel_TravelOuter";
    public const string Panel_Activity520 = "Panel_Activity520";
    public const string Panel_DiamondConvert = "Panel_DiamondConvert";

    public const string Panel_Formation = "Panel_Formation";

    public const string Panel_NowGenerals = "Panel_NowGenerals";

    public const string Panel_DeityAnimal = "Panel_DeityAnimal";

    public const string Panel_BubblePlot = "Panel_BubblePlot";

    public const string Panel_WeekTable = "Panel_WeekTable";

    public const string Panel_Answer = "Panel_Answer";
	public const string Panel_BoxAnswer = "Panel_BoxAnswer";

    public const string Panel_RedPacket = "Panel_RedPacket";


}
