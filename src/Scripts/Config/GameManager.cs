/*
 * Acts as the game's single persistent client-state component. It caches the player's profile,
 * heroes, items, buildings and plunder targets from server messages, and it turns each assigned
 * configuration table into ID-keyed dictionaries. Awake publishes the static Instance, keeps the
 * object across scene loads and runs Init, which creates support components and starts a
 * one-second counter that LoadUserInfo later aligns with server time. The hero and battle loaders
 * read the table dictionaries, so the upgrade, generals, star-growth, title, equipment, VIP-gift,
 * constant, monster and soldier tables must be assigned before LoadUserInfo, LoadSCHeroDictionary
 * or the team battle loaders run. reloadGame and OnApplicationQuit share one teardown sequence,
 * and cleanData inside it resets the per-account state.
 */
using GameData;
using System.Linq;
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using warprotocol;
using UnityNetwork;
using SceneManager;
using HotUpdata;
using NewerGuider;
using BattleSystemMachine;
using Common.Audio;
using Battle.Audio;
using GameTool;
using XTool;
using PVPSystem;

public class GameManager : MonoBehaviour
{
	private LoadingComponent _loadingComponent;
	private AudioManager _audioManager;
	private BattleAudioCache battleAudioCache;
	private NetworkManager networkManager;
	private NetworkHandle networkHandle;
	private CacheObjectManager cacheManager;

	/// <summary>
	/// Backing store for Instance; only Awake assigns it, so it refers to the GameManager that woke
	/// most recently.
	/// </summary>
	private static GameManager m_Instance = null;

	/// <summary>
	/// Init clears this map, and nothing else in this class reads or writes it.
	/// </summary>
	public Dictionary<int, string> ExtraById = new Dictionary<int, string> ();

	public string IP = string.Empty;

	public bool isResetLogin = false;

	public int Port;

	public string ServerName = string.Empty;

	public PBUser UserInfo = new PBUser ();

	private CSUserRegisterReq deviceInfo;

	public SCWorldBossBaseinfo worldBossBaseInfo = new SCWorldBossBaseinfo ();

	/// <summary>
	/// Created on demand by the HeroPos getter with capacity 9 and set back to null by cleanData,
	/// so callers should use HeroPos rather than this field.
	/// </summary>
	private Dictionary<int, SCHeroPos> heroPos;

	/// <summary>
	/// LoadHeroPartyPosition fills this alongside HeroPos, but it is not cleared there; only
	/// cleanData empties it.
	/// </summary>
	public Dictionary<int, SCHeroPos> CurHeroPos = new Dictionary<int, SCHeroPos>(9);

	/// <summary>
	/// LoadBuildingInfo keys buildings by Type, not Id, and Dictionary.Add throws if two buildings
	/// share a type or if the method runs again before the map is emptied.
	/// </summary>
	public Dictionary<int, Building> BuildingDictionary = new Dictionary<int, Building>();

	public List<SCQuestProperty> listSCQuestProperty = new List<SCQuestProperty>();

	public List<Hero> HeroList = new List<Hero>();

	/// <summary>
	/// Holds the same Hero objects as HeroList; LoadSCHeroDictionary and InstantaHero add to both
	/// together.
	/// </summary>
	public Dictionary<int, Hero> HeroDictionary = new Dictionary<int, Hero>();

	/// <summary>
	/// After LoadSCItemList this holds one Item for every item-table row, including items the
	/// player has none of. InstantaItem requires the id to be present here.
	/// </summary>
	public Dictionary<int, Item> ItemDictionary = new Dictionary<int, Item>();

	/// <summary>
	/// Holds only the items the server reported. LoadSCItemList rebuilds it sorted by type, highest
	/// first, and its Item objects may differ from the instances in ItemDictionary.
	/// </summary>
	public List<Item> ItemList = new List<Item>();

	public MyCity MyCity = new MyCity ();

	public List<Plunder> PlunderList = new List<Plunder>();

	/// <summary>
	/// LoadSCPlunderDictionary appends to PlunderList only and never writes to this map.
	/// </summary>
	public Dictionary<int, Plunder> PlunderDictionary = new Dictionary<int, Plunder>();

	public List<OneQuest> MissionList = new List<OneQuest>();

	public List<UIHeroPartyData> LocationAddHeroList = null;

	public List<UIHeroPartyData> worldBossAddHeros = null;

	public List<SCActivityTime> listActivityTime;

	public List<SCGiftActivityProperty> listSCGiftActiProperty;

	public UIPVPBaseData PVPBaseData;//决斗场基础数据

	public SCMailGetList MailList = null;

	private PlayerGuideSetup playerGuideSetup;

	public List<OneId> PlunderUIDList;

	/// <summary>
	/// Collects the battle actors built by the two team battle loaders. Neither loader clears it,
	/// so entries from earlier calls remain until other code empties it.
	/// </summary>
	public List<ActorProperty> PlayerActorProperty = new List<ActorProperty>(9);

	public Dictionary<int, int> TherionSkillDictionary = new Dictionary<int, int>();

	public Dictionary<int, PBMethodsProperty> SlotAtrributeMap = null ;//槽位值映射  

	// 主城加速值
	public float IntervalTime = 0f;

	//离线奖励
	public int OnlineGiftTime = 0;
	/// <summary>
	/// Stored as NowTime plus the server's remaining throne time, so it is a deadline on NowTime's
	/// seconds scale rather than a countdown.
	/// </summary>
	public int ThroneTimeRemaining = 0;
	/// <summary>
	/// Set only when the throne time has run out and the emperor info lists at least one player; it
	/// takes the first entry's name.
	/// </summary>
	public string CurrEmperorText;

	public int BidBtnOnOff = 1; // 激活码 屏蔽开关

	/// <summary>
	/// Every int from here to AnswerInfoCount is copied from a constant-table row by the
	/// LocalPBConstPara setter, except CopyTeamTotalCount, which LoadUserInfo picks by weekday.
	/// </summary>
	public int coinConversionDiamond;  //铜钱转换钻石

	public int timeConversionDiamond;   //时间转换钻石

	public int foodConversionDiamond;   //粮食转换钻石

	public int refreshConsumeDiamond;   //刷新消耗钻石

	public int skillConsumeDiamond;   //升级技能消耗钻石
		
	public int updateNameDiamond;     //改名消耗钻石


	public int marchTime;        //行军时间

	public int AttackRestTime;         //攻防武将复活时间

	public int FreeActivityTime;    //活动冷却时间（秒）

	public int MatchingWaitSartTime;   //匹配等待时间（秒）

	public int ActivityOnOff;     //关闭活动开关

	public int QuotaGiftBagOnOff;  //0是开启礼包，1是屏蔽  

	public int ConversionCodeOnOff;   //兑换码开关 0为开启 1为关闭   

	public int WonderfulActivities;   //精彩活动开关  0为开启 1为关闭   

	public int PlunderTotalCount;   //掠夺最大次数 
		
	public int RefreshPlunderCountCD;   //掠夺刷新CD时间  

	public int DoubleRebateBtnOnOff;   //双倍返利

	public int CopyTeamTotalCount ;    //秘本挑战总次数

	public int PayBtnOnOff;       //触控支付开关 0 为开 1 为关   

	public int MarqueeCirculationCD;    //系统大喇叭滚动公告时间间隔（分钟）

	public int BroadcastTime;    //消耗钻石广播最小值

	public int ShowOffTime;    //呐喊间隔（秒）    

	public int KowtowCount;     //膜拜次数

	public int WeChatShareBtnOnOff; //微信分享大礼奖励 开关   0为开启 1为关闭   
		
	public int AnswerInfoCount;     //答题奖励领取次数
		
	public PlaybackJumpSystem PlaybackJumpSystem;

	PBServerName localServer = null;
	PBNotice localPBNotice = null;

	/// <summary>
	/// Created in initData and set to null in cleanData. LoadSCCopyTeamBattlePlayerInfo replaces
	/// its TeamData on each call.
	/// </summary>
	public BattleSystemData battleSystemData;
	public PBCity localPBCity;
	public Dictionary<int, PBCityProperty> LocalBuildingDictionary = new Dictionary<int, PBCityProperty>();
	/// <summary>
	/// Holds the ids of recharge entries already bought. InitFirstRechargeInfo refills it and
	/// cleanData empties it.
	/// </summary>
	public List<int> FristRechargeInfo = new List<int>(20);
	public PBGenerals localPBGenerals;
	/// <summary>
	/// Each table field below pairs with a dictionary that the matching property setter rebuilds
	/// from the table's list. A dictionary stays null until its setter has run.
	/// </summary>
	public Dictionary<int, PBGeneralsProperty> LocalPBGeneralsDictionary;
	public PBStargrowth localPBStargrowth;
	public Dictionary<int, PBStargrowthProperty> LocalPBStargrowthDictionary;
	public PBThetitle localPBThetitle;
	public Dictionary<string, PBThetitleProperty> LocalPBThetitleDictionary;
	public PBSkill localPBSkill;
	public Dictionary<string, PBSkillProperty> LocalPBSkillDictionary;
	public PBUpgrade localPBUpgrade;
	public Dictionary<int, PBUpgradeProperty> LocalPBUpgradeDictionary;
	public PBEquip localPBEquip;
	public Dictionary<int, PBEquipProperty> LocalPBEquipDictionary;
	public PBItem localPBItem;
	public Dictionary<int, PBItemProperty> LocalPBItemDictionary;
	public PBshop localPBshop;
	public PBQuest localPBMission;
	public Dictionary<int, PBQuestProperty> LocalPBMissionDictionary;
	public PBGiftActivity localPBGiftActivity;
	public Dictionary<int, PBGiftActivityProperty> LocalPBGiftActivityDictionary;
	public PBWeekReward localPBWeekReward;
	public Dictionary<int, PBWeekRewardProperty> LocalPBWeekRewardDictionary;
	public PBActivityTable localPBActivityTable;
	public Dictionary<int, PBActivityTableProperty> LocalPBActivityTableDictionary;
	public PBActive localPBActive;
	public PBSignin localPBSignin;
	public Dictionary<int, PBSigninProperty> LocalPBSigninictionary;
	public PBSigninaddup localPBSigninaddup;
	public Dictionary<int, PBSigninaddupProperty> LocalPBSigninaddupictionary;
	public PBOnlineGift localPBOnlineGift;
	public Dictionary<int, PBOnlineGiftProperty> LocalPBOnlineGiftictionary;
	public PBplunder localPBPlunder;
	public Dictionary<int, PBplunderProperty> LocalPBPlunderDictionary;
	public PBRobot localPBRobot;
	public Dictionary<int, PBRobotProperty> LocalPBRobotDictionary;
	public PBplunderreward localPBplunderreward;
	public Dictionary<int, PBplunderrewardProperty> LocalPBplunderrewardDictionary;
	public PBTeamFB localPBTeamFB;
	public Dictionary<int, PBTeamFBProperty> LocalPBTeamFBProperty;
	public PBTeam localPBTeam;
	public Dictionary<int, PBTeamProperty> LocalPBTeamProperty;
	public PBRandName localPBRandName;
	public Dictionary<int, PBRandNameProperty> LocalPBRandNameProperty;
	public PBStrongPoint localPBStrongPoint;
	public Dictionary<int, PBStrongPointProperty> LocalPBStrongPointDictionary;
	public PBStrongOpen localPBStrongOpen;
	public Dictionary<int, PBStrongOpenProperty> LocalPBStrongOpenDictionary;
	public PBStrongReward localPBStrongReward;
	public Dictionary<int, PBStrongRewardProperty> LocalPBStrongRewardDictionary;
	public PBNPCTell localPBNPCTell;
	public Dictionary<int, PBNPCTellProperty> LocalPBNPCTellDictionary;
	public PBshield localPBshield;
	public PBVipGift localPBVipGift;

	/// <summary>
	/// Unlike the other table dictionaries, this one is created once and merged into by the
	/// LocalPBChatFace setter. Keys from earlier assignments are kept, and later duplicates are
	/// ignored.
	/// </summary>
	public Dictionary<string, string> LocalPBChatFaceDictionary;

	PBtowerPass localPBtowerPass;
	public Dictionary<int, PBtowerPassProperty> LocalPBtowerPassDictionary;

	PBtowerRank localPBtowerRank;
	public Dictionary<int, PBtowerRankProperty> LocalPBtowerRankDictionary;

	PBAuction localPBAuction;
	public Dictionary<int, PBAuctionProperty> LocalPBAuctionDictionary;

	PBZhoulihd localPBZhoulihd;
	public Dictionary<int, PBZhoulihdProperty> LocalPBZhoulihdDictionary;

	PBkingpr localPBkingpr;
	public Dictionary<int, PBkingprProperty> LocalPBkingprDictionary;

	PBkingran localPBkingran;
	public Dictionary<int, PBkingranProperty> LocalPBkingranDictionary;

	PBkingrew localPBkingrew;
	public Dictionary<int, PBkingrewProperty> LocalPBkingrewDictionary;

