/*
 * Runs the battle screen's HUD. Awake adds a model and a controller component to this object,
 * registers the view as the model's observer, finds every widget by hierarchy path and sends all
 * button clicks to the controller. Start hands the view and model to the controller, then picks
 * one setup path by battle kind (debug, newbie guide, team, PVE, the boss kinds, city point,
 * record or default). That path fills the skill slots, locks buttons and shows the progress bars.
 * The public methods then refresh the timer, skill cooldowns and highlights, the luck-skill gauge
 * and spheres, and the survival or boss-HP bars.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameData;
using NewerGuider;
using HotUpdata;

namespace BattleSystemMachine
{
/// <summary>
/// The static mInstance points at the live view from Awake until OnDestroy, so other code can reach
/// it.
/// </summary>
public class UIBattleView : MonoBehaviour, IBattleUIObserver
{
    /// <summary>
    /// InitMVC creates both as components on this same GameObject, so they share its lifetime.
    /// </summary>
    private IBattleModel model;
    private IBattleCtl control;

    public static UIBattleView mInstance;
    private GameObject btnAuto;
    private GameObject btnSpeed;
    private GameObject btnPause;
    private GameObject skillLuckPanel;
    private GameObject luckSliderPanel;
	/// <summary>
	/// This slider sits on the same LuckSlider node that luckSliderPanel shows and hides.
	/// </summary>
	private UISlider sprLuckValue;
    /// <summary>
    /// Four sprites in LuckSphere1 to LuckSphere4 order; ActiveLuckSphere lights them from index 0
    /// upward.
    /// </summary>
    private UISprite[] sprLuckSphere;

    [SerializeField]
    private GameObject totalProgress;
    [SerializeField]
    private GameObject nextEnemyFont;
    //------------------暂停
    [SerializeField]
    private GameObject btnReturn;
    [SerializeField]
    private GameObject btnContinue;
    [SerializeField]
    private GameObject pausePanel;
    /// <summary>
    /// Hierarchy paths relative to this transform, used only in InitUI.
    /// </summary>
    string skillType_path = "FramePanel/Frame/SkillPanel";//技能Panel
    string liveInfoAre_path = "FramePanel/Frame/LivePanel";//英雄存活
    /// <summary>
    /// Hero skill slots from SkillType1, sorted by name; slot index is the last digit of the skill
    /// ID minus one, and slot 3 also holds the team skill in team battles.
    /// </summary>
    List<HeroSkillManager> heroSkillList = new List<HeroSkillManager>(4);
    /// <summary>
    /// Luck (war-god) skill slots from SkillType2, sorted by name and filled in the order
    /// LoadLuckSkillList returns.
    /// </summary>
    List<HeroSkillManager> luckSkillList = new List<HeroSkillManager>(4);
    private HeroLiveManager heroLiveMgr;
    //魔法值球特效
    [SerializeField]
    private GameObject[] sprLuckSphereEffect;
    /// <summary>
    /// Cached so the mode setups can switch pause clicks off or back on.
    /// </summary>
    BoxCollider btnPauseBoxCollider;
    //-------------------------
    Animation LuckSkillAnim;
    private UILabel txtTime;
    private UISlider sliderPlayerTotal;
    private UISlider sliderEnemyTotal;

    /// <summary>
    /// Order matters: the model must exist before anything reads it, and InitUI must find the
    /// buttons before InitButtonEvent attaches handlers to them.
    /// </summary>
    void Awake()
    {
        mInstance = this;
        InitMVC();
        InitUI();
        InitButtonEvent();
    }
    #region 初始化   
    /// <summary>
    /// control.Init runs before any branch so the controller holds the view and model before
    /// InitButtonState is called. The debug and newbie-guide branches return early and skip the
    /// per-mode setup and InitButtonState. The flags are tested in a fixed order, so data with
    /// several flags set takes the first matching branch.
    /// </summary>
    void Start()
    {
        control.Init(this, model);
        if (BattleSystemControl.Instance.IsDebug)
        {
            InitSkill();
            InitTotalActorCountUI();
            return;
        }

        // The guide layout is used only when a GameManager exists, the user is in the newbie guide
        // and the hot-update switch does not disable it.
        if (GameManager.Instance != null && GameManager.Instance.UserInfo.isNewGuider && !HotUpdataManager.Instance.disableNewLeader)
        {
            InitSkill();
            InitNewerGuiderUI();
            InitTotalActorCountUI();
            return;
        }

        if (model.LoadBattleSystemData().IsTeam)
        {
            // Team mode calls neither InitSkill nor InitTotalActorCountUI, so the progress panel
            // stays hidden as InitUI left it.
            InitTeamUI();//组队副本
        }
        else if (model.LoadBattleSystemData().IsPVE)
        {
            InitSkill();
            InitTotalActorCountUI();//进度已固定
            control.InitButtonState(btnAuto);
            control.InitButtonState(btnSpeed);
        }
        else if (model.LoadBattleSystemData().IsUnionBoss)
        {
            InitSkill();
            InitPVPUI();
            InitTotalActorCountUI();//进度已固定
            // UpdateTotalActorCount returns before the enemy bar in boss battles, so this call is
            // the only thing that sets the enemy bar here.
            InitUnionBossHP();

            control.InitButtonState(btnAuto);
            control.InitButtonState(btnSpeed);
        }
        else if (model.LoadBattleSystemData().IsRandomBoss)
        {
            InitSkill();
            InitPVPUI();
            InitTotalActorCountUI();//进度已固定
            InitRandomBossHP();

            control.InitButtonState(btnAuto);
            control.InitButtonState(btnSpeed);
        }
        else if (model.LoadBattleSystemData().IsWorldBoss)
        {
            InitSkill();
            InitPVPUI();
            InitTotalActorCountUI();//进度已固定
            InitWorldBossHP();

            control.InitButtonState(btnAuto);
            control.InitButtonState(btnSpeed);
        }
        else if (model.LoadBattleSystemData().IsCityPoint)
        {//城池战              
            // City battles fill the skill slots in InitCityPointUI instead of InitSkill, and they
            // skip InitButtonState because that method already fixes the buttons.
            InitCityPointUI();
            InitTotalActorCountUI();//进度已固定
        }
        else if (model.LoadBattleSystemData().IsRecord)
        {//城池战–战报录像
            // InitRecordUI runs the whole city setup first and then changes the pause button.
            InitRecordUI();
            InitTotalActorCountUI();//进度已固定
        }
        else
        {
            InitSkill();
            InitPVPUI();
            InitTotalActorCountUI();//进度已固定

            control.InitButtonState(btnAuto);
            control.InitButtonState(btnSpeed);
        }
    }
	void OnDestroy()
    {
        ClearAll();
    }
    /// <summary>
    /// Drops every widget, list and delegate reference, including any TotalBattleSliderUIEvent
    /// subscribers, and clears the static instance so nothing keeps reaching this destroyed view.
    /// </summary>
    void ClearAll() {
		mInstance = null;
		sliderPlayerTotal = null;
		sliderEnemyTotal = null;
		totalProgress = null;
		nextEnemyFont = null;
		model = null;
		control = null;
		skillType_path = null;
		liveInfoAre_path = null;
		btnAuto = null;
		btnSpeed = null;
		btnPause = null;
		btnPauseBoxCollider = null;
		skillLuckPanel = null;
		luckSliderPanel = null;
		txtTime = null;
		btnContinue = null;
		pausePanel = null;
		LuckSkillAnim = null;
		sprLuckValue = null;

		for (int i = 0; i < sprLuckSphere.Length; i++) {
			sprLuckSphere [i] = null;
		}
		sprLuckSphere = null;
		heroLiveMgr = null;
		totalProgress = null;
		btnReturn = null;

		for (int i = 0; i < sprLuckSphereEffect.Length; i++) {
			sprLuckSphereEffect [i] = null;
		}
		sprLuckSphereEffect = null;
		for (int i = 0; i < heroSkillList.Count; i++) {
			heroSkillList [i] = null;
		}
		heroSkillList = null;
		for (int i = 0; i < luckSkillList.Count; i++) {
			luckSkillList [i] = null;
		}
		luckSkillList = null;


		TotalBattleSliderUIEvent = null;
	}

    /// <summary>
    /// Registering as observer lets the model push battle changes into this view's update methods.
    /// </summary>
    void InitMVC()
    {
        model = gameObject.AddComponent<UIBattleModel>();
        control = gameObject.AddComponent<UIBattleControl>();
        model.RegisterObserver(this);
    }
	//初始化UI
	void InitUI()
	{
		// Both bars start at 0 and the panel is hidden at the end of InitUI until a mode calls
		// InitTotalActorCountUI.
		sliderPlayerTotal = totalProgress.transform.Find("TotalPlayer").GetComponent<UISlider>();
		sliderEnemyTotal = totalProgress.transform.Find("TotalEnemy").GetComponent<UISlider>();
		sliderPlayerTotal.value = 0f;
		sliderEnemyTotal.value = 0f;
		btnAuto = transform.Find("FramePanel/Frame/LeftDown/btnAuto").gameObject;
		btnSpeed = transform.Find("FramePanel/Frame/LeftDown/btnSpeed").gameObject;

		btnPause = transform.Find("FramePanel/Frame/TopRight/btnPause").gameObject;
		txtTime = transform.Find("FramePanel/Frame/TopRight/Time").GetComponent<UILabel>();
		txtTime.text = string.Format("0:00");
		btnPauseBoxCollider = btnPause.GetComponent<BoxCollider>();

		// SkillType1 holds the hero skill slots and SkillType2 the luck skill slots.
		GameObject skillPhysicsPanel = transform.Find(skillType_path).Find("SkillType1").gameObject;
		skillLuckPanel = transform.Find(skillType_path).Find("SkillType2").gameObject;

		LuckSkillAnim = skillLuckPanel.GetComponent<Animation>();

		luckSliderPanel = transform.Find("FramePanel/Frame/SkillPanel/LuckSlider").gameObject;
		sprLuckSphere = new UISprite[4];

		sprLuckValue =transform.Find("FramePanel/Frame/SkillPanel/LuckSlider").gameObject.GetComponent<UISlider>();

		sprLuckSphere[0] = transform.Find("FramePanel/Frame/SkillPanel/LuckSlider/LuckSphere1").gameObject.GetComponent<UISprite>();
		sprLuckSphere[1] = transform.Find("FramePanel/Frame/SkillPanel/LuckSlider/LuckSphere2").gameObject.GetComponent<UISprite>();
		sprLuckSphere[2] = transform.Find("FramePanel/Frame/SkillPanel/LuckSlider/LuckSphere3").gameObject.GetComponent<UISprite>();
		sprLuckSphere[3] = transform.Find("FramePanel/Frame/SkillPanel/LuckSlider/LuckSphere4").gameObject.GetComponent<UISprite>();

		heroLiveMgr = transform.Find(liveInfoAre_path).GetComponent<HeroLiveManager>();
		heroSkillList.AddRange(skillPhysicsPanel.GetComponentsInChildren<HeroSkillManager>());
		luckSkillList.AddRange(skillLuckPanel.GetComponentsInChildren<HeroSkillManager>());

		// Sorting by GameObject name makes the list order follow the node names rather than the
		// hierarchy order, which the index-based slot lookups rely on.
		heroSkillList.Sort((a, b) => a.name.CompareTo(b.name));
		luckSkillList.Sort((a, b) => a.name.CompareTo(b.name));

		// The luck gauge and luck panel start hidden until something calls this with true.
		UpdateBattleLuckSkillActiveEvent(false);
		totalProgress.SetActive(false);
	}
    void InitButtonEvent()
    {     
        // Every button shares one controller callback, which receives the clicked GameObject and
        // so knows which button was pressed.
        UIEventListener.Get(btnAuto).onClick = (go) =>
        {
            control.OnButtonCallback(go);
        };

        UIEventListener.Get(btnSpeed).onClick = (go) =>
        {
            control.OnButtonCallback(go);
        };

        UIEventListener.Get(btnPause).onClick = (go) =>
        {
            control.OnButtonCallback(go);
        };
        UIEventListener.Get(btnContinue).onClick = (go) =>
        {
            control.OnButtonCallback(go);
        };
        UIEventListener.Get(btnReturn).onClick = (go) =>
        {
            control.OnButtonCallback(go);
        };
    }
    /// <summary>
    /// Hero skills go to the slot named by the last digit of their ID: for ID 10023, "3" gives slot
    /// index 2. That digit must be between 1 and the number of slots. Luck skills fill slots 0, 1,
    /// 2 in list order.
    /// </summary>
    void InitSkill()
    {      
        // When any hero skill fires, every hero slot starts the shared public cooldown.
        Action<PBSkillProperty> act = (skill) =>
        {
            for (int i = 0, j = heroSkillList.Count; i < j;i++)
            {
                heroSkillList[i].StartPublicCDTime();
            }
        };
		//主角技能
        List<PBSkillProperty> heroSkills = new List<PBSkillProperty>(4);
        // The list created on the previous line is replaced by the model's list.
        heroSkills = model.LoadHeroSkillList();
        for (int i = 0,j=heroSkills.Count; i < j;i++)
        {
            string skillID = heroSkills[i].ID.ToString();
            int skillIndex = int.Parse(skillID.Substring(skillID.Length - 1, 1));
            heroSkillList[skillIndex - 1].InitUI(heroSkills[i], act);
        }
        // After a luck skill fires, this reads the luck value, calls control.SetLuckValue(-1),
        // logs the count it read and starts the public cooldown on every luck slot.
        Action<PBSkillProperty> luckSkillAct = (skill) =>
        {
            LuckSkillValue value = model.LoadLuckSkillValue();
            control.SetLuckValue(-1);
            Debug.Log("剩余次数:" + value.curLuckValue);
            for (int i = 0, j = luckSkillList.Count; i < j; i++)
            {
                luckSkillList[i].StartPublicCDTime();
            }

        };
		//战神技
        heroSkills = model.LoadLuckSkillList();
        for (int i = 0, j = heroSkills.Count; i < j; i++)
        {
            luckSkillList[i].InitUI(heroSkills[i], luckSkillAct);
        }
    }

    /// <summary>
    /// 开启新手引导开关系统
    /// </summary>
    void InitNewerGuiderUI()
    {
        // During the guide, pause is fully off: its collider is disabled and its click handler is
        // removed.
        btnPauseBoxCollider.enabled = false;
        UIEventListener.Get(btnPause).onClick = null;
        int curGuideID = PlayerOpenModelGuideHelp.mInstance.GetGuideSetup();
        // At guide step 19 the first hero slot ignores clicks, and at step 52 the first luck slot
        // does.
        if (curGuideID == 19)
        {
            heroSkillList[0].ActiveBoxCollider(false);
        }
        else if (curGuideID == 52)
        {
            luckSkillList[0].ActiveBoxCollider(false);
        }
    }
    /// <summary>
    /// 组队副本
    /// </summary>
    void InitTeamUI()
    {
        //战车技能
        PBSkillProperty teamSkill = model.LoadTeamSkill();
        // Slot 3 shows the team skill with no fire callback and its icon collider off, so the
        // player cannot trigger it.
        heroSkillList[3].InitUI(teamSkill, null);
        heroSkillList[3].transform.Find("Icon").GetComponent<BoxCollider>().enabled = false;

        //其他技能
        heroSkillList[0].gameObject.SetActive(false);
        heroSkillList[1].gameObject.SetActive(false);
        heroSkillList[2].gameObject.SetActive(false);

        SetButtonState(btnSpeed, false);
        btnSpeed.gameObject.GetComponent<BoxCollider>().enabled = false;
        SetButtonState(btnPause, false);
        btnPauseBoxCollider.enabled = false;
        // Setting auto on also runs InActiveHeroSkillState(true), which disables clicks on every
        // hero slot; the auto collider is then turned off so auto stays on.
        SetButtonState(btnAuto, true);
        btnAuto.GetComponent<BoxCollider>().enabled = false;

        model.SetAutoSkillFlag(true);
    }
    /// <summary>
    /// 城战
    /// </summary>
    void InitCityPointUI()
    {
        // Fills the slots like InitSkill, but also turns off each filled slot's icon collider, so
        // skills cannot be clicked. It sets Config.BattleSpeed to 0, turns speed and pause off,
        // locks auto on and sets the model's auto-skill flag.
        Action<PBSkillProperty> act = (skill) =>
        {
            for (int i = 0, j = heroSkillList.Count; i < j; i++)
            {
                heroSkillList[i].StartPublicCDTime();
            }
        };
        List<PBSkillProperty> heroSkills = new List<PBSkillProperty>(4);
        heroSkills = model.LoadHeroSkillList();
        for (int i = 0, j = heroSkills.Count; i < j; i++)
        {
            string skillID = heroSkills[i].ID.ToString();
            int skillIndex = int.Parse(skillID.Substring(skillID.Length - 1, 1));
            heroSkillList[skillIndex - 1].InitUI(heroSkills[i], act);
            heroSkillList[skillIndex-1].transform.Find("Icon").GetComponent<BoxCollider>().enabled = false;

        }

        Action<PBSkillProperty> luckSkillAct = (skill) =>
        {
            LuckSkillValue value = model.LoadLuckSkillValue();
            control.SetLuckValue(-1);
            Debug.Log("剩余次数:" + value.curLuckValue);
            for (int i = 0, j = luckSkillList.Count; i < j; i++)
            {
                luckSkillList[i].StartPublicCDTime();
            }

        };
        heroSkills = model.LoadLuckSkillList();
        for (int i = 0, j = heroSkills.Count; i < j; i++)
        {
            luckSkillList[i].InitUI(heroSkills[i], luckSkillAct);
            luckSkillList[i].transform.Find("Icon").GetComponent<BoxCollider>().enabled = false;
        }

        Config.BattleSpeed = 0;
        SetButtonState(btnSpeed,false);
        SetButtonState(btnPause, false);
        btnPauseBoxCollider.enabled = false;
        SetButtonState(btnAuto, true);
        btnAuto.GetComponent<BoxCollider>().enabled = false;

        model.SetAutoSkillFlag(true);
    }
    /// <summary>
    /// 战报
    /// </summary>
    void InitRecordUI()
    {
        // Renaming the pause object to "btnReturn" means SetButtonState's switch no longer matches
        // it, and its clicks reach the controller under that name; its collider is re-enabled
        // after the city setup turned it off.
        InitCityPointUI();
        //修改暂停按钮为退出按钮功能
        UISprite icon = btnPause.GetComponent<UISprite>();
        icon.spriteName = "201022";
        icon.MakePixelPerfect();
        btnPauseBoxCollider.enabled = true;
        icon.gameObject.name = "btnReturn";
    }
    void InitPVPUI()
    {
        // The pause button gets the same sprite SetButtonState uses for an inactive pause, and
        // clicks on it are disabled.
        UISprite icon = btnPause.GetComponent<UISprite>();
        icon.spriteName = "200243";
        icon.MakePixelPerfect();
        btnPauseBoxCollider.enabled = false;
    }
    /// <summary>
    /// 进度UI
    /// </summary>
    void InitTotalActorCountUI()
    {
        // Shows the panel and fills the bars at once, without waiting for the first update.
        totalProgress.SetActive(true);
        UpdateTotalActorCount();
    }
    #endregion    
    #region 按钮UI
    //游戏暂停和继续
    public void GamePauseOrContinue(bool isPause)
    {
        pausePanel.SetActive(isPause);
    }
    //按钮状态UI
    public void SetButtonState(GameObject go, bool isActive)
    {
        // Picks the button by GameObject name, so an unlisted name (such as the renamed
        // "btnReturn") changes nothing; only the auto case also changes whether hero skills can be
        // clicked.
        switch (go.name)
        {
            case "btnAuto":
                UISprite iconAuto = btnAuto.GetComponent<UISprite>();
                iconAuto.spriteName = isActive ? "200542" : "200530";
                iconAuto.MakePixelPerfect();
                InActiveHeroSkillState(isActive);
                break;
            case "btnSpeed":
                UISprite iconSpeed = btnSpeed.GetComponent<UISprite>();
                iconSpeed.spriteName = isActive ? "200543" : "200529";
                iconSpeed.MakePixelPerfect();
                break;
            case "btnPause":
                UISprite iconPause = btnPause.GetComponent<UISprite>();
                iconPause.spriteName = isActive ? "201124" : "200243";
                iconPause.MakePixelPerfect();
                break;
        }

    }
    /// <summary>
    /// 禁用主角技能
    /// </summary>
    public void InActiveHeroSkillState(bool isactive)
    {
        // The value is inverted: true disables every hero slot's collider, so turning auto on
        // blocks manual hero skills.
        for (int i = 0,j=heroSkillList.Count; i < j; i++)
        {
            heroSkillList[i].ActiveBoxCollider(!isactive);
        }
    }
    #endregion
    #region 战神技能---魔法值
    /// <summary>
    /// 战神魔法值进度
    /// </summary>
    /// <param name="value"></param>
	public void LuckPropress(float value) {
		// Values outside 0 to 1 are clamped, e.g. 1.3 shows as a full bar and -0.2 as empty.
		sprLuckValue.value = Mathf.Clamp01(value);
	}
    /// <summary>
    /// 战神技能显示界面
    /// </summary>
    public void ActiveLuckButton(bool isActive)
    {
        // Plays the panel's show or hide clip; only showing also runs the guide check.
        if (isActive)
        {
            LuckSkillAnim.Play("LuckSKillUp");
            WaitLuckAnimEnd();
        }
        else
        {
            LuckSkillAnim.Play("LuckSKillDown");
        }
    }
    /// <summary>
    /// 战神技能动画
    /// </summary>
    void WaitLuckAnimEnd()
    {
        // Only at guide step 40: it clears the first luck slot's mask and, after a fixed
        // one-second delay instead of checking the animation, moves the guide on with step 40.
        int curGuideID = PlayerOpenModelGuideHelp.mInstance.GetGuideSetup();
        if (curGuideID == 40)
        {
            luckSkillList[0].ClearMask(true);
            //等动画页面播放完毕,下一个导向页面【点击战神技】
            LeanTween.delayedCall(1.0f, () => { PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(40); });
        }
    }
    /// <summary>
    /// 魔法值球
    /// </summary>
    /// <param name="count"></param>
    public void ActiveLuckSphere(int count)
    {
        // The first count spheres are lit with their effect on and the rest are unlit. For
        // example, count 2 lights 0 and 1 and dims 2 and 3, count 0 or less dims all four, and 4
        // or more lights all four.
        for (int i = 0; i < sprLuckSphere.Length; i++)
        {
            sprLuckSphere[i].spriteName = i < count ? "200545" : "200546";
            sprLuckSphereEffect[i].SetActive(i < count ? true : false);
        }
    }
    #endregion
    #region 更新UI
    /// <summary>
    /// 执行时间
    /// </summary>
    /// <param name="value"></param>
    public void UpdateBattleTimeEvent(string value) {
        // The string is shown as given.
        txtTime.text = string.Format("{0}", value);      
    }
    /// <summary>
    /// 战斗结束UI
    /// </summary>
    public void UpdateBattleOverEvent()
    {
    }
    /// <summary>
    /// 英雄 存活状态
    /// </summary>
    public void UpdateBattleLiveEvent(BattleLiveProperty liveProp)
    {
        // GetComponent returns null when LivePanel has no HeroLiveManager, so survival updates are
        // dropped in that case.
        if (heroLiveMgr != null)
        {
            heroLiveMgr.AddHeroLiveInfo(liveProp);
        }
    }
    /// <summary>
    /// 使用技能-CD是否正常
    /// </summary>
    /// <param name="skillprop"></param>
    public void UpdateBattleHeroSkillEvent(PBSkillProperty skillprop)
    {
        // Compares against skillID, and every slot with a matching ID restarts its own cooldown.
        for (int i = 0,j = heroSkillList.Count; i < j;i++)
        {
            if(heroSkillList[i].skillID == skillprop.ID)
            {
                heroSkillList[i].AutoSkillAcitveSelfCDTime();
            }
        }
    }
    /// <summary>
    /// 释放主技能--(补充--正确选中主技能逻辑UI)
    /// </summary>
    public void UpdateBattleHeroSkillActiveEvent()
    {
        // Only slots with a positive skillID (ones that hold a skill) are changed: hero slots get
        // the effect on and luck slots get it off.
        for (int i = 0,j = heroSkillList.Count; i < j; i++)
        {
            if (heroSkillList[i].skillID > 0)
            {
                heroSkillList[i].ActiveHeroSkillEffect(true);
            }
        }
        for (int i = 0,j = luckSkillList.Count; i < j;i++)
        {
            if(luckSkillList[i].skillID > 0)
            {
                luckSkillList[i].ActiveLuckSkillEffect(false);
            }
        }
    }
    /// <summary>
    /// 使用战神技
    /// </summary>
    /// <param name="skillprop"></param>
    public void UpdateBattleLuckSkillEvent(PBSkillProperty skillprop)
    {
        // Same matching as the hero version, applied to the luck slots.
        for (int i = 0,j = luckSkillList.Count; i < j ;i++)
        {
            if (luckSkillList[i].skillID == skillprop.ID)
            {
                luckSkillList[i].AutoSkillAcitveSelfCDTime();
            }
        }
    }
    /// <summary>
    /// 释放战神技
    /// </summary>
    /// <param name="active"></param>
	public void UpdateBattleLuckSkillActiveEvent(bool active)
	{
		// The gauge and the luck panel are always shown or hidden together.
		luckSliderPanel.SetActive(active);
		skillLuckPanel.SetActive(active);
	}
    /// <summary>
    /// 战车技能Cd时间
    /// </summary>
    public void UpdateTeamSkillPublicCD()
    {
        // Slot 3 holds the team skill set up in InitTeamUI.
        if(heroSkillList[3] != null)
        {
            heroSkillList[3].StartPublicCDTime();
        }
    }
    /// <summary>
    /// 双方存活进度
    /// </summary>
    public void UpdateTotalActorCount()
    {
        // Each bar shows current divided by total; for example, 3 left of 5 gives 0.6. A zero
        // total shows 0 instead of dividing, and Max keeps negative counts at 0.
        BattleSystemData battleData = model.LoadBattleSystemData();

        if (battleData.TotalActorCount.PlayerCount == 0)
        {
            sliderPlayerTotal.value = 0f;
        }
        else
        {
            sliderPlayerTotal.value = Mathf.Max(0f, battleData.TotalActorCount.CurPlayerCount * 1.0f / battleData.TotalActorCount.PlayerCount);
        }

        // In boss battles the enemy bar shows boss HP instead, so it is left as the boss setup or
        // UpdateUnionBossHPByTotalActor set it.
        if (battleData.IsUnionBoss || battleData.IsWorldBoss || battleData.IsRandomBoss)
        {
            return;
        }

        if (battleData.TotalActorCount.EnemyCount == 0)
        {
            sliderEnemyTotal.value = 0f;
        }
        else
        {
            sliderEnemyTotal.value = Mathf.Max(0f, battleData.TotalActorCount.CurEnemyCount * 1.0f / battleData.TotalActorCount.EnemyCount);
        }
    }
    /// <summary>
    /// 怪物blood
    /// </summary>
    void InitUnionBossHP()
    {
        // Only acts in a union boss battle. A zero enemy count shows an empty bar; otherwise it
        // shows remaining HP over default HP, e.g. 250 of 1000 gives 0.25.
        BattleSystemData battleData = model.LoadBattleSystemData();
        if (!battleData.IsUnionBoss)
        {
            return;
        }
        if (battleData.TotalActorCount.EnemyCount == 0)
        {
            sliderEnemyTotal.value = 0f;
        }
        else
        {
            sliderEnemyTotal.value = Mathf.Max(0f, battleData.UnionBossData.RemainingHP * 1.0f / battleData.UnionBossData.DefaultHP);
        }
    }
    void InitRandomBossHP()
    {
        // Only acts in a random boss battle and reads its ratio from UnionBossData.
        BattleSystemData battleData = model.LoadBattleSystemData();
        if (!battleData.IsRandomBoss)
        {
            return;
        }
        if (battleData.TotalActorCount.EnemyCount == 0)
        {
            sliderEnemyTotal.value = 0f;
        }
        else
        {
            sliderEnemyTotal.value = Mathf.Max(0f, battleData.UnionBossData.RemainingHP * 1.0f / battleData.UnionBossData.DefaultHP);
        }
    }
    void InitWorldBossHP()
    {
        // Only acts in a world boss battle. The bar is the world boss's EnemyHP over DefaultHP,
        // with a zero enemy count shown as empty.
        BattleSystemData battleData = model.LoadBattleSystemData();
        if (!battleData.IsWorldBoss)
        {
            return;
        }
        if (battleData.TotalActorCount.EnemyCount == 0)
        {
            sliderEnemyTotal.value = 0f;
        }
        else
        {
            sliderEnemyTotal.value = Mathf.Max(0f, battleData.WorldBossData.EnemyHP * 1.0f / battleData.WorldBossData.DefaultHP);
        }
    }

    /// <summary>
    /// The subscriber turns an HP amount into the slider value, so the scaling rule lives outside
    /// this view.
    /// </summary>
    public delegate float TotalBattleSliderUI(float hp);
    public TotalBattleSliderUI TotalBattleSliderUIEvent;

    public void UpdateUnionBossHPByTotalActor(float hp)
    {
        // With no subscriber the enemy bar stays as it was.
        if (TotalBattleSliderUIEvent != null)
        {
            sliderEnemyTotal.value = TotalBattleSliderUIEvent(hp);
        }
    }

    public void UpdateNextEnemyInfo()
    {
        // Flips visibility on each call, so two calls restore the original state.
        nextEnemyFont.SetActive(!nextEnemyFont.activeSelf);
    }
    #endregion
}
}
