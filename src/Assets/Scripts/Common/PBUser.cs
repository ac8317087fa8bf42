/*
 * Holds one player's account, profile and progress state as a plain data object: currencies,
 * sign-in and activity counters, VIP, shop refresh counts and card flags. Level, gold, food, exp
 * and VIP exp go through ObscuredInt backing fields, whose setters randomize the crypto key before
 * storing and whose getters convert back to int. The class has no methods that link its members,
 * so callers read and assign each property directly.
 */
using System.Collections.Generic;
using warprotocol;
using CodeStage.AntiCheat.ObscuredTypes;

public class PBUser
{
    /// <summary>
    /// Separate from the activityrecord property of the same type; nothing here keeps the two lists
    /// in step.
    /// </summary>
    public List<OneActivityId> listActivityRecord;
    public SCArmyGroupInfo armyInfo;

    /// <summary>
    /// These five fields are reached only through the lv, gold, food, exp and vipExp properties,
    /// which convert to and from int implicitly.
    /// </summary>
    private ObscuredInt _lv = 0;
    private ObscuredInt _gold = 0;
    private ObscuredInt _food = 0;
    private ObscuredInt _exp = 0;
    private ObscuredInt _vipExp = 0;
    
    /// <summary>
    /// The constructor is empty, so every list field and list property stays null until assigned,
    /// and the numeric ones start at 0.
    /// </summary>
    public PBUser()
    {
        
        
    }
    
    #region 存服务器的数据
    
    public string account { get; set; }
    public string password { get; set; }
    
    public string name { get; set; }
    public int updateNameNum { get; set; }
    
    public int lv 
    {
        get {  return _lv; }
        // The key is re-randomized on every write, and gold, food, exp and vipExp use the same
        // pattern.
        set { _lv.RandomizeCryptoKey();  _lv = value; } 
    }
    public int totalBattleNum { get;set; }
    public int iconId { get; set; }
    
    
    public int gold 
    {
        get { return _gold; }
        set
        {
            _gold.RandomizeCryptoKey();
            _gold = value;
        }
    }
    
    public int hp { get;set; }
    /// <summary>
    /// Callers must assign this list before adding to it, because it starts null.
    /// </summary>
    public List<warprotocol.SCItemFunInfo> itemfuninfo { get; set; }
    public int food
    {
        get { return _food; }
        set
        {
            _food.RandomizeCryptoKey();
            _food = value;
        }
    }

    public int activenum { get;set; }
    public int carnivalActivenum { get;set; }
    public int lastsignintime { get; set; }
    public bool isSignin { get; set; }
    public int month { get;set; }
    public int monthnum { get;set; }
    public int signingetnum { get;set; }
    public int signinnum { get;set; }

    public List<SCActiveReceive> activereceive { get;  set; }
    public List<OneActivityId> activityrecord { get;set; }

    public int safeTime { get; set; }
    public int nowtime { get; set; }
    public int diamond { get;set; }
    public int uid { get;set; }
    
    
    public int exp
    {
        get { return _exp; }
        set
        {
            _exp.RandomizeCryptoKey();
            _exp = value;
        }
    }

    public int nextExp { get;set; }
    public int vipLv { get; set; }
    public int vipExp
    {
        get { return _vipExp; }
        set
        {
            _vipExp.RandomizeCryptoKey();
            _vipExp = value;
        }
    }
    public List<SCVIPGiftInfo> vipgiftinfo { get; set; }

    public int activityBeginningDays { get; set; }

    public int onlinegiftflag { get; set; }
    public int todayactivitynum { get; set; }

    public int platform { get; set; }
    public int serverID { get; set; }

    public bool isFirstCharge { get; set; }
    public int seallefttime { get; set; }

    /// <summary>
    /// Like the other flags here, this is a plain property with no link to guiderLv or any other
    /// member.
    /// </summary>
    public bool isNewGuider { get; set; }

    public int guiderLv { get; set; }
    public bool isHaveArmy { get; set; }
    
    public int CreateTime { get; set; }
    public int monthCard { get; set; }
    public int monthCardTime { get; set; }
    public int longCard { get; set; }
    public bool isBuyLongCard { get; set; }
    public int lastLongCardGetTime { get; set; }

    public int weekmonthlasttime { get; set; }
    public int todayactivitylasttime { get; set; }
    public int buymoneynum { get; set; }
    public int buyfoodsnum { get; set; }
    public int coinshopfreeflushnum { get; set; }
    public int bossshopfreeflushnum { get; set; }
    public int arenashopfreeflushnum { get; set; }
    public int armyshopfreeflushnum { get; set; }
    public int teamattnum { get; set; }
    
    public List<SCActivityTime> activitytime { get; set; }
    
    public int throneRank { get; set; }
    
    public int broadcastCounted { get; set; }
    public int prizenum { get; set; }
    
    public int lastsharetime { get; set; }
	#endregion
}