	PBfestival localPBfestival;
	public Dictionary<int, PBfestivalProperty> LocalPBfestivalDictionary;

	/// <summary>
	/// Seconds counter. NowTimeTimer advances it once per second, and LoadUserInfo overwrites it
	/// with the server time, so between logins it tracks server time. OnlineGiftTime and
	/// ThroneTimeRemaining are stored as deadlines on this scale.
	/// </summary>
	public int NowTime = 0;

	PBMonster localPBMonster;
	public Dictionary<int, PBMonsterProperty> LocalPBMonsterDicitionay;

	PBLittle localPBLittle;
	public Dictionary<int, PBLittleProperty> LocalPBLittleProperty;

	PBChapter localPBChapter;
	public Dictionary<int, PBChapterProperty> LocalPBChapterProperty;

	PBPlot localPBPlot;
	public Dictionary<int, PBPlotProperty> LocalPBPlotProperty;

	PBBubblePlot localPBBubblePlot;
	public Dictionary<int, PBBubblePlotProperty> LocalPBBubblePlotProperty;

	PBPubDraw localPBPubDraw;
	public Dictionary<int, PBPubDrawProperty> LocalPBPubDrawProperty;

	public int CurrShowHeroId;

	PBLead localPBLead;
	public Dictionary<int, PBLeadProperty> LocalPBLeadProperty;

	PBConsumption localPBConsumption;

	PBArenastore localPBArenastore;

	PBArenapoints localPBArenapoints;

	PBArenarank localPBArenarank;

	PBArmyactive localPBArmyactive;

	PBRecharge localPBRecharge;

	PBArmystore localPBArmystore;

	PBRai localPBRaiders;

	PBguide localPBguide;

	PBMail localPBMail;

	PBVip localPBVip;

	PBCoinstore localPBCoinstore;

	PBConstPara localPBConstPara;

	/// <summary>
	/// The LocalPBConstParaProperty setter rebuilds this map only after all the named constants
	/// have been read.
	/// </summary>
	public Dictionary<int, PBConstParaProperty> LocalPBConstParaProperty;

	PBTravel localPBTravel;

	PBTravelcon localPBTravelcon;

	PBMethodb localPBMethodb;

	PBMethods localPBMethods;

	PBPush localPBPush;

	/// <summary>
	/// Each of the three world-boss tables has its own setter that rebuilds the matching dictionary
	/// below.
	/// </summary>
	PBWorldBoss varPBWorldBoss;
	PBWorldReward varWorldReward;
	PBBossSystem varPBossSystem;
	public Dictionary<int, PBWorldBossProperty> LocalPBWorldBoss;
	public Dictionary<int, PBWorldRewardProperty> LocalPBWorldReward;
	public Dictionary<int, PBBossSystemProperty> LocalPBBossSystem;

	/// <summary>
	/// The armylog, therion and zhoulihd maps are filled by setter-only properties, so their source
	/// table objects are not kept.
	/// </summary>
	public Dictionary<int, PBArmylogProperty> localPBArmylogProperty;
	public Dictionary<int, PBTherionProperty> localPBTherionProperty;
	public Dictionary<int, PBZhoulihdProperty> localPBZhoulihdProperty;
	public Dictionary<int, PBAnswerProperty> localPBAnswerProperty;
	public PBAnswer localAnswer;
	public Dictionary<int, PBAnswerRdProperty> localPBAnswerRdProperty;
	public PBAnswerRd localAnswerRd;
	private PBErrorCode varPBErrorCode;
	public Dictionary<int, PBErrorCodeProperty> LocalPBErrorCode;
	public PBchannel LocalPBChannel;
	public PBLanguage varPBLanguage;
	public Dictionary<string, PBLanguageProperty> LocalPBLanguage;

	/// <summary>
	/// Added as a component on the first InitActorManager call.
	/// </summary>
	private ActorCacheManager actorCacheMgr;

	/// <summary>
	/// Returns null until a GameManager has run Awake.
	/// </summary>
	public static GameManager Instance
	{
		get { return m_Instance; }
	}

	/// <summary>
	/// Start-up in one pass: publish the instance, keep the object across scene loads, size the
	/// tween pool, fix the frame rate, then run Init.
	/// </summary>
	void Awake()
	{
		m_Instance = this;

		DontDestroyOnLoad(gameObject);
		// LeanTween.init sets how many tweens can run at the same time; 800 is the capacity
		// requested here.
		LeanTween.init (800);


		// Keeps the player loop, and with it the NowTime timer, running while the app is not
		// focused.
		Application.runInBackground = true;
		Application.targetFrameRate = 45;
		Init();
	}

	/// <summary>
	/// Unity calls this after every scene load; setting 45 again restores the rate in case
	/// something lowered it.
	/// </summary>
	void OnLevelWasLoaded ( int lvevl ) {
		Application.targetFrameRate = 45;
	}

	/// <summary>
	/// Asks Unity to unload assets that nothing references. The operation is asynchronous, so the
	/// memory is freed over the following frames.
	/// </summary>
	void CollectGC()
	{
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Looks up text by key in the language table that VarPBLanguage builds. A missing key returns
	/// an empty string, but the table must be assigned first because LocalPBLanguage is null until
	/// then.
	/// </summary>
	public string GetLanguageString(string key)
	{
		string content = string.Empty;
		if (LocalPBLanguage.ContainsKey (key)) {
			content = LocalPBLanguage [key].text;	
		}
		return content;
	}

	/// <summary>
	/// While paused, the frame rate drops to 1 so the app renders almost nothing. On resume it
	/// returns to 45, the same rate Awake and OnLevelWasLoaded use.
	/// </summary>
	void OnApplicationPause(bool paused){
		if (paused) {
			XDebug.Log("Application is Pause"); //应用程序暂停 释放值
			Application.targetFrameRate = 1;

		} else {
			Application.targetFrameRate = 45;
			XDebug.Log("Application is Resume"); //应用程序回复 重近初始值
		}

		XDebug.Log("Test Paused:"+paused);
	}

	/// <summary>
	/// Converts a Unix timestamp in seconds to local time. The epoch is moved into the local zone,
	/// then d seconds are added as milliseconds, so fractions of a second are kept. For example, d
	/// = 3600 gives the local time one hour after the epoch.
	/// </summary>
	public static DateTime ConvertIntDateTime(double d)
	{
		DateTime time = DateTime.MinValue;
		time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(d*1000);
		return time;
	}

	/// <summary>
	/// Runs once from Awake. initData comes first so the account objects exist, then the network
	/// handle, audio and object-cache components are added, the screen is locked to landscape, and
	/// the NowTime timer starts. The IsInvoking check prevents the timer from being scheduled twice
	/// on the same object; cleanData stops it with CancelInvoke.
	/// </summary>
	void Init()
	{
		initData();
		// InitNetworkModel and the network-related properties rely on this component; both
		// teardown paths destroy it.
		networkHandle = gameObject.AddComponent<NetworkHandle>();
		if(ExtraById.Count!=0)
			ExtraById.Clear();

		initAudioManager();
		InitSkillManager ();

		// A value of -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen awake. The
		// rotation flags allow only the two landscape orientations under auto-rotation.
		Screen.sleepTimeout = -1;
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;

		//启动计时器
		if (!this.IsInvoking ("NowTimeTimer"))
			InvokeRepeating ("NowTimeTimer", 0f, 1f);
	}

	/// <summary>
	/// Only starts the network layer. Init must already have run, because networkHandle is assigned
	/// there.
	/// </summary>
	public void InitNetworkModel()
	{

		networkHandle.initNetWork ();

	}

	/// <summary>
	/// The component is added only once per GameObject, but InitObject runs on every call, so
	/// repeated calls reinitialise the same AudioManager.
	/// </summary>
	private void initAudioManager()
	{
		if(_audioManager == null)
		{
			_audioManager = gameObject.AddComponent<AudioManager>();
		}
		_audioManager.InitObject();
	}

	/// <summary>
	/// 初始化战斗音效管理器
	/// </summary>
	public void InitBattleAudioManager()
	{
		// Uses the same pattern as initAudioManager: add the battle sound cache once, then
		// initialise it on every call.
		if (battleAudioCache == null) 
		{
			battleAudioCache = gameObject.AddComponent<BattleAudioCache> ();
		}
		battleAudioCache.InitObject ();
	}

	/// <summary>
	/// Init calls this once; a later call reuses the existing CacheObjectManager and only rebuilds
	/// its pool.
	/// </summary>
	public void InitSkillManager()
	{
		if (cacheManager == null) {
			cacheManager = gameObject.AddComponent<CacheObjectManager> ();
		}
		cacheManager.InitCachePool ();
	}


	/// <summary>
	/// 初始化军队缓冲数据管理器
	/// </summary>
	public void InitActorManager()
	{
		// The actor cache is added on the first call, and Init runs on it every time.
		if (actorCacheMgr == null) {

			actorCacheMgr = gameObject.AddComponent<ActorCacheManager>();
		}
		actorCacheMgr.Init ();
	}
		
	/// <summary>
	/// Teardown order is: disconnect the network, remove the NetworkHandle, stop background music,
	/// then clear account data. reloadGame repeats the same steps before reloading.
	/// </summary>
	void OnApplicationQuit()
	{
		Debug.Log("Application ending after " + Time.time + " seconds");
		if (networkManager != null)
			networkManager.disconnectNetwork();

		// Unity defers Destroy to the end of the frame, so the handle still exists for the rest of
		// this method.
		if (gameObject.GetComponent<NetworkHandle>() != null)
			Destroy(GetComponent<NetworkHandle>());

		//监听退出时声音回调
		if (_audioManager != null)
			_audioManager.StopPlayBackgroundMusic();
		// 清理数据
		cleanData ();
	}

	/// <summary>
	/// Returns to login by tearing down this manager and loading the Loading scene with Login as
	/// the target. IsSealAcutor's warning dialog calls it when an account is frozen.
	/// </summary>
	public void reloadGame()
	{
		Debug.Log ("Reload Game");
		if (networkManager != null){
			networkManager.disconnectNetwork ();
		}
		if (gameObject.GetComponent<NetworkHandle>() != null){
			Destroy(GetComponent<NetworkHandle>());
		}

		//监听退出时声音回调
		if (_audioManager != null){
			_audioManager.StopPlayBackgroundMusic();
		}

		cleanData ();

		// Removes the persistent manager itself. Unity finishes the destroy after this frame, so
		// the scene switch below still runs.
		Destroy (gameObject);

		// Set before the load so the Loading scene knows it should continue to Login.
		SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.Login;
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Resets per-account state so a new login starts fresh. UserInfo, deviceInfo and
	/// battleSystemData become null, and only initData, called from Init, recreates them.
	/// </summary>
	private void cleanData()
	{
		// Stops every Invoke on this component, including NowTimeTimer, so NowTime stops advancing
		// after cleanup.
		CancelInvoke ();

		//Battle clean 
		if (BattleSystemControl.Instance != null)
			BattleSystemControl.Instance.BattleSceneOver ();	

		battleSystemData = null;
		UserInfo = null;
		deviceInfo = null;

		heroPos = null;
		CurHeroPos.Clear ();
		worldBossAddHeros = null;
		LocationAddHeroList = null;
		// Singletons outside this class are reset here as well, so switching accounts clears
		// DataManager's time records and the base model guider.
		DataManager.Instanta.dicRecordTime.Clear ();
		DataManager.Instanta.OnSwitchAccount ();
		FristRechargeInfo.Clear ();
		PlayerOpenModelGuideHelp.mInstance.baseModelGuider = null;

		// Battle speed returns to 0 and auto-skill is switched off, so the next account starts
		// with default battle settings.
		Config.BattleSpeed = 0;
		Config.IsOpenAutoSkill = false;
	}

	/// <summary>
	/// Recreates the objects that cleanData sets to null; Init calls it before anything else.
	/// </summary>
	private void initData()
	{
		deviceInfo = new CSUserRegisterReq();
		UserInfo = new PBUser();
		battleSystemData = new BattleSystemData ();
		playerGuideSetup = new PlayerGuideSetup ();
	}

	public CSUserRegisterReq DeviceInfo
	{
		get { return deviceInfo; }
		set { deviceInfo = value; }
	}

	public NetworkManager NetworkManager
	{
		get { return networkManager; }
		set { networkManager = value; }
	}

	public NetworkHandle NetworkHandle
	{
		get { return networkHandle; }
		set { networkHandle = value; }

	}

	public PBNotice LocalPBNotice
	{
		get { return localPBNotice; }
		set { localPBNotice = value; }
		
	}

	/// <summary>
	/// The getter creates the map on demand with capacity 9, so it never returns null, even after
	/// cleanData or after null is assigned.
	/// </summary>
	public Dictionary<int, SCHeroPos> HeroPos
	{
		get 
		{
			if (heroPos == null) {
				heroPos = new Dictionary<int, SCHeroPos> (9);
			}
			return heroPos; 
		}
		set { heroPos = value; }
	}
		

	/// <summary>
	/// The first read adds a LoadingComponent to this GameObject, so reading the property can
	/// attach a component.
	/// </summary>
	public LoadingComponent LoadingComponent
	{
		get 
		{
			if(_loadingComponent == null)
			{
				_loadingComponent = gameObject.AddComponent<LoadingComponent>();
			}
			return _loadingComponent; 
		}
	}

	public AudioManager AudioManager
	{
		get { return _audioManager; }
	}

	public BattleAudioCache BattleAudioCache
	{
		get { return battleAudioCache; }
	}

	public CacheObjectManager CacheManager
	{
		get { return cacheManager; }
	}
		
	public PlayerGuideSetup PlayerGuideSetupData
	{
		get{
			return playerGuideSetup;
		}
		set { 
			playerGuideSetup = value;
		}
	}
		
	public PBConsumption LocalPBConsumption
	{
		get { return localPBConsumption; }
		set { localPBConsumption = value; }
		
	}

	public PBArenapoints LocalPBArenapoints
	{
		get { return localPBArenapoints; }
		set { localPBArenapoints = value; }
	}

	public PBArenastore LocalPBArenastore
	{
		get { return localPBArenastore; }
		set { localPBArenastore = value; }
	}

	public PBArenarank LocalPBArenarank
	{
		get { return localPBArenarank; }
		set { localPBArenarank = value; }
	}

	public PBArmyactive LocalPBArmyactive
	{
		get { return localPBArmyactive; }
		set { localPBArmyactive = value; }
	}


	public PBArmystore LocalPBArmyStore
	{
		get { return localPBArmystore; }
		set { localPBArmystore = value; }
	}

	public PBRai LocalPBRaiders
	{
		get { return localPBRaiders; }
		set { localPBRaiders = value; }
	}

	public PBRecharge LocalPBRecharge
	{
		get { return localPBRecharge; }
		set { localPBRecharge = value; }
	}

	public PBguide LocalPBguide
	{
		get { return localPBguide; }
		set { localPBguide = value; }
	}

	public PBMail LocalPBMail
	{
		get { return localPBMail; }
		set { localPBMail = value; }
	}

	public PBVip LocalPBVip
	{
		get { return localPBVip; }
		set { localPBVip = value; }
	}

	public PBCoinstore LocalPBCoinstore
	{
		get { return localPBCoinstore; }
		set { localPBCoinstore = value; }
	}

	/// <summary>
	/// Reads the named constants by id before indexing the list. List.Find returns null for an
	/// absent id, so every id used below must exist. Otherwise the setter throws partway through,
	/// leaving the earlier fields updated and LocalPBConstParaProperty unchanged.
	/// </summary>
	public PBConstPara LocalPBConstPara
	{
		get { return localPBConstPara; }
		set { 
			localPBConstPara = value ;
			// The cast to int truncates any fractional num toward zero; for example, 2.9 becomes
			// 2.
			coinConversionDiamond = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 5).num;//铜钱转换钻石
			timeConversionDiamond = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 6).num;//时间转换钻石
			foodConversionDiamond = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 7).num;//粮食转换钻石
			skillConsumeDiamond = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 9).num;//升级技能消耗钻石
			refreshConsumeDiamond = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 11).num;//刷新消耗钻石
			updateNameDiamond = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 14).num;//改名消耗钻石
			marchTime = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 24).num;//行军时间
			AttackRestTime = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 25).num;//攻防武将复活时间
			MatchingWaitSartTime = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 30).num;//匹配等待时间（秒）
			FreeActivityTime = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 36).num;//活动冷却时间（秒）
			ActivityOnOff = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 51).num;//关闭活动开关
			PlunderTotalCount = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 53).num;//掠夺最大次数
			PayBtnOnOff = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 64).num;//触控支付开关 0 为开 1 为关 
			QuotaGiftBagOnOff = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 65).num;//0是开启礼包，1是屏蔽 
			ConversionCodeOnOff = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 67).num;//兑换码开关 0为开启 1为关闭 
			WonderfulActivities = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 68).num;//精彩活动开关  0为开启 1为关闭 
			RefreshPlunderCountCD = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 71).num;//掠夺刷新CD时间 
			DoubleRebateBtnOnOff = (int)localPBConstPara.ConstParaList.Find ((PBConstParaProperty x) => x.id == 79).num;//双倍返利 0为开 1为关 
			MarqueeCirculationCD = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 90).num;//系统大喇叭滚动公告时间间隔（分钟）
			BroadcastTime = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 91).num;//消耗钻石广播最小值
			ShowOffTime = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 92).num;//呐喊间隔（秒）
			KowtowCount = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 93).num;//膜拜次数
			WeChatShareBtnOnOff = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 100).num;//微信分享大礼奖励 开关   0为开启 1为关闭
			AnswerInfoCount = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 101).num;//答题奖励领取次数
			// This writes a static field on FriendUIScene, so assigning the table also sets that
			// screen's help count.
			FriendUIScene.helpCount = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 42).num;//好友赠送粮草次数

			// Built only after every field has been read. Duplicate ids in the list make
			// Dictionary.Add throw.
			LocalPBConstParaProperty = new Dictionary<int, PBConstParaProperty>();
			foreach (PBConstParaProperty property in value.ConstParaList)
			{
				LocalPBConstParaProperty.Add(property.id, property);
			}
		}
	}

	/// <summary>
	/// Replaces LocalPBLanguage completely on each assignment, so GetLanguageString sees only the
	/// latest table.
	/// </summary>
	public PBLanguage VarPBLanguage
	{	
		get { return varPBLanguage; }
		set { 
			varPBLanguage = value;
			LocalPBLanguage = new Dictionary<string, PBLanguageProperty>();
			foreach (PBLanguageProperty property in value.LanguageList)
			{
				LocalPBLanguage.Add(property.ID, property);
			}
		}
	}

	/// <summary>
	/// World boss, boss system and world reward tables all follow the same rebuild pattern, each
	/// keyed by its ID field.
	/// </summary>
	public PBWorldBoss VarPBWorldBoss
	{	
		get { return varPBWorldBoss; }
		set { 
			varPBWorldBoss = value;
			LocalPBWorldBoss = new Dictionary<int, PBWorldBossProperty>();
			foreach (PBWorldBossProperty property in value.WorldBossList)
			{
				LocalPBWorldBoss.Add(property.ID, property);
			}
		}
	}

	public PBBossSystem VarPBBossSystem
	{	
		get { return varPBossSystem; }
		set { 
			varPBossSystem = value;
			LocalPBBossSystem = new Dictionary<int, PBBossSystemProperty>();
			foreach (PBBossSystemProperty property in value.BossSystemList)
			{
				LocalPBBossSystem.Add(property.ID, property);
			}
		}
	}

	public PBWorldReward VarWorldReward
	{	
		get { return varWorldReward; }
		set { 
			varWorldReward = value;
			LocalPBWorldReward = new Dictionary<int, PBWorldRewardProperty>();
			foreach (PBWorldRewardProperty property in value.WorldRewardList)
			{
				LocalPBWorldReward.Add(property.ID, property);
			}
		}
	}

	/// <summary>
	/// Setter-only: the table object is not kept, only its rows keyed by ID.
	/// </summary>
	public PBArmylog LocalArmylog
	{
		set {
			localPBArmylogProperty = new Dictionary<int, PBArmylogProperty>();
			foreach (PBArmylogProperty property in value.ArmylogList)
			{
				localPBArmylogProperty.Add(property.ID, property);
			}
		}
	}

	public PBTherion LocalTherion
	{
		set {
			localPBTherionProperty = new Dictionary<int, PBTherionProperty>();
			foreach (PBTherionProperty property in value.TherionList)
			{
				localPBTherionProperty.Add(property.id, property);
			}
		}
	}

	public PBZhoulihd LocalZhoulihd
	{
		set {
			localPBZhoulihdProperty = new Dictionary<int, PBZhoulihdProperty>();
			foreach (PBZhoulihdProperty property in value.ZhoulihdList)
			{
				localPBZhoulihdProperty.Add(property.ID, property);
			}
		}
	}

	/// <summary>
	/// Unlike the setter-only tables, this one also keeps the table object, and it keys rows by the
	/// lowercase id field.
	/// </summary>
	public PBAnswer LocalAnswer
	{	
		get {
			return localAnswer;
		}
		set {
			localPBAnswerProperty = new Dictionary<int, PBAnswerProperty>();
			localAnswer = value;
			foreach (PBAnswerProperty property in value.AnswerList)
			{
				localPBAnswerProperty.Add(property.id, property);
			}
		}
	}

	public PBAnswerRd LocalAnswerRd
	{	
		get {
			return localAnswerRd;
		}
		set {
			localPBAnswerRdProperty = new Dictionary<int, PBAnswerRdProperty>();
			localAnswerRd = value;
			foreach (PBAnswerRdProperty property in value.AnswerRdList)
			{
				localPBAnswerRdProperty.Add(property.id, property);
			}
		}
	}

	/// <summary>
	/// Error-code rows are keyed by ID, and the map is rebuilt from scratch on every assignment.
	/// </summary>
	public PBErrorCode VarPBErrorCode
	{	
		get { return varPBErrorCode; }
		set { 
			varPBErrorCode = value;
			LocalPBErrorCode = new Dictionary<int, PBErrorCodeProperty>();
			foreach (PBErrorCodeProperty property in value.ErrorCodeList)
			{
				LocalPBErrorCode.Add(property.ID, property);
			}
		}
	}

	/// <summary>
	/// The travel, method and push tables are only stored; no index is built for them.
	/// </summary>
	public PBTravel LocalPBTravel
	{
		get { return localPBTravel; }
		set { localPBTravel = value; }
		
	}

	public PBTravelcon LocalPBTravelcon
	{
		get { return localPBTravelcon; }
		set { localPBTravelcon = value; }
		
	}

	public PBMethodb LocalPBMethodb
	{
		get { return localPBMethodb; }
		set { localPBMethodb = value; }
		
	}

	public PBMethods LocalPBMethods
	{
		get { return localPBMethods; }
		set { localPBMethods = value; }
		
	}

	public PBPush LocalPBPush
	{
		get { return localPBPush; }
		set { localPBPush = value; }
		
	}

	public PBSkill LocalPBSkill
	{
		get { return localPBSkill; }
		set { 
			localPBSkill = value;
			Dictionary<string, PBSkillProperty> dic = new Dictionary<string, PBSkillProperty>();
			foreach (PBSkillProperty skillProperty in value.PBSkillList)
			{
				// Each key is the ID text followed by the level text; for example, ID 1201 at Lv 3
				// gives "12013". Lookups must build the key the same way.
				dic.Add(skillProperty.ID.ToString()+skillProperty.Lv, skillProperty);
			}
			LocalPBSkillDictionary = dic;	
		}
	}

	public PBUpgrade LocalPBUpgrade
	{ 
		get { return localPBUpgrade; }
		set { 
			localPBUpgrade = value;
			Dictionary<int, PBUpgradeProperty> dic = new Dictionary<int, PBUpgradeProperty>();
			foreach (PBUpgradeProperty property in value.PBUpgradeList)
			{
				dic.Add(property.ID, property);
			}
			LocalPBUpgradeDictionary = dic;
		}
	}


	/// <summary>
	/// Fills LocalBuildingDictionary by ID, while LoadBuildingInfo searches localPBCity.CityList
	/// directly.
	/// </summary>
	public PBCity LocalPBCity
	{ 
		get { return localPBCity; }
		set { 
			localPBCity = value;
			Dictionary<int, PBCityProperty> dic = new Dictionary<int, PBCityProperty>();
			foreach (PBCityProperty property in value.CityList)
			{
				dic.Add(property.ID, property);	
			}
			LocalBuildingDictionary = dic;
		}
	}

	/// <summary>
	/// Indexes generals by ID. SetHeroAttackAttribute, InstantaHero and the team battle loader all
	/// read this map and throw on an unknown hero id.
	/// </summary>
	public PBGenerals LocalPBGenerals 
	{ 
		get { return localPBGenerals; }
		set { 
			localPBGenerals = value;
			Dictionary<int, PBGeneralsProperty> dic = new Dictionary<int, PBGeneralsProperty>();
			List<PBGeneralsProperty> ss = value.PBGeneralsList.OrderByDescending(x => x.Thetitle).ToList();
			foreach (PBGeneralsProperty property in value.PBGeneralsList)
			{
				dic.Add(property.ID, property);	
			}
			LocalPBGeneralsDictionary = dic;
		}
	}

	/// <summary>
	/// Returns whether the account is still frozen. A sealtime of 0 means no seal. Otherwise the
	/// account is frozen while sealtime is later than the server's nowtime; for example, 5000
	/// against 4000 gives true. In that case a warning whose OK button calls reloadGame is shown
	/// before returning.
	/// </summary>
	public bool IsSealAcutor(SCPlayerInfo scPlayerInfo)
	{
		XDebug.Log ("冻结时间:" + scPlayerInfo.sealtime + "," + scPlayerInfo.nowtime);
		if (scPlayerInfo.sealtime == 0) {
			return false;
		}
		bool isSeal = scPlayerInfo.sealtime > scPlayerInfo.nowtime ? true : false;
		//当前时间小于封号时间时，进行冻结账户
		if (isSeal) {
			// sealtime is in seconds, so it is multiplied by 1000 as a long before being passed to
			// Tool.CovertDataTime. This keeps the product out of int range limits, and the result
			// is shown in local time.
			Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK),
				string.Format(LanguageMgr.Get(R.Strings.txtSealAccout) + Environment.NewLine + "{0}",
					Tool.CovertDataTime(scPlayerInfo.sealtime * 1000L).ToLocalTime().ToString("yyyy/MM/dd hh:mm:ss")),
				()=>{reloadGame();});

		}

		return isSeal;
	}

	/// <summary>
	/// Invoked once per second by Init, so each call adds one second to NowTime.
	/// </summary>
	void NowTimeTimer ()
	{
		NowTime++;
	}

	/// <summary>
	/// 设置当前玩家信息
	/// </summary>
	public void LoadUserInfo(SCPlayerInfo scPlayerInfo)
	{
		// HotUpdataManager's disableNewLeader turns the tutorial off; otherwise a newguide value
		// of 0 marks a player who has not started the guide.
		UserInfo.isNewGuider = HotUpdataManager.Instance.disableNewLeader ? false:scPlayerInfo.newguide==0?true:false;
		// A guide level of 0 from the server is stored as 1; any other value is kept as is.
		UserInfo.guiderLv = scPlayerInfo.newguide == 0 ? 1 : scPlayerInfo.newguide;
		UserInfo.iconId = scPlayerInfo.resid;
		UserInfo.name = scPlayerInfo.name;
		UserInfo.updateNameNum = scPlayerInfo.setnamenum;
		UserInfo.exp = scPlayerInfo.exp;
		UserInfo.hp = scPlayerInfo.hp;
		UserInfo.itemfuninfo = scPlayerInfo.itemfuninfo;
		// One server time value seeds UserInfo, BZListUIScene and the local NowTime counter, so
		// all three start aligned.
		NowTime = UserInfo.nowtime = BZListUIScene.nowTime = scPlayerInfo.nowtime;
		// A missing list is replaced with an empty one so the loop below, and any later reader,
		// can iterate it.
		if (scPlayerInfo.itemfuninfo == null) {
			UserInfo.itemfuninfo = new List<SCItemFunInfo> ();
		}
		foreach (SCItemFunInfo item in UserInfo.itemfuninfo)
		{
			// Turns each absolute end time into the seconds remaining from the server's now,
			// changing the message objects in place. For example, endtime 10600 with nowtime 10000
			// becomes 600.
			item.endtime = item.endtime - scPlayerInfo.nowtime;
		}
		UserInfo.gold = scPlayerInfo.coin;//铜钱
		UserInfo.diamond = scPlayerInfo.diamond;//钻石

		// Negative VIP experience is clamped to 0.
		UserInfo.vipExp = Mathf.Max(0, scPlayerInfo.vip);
		// FindIndex returns the first VIP row whose threshold is above the player's experience,
		// and the level is the row before it. With thresholds 0, 100 and 500, an experience of 120
		// gives index 2 and level 1. Experience below the first threshold gives index 0, clamped
		// to level 0. Experience above every row finds nothing, and the level becomes 15.
		int vipIndex = Instance.LocalPBVipGift.VipGiftList.FindIndex((PBVipGiftProperty a) => a.vipexp > UserInfo.vipExp);
		UserInfo.vipLv = Mathf.Max(0, vipIndex >= 0 ? vipIndex - 1 : 15);
		XDebug.Log(string.Format("vipExp:{0},vipIndex:{1}, vipLv:{2}", UserInfo.vipExp, vipIndex, UserInfo.vipLv));

		UserInfo.vipgiftinfo = scPlayerInfo.vipgiftinfo;
		// 离线奖励时间
		UserInfo.onlinegiftflag = scPlayerInfo.onlinegiftflag + 1;
		// The gift deadline is set only while OnlineGiftTime is still 0, so a later LoadUserInfo
		// does not restart a running countdown. The flag was raised by one above so it points at
		// the next gift row.
		if (LocalPBOnlineGiftictionary.ContainsKey(UserInfo.onlinegiftflag) && OnlineGiftTime == 0)
			OnlineGiftTime = LocalPBOnlineGiftictionary[UserInfo.onlinegiftflag].spacetime + NowTime;
		// 活动开启
		UserInfo.activityBeginningDays = (scPlayerInfo.nowtime -scPlayerInfo.activitytime.Find((SCActivityTime t)=>t.id == 3).begintime) / 86400 + 1;
		// When a record is present, activityrecord and listActivityRecord refer to the same list;
		// when it is absent, each gets its own empty list.
		if (scPlayerInfo.activityrecord == null)
		{
			UserInfo.activityrecord = new List<OneActivityId> ();
			UserInfo.listActivityRecord = new List<OneActivityId> ();
		}
		else
		{
			UserInfo.activityrecord = scPlayerInfo.activityrecord.oneactivityid;
			UserInfo.listActivityRecord = scPlayerInfo.activityrecord.oneactivityid;
		}
		UserInfo.todayactivitynum = scPlayerInfo.todayactivitynum;

		UserInfo.food = scPlayerInfo.food;
		UserInfo.lastsignintime = scPlayerInfo.lastsignintime;
		UserInfo.month = scPlayerInfo.month;
		UserInfo.monthnum = scPlayerInfo.monthnum;
		UserInfo.signingetnum = scPlayerInfo.signingetnum;
		UserInfo.signinnum = scPlayerInfo.signinnum;
		// Both timestamps are shifted by the same constant and integer-divided into 86400-second
		// days. isSignin is false only when the last sign-in falls in the same day bucket as now,
		// and true otherwise.
		int ToDaytimestamp = (scPlayerInfo.nowtime - 1325358000) / 86400;
		int TiaoZhengtimestamp = (scPlayerInfo.lastsignintime - 1325358000) / 86400;
		if (TiaoZhengtimestamp == ToDaytimestamp)
			UserInfo.isSignin = false;
		else
			UserInfo.isSignin = true;
		UserInfo.activenum = scPlayerInfo.activenum;
		UserInfo.carnivalActivenum = scPlayerInfo.coin_1;
		UserInfo.activereceive = scPlayerInfo.activereceive;
		UserInfo.safeTime = scPlayerInfo.safetime;

		int exp = 0;
		// LvByExp derives the player level from the Gameplayer column of the upgrade table and
		// writes the next level's threshold into exp.
		UserInfo.lv = LvByExp(UserInfo.exp,ref exp,"UserExp");
		UserInfo.nextExp = exp;

		UserInfo.monthCard = scPlayerInfo.monthcard;
		UserInfo.monthCardTime = scPlayerInfo.monthcardtime;
		UserInfo.lastLongCardGetTime = scPlayerInfo.monthlasttime;
		// Any positive monthflag counts as having bought the long card, and the raw flag is kept
		// in longCard.
		UserInfo.isBuyLongCard = scPlayerInfo.monthflag > 0;
		UserInfo.longCard = scPlayerInfo.monthflag;
		XDebug.Log(string.Format("month num:{0},Time:{1}, IsBuyLongCard:{2},Time:{3}", 
			UserInfo.monthCard, UserInfo.monthCardTime, UserInfo.isBuyLongCard, UserInfo.lastLongCardGetTime));
		UserInfo.todayactivitylasttime = scPlayerInfo.todayactivitylasttime;
		UserInfo.CreateTime = scPlayerInfo.createtime;
		UserInfo.buymoneynum = scPlayerInfo.buymoneynum;
		UserInfo.buyfoodsnum = scPlayerInfo.buyfoodsnum;
		// These static fields pass the counts straight to the conversion, store and army screens,
		// which read them without going through UserInfo.
		DiamondConvertUIScene.convertGoldNum = UserInfo.buymoneynum;
		DiamondConvertUIScene.convertFoodNum = UserInfo.buyfoodsnum;
		UserInfo.coinshopfreeflushnum = scPlayerInfo.coinshopfreeflushnum;
		UserInfo.bossshopfreeflushnum = scPlayerInfo.bossshopfreeflushnum;
		UserInfo.arenashopfreeflushnum = scPlayerInfo.arenashopfreeflushnum;
		UserInfo.armyshopfreeflushnum = scPlayerInfo.armyshopfreeflushnum;
		StoreUIScene.goldFreeFlushNum = UserInfo.coinshopfreeflushnum;
		StoreUIScene.bossFreeFlushNum = UserInfo.bossshopfreeflushnum;
		ArmyStoreUIScene.freeFlushNum = UserInfo.armyshopfreeflushnum;
		ArmyMainUIScene.listOneNum = scPlayerInfo.armyactivenum;
		ArmyMainUIScene.armyMoney = scPlayerInfo.armymoney;
		UserInfo.teamattnum = scPlayerInfo.teamattnum;
		UserInfo.activitytime = scPlayerInfo.activitytime;
		listActivityTime = scPlayerInfo.activitytime;
		// DayOfWeek is 0 for Sunday and 6 for Saturday. Weekends read the team-copy limit from
		// constant 44 and weekdays from constant 43, so the constant table must be assigned before
		// LoadUserInfo.
		int weekday = (int)Tool.GetTime(NowTime).DayOfWeek;
		if (weekday == 0 || weekday == 6) {
			CopyTeamTotalCount = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 44).num;//秘本挑战总次数  周末挑战次数
		} else {
			CopyTeamTotalCount = (int)localPBConstPara.ConstParaList.Find((PBConstParaProperty x) => x.id == 43).num;//秘本挑战总次数 非周末挑战次数
		}
		UserInfo.lastsharetime = scPlayerInfo.lastsharetime;
		// The circulating marquee queue is emptied before it is refilled, so a second login does
		// not repeat old broadcasts.
		if (MarqueePanelControl.CirculationMarqueeContentQueue.Count > 0)
		{
			MarqueePanelControl.CirculationMarqueeContentQueue.Clear ();
		}
		foreach (var oneBroadInfo in scPlayerInfo.onebroadinfo)
		{
			// Line breaks are replaced with spaces so each broadcast fits on one scrolling line.
			string content = oneBroadInfo.str.Replace("\n"," ");
			MarqueePanelControl.CirculationMarqueeContentQueue.Add (content);
		}

		// Throne data is applied only when the server sends it; otherwise the previous values
		// stay.
		if (scPlayerInfo.emperorinfo != null) {
			ThroneTimeRemaining = scPlayerInfo.emperorinfo.lefttime + NowTime;//开始通知服务器剩余时间
			// 如果第一登录的时候,看见王座上还是上一届的帝王
			if (scPlayerInfo.emperorinfo.lefttime <= 0 && scPlayerInfo.emperorinfo.playernum > 0)
				CurrEmperorText = scPlayerInfo.emperorinfo.emperorinfo [0].name;
			UserInfo.throneRank = scPlayerInfo.emperorinfo.rank;
			UserInfo.broadcastCounted = scPlayerInfo.emperorinfo.broadwordtimes;
			UserInfo.prizenum = scPlayerInfo.emperorinfo.prizenum;
		}
	}
	// 初始化首次充值列表
	public void InitFirstRechargeInfo (List<warprotocol.OneRecharge> data)
	{
		// Replaces the list with the ids from data in their given order; duplicate ids are kept.
		FristRechargeInfo.Clear ();
		for (int i = 0; i < data.Count; i++) {
			FristRechargeInfo.Add (data [i].id);// 将已经购买的充值表的id记下来
			XDebug.Log ("====> Recharge First Info :" + data [i].id);
		}
	}
	/// <summary>
	/// By exp to calc level.
	/// </summary>
	/// <returns>The level.</returns>
	/// <param name="Exp">Exp.</param>
	/// <param name="ExpType">Exp type.</param>
	public int LvByExp(int Exp,ref int nextExp, string ExpType)
	{
		// Walks the upgrade table from the last row down and stops at the first row whose
		// threshold for the chosen ExpType is at or below Exp. That row's ID is the level, and the
		// next row's threshold goes into nextExp. With Gameplayer thresholds 0, 100 and 300 for
		// IDs 1, 2 and 3, Exp 150 gives level 2 and nextExp 300. If no row matches, or ExpType is
		// neither "UserExp" nor "GeneralsExp", the result is 1 and nextExp is left unchanged.
		int curLevel = 1;
		// The downward scan expects thresholds to rise with row index. The rows are read through
		// Instance rather than this object.
		for (int i = Instance.LocalPBUpgrade.PBUpgradeList.Count - 1; i >= 0; i--)
		{
			if(ExpType == "UserExp"&& Exp >= Instance.LocalPBUpgrade.PBUpgradeList[i].Gameplayer)
			{
				curLevel = Instance.LocalPBUpgrade.PBUpgradeList [i].ID;
				//计算下级别玩家等级或武将等级所需经验
				if (i == Instance.LocalPBUpgrade.PBUpgradeList.Count-1) {
					// The top row has no next level, so nextExp equals its own threshold.
					nextExp = Instance.LocalPBUpgrade.PBUpgradeList [i].Gameplayer;
				} else {
					nextExp = Instance.LocalPBUpgrade.PBUpgradeList [i + 1].Gameplayer;				
				}
				break;
			}
			else if(ExpType == "GeneralsExp"&& Exp >= Instance.LocalPBUpgrade.PBUpgradeList[i].Generals)
			{
				curLevel = Instance.LocalPBUpgrade.PBUpgradeList [i].ID;
				if (i == Instance.LocalPBUpgrade.PBUpgradeList.Count-1) {
					nextExp = Instance.LocalPBUpgrade.PBUpgradeList [i].Generals;
				} else {
					nextExp = Instance.LocalPBUpgrade.PBUpgradeList [i + 1].Generals;				
				}
				break;
			}
		}
		return curLevel;
	}

	/// <summary>
	/// 初始化建筑信息.
	/// </summary>
	public void LoadBuildingInfo(List<SCCityInfo> scCityInfoList)
	{
		// Builds one Building per server entry and adds it under its Type. A city-table row with
		// the same ID must exist; otherwise Find returns null and reading Consume throws.
		foreach (var scCityInfo in scCityInfoList)
		{
			
			Building Building = new Building();
			Building.Id = scCityInfo.id;
			Building.Type = scCityInfo.type;
			Building.Uptime = scCityInfo.uptime;
			Building.Collecttime = scCityInfo.collecttime;
			// The level comes from the id: take the remainder after 190000, then its last two
			// digits. For example, id 190312 gives 312 and then 12.
			Building.Lv = (scCityInfo.id % 190000) % 100;
			string consume = Instance.localPBCity.CityList.Find(x => x.ID == Building.Id).Consume;
			// A non-empty Consume must contain ':'. The text before the first colon becomes
			// ConsumeType; for example, "3:200" gives "3".
			if (consume.Length>0) {
				Building.ConsumeType = consume.Substring (0, consume.IndexOf (':'));
			}
			BuildingDictionary.Add(Building.Type, Building);
		}
	}

	/// <summary>
	/// 加载或刷新掠夺对象列表.
	/// </summary>
	public  void LoadSCPlunderDictionary(List<SCRobPlayerListInfo> playerlist)
	{
		// Appends to PlunderList without clearing it, so refreshing twice keeps the earlier
		// targets unless the caller empties the list first.
		XDebug.Log("xxxx" + playerlist.Count + "掠夺敌方信息...");
		for (int i = 0; i < playerlist.Count; i++)
		{
			Plunder Plunder = new Plunder();
			Plunder.uid = playerlist[i].uid;
			Plunder.lv = playerlist[i].lv;
			Plunder.name = playerlist[i].name;
			Plunder.sign = playerlist[i].sign;
			Plunder.safetime = playerlist[i].safetime;
			Plunder.citydefposinfo = playerlist[i].citydefposinfo;
			Plunder.citydefinfo = playerlist[i].citydefinfo;
			PlunderList.Add(Plunder);
		}
	}

	/// <summary>
	/// 设置当前玩家的城战军信息.
	/// </summary>
	public void LoadSCMyCity(SCRobInfo _Plunder)
	{
		MyCity.sign = _Plunder.sign;
		MyCity.flushnum = _Plunder.flushnum;
		MyCity.robnum = _Plunder.robnum;
		MyCity.lastPlunderTime = _Plunder.autoaddnumtime;
		MyCity.nowtime = _Plunder.nowtime - 7;
		MyCity.citydeftime = _Plunder.citydeftime;
		MyCity.citydefposinfo = _Plunder.citydefposinfo;
		MyCity.attreport = _Plunder.attreport;
		MyCity.defreport = _Plunder.defreport;
		// Each defensive slot that holds a hero (heroid > 0) has its pos raised by one in place;
		// for example, 0 becomes 1. Empty slots keep their value, and running this twice on the
		// same message shifts the positions twice.
		for (int i = 0; i < MyCity.citydefposinfo.Count; i++)
		{
			for (int j = 0; j < MyCity.citydefposinfo[i].heropos.Count; j++)
			{
				if (MyCity.citydefposinfo[i].heropos[j].heroid > 0)
				{
					MyCity.citydefposinfo[i].heropos[j].pos += 1;
				}
			}
		}
	}

	/// <summary>
	/// Turns robot team members into battle actors using the team and monster tables, then appends
	/// them to PlayerActorProperty. Only ids below 10000 are handled here; other entries are
	/// skipped. The team row is found by the player id, and its HeroID must exist in the monster
	/// table; both lookups use indexers that throw on a missing key.
	/// </summary>
	public void LoadSCCopyTeamBattleRobotInfo(List<OnePlayer> robotlayerlist)
	{
		int ArmsType = 0;
		for (int i = 0; i < robotlayerlist.Count; i++)
		{

			OnePlayer oneplayer = robotlayerlist[i];
			if (oneplayer.id < 10000)
			{
				PBTeamProperty teamProperty = Instance.LocalPBTeamProperty[oneplayer.id];
				PBMonsterProperty monsterProperty = Instance.LocalPBMonsterDicitionay[teamProperty.HeroID];
				// The robot's hero id, name, level and star are written back into the OnePlayer
				// object, so the caller's list changes too.
				oneplayer.heroid = teamProperty.HeroID;			
				oneplayer.name = teamProperty.RobotName;
				oneplayer.herolv = teamProperty.HeroLV;
				oneplayer.herostar = teamProperty.Herostar;

				ArmsType = monsterProperty.ArmsType;

				ActorProperty actorProp = new ActorProperty();
				// Group is the position modulo 3, and Index is the raw position; for example, pos
				// 7 gives group 1 and index 7.
				actorProp.Group = oneplayer.pos % 3;
				actorProp.Index = oneplayer.pos;
				actorProp.IsPlayer = true;
				actorProp.BattleCount = 0;
				actorProp.TeamSkillId = monsterProperty.TeamSkill;

				// heroid was just copied from the team row, so this finds the same monster row as
				// monsterProperty.
				PBMonsterProperty heroProperty = Instance.LocalPBMonsterDicitionay[oneplayer.heroid];
				actorProp.HeroProperty = new HeroProperty();
				actorProp.HeroProperty.ID = oneplayer.heroid;
				actorProp.HeroProperty.IconId = heroProperty.Resources;
				actorProp.HeroProperty.ModelID = heroProperty.ModelID;
				actorProp.HeroProperty.DeadSound = heroProperty.DeadSound;
				actorProp.HeroProperty.Name = oneplayer.name;
				actorProp.HeroProperty.Type = heroProperty.AttType;
				actorProp.HeroProperty.AttackDist = heroProperty.Distance;
				actorProp.HeroProperty.Attack = heroProperty.Attack;
				actorProp.HeroProperty.Def = heroProperty.Defense;
				actorProp.HeroProperty.Hp = heroProperty.HP;
				actorProp.HeroProperty.MaxHP = heroProperty.HP;
				actorProp.HeroProperty.Intel = heroProperty.Intelligence;
				actorProp.HeroProperty.MoveSpeed = heroProperty.Speed;
				actorProp.HeroProperty.IdleTime = 0f;
				actorProp.HeroProperty.WaitAtkTime = 1f;
				actorProp.HeroProperty.EnterSound = 0;
				// Skill cast chance is one percent per intelligence point plus the base
				// Probability; for example, Intel 40 and Probability 0.1 give 0.5.
				actorProp.HeroProperty.SkillCastRatio = actorProp.HeroProperty.Intel * 0.01f + heroProperty.Probability;

				// Power rating is half of attack plus intelligence, plus defense, plus 5% of HP,
				// plus 10 per level, rounded. For example, Attack 200, Intel 100, Defense 80, HP
				// 2000 and level 5 give 150 + 80 + 100 + 50 = 380.
				float value = (heroProperty.Attack + heroProperty.Intelligence) * 0.5f
				              + heroProperty.Defense + heroProperty.HP * 0.05f
				              + teamProperty.HeroLV * 10;
				actorProp.BattleCount = Mathf.RoundToInt(value);

				// Soldier stats come from the little-soldier table, keyed by the monster's
				// ArmsType, while the soldier count comes from the monster's ArmsNum.
				PBLittleProperty soliderProperty = Instance.LocalPBLittleProperty[heroProperty.ArmsType];
				actorProp.SoliderProperty = new SoliderProperty();
				actorProp.SoliderProperty.ID = heroProperty.ArmsType;
				actorProp.SoliderProperty.ModelID = soliderProperty.ModelID;
				actorProp.SoliderProperty.SoliderNum = heroProperty.ArmsNum;

				actorProp.SoliderProperty.SoldierType = soliderProperty.LittleType;
				actorProp.SoliderProperty.AttackType = soliderProperty.Atttype;
				actorProp.SoliderProperty.AttackDist = soliderProperty.Distance;
				actorProp.SoliderProperty.Attack = soliderProperty.Att;
				actorProp.SoliderProperty.Def = soliderProperty.Defense;
				actorProp.SoliderProperty.Hp = soliderProperty.Hp;
				actorProp.SoliderProperty.MoveSpeed = soliderProperty.Speed;
				actorProp.SoliderProperty.IdleTime = 0f;
				actorProp.SoliderProperty.WaitAtkTime = 1f;
				actorProp.SoliderProperty.EnterSound = 0;

				// Restraint and Priority are '|'-separated integer lists, and blank pieces are
				// skipped. For example, "2|5|" gives 2 and 5, while a non-numeric piece makes
				// int.Parse throw a FormatException.
				if (!string.IsNullOrEmpty(soliderProperty.Restraint))
				{
					string[] splitTypeStringArray = soliderProperty.Restraint.Split('|');
					foreach (string str in splitTypeStringArray)
					{
						if (string.IsNullOrEmpty(str.Trim()))
						{
							continue;
						}
						int type = int.Parse(str.Trim());
						actorProp.SoliderProperty.TrueShotTypeList.Add(type);
					}
				}
				actorProp.SoliderProperty.TrueShotAtkFate = soliderProperty.Increase;

				if (!string.IsNullOrEmpty(soliderProperty.Priority))
				{
					string[] splitTypeStringArray = soliderProperty.Priority.Split('|');
					foreach (string str in splitTypeStringArray)
					{
						if (string.IsNullOrEmpty(str.Trim()))
						{
							continue;
						}
						int type = int.Parse(str.Trim());
						actorProp.SoliderProperty.AttackPriorityType.Add(type);
					}
				}
				PlayerActorProperty.Add(actorProp);
			}		
		}

	}

	/// <summary>
	/// Builds a battle actor for each team member, appends it to PlayerActorProperty, and starts a
	/// fresh TeamData. The local player's entry reuses the owned Hero and records its hero and team
	/// skill in TeamData. Other members get a Hero rebuilt from the message, with the level derived
	/// from exp.
	/// </summary>
	public void LoadSCCopyTeamBattlePlayerInfo(List<OneTeamPlayer> teamplayerlist)
	{
		BattleSystemData battleSytemData = GameManager.Instance.battleSystemData;
		battleSytemData.TeamData = new TeamData();

		for (int i = 0; i < teamplayerlist.Count; i++)
		{
			OneTeamPlayer oneTeamPlayer = teamplayerlist[i];

			ActorProperty actorProp = new ActorProperty();
			actorProp.Group = oneTeamPlayer.pos % 3;
			actorProp.Index = oneTeamPlayer.pos;
			actorProp.IsPlayer = true;
			actorProp.BattleCount = 0;
			// Every member's hero id must exist in the generals table, or this indexer throws
			// before the member is processed.
			actorProp.TeamSkillId = Instance.LocalPBGeneralsDictionary[oneTeamPlayer.onehero.id].TeamSkill;
			XDebug.Log("actorProp.Index:"+actorProp.Index+","+oneTeamPlayer.playerinfo.name);
			Hero hero = new Hero ();
			if (teamplayerlist [i].playerinfo.uid == Instance.UserInfo.uid) {
				battleSytemData.TeamData.TeamSkillId = actorProp.TeamSkillId;
				battleSytemData.TeamData.HeroId = oneTeamPlayer.onehero.id;
				// HeroDictionary must already hold this hero. The owned Hero object is then
				// recalculated in place by SetHeroAttackAttribute below.
				hero = HeroDictionary [oneTeamPlayer.onehero.id];
				// The message's player name is replaced with the local name, which the actor's
				// display name then uses.
				oneTeamPlayer.playerinfo.name = Instance.UserInfo.name;
			} else {
				hero.id = oneTeamPlayer.onehero.id;
				hero.exp = oneTeamPlayer.onehero.exp;
				hero.starid = oneTeamPlayer.onehero.starid;
				hero.titleid = oneTeamPlayer.onehero.titleid;
				hero.titlelv = oneTeamPlayer.onehero.titlelv;
				hero.titleval = oneTeamPlayer.onehero.titleval;
				hero.soldiertypeid = oneTeamPlayer.onehero.soldiertypeid;
				hero.heroskill = oneTeamPlayer.onehero.heroskill;
				hero.heroequip = oneTeamPlayer.onehero.heroequip;
				int exp = 0;
				hero.lv = LvByExp (hero.exp, ref exp, "GeneralsExp");
				hero.nextExp = exp;
				hero.IsGarrison = false;
				hero.convertnum = oneTeamPlayer.onehero.convertnum;
			}
			XDebug.Log(string.Format("team hero id:{0}, convertnum:{1},uid:{2}", hero.id, hero.convertnum, teamplayerlist [i].playerinfo.uid));
			// Recomputes the soldier count, the stats and FightingCapacity, all of which the actor
			// fields below read.
			Instance.SetHeroAttackAttribute (hero);
			PBGeneralsProperty generalsProperty = Instance.LocalPBGeneralsDictionary[hero.id];

			actorProp.HeroProperty = new HeroProperty();
			actorProp.HeroProperty.ID = generalsProperty.ID;
			// A converted hero (convertnum > 0) uses the ZS1 icon and model; others use the base
			// ones.
			actorProp.HeroProperty.IconId = hero.convertnum > 0 ? generalsProperty.ZS1Resources :generalsProperty.Resources;
			actorProp.HeroProperty.ModelID = hero.convertnum > 0 ? generalsProperty.ZS1ModelID : generalsProperty.ModelID;
			actorProp.HeroProperty.Qulity = hero.titlelv;
			actorProp.HeroProperty.DeadSound = generalsProperty.DeadSound;
			actorProp.HeroProperty.Name = oneTeamPlayer.playerinfo.name;;
			actorProp.HeroProperty.Type = generalsProperty.Type;
			actorProp.HeroProperty.AttackDist = generalsProperty.Distance;
			actorProp.HeroProperty.Attack = hero.Attack;
			actorProp.HeroProperty.Def = hero.Defense;
			actorProp.HeroProperty.Hp = (int)hero.HP;
			actorProp.HeroProperty.MaxHP = actorProp.HeroProperty.Hp;
			actorProp.HeroProperty.Intel = hero.Intelligence;
			actorProp.HeroProperty.MoveSpeed = generalsProperty.Speed;
			actorProp.HeroProperty.IdleTime = 0f;
			actorProp.HeroProperty.WaitAtkTime = 1f;
			actorProp.HeroProperty.EnterSound = 0;
			actorProp.HeroProperty.SkillCastRatio = actorProp.HeroProperty.Intel * 0.01f + generalsProperty.Probability;
			// Only the local player's actor carries a user uid; teammates get 0.
			if (teamplayerlist [i].playerinfo.uid == Instance.UserInfo.uid) {
				actorProp.HeroProperty.UserUID = Instance.UserInfo.uid;
			} else {
				actorProp.HeroProperty.UserUID = 0;
			}

			// Looks up the soldier row by the member's soldier id. When it is missing, continue
			// skips the member and no actor is added.
			PBArmsProperty soliderProperty = DataManager.Instanta.LocalArmsList.PBArmsList.Find(a => a.ID == oneTeamPlayer.onesoldier.soldierid);
			if (soliderProperty == null) {
				continue ;		
			}

			actorProp.SoliderProperty = new SoliderProperty();
			actorProp.SoliderProperty.ID =  soliderProperty.ID;
			actorProp.SoliderProperty.ModelID = soliderProperty.ModelID;
			actorProp.SoliderProperty.SoldierType = soliderProperty.Type;
			actorProp.SoliderProperty.SoliderNum = hero.TragbarSoldiersNum;
			actorProp.SoliderProperty.AttackType = soliderProperty.Attacktype;
			actorProp.SoliderProperty.AttackDist = soliderProperty.Distance;
			actorProp.SoliderProperty.Attack = soliderProperty.Attack;
			actorProp.SoliderProperty.Def = soliderProperty.Defense;
			actorProp.SoliderProperty.Hp = soliderProperty.Hp;
			actorProp.SoliderProperty.MoveSpeed = soliderProperty.Speed;
			actorProp.SoliderProperty.IdleTime = 0f;
			actorProp.SoliderProperty.WaitAtkTime = 1f;
			actorProp.SoliderProperty.EnterSound = 0;

			// Power rating here is the hero's FightingCapacity rounded to an integer.
			actorProp.BattleCount = Mathf.RoundToInt(hero.FightingCapacity);

			//set Restraint
			if (!string.IsNullOrEmpty(soliderProperty.Restraint))
			{
				string[] splitTypeStringArray = soliderProperty.Restraint.Split('|');
				foreach (string str in splitTypeStringArray)
				{
					if (string.IsNullOrEmpty(str.Trim()))
					{
						continue;
					}
					int type = int.Parse(str.Trim());
					actorProp.SoliderProperty.TrueShotTypeList.Add(type);
				}
			}
			actorProp.SoliderProperty.TrueShotAtkFate = soliderProperty.Increase;

			if (!string.IsNullOrEmpty(soliderProperty.Priority))
			{
				string[] splitTypeStringArray = soliderProperty.Priority.Split('|');
				foreach (string str in splitTypeStringArray)
				{
					if (string.IsNullOrEmpty(str.Trim()))
					{
						continue;
					}
					int type = int.Parse(str.Trim());
					actorProp.SoliderProperty.AttackPriorityType.Add(type);
				}
			}
			PlayerActorProperty.Add (actorProp);
		}
	}

	#region---武将系统-----
	/// <summary>
	/// 加载武将列表.
	/// </summary>
	public void LoadSCHeroDictionary(List<OneHero> heroList)
	{
		// A null list adds nothing. Each hero is appended to HeroList and keyed in HeroDictionary,
		// where a duplicate id throws after the list entry has already been added.
		for (int i = 0; heroList != null && i < heroList.Count; i++)
		{
			Hero hero = new Hero();
			hero.id = heroList[i].id;
			hero.exp = heroList[i].exp;
			hero.starid = heroList[i].starid;
			hero.titleid = heroList[i].titleid;
			hero.titlelv = heroList[i].titlelv;
			hero.titleval = heroList[i].titleval;
			hero.soldiertypeid = heroList[i].soldiertypeid;
			hero.convertnum = heroList[i].convertnum;
			hero.heroskill = heroList[i].heroskill;
			hero.heroequip = heroList[i].heroequip;
			int exp = 0;
			// The hero's level and next-level threshold come from the Generals column of the
			// upgrade table.
			hero.lv = LvByExp(hero.exp, ref exp, "GeneralsExp");
			hero.nextExp = exp;
			hero.IsGarrison = false;
			SetHeroAttackAttribute(hero);
			HeroList.Add(hero);
			HeroList.OrderByDescending(x => x.titlelv).ToList();
			HeroDictionary.Add(hero.id, hero);
		}
	}

	/// <summary>
	/// 根据武将等级设置带兵数量
	/// </summary>
	/// <returns>The hero tragbar soldiers number.</returns>
	/// <param name="Hero">Hero.</param>
	public int SetHeroTragbarSoldiersNum(Hero Hero)
	{
		// Soldier type 6 always carries 3 soldiers, whatever the level. Otherwise the count rises
		// with level: 1-5 gives 5, 6-8 gives 6, 9-10 gives 7, 11-12 gives 8, 13-14 gives 9, and 15
		// or more gives 10. A level of 0 or below matches no branch and keeps the previous value;
		// for example, level 12 gives 8.
		if( Hero.soldiertypeid == 6)//弓骑兵HeroSoldiers=3 弓骑兵师别ID==6
		{
			Hero.TragbarSoldiersNum = 3 ;
		}
		else if(Hero.lv >=15)//15级后=10
		{
			Hero.TragbarSoldiersNum = 10;
		}
		else   if( Hero.lv >=13  && Hero.lv<=14)//13--14级 9个兵
	   {
		    Hero.TragbarSoldiersNum = 9 ;
	   }
	   else   if( Hero.lv >= 11  && Hero.lv<=12)//11--12级 8个兵
	   {
		   Hero.TragbarSoldiersNum = 8;
	   }
	   else   if( Hero.lv >=9  && Hero.lv <= 10)//9--10级 7个兵
	   {
		   Hero.TragbarSoldiersNum = 7;
	   }
	   else if(Hero.lv >= 6 && Hero.lv <=8)//6--8级 6个兵
	   {
		   Hero.TragbarSoldiersNum = 6;
	   }
	   else if(Hero.lv >= 1  && Hero.lv <= 5)//1--5级 5个兵
	   {
		   Hero.TragbarSoldiersNum = 5;
	   }
		return Hero.TragbarSoldiersNum ;
	}

	/// <summary>
	/// Sets the hero attack attribute.
	/// </summary>
	/// <param name="Hero">Hero.</param>
	public void SetHeroAttackAttribute(Hero Hero)
	{
		// The soldier count is set first. It does not feed the stats below, but callers read
		// TragbarSoldiersNum after this call.
		SetHeroTragbarSoldiersNum (Hero);

		//计算装备加成
		float Output = 0.0f;
		float Defense = 0.0f;
		float Intelligence = 0.0f;
		float Attack = 0.0f;
		// Each equipment level adds 5% to that piece's base stats, using a multiplier of level *
		// 0.05 + 1. For example, a level-4 item with Attack 100 contributes 120.
		float strengLvInc = 0.05f;
		for (int i = 0; i < Hero.heroequip.Count; i++)
		{
			// Every equipped id must exist in LocalPBEquipDictionary.
			PBEquipProperty equip = Instance.LocalPBEquipDictionary [Hero.heroequip [i].id];
			Output += equip.Output * (Hero.heroequip[i].lv * strengLvInc + 1);
			Defense += equip.Defense * (Hero.heroequip[i].lv * strengLvInc + 1);
			Intelligence += equip.Intelligence * (Hero.heroequip[i].lv * strengLvInc + 1);
			Attack += equip.Attack * (Hero.heroequip[i].lv * strengLvInc + 1);
		}
		//计算军师血量，攻，防，智，---(武将等级-1)(成长表值)
		//称号提升项*称号等级 + 装备提升项
		if (Hero.convertnum > 0) {
			// Each stat = (level - 1) * star growth + title stat * title level + equipment total +
			// the general's base, using the ZS1 base for converted heroes. For example, level 10,
			// growth 5, title stat 8 at title level 3, equipment 120 and base 200 give 45 + 24 +
			// 120 + 200 = 389. The title key is the title id text followed by the title level,
			// matching how LocalPBThetitle builds its keys.
			Hero.HP = (Hero.lv - 1) * LocalPBStargrowthDictionary [Hero.starid].Output + LocalPBThetitleDictionary [Hero.titleid.ToString() + Hero.titlelv].Output * Hero.titlelv + Output + LocalPBGeneralsDictionary [Hero.id].ZS1Hp;
			Hero.Defense = (Hero.lv - 1) * LocalPBStargrowthDictionary [Hero.starid].Defense + LocalPBThetitleDictionary [Hero.titleid.ToString() + Hero.titlelv].Defense * Hero.titlelv + Defense + LocalPBGeneralsDictionary [Hero.id].ZS1Defense;
			Hero.Intelligence = (Hero.lv - 1) * LocalPBStargrowthDictionary [Hero.starid].Intelligence + LocalPBThetitleDictionary [Hero.titleid.ToString() + Hero.titlelv].Intelligence * Hero.titlelv + Intelligence + LocalPBGeneralsDictionary [Hero.id].ZS1Intelligence;
			Hero.Attack = (Hero.lv - 1) * LocalPBStargrowthDictionary [Hero.starid].Attack + LocalPBThetitleDictionary [Hero.titleid.ToString() + Hero.titlelv].Attack * Hero.titlelv + Attack + LocalPBGeneralsDictionary [Hero.id].ZS1Attack;
		} else {
			Hero.HP = (Hero.lv - 1) * LocalPBStargrowthDictionary [Hero.starid].Output + LocalPBThetitleDictionary [Hero.titleid.ToString() + Hero.titlelv].Output * Hero.titlelv + Output + LocalPBGeneralsDictionary [Hero.id].Hp;
			Hero.Defense = (Hero.lv - 1) * LocalPBStargrowthDictionary [Hero.starid].Defense + LocalPBThetitleDictionary [Hero.titleid.ToString() + Hero.titlelv].Defense * Hero.titlelv + Defense + LocalPBGeneralsDictionary [Hero.id].Defense;
			Hero.Intelligence = (Hero.lv - 1) * LocalPBStargrowthDictionary [Hero.starid].Intelligence+ LocalPBThetitleDictionary [Hero.titleid.ToString() + Hero.titlelv].Intelligence * Hero.titlelv+Intelligence + LocalPBGeneralsDictionary [Hero.id].Intelligence;
			Hero.Attack = (Hero.lv - 1) * LocalPBStargrowthDictionary [Hero.starid].Attack + LocalPBThetitleDictionary [Hero.titleid.ToString() + Hero.titlelv].Attack * Hero.titlelv + Attack +LocalPBGeneralsDictionary [Hero.id].Attack;
		}

		// FightingCapacity is half the sum of the four hero stats, plus the soldier type's attack,
		// HP and defense; DataManager supplies the soldier data by type id.
		SoldierData soldierData = DataManager.Instanta.GetSoldierDataByTypeId (Hero.soldiertypeid);
		Hero.FightingCapacity =  (Hero.Attack + Hero.Defense + Hero.HP + Hero.Intelligence) * 0.5f
			+ (soldierData.attack + soldierData.HP + soldierData.defense);

	}

	/// <summary>
	/// Creates a hero from its generals row as if newly obtained. Star, title and soldier type come
	/// from the table, skills from the '|'-separated Skill column, and four equipment slots from
	/// Weapon, Helmet, Armor and Mount, in that order. The hero goes into HeroList and
	/// HeroDictionary, so calling this for an id already owned throws on the dictionary Add.
	/// </summary>
	public Hero InstantaHero(int HeroId)
	{
		PBGeneralsProperty property = LocalPBGeneralsDictionary[HeroId];
		Hero hero = new Hero();
		hero.id = HeroId;
		hero.starid = property.Star;
		hero.titleid = property.Attribute;
		hero.titlelv = property.Thetitle;
		hero.soldiertypeid = property.Arms;
		// Empty pieces are not skipped here, unlike in the Restraint parsing, so the Skill text
		// must hold only integers between its separators.
		string[] skillstrArray = property.Skill.Split('|');
		for (int i = 0; i < skillstrArray.Length; i++)
		{
			OneHeroSkill oneHeroSkill = new OneHeroSkill();
			oneHeroSkill.id = int.Parse (skillstrArray[i]);
			hero.heroskill.Add (oneHeroSkill);
		}
		// The new equipment entries keep their default level, which the stat pass below reads for
		// the upgrade multiplier.
		OneHeroEquip oneHeroEquip = new OneHeroEquip();
		oneHeroEquip.id = property.Weapon;
		hero.heroequip.Add (oneHeroEquip);
		oneHeroEquip = new OneHeroEquip();
		oneHeroEquip.id = property.Helmet;
		hero.heroequip.Add (oneHeroEquip);
		oneHeroEquip = new OneHeroEquip();
		oneHeroEquip.id = property.Armor;
		hero.heroequip.Add (oneHeroEquip);
		oneHeroEquip = new OneHeroEquip();
		oneHeroEquip.id = property.Mount;
		hero.heroequip.Add (oneHeroEquip);
		//计算军师等级
		int exp = 0;
		// The level comes from whatever exp the new Hero holds after construction.
		hero.lv = LvByExp(hero.exp,ref exp,"GeneralsExp");
		hero.nextExp = exp;

		//根据武将等级设置武将带兵数量；
		//（脚本200军表配中 1-5级为5兵，6-8级为6兵，9-10级为7兵，11-12级为8兵，13-14级为9兵，大于15级为10兵）

		hero.TragbarSoldiersNum = 5;
		hero.nextExp = exp;
		hero.IsGarrison = false;
		// For levels 1 and up, SetHeroTragbarSoldiersNum inside this call replaces the soldier
		// count of 5 set above.
		SetHeroAttackAttribute (hero);

		HeroList.Add(hero);
		HeroDictionary.Add(hero.id,hero);

		return hero;
	}

	/// <summary>
	/// Adds num to the owned stack in ItemDictionary and returns a separate Item that carries only
	/// the gained amount. The id must already exist in the item table and in ItemDictionary (filled
	/// by LoadSCItemList), or an indexer throws. For example, holding 3 and gaining 2 leaves the
	/// stack at 5 and returns an Item with num 2.
	/// </summary>
	public Item InstantaItem(int GoodsId, int num)
	{
		Item item = new Item();
		item.id = GoodsId;
		item.num = num;
		item.type = LocalPBItemDictionary[GoodsId].Type;
		Item heldItem = ItemDictionary[GoodsId];
		heldItem.num += num;
		// ItemList has only the items owned at load time. A newly gained item is added as the
		// dictionary's own object, while an existing list entry, which may be a different object,
		// is synced to the new count.
		Item listItem = ItemList.Find(x => x.id == GoodsId);
		if (listItem == null)
		{
			ItemList.Add(heldItem);
		}
		else
		{
			listItem.num = heldItem.num;
		}
		return item;
	}

	/// <summary>
	/// Replaces HeroPos with the server's formation and adds the same entries to CurHeroPos. Each
	/// entry's pos is raised by one in place before the duplicate check, so even a skipped
	/// duplicate is shifted; for example, server pos 0 becomes 1. Only the first entry for each
	/// hero id is kept.
	/// </summary>
	public void LoadHeroPartyPosition(List<SCHeroPos> heroList)
	{
		Instance.HeroPos.Clear();
		for (int i = 0, count = heroList.Count; i < count; i++)
		{
			int heroId = heroList[i].heroid;
			heroList[i].pos++;
			Debug.Log("Add Party id:" + heroId + ",pos:" + heroList[i].pos);
			if (Instance.HeroPos.ContainsKey(heroId))
			{
				continue;
			}
			Instance.HeroPos.Add(heroId, heroList[i]);
			// CurHeroPos is not cleared here, so an id left over from an earlier call makes this
			// Add throw.
			Instance.CurHeroPos.Add(heroId, heroList[i]);
		}
	}
	#endregion 

	/// <summary>
	/// Item rows are keyed by ID; LoadSCItemList and InstantaItem both depend on this table.
	/// </summary>
	public  PBItem LocalPBItem
	{ 
		get { return localPBItem; }
		set { 
			localPBItem = value;
			LocalPBItemDictionary = new Dictionary<int, PBItemProperty>();
			foreach (PBItemProperty property in value.PBItemList)
			{
				LocalPBItemDictionary.Add(property.ID, property);
			}
		}
	}


	public  PBshop LocalPBshop
	{ 
		get { return localPBshop; }
		set { localPBshop = value; }
	}

	public  PBQuest LocalPBMission
	{ 
		get { return localPBMission; }
		set { 
			localPBMission = value;
			LocalPBMissionDictionary = new Dictionary<int, PBQuestProperty>();
			foreach (PBQuestProperty property in value.QuestList)
			{
				LocalPBMissionDictionary.Add(property.id, property);
			}
		}
	}

	public  PBGiftActivity LocalPBGiftActivity
	{ 
		get { return localPBGiftActivity; }
		set { 
			localPBGiftActivity = value;
			LocalPBGiftActivityDictionary = new Dictionary<int, PBGiftActivityProperty>();
			foreach (PBGiftActivityProperty property in value.GiftActivityList)
			{
				LocalPBGiftActivityDictionary.Add(property.id, property);
			}
		}
	}

	public  PBWeekReward LocalPBWeekReward
	{ 
		get { return localPBWeekReward; }
		set { 
			localPBWeekReward = value;
			LocalPBWeekRewardDictionary = new Dictionary<int, PBWeekRewardProperty>();
			foreach (PBWeekRewardProperty property in value.WeekRewardList)
			{
				LocalPBWeekRewardDictionary.Add(property.id, property);
			}
		}
	}

	public  PBActivityTable LocalPBActivityTable
	{ 
		get { return localPBActivityTable; }
		set { 
			localPBActivityTable = value;
			LocalPBActivityTableDictionary = new Dictionary<int, PBActivityTableProperty>();
			foreach (PBActivityTableProperty property in value.ActivityTableList)
			{
				LocalPBActivityTableDictionary.Add(property.id, property);
			}
		}
	}

	public  PBSignin LocalPBSignin
	{ 
		get { return localPBSignin; }
		set { 
			localPBSignin = value;
			LocalPBSigninictionary = new Dictionary<int, PBSigninProperty>();
			foreach (PBSigninProperty property in value.SigninList)
			{
				LocalPBSigninictionary.Add(property.Id, property);
			}
		}
	}

	public  PBSigninaddup LocalPBSigninaddup
	{ 
		get { return localPBSigninaddup; }
		set { 
			localPBSigninaddup = value;
			LocalPBSigninaddupictionary = new Dictionary<int, PBSigninaddupProperty>();
			foreach (PBSigninaddupProperty property in value.SigninaddupList)
			{
				LocalPBSigninaddupictionary.Add(property.Id, property);
			}
		}
	}

	public  PBOnlineGift LocalPBOnlineGift
	{ 
		get { return localPBOnlineGift; }
		set { 
			localPBOnlineGift = value;
			LocalPBOnlineGiftictionary = new Dictionary<int, PBOnlineGiftProperty>();
			foreach (PBOnlineGiftProperty property in value.OnlineGiftList)
			{
				LocalPBOnlineGiftictionary.Add(property.id, property);
			}
		}
	}

	public  PBActive LocalPBActive
	{ 
		get { return localPBActive; }
		set { localPBActive = value; }
	}
	/// <summary>
	/// Besides indexing rows by ID, splits each row's position text at the first '|' into integer X
	/// and Y; for example, "12|34" gives X 12 and Y 34. Text without '|' makes Substring throw.
	/// </summary>
	public  PBplunder LocalPBPlunder 
	{ 
		get { return localPBPlunder; }
		set { localPBPlunder = value;
			LocalPBPlunderDictionary = new Dictionary<int, PBplunderProperty>();
			foreach (PBplunderProperty plunderProperty in value.plunderList)
			{
				plunderProperty.X = int.Parse (plunderProperty.position.Substring (0, plunderProperty.position.IndexOf ('|')));
				plunderProperty.Y = int.Parse (plunderProperty.position.Substring (plunderProperty.position.IndexOf ('|') + 1));
				LocalPBPlunderDictionary.Add (plunderProperty.ID, plunderProperty);
			}
		}
	}

	public PBRobot LocalPBRobot 
	{ 
		get { return localPBRobot; }
		set { localPBRobot = value;
			LocalPBRobotDictionary = new Dictionary<int, PBRobotProperty>();
			foreach (PBRobotProperty property in value.RobotList)
			{
				LocalPBRobotDictionary.Add (property.ID, property);
			}
		}
	}
	/// <summary>
	/// The strong-point, strong-open and strong-reward tables are keyed by their lowercase id
	/// field.
	/// </summary>
	public PBStrongPoint LocalPBStrongPoint 
	{ 
		get { return localPBStrongPoint; }
		set { localPBStrongPoint = value;
			LocalPBStrongPointDictionary = new Dictionary<int, PBStrongPointProperty>();
			foreach (PBStrongPointProperty property in value.StrongPointList)
			{
				LocalPBStrongPointDictionary.Add (property.id, property);
			}
		}
	}

	public PBStrongOpen LocalPBStrongOpen 
	{ 
		get { return localPBStrongOpen; }
		set { localPBStrongOpen = value;
			LocalPBStrongOpenDictionary = new Dictionary<int, PBStrongOpenProperty>();
			foreach (PBStrongOpenProperty property in value.StrongOpenList)
			{
				LocalPBStrongOpenDictionary.Add (property.id, property);
			}
		}
	}
	public PBStrongReward LocalPBStrongReward 
	{ 
		get { return localPBStrongReward; }
		set { localPBStrongReward = value;
			LocalPBStrongRewardDictionary = new Dictionary<int, PBStrongRewardProperty>();
			foreach (PBStrongRewardProperty property in value.StrongRewardList)
			{
				LocalPBStrongRewardDictionary.Add (property.id, property);
			}
		}
	}

	public PBNPCTell LocalPBNPCTell 
	{ 
		get { return localPBNPCTell; }
		set { localPBNPCTell = value;
			LocalPBNPCTellDictionary = new Dictionary<int, PBNPCTellProperty>();
			foreach (PBNPCTellProperty property in value.NPCTellList)
			{
				LocalPBNPCTellDictionary.Add (property.id, property);
			}
		}
	}
	public  PBshield LocalPBshield
	{ 
		get { return localPBshield; }
		set { localPBshield = value; }
	}

	/// <summary>
	/// 聊天框 敏感词 数据
	/// </summary>
	public PBchatSpecial1 LocalPBchatSpecial1 {
		// Loads the chat filter settings only once: it does nothing when value is null or when
		// listPinyin already has entries. Row 0's strictly text, compared with "true", switches
		// the filter on; if it is off, nothing more is loaded. LocalPBchatSpecial2 checks the same
		// toggle, so this property must be assigned first.
		set {
			// x单字
			// limitx 连续x字
			// x前字 后字
			// x%前字 后字
			// fromx%x
			// fromx-x

			if (value == null)
				return;
			if (ChatManager.Instance.listPinyin.Count != 0)
				return;
			ChatUIScene.textMsgToggle = value.chatSpecial1List [0].strictly == "true" ? true : false;
			if (!ChatUIScene.textMsgToggle)
				return;
			// numberChar defaults to a single space and is replaced by the characters of row 1
			// when that row exists.
			ChatManager.Instance.numberChar = new char[]{ ' ' };
			if (value.chatSpecial1List.Count > 1) {
				ChatManager.Instance.numberChar = value.chatSpecial1List [1].strictly.ToCharArray ();
			} else {
				return;
			}
			// Every row from index 2 onward is appended to listPinyin as plain text.
			for (int i = 2, length = value.chatSpecial1List.Count; i < length; i++) {
				ChatManager.Instance.listPinyin.Add (value.chatSpecial1List [i].strictly);
			}
		}
	}
	/// <summary>
	/// Loads the shield words only when LocalPBchatSpecial1 has switched the filter on, and only if
	/// the list is still empty.
	/// </summary>
	public PBchatSpecial2 LocalPBchatSpecial2 {
		set {
			if (value == null)
				return;
			if (!ChatUIScene.textMsgToggle)
				return;
			if (ChatManager.Instance.listShieldWord.Count != 0)
				return;
			
			foreach (PBchatSpecial2Property property in value.chatSpecial2List) {
				ChatManager.Instance.listShieldWord.Add (property.strictly);
			}
		}
	}
	public PBChatFace LocalPBChatFace {
		set {
			if (value == null)
				return;
			// The map is created once and only keys not yet present are added, so across all
			// assignments the first value for a key wins.
			if (LocalPBChatFaceDictionary == null)
				LocalPBChatFaceDictionary = new Dictionary<string, string> ();
			foreach (PBChatFaceProperty property in value.ChatFaceList) {
				if (!LocalPBChatFaceDictionary.ContainsKey (property.key))
					LocalPBChatFaceDictionary.Add (property.key, property.value);
			}
		}
	}
	/// <summary>
	/// LoadUserInfo reads VipGiftList through this property to work out the VIP level, so it must
	/// be set before login data is applied.
	/// </summary>
	public PBVipGift LocalPBVipGift {
		get { return localPBVipGift; }
		set { localPBVipGift = value; }
	}

	/// <summary>
	/// Plunder reward rows are keyed by ID and rebuilt on each assignment.
	/// </summary>
	public PBplunderreward LocalPBplunderreward {
		get { return localPBplunderreward; }
		set { localPBplunderreward = value;
			LocalPBplunderrewardDictionary = new Dictionary<int, PBplunderrewardProperty>();
			foreach (PBplunderrewardProperty property in value.plunderrewardList)
			{				
				LocalPBplunderrewardDictionary.Add (property.ID, property);
			}}
	}

	/// <summary>
	/// Parses coordinates the same way LocalPBPlunder parses position: X is the text before the
	/// first '|', Y the text after it.
	/// </summary>
	public PBtowerPass LocalPBtowerPass
	{	
		get { return localPBtowerPass; }
		set { localPBtowerPass = value;	
			LocalPBtowerPassDictionary = new Dictionary<int, PBtowerPassProperty>();
			foreach (PBtowerPassProperty property in value.towerPassList)
			{
				property.X = int.Parse (property.coordinates.Substring (0, property.coordinates.IndexOf ('|')));
				property.Y = int.Parse (property.coordinates.Substring (property.coordinates.IndexOf ('|') + 1));
				LocalPBtowerPassDictionary.Add (property.id, property);
			}
		}
	}

	public PBtowerRank LocalPBtowerRank
	{	
		get { return localPBtowerRank; }
		set { localPBtowerRank = value;
			LocalPBtowerRankDictionary = new Dictionary<int, PBtowerRankProperty>();
			foreach (PBtowerRankProperty property in value.towerRankList)
			{
				LocalPBtowerRankDictionary.Add (property.id, property);
			}
		}
	}
	public PBAuction LocalPBAuction
	{
		get { return localPBAuction; }
		set { localPBAuction = value;
			LocalPBAuctionDictionary = new Dictionary<int, PBAuctionProperty>();
			foreach (PBAuctionProperty property in value.AuctionList)
			{
				LocalPBAuctionDictionary.Add (property.ID, property);
			}
		}
	}	

	public PBZhoulihd LocalPBZhoulihd
	{
		get { return localPBZhoulihd; }
		set { localPBZhoulihd = value;
			LocalPBZhoulihdDictionary = new Dictionary<int, PBZhoulihdProperty> ();
			foreach (PBZhoulihdProperty property in value.ZhoulihdList) {
				LocalPBZhoulihdDictionary.Add (property.ID, property);   						 						
			}
		}
	}

	public PBkingpr LocalPBkingpr
	{
		get { return localPBkingpr; }
		set { localPBkingpr = value;
			LocalPBkingprDictionary = new Dictionary<int, PBkingprProperty> ();
			foreach (PBkingprProperty property in value.kingprList) {
				LocalPBkingprDictionary.Add (property.ID, property);   						 						
			}
		}
	}

	public PBkingran LocalPBkingran
	{	
		get { return localPBkingran; }
		set { localPBkingran = value;
			LocalPBkingranDictionary = new Dictionary<int, PBkingranProperty>();
			foreach (PBkingranProperty property in value.kingranList)
			{
				LocalPBkingranDictionary.Add (property.ID, property);
			}
		}
	}
	public PBkingrew LocalPBkingrew
	{	
		get { return localPBkingrew; }
		set { localPBkingrew = value;
			LocalPBkingrewDictionary = new Dictionary<int, PBkingrewProperty>();
			foreach (PBkingrewProperty property in value.kingrewList)
			{
				LocalPBkingrewDictionary.Add (property.ID, property);
			}
		}
	}

	public PBfestival LocalPBfestival
	{	
		get { return localPBfestival; }
		set { localPBfestival = value;
			LocalPBfestivalDictionary = new Dictionary<int, PBfestivalProperty> ();
			foreach (PBfestivalProperty property in value.festivalList) {
				LocalPBfestivalDictionary.Add (property.id, property); 
			}
		}
	}

	/// <summary>
	/// Team copy rows are keyed by TeamID rather than by a row ID.
	/// </summary>
	public PBTeamFB LocalPBTeamFB
	{
		get { return localPBTeamFB; }
		set { localPBTeamFB = value;
			LocalPBTeamFBProperty = new Dictionary<int, PBTeamFBProperty>();
			foreach (PBTeamFBProperty property in value.TeamFBList)
			{
				LocalPBTeamFBProperty.Add (property.TeamID, property);
			}
		}
	}
	/// <summary>
	/// Keyed by RobotID, the id that LoadSCCopyTeamBattleRobotInfo uses to find a robot's hero,
	/// name and level.
	/// </summary>
	public PBTeam LocalPBTeam
	{
		get { return localPBTeam; }
		set { localPBTeam = value;
			LocalPBTeamProperty = new Dictionary<int, PBTeamProperty>();
			foreach (PBTeamProperty property in value.TeamList) {
				LocalPBTeamProperty.Add (property.RobotID, property);
			}
		}
	}
	public PBRandName LocalPBRandName
	{
		get { return localPBRandName; }
		set { localPBRandName = value;
			LocalPBRandNameProperty = new Dictionary<int, PBRandNameProperty>();
			foreach (PBRandNameProperty property in value.RandNameList)
			{
				LocalPBRandNameProperty.Add(property.ID, property);
			}
		}
	}

	/// <summary>
	/// Monster rows are keyed by ID; the robot loader reads both the hero stats and the team skill
	/// from here.
	/// </summary>
	public PBMonster LocalPBMonster
	{
		get { return localPBMonster; }
		set { localPBMonster = value;
			LocalPBMonsterDicitionay = new Dictionary<int, PBMonsterProperty> ();
			foreach (PBMonsterProperty property in value.MonsterList) {
				LocalPBMonsterDicitionay.Add (property.ID, property);   						 						
			}
		}
	}

	/// <summary>
	/// Soldier rows are keyed by ID; robot actors look up their soldier type here using the
	/// monster's ArmsType.
	/// </summary>
	public PBLittle LocalPBLittle
	{
		get { return localPBLittle; }
		set { localPBLittle = value;
			LocalPBLittleProperty = new Dictionary<int, PBLittleProperty> ();
			foreach (PBLittleProperty property in value.LittleList) {
				LocalPBLittleProperty.Add (property.ID, property); 
			}
		}
	}

	public PBChapter LocalPBChapter
	{
		get { return localPBChapter; }
		set { localPBChapter = value;
			LocalPBChapterProperty = new Dictionary<int, PBChapterProperty> ();
			foreach (PBChapterProperty property in value.ChapterList) {
				LocalPBChapterProperty.Add (property.ID, property);   						 						
			}
		}
	}

	public PBPlot LocalPBPlot
	{
		get { return localPBPlot; }
		set { localPBPlot = value;
			LocalPBPlotProperty = new Dictionary<int, PBPlotProperty> ();
			foreach (PBPlotProperty property in value.PlotList) {
				LocalPBPlotProperty.Add (property.ID, property);   						 						
			}
		}
	}

	public PBBubblePlot LocalPBBubblePlot
	{
		get { return localPBBubblePlot; }
		set { localPBBubblePlot = value;
			LocalPBBubblePlotProperty = new Dictionary<int, PBBubblePlotProperty> ();
			foreach (PBBubblePlotProperty property in value.BubblePlotList) {
				LocalPBBubblePlotProperty.Add (property.id, property);   						 						
			}
		}
	}

	public PBPubDraw LocalPBPubDraw
	{
		get { return localPBPubDraw; }
		set { localPBPubDraw = value;
			LocalPBPubDrawProperty = new Dictionary<int, PBPubDrawProperty> ();
			foreach (PBPubDrawProperty property in value.PubDrawList) {
				LocalPBPubDrawProperty.Add (property.ID, property); 
			}
		}
	}

	/// <summary>
	/// Also prints the row count to the console each time the table is assigned.
	/// </summary>
	public PBLead LocalPBLead
	{
		get { return localPBLead; }
		set { localPBLead = value;
			print ("角色等级解锁长度:"+value.LeadList.Count);
			LocalPBLeadProperty = new Dictionary<int, PBLeadProperty> ();
			foreach (PBLeadProperty property in value.LeadList) {
				LocalPBLeadProperty.Add (property.ID, property);

			}
		}
	}

	/// <summary>
	/// Rebuilds the inventory against the item table. Every table row gets an Item; rows the server
	/// lists receive their count and go into ItemList, and ItemDictionary ends up with an entry for
	/// every table id. A null server list leaves ItemList empty.
	/// </summary>
	public void LoadSCItemList (List<OneItemInfo> itemList)
	{
		ItemList.Clear ();

		foreach (PBItemProperty property in LocalPBItem.PBItemList)
		{
			Item item = new Item();
			item.id = property.ID;
			item.type = property.Type;//初始化物品id,物品type
			// For each table row, the server list is searched in order, stopping at the first
			// matching id.
			for (int i = 0; itemList != null && i < itemList.Count; i++)
			{
				if (property.ID == itemList[i].id)
				{
					item.num = itemList[i].num;
					ItemList.Add(item);
					break;
				}
			}
			if (!ItemDictionary.ContainsKey(item.id))
			{
				ItemDictionary.Add(item.id, item);
			}
			else
			{
				// An id already in the map keeps its existing Item object and only its num is
				// overwritten. For items the server did not list, that num is the new Item's
				// default, and ItemList may hold a different object with the same count.
				ItemDictionary[item.id].num = item.num;
			}

		}
		// Sorting creates a new list, so references to the old ItemList held elsewhere no longer
		// see updates.
		ItemList = ItemList.OrderByDescending (i => i.type).ToList ();

	}
			
	/// <summary>
	/// Star-growth rows are keyed by ID. SetHeroAttackAttribute looks up each hero's starid here,
	/// so every hero's star id must be present.
	/// </summary>
	public PBStargrowth LocalPBStargrowth
	{ 
		get { return localPBStargrowth; }
		set
		{ 
			localPBStargrowth = value;

			Dictionary<int, PBStargrowthProperty> dic = new Dictionary<int, PBStargrowthProperty>();
			foreach (PBStargrowthProperty stargrowthproperty in value.PBStargrowthList)
			{
				dic.Add(stargrowthproperty.ID, stargrowthproperty);
			}
			LocalPBStargrowthDictionary = dic;
		}
	}
			
	public PBThetitle LocalPBThetitle
	{ 
		get { return localPBThetitle; }
		set
		{ 
			localPBThetitle = value;

			Dictionary<string, PBThetitleProperty> dic = new Dictionary<string, PBThetitleProperty>();
			foreach (PBThetitleProperty thetitleProperty in value.PBThetitleList)
			{
				// Title rows are keyed the same way as skills, ID text then level text; for
				// example, ID 3 at Lv 2 gives "32".
				dic.Add(thetitleProperty.ID.ToString()+thetitleProperty.Lv, thetitleProperty);
			}
			LocalPBThetitleDictionary = dic;
		}
	}

	/// <summary>
	/// Each hero equipment id is looked up here when SetHeroAttackAttribute computes the stats, and
	/// the map is replaced on every assignment.
	/// </summary>
	public PBEquip LocalPBEquip
	{ 
		get { return localPBEquip; }
		set
		{ 
			localPBEquip = value;

			Dictionary<int, PBEquipProperty> dic = new Dictionary<int, PBEquipProperty>();
			foreach (PBEquipProperty hotenchantProperty in value.PBEquipList)
			{
				dic.Add(hotenchantProperty.ID, hotenchantProperty);
			}
			LocalPBEquipDictionary = dic;
		}
	}
}
