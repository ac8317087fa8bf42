/*
 * Drives a hero detail screen: a left column with one owned hero's portrait, title, stars,
 * equipment and progress bars, right-hand tabs for soldier info, soldier choice, skills and
 * fragment sources, and pop-ups for potion levelling, equipment refining and breakthrough.
 * ClickButton receives nearly every click and branches on the clicked object's name; it checks
 * costs locally, shows a wait state with LoadNetWork and sends a request. onMessageSuccessCallback
 * applies each confirmed change to the GameManager caches and redraws through SetHeroInfo and the
 * other Set methods. Fields such as heroid, euipId, equiPosInde, drugId, skillIndex and
 * refineCount are written when a request goes out and read back when its reply arrives.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using warprotocol;
using GameData;
using XTool;
using NewerGuider;
using Common.Audio;
using RechargeSystem;

/// <summary>
/// Screen controller that overrides GameBehaviour's message callbacks. Some panels are public
/// fields that are never assigned in this code and so come from the serialized object, while the
/// pop-ups and the fragment-source tab are instantiated on demand under FramePanel/FramePanel and
/// tracked through the private GameObject fields.
/// </summary>
public class HeroInfoManarge : GameBehaviour
{

	private GameObject[] RightPanel = new GameObject[4];							/** 右侧面板    */
    /// <summary>
    /// Maps each right-hand tab to its panel so ChoosePanel can hide them all in one loop. Awake
    /// adds the four entries; the SoulSource entry starts as null because RightSoulSource is
    /// private and only created later, and it is replaced with the real object whenever that panel
    /// is loaded, which is why loops over the values skip nulls.
    /// </summary>
    public Dictionary<ChooseHeroInfoPanel, GameObject> RightPanelDictionary = new Dictionary<ChooseHeroInfoPanel, GameObject>();
	/// <summary>
	/// Screen to go back to. When set, ReturnBtn shows it again, asks it to run UpdateAllHeroList
	/// and destroys this screen; entering a team copy from the source list destroys it instead.
	/// </summary>
	[HideInInspector]public GameObject returnPanel;											/** 返回的面板    */
	/// <summary>
	/// When true, SelectLeftHero and SelectRightHero return at once, so the screen stays on the
	/// hero in heroid.
	/// </summary>
	[HideInInspector]public bool IsDisplaySingleHero;										/** 是否单只显示1只英雄(不能切换) */
	/// <summary>
	/// Stored by ChoosePanel. ReturnBtn loads this prefab when returnPanel is null; the None
	/// default makes it fall back to the hero list prefab.
	/// </summary>
	private RESOURCES_LOAD_PREFABS OpenUIPrefabName;

	public GameObject RightSoldierInfo;
	public GameObject RightChoiceSoldier;
	public GameObject RightSkill;
	private GameObject RightSoulSource;
	/// <summary>
	/// Root of the left column; SetHeroInfo, the replies and FightingPromptText resolve their paths
	/// under it.
	/// </summary>
	public Transform HeroLeftAttribute;
	/// <summary>
	/// Levelling pop-up. It is shown and hidden rather than created or destroyed, and its
	/// activeSelf decides whether potion use requests are sent.
	/// </summary>
	public GameObject HeroUpgrade;
	/// <summary>
	/// Result pop-up loaded by the star reply; each reply loads a fresh instance and the field
	/// keeps only the latest. HeroPeerage below works the same way for the title reply.
	/// </summary>
	private GameObject HeroStarLevel;
	private GameObject HeroPeerage;
	/// <summary>
	/// Refining pop-up, loaded each time an EquipBtn is clicked. The refine buttons, the refine and
	/// break replies and FightingPromptText all read it or parent under it; closing the break
	/// pop-up or calling ChoosePanel destroys it.
	/// </summary>
	private GameObject HeroEquip;
	/// <summary>
	/// Breakthrough pop-up loaded by BreakBtn. Its CoinText and HaveCount labels hold the costs
	/// that AffirmBreakBtn checks and that the break reply subtracts, so it has to still exist when
	/// that reply arrives.
	/// </summary>
	private GameObject EquipBreak;
	/// <summary>
	/// Item source pop-up opened from MaterialsBtn; OnEnable redraws it for ItemID while it is
	/// still showing.
	/// </summary>
	private GameObject MaterialFragment;
	/// <summary>
	/// Card prefab cloned into the soldier choice grid by SetChooseSoldierInfo.
	/// </summary>
	public GameObject ChooseSoldierItem;
	/// <summary>
	/// Reset confirmation pop-up; the skill reset reply destroys it.
	/// </summary>
	private GameObject SkillCountRevertAffirmUI;
	/// <summary>
	/// Last potion button clicked. Its collider state decides whether UseMedicineUpgrade keeps
	/// sending requests, and its parent row is where the flying potion effect starts.
	/// </summary>
	private GameObject UseMedicineBtnOBJ;

    /// <summary>
    /// 武将缘分预设
    /// </summary>
    public GameObject FateHeroItem;
	/// <summary>
	/// Fate pop-up, loaded anew on every HeroFateBtn click; its ScrollView children are cleared
	/// before the cards are rebuilt.
	/// </summary>
	GameObject HeroFateUI;

    /// <summary>
    /// Fate cards added by HeroFateBtn; its Count decides whether the fate scroll view can scroll.
    /// </summary>
    List<GameObject> goList = new List<GameObject> ();

	/// <summary>
	/// Potion flight effect, created on the first item-use reply and then reused; it hides itself
	/// when the flight ends. keyaoEffect2 is the burst on the portrait played by TakeDrugEffect.
	/// </summary>
	private GameObject keyaoEffect;
	private GameObject keyaoEffect2;

	/// <summary>
	/// Static, so it outlives this component: other screens can set it before showing this one, and
	/// OnEnable replaces it with the first sorted hero when it does not name an owned hero.
	/// SetHeroInfo rewrites it on every hero change.
	/// </summary>
	public static int heroid = 0;								/** 当前显示的武将id    */
	/// <summary>
	/// Equipment slot taken from the clicked EquipBtn's Index label and sent with refine and break
	/// requests; it is treated as 0 based, since the break reply writes to EquipBtn(equiPosInde +
	/// 1).
	/// </summary>
	private int equiPosInde = 0;								/** 当前要精炼的装备位置    */
	private int condition = 0;									/** 当前要精炼的装备条件个数    */
	/// <summary>
	/// Config id of the equipment being refined; the break reply advances it to id + 1 so the
	/// refine pop-up follows the new tier.
	/// </summary>
	private int euipId = 0;										/** 当前要精炼的装备id    */
	/// <summary>
	/// Position of the shown hero in HeroList, found by SetHeroInfo and stepped with wrap-around by
	/// the arrow buttons.
	/// </summary>
	private int currShowHeroIndex = 0;							/** 当前选择的武将 */
	/// <summary>
	/// Soldier type picked on a choice card, held until the change reply stores it on the hero.
	/// </summary>
	private int carrySoldierType = 0;							/** 领导的兵种类型 */
	/// <summary>
	/// Item id of the potion last used; the reply reads its exp reward and stock and finds its row
	/// as child 124003 - drugId.
	/// </summary>
	private int drugId;											/** 使用药物的id */
	/// <summary>
	/// Row index of the skill being upgraded or inspected; it indexes both hero.heroskill and the
	/// children of Skills.
	/// </summary>
	private int skillIndex;										/** 选择的技能 */
	private bool UseMedicine = false;
	/// <summary>
	/// Number of breakthrough materials in stock, 0 to 2, counted by RefreshEquipBreak;
	/// AffirmBreakBtn sends its request only at 2.
	/// </summary>
	private int isBreakEnable = 0;								/** 是否可以突破 */
	/// <summary>
	/// Potions per request; sent with the first use request and multiplied into the exp the reply
	/// adds. Nothing in this code changes it from 1.
	/// </summary>
	private int userNum = 1;									/** 使用数量 */
	private bool isHeroUpgrade = false;							/** 武将是否有升级 */
	/// <summary>
	/// Refine levels requested: 1 for a single refine, the levels left to the cap for one-key
	/// refining. The reply adds it to the equipment level and charges it times
	/// RefiningConsumeCoinNum.
	/// </summary>
	private int refineCount;									/** 精炼次数 */
	/// <summary>
	/// Countdown in seconds for the currency label refresh in Update.
	/// </summary>
	private float waitTime = 0.5f;								/** 获取时间  **/ 
	/// <summary>
	/// Item shown in the material source pop-up, kept so OnEnable can redraw that pop-up after a
	/// battle started from it.
	/// </summary>
	private int ItemID;											/** 当前查看的材料id */
	/// <summary>
	/// Gold per refine level, set by SetEquipmentRefiningInfo from the equipment config and used by
	/// the refine reply.
	/// </summary>
	private int RefiningConsumeCoinNum;							/** 精炼一次消耗的金币 */
	/// <summary>
	/// Cards from the last soldier choice build, kept so the next build can destroy them; the list
	/// itself is created lazily.
	/// </summary>
	private List<GameObject> SoldierList;						/** 兵种选择列表 */
	/// <summary>
	/// Handler given to gold shortage prompts: it opens the diamond exchange set to gold, with an
	/// empty confirm handler.
	/// </summary>
	Action buyConvertHandler = () => {
		DiamondConvertUIScene.buyType = ExchangeType.EXCHANGE_GOLD;
		UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true)._confirmHandler = () => {
		};
	};
	
	/// <summary> 可精炼的最大等级 </summary>
	private int _generalMaxLv = 0;
	/// <summary>
	/// Highest level a hero may reach: the position (index + 1) of the last PBUpgradeList entry
	/// whose Generals is above 0, scanning from the end. E.g. 100 entries of which indices 0 to 79
	/// have Generals &gt; 0 gives 80. The result is cached in _generalMaxLv, where 0 means not yet
	/// computed, so a list with no such entry is rescanned on every read and yields 0.
	/// </summary>
	int GeneralMaxLv {
		get {
			if (_generalMaxLv == 0) {
				List<PBUpgradeProperty> propertes = GameManager.Instance.LocalPBUpgrade.PBUpgradeList;
				for (int i = propertes.Count - 1; i >= 0; i--) {
					if (propertes[i].Generals > 0) {
						_generalMaxLv = i + 1;
						break;
					}
					
				}
			}
			return _generalMaxLv;
		}
	}
	private GameObject buttonGrayed = null;
	/// <summary>
	/// Registers the four tab panels before ChoosePanel or the tab loop can read them;
	/// RightSoulSource is still null here.
	/// </summary>
	private void Awake()
	{
		RightPanelDictionary.Add(ChooseHeroInfoPanel.RightSoldierInfo, RightSoldierInfo);
		RightPanelDictionary.Add(ChooseHeroInfoPanel.RightSkill, RightSkill);
		RightPanelDictionary.Add(ChooseHeroInfoPanel.RightChoiceSoldier, RightChoiceSoldier);
		RightPanelDictionary.Add(ChooseHeroInfoPanel.SoulSource, RightSoulSource);
	}
	private void Start()
	{
		// Fills the three currency labels once; Update then re-reads them every half second, since
		// replies and the exchange pop-ups change these totals.
		transform.Find("FramePanel/FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold+"";
		transform.Find("FramePanel/FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond+"";
        transform.Find("FramePanel/FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food+"";
        // OnEnable runs before Start and has already replaced an unknown heroid with the first
        // sorted hero, so the guide setup runs here whenever the hero list was not empty.
        if (GameManager.Instance.HeroDictionary.ContainsKey(heroid))
			NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);

        //SP主播的需求，临时需要把充值按钮去掉
        if (GameManager.Instance.PayBtnOnOff == 1)
			transform.Find("FramePanel/FramePanel/Top/Gems/PayBtn").gameObject.SetActive(true);
		else
			transform.Find("FramePanel/FramePanel/Top/Gems/PayBtn").gameObject.SetActive(false);

	}
	/// <summary>
	/// Runs on first show and again whenever the screen is reactivated, for example after a copy
	/// battle started from a source row hid it. If the static heroid is not an owned hero, the hero
	/// list is resorted and its first entry chosen; then the left column and soldier tab are
	/// redrawn and any source or break pop-up still open is refreshed, so counts changed elsewhere
	/// show up.
	/// </summary>
	private void OnEnable()
	{
		//当主界面没有这个ID的时候，调用武将界面
		if (!GameManager.Instance.HeroDictionary.ContainsKey(heroid))
		{
			//将列表按上阵顺序排序
			foreach (Hero hero in GameManager.Instance.HeroList)
			{
				// IsBattle is recomputed here from CurHeroPos: 1 for heroes placed in the current
				// lineup, 0 for the rest, so the sort below puts lineup heroes first.
				hero.IsBattle = 0;
				if (GameManager.Instance.CurHeroPos.ContainsKey(hero.id))
				{
					hero.IsBattle = 1;
				}
			}
			// Sort keys, each descending: lineup flag, title level, fighting capacity, level. E.g.
			// A in the lineup with title 2 and B outside with title 5 gives A before B; two lineup
			// heroes with equal titles are ordered by fighting capacity. The sorted list replaces
			// HeroList, which the arrow buttons walk through.
			GameManager.Instance.HeroList = GameManager.Instance.HeroList.OrderByDescending(p => p.IsBattle).ThenByDescending(p => p.titlelv)
				.ThenByDescending(p => p.FightingCapacity).ThenByDescending(p => p.lv).ToList();
			// Requires at least one hero, since index 0 is read.
			heroid = GameManager.Instance.HeroList[0].id;
		}
		SetHeroInfo(heroid);
		SetSoldierInfo();

		// Pop-ups that survived a hide/show cycle are redrawn from the stored ItemID, the current
		// hero's fragment item and euipId.
		if (MaterialFragment != null && MaterialFragment.activeSelf)
			MaterialItemGetByCopy(ItemID);
		if (RightSoulSource != null && RightSoulSource.activeSelf)
			SoulGetByCopy();
		if (EquipBreak != null && EquipBreak.activeSelf)
			RefreshEquipBreak();
	}

	private void Update()
	{
		// Counts waitTime down by Time.fixedDeltaTime each frame; when it reaches zero the three
		// currency labels are re-read from UserInfo and the countdown restarts at 0.5.
		waitTime -= Time.fixedDeltaTime;

		if (waitTime <= 0)
		{
			waitTime = 0.5f;
			transform.Find("FramePanel/FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold + "";
			transform.Find("FramePanel/FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond + "";
			transform.Find("FramePanel/FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food + "";

		}

	} 
    //使用药物升级
    void UseMedicineUpgrade()
	{
		// Tick body for the InvokeRepeating started by a UseMedicineBtn click. Each tick sends one
		// more single-item use request, but only while the last clicked potion button has an
		// enabled collider and the levelling pop-up is visible; the item-use reply disables that
		// collider when stock reaches zero, so the next tick takes the else branch and the
		// repetition cancels itself.
		if (UseMedicineBtnOBJ.GetComponent<BoxCollider>().enabled && HeroUpgrade.activeSelf)
		{
			LoadNetWork(false,false);
			GameManager.Instance.NetworkManager.SendUseGoodsReq(1, drugId, 1, heroid);
		}
		else
			CancelInvoke("UseMedicineUpgrade");
	}
	/// <summary>
	/// Coroutine paired with the HeroIcon click, which disables the icon's collider; after waitTime
	/// seconds (2 from that caller) the collider is enabled again, so the icon cannot be clicked
	/// during that interval.
	/// </summary>
	IEnumerator WaitUIPlaySound(GameObject go, float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		go.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Single click handler for the screen and its pop-ups; buttons are told apart by GameObject
	/// name and sometimes by the parent's name. Branches are plain ifs checked in order, several
	/// return early, and hidden labels under the clicked object (Index, Id, Type, SkillIndex,
	/// CopyId, CoinText) carry the values each branch needs.
	/// </summary>
	public void ClickButton(GameObject go)
	{
		// The menu click sound is skipped for these names; ReturnBtn and CloseBtn play their own
		// sounds further down, and the potion button plays one only when a request is sent.
		if (go.name != "ReturnBtn" && go.name != "CloseBtn" 
			&& go.name != "FateSkill" && go.name != "UseMedicineBtn"
			&& go.name != "SelectLeftBtn" && go.name != "SelectRightBtn")
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);

		// Any click on a child of RightTab first resets all four tabs to the unselected colour and
		// sprite, marks the clicked one as selected and hides every right panel; the later branch
		// matching that tab's name (AttributeBtn, SkillBtn, ChangeButton, SoulSourceBtn) then
		// fills and shows its panel.
		if (go.transform.parent.name == "RightTab")
		{
			//将所有右侧页签颜色设置为不选中
			go.transform.parent.Find("AttributeBtn/Label").GetComponent<UILabel>().color = new Color(251f/255f,203f/255f,146f/255f);
			go.transform.parent.Find("AttributeBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";

			go.transform.parent.Find("SkillBtn/Label").GetComponent<UILabel>().color = new Color(251f/255f,203f/255f,146f/255f);
			go.transform.parent.Find("SkillBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";

			go.transform.parent.Find("ChangeButton/Label").GetComponent<UILabel>().color = new Color(251f/255f,203f/255f,146f/255f);
			go.transform.parent.Find("ChangeButton/Background").GetComponent<UISprite>().spriteName = "TabNo";

			go.transform.parent.Find("SoulSourceBtn/Label").GetComponent<UILabel>().color = new Color(251f/255f,203f/255f,146f/255f);
			go.transform.parent.Find("SoulSourceBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
			//将选中的页签颜色设置为选中
			go.transform.Find("Label").GetComponent<UILabel>().color = new Color(251f/255f,217f/255f,115f/255f);
			go.transform.Find("Background").GetComponent<UISprite>().spriteName = "TabYes";
			RightSoldierInfo.SetActive(false);
			RightChoiceSoldier.SetActive(false);
			RightSkill.SetActive(false);
			if (RightSoulSource != null)
				RightSoulSource.SetActive(false);
		}
		if (go.name.Contains("EquipBtn"))
		{
			// Index and Id are hidden labels on the equipment button; SetHeroInfo writes the Id
			// label. Both stay in fields because the refine and break requests, their replies and
			// RefreshEquipBreak read them later.
			equiPosInde = int.Parse(go.transform.Find("Index").GetComponent<UILabel>().text);
			euipId = int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text);
			HeroEquip = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.HeroEquip],transform.Find("FramePanel/FramePanel"));
			SetEquipmentRefiningInfo();
			return;
		}
		// Clicking the card already marked Choiced does nothing; otherwise its type is kept in
		// carrySoldierType so the change reply can store it on the hero once the server accepts.
		if (go.name.Contains("ChooseSoldierItem") && !go.transform.Find("Choiced").gameObject.activeSelf)
		{
			carrySoldierType = int.Parse(go.transform.Find("Type").GetComponent<UILabel>().text);
			LoadNetWork();
			GameManager.Instance.NetworkManager.SendHeroChangeSoldierReq(heroid, int.Parse(go.transform.Find("Type").GetComponent<UILabel>().text));
			return;
        }
		if (go.name == "MaterialsBtn")//跳转材料获取界面
		{
			// The item id is read from the Id label beside the button, which RefreshEquipBreak
			// fills for each breakthrough material. This branch has no return, so the later checks
			// still run but none of their names match.
			ItemID = int.Parse(go.transform.parent.Find("Id").GetComponent<UILabel>().text);
			MaterialFragment = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MaterialFragment],transform.Find("FramePanel/FramePanel"));
			UIEventListener.Get(MaterialFragment.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
			MaterialFragment.transform.Find("Background").gameObject.SetActive(false);
			MaterialItemGetByCopy(ItemID);
		}
		// Every click reaching this point looks up the current hero in both the owned-hero and the
		// config dictionaries, so heroid has to be valid in both even for buttons that do not use
		// them; EquipBtn and ChooseSoldierItem return before this.
		Hero hero = GameManager.Instance.HeroDictionary[heroid];
		PBGeneralsProperty pBGenerals = GameManager.Instance.LocalPBGeneralsDictionary[heroid];
		// Currency plus buttons: the parent's name picks the exchange the diamond conversion
		// pop-up opens with, gold for Coins and food for Foods; the confirm handler is empty and
		// the Update timer picks up the new totals.
		if (go.name == "PlusBtn")
		{
			switch (go.transform.parent.name)
			{
				case "Coins":
					DiamondConvertUIScene.buyType = ExchangeType.EXCHANGE_GOLD;
					UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true)._confirmHandler = () =>
					{
					};
					break;
				case "Foods":
                    DiamondConvertUIScene.buyType = ExchangeType.EXCHANGE_FOOD;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true)._confirmHandler = () =>
					{
					};
					break;
			}
			return;
		}
		// Opens the recharge pop-up under the first UI root, gives it the main city screen as the
		// place to return to, and destroys this screen.
		if (go.name == "PayBtn")
		{
			//跳向充值界面
			var UI = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge],UIRoot.list[0].transform).GetComponent<RechargeUIControl>();
			var ui = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
			UI.SetReturnPanel(ui);
			Destroy(gameObject);
		}
		if (go.name == "AttributeBtn")
		{
			SetSoldierInfo();
			RightSoldierInfo.SetActive(true);
		}
		// Fills the levelling pop-up with the hero's animated portrait, exp bar and one row per
		// potion, then shows it.
		if (go.name == "PlusWuJiangLevleBtn")//武将升级界面显示
		{
			LoadNetWork(false,false);

            int result = 1;
			GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid, 16, 0, 0, result);
			string SpriteName = hero.id + "_U_Pose_00_0001";
			UIAtlas atlas = new UIAtlas();
			atlas = Resources.Load("AtlasPrefabs/TurnBackHero/TurnBackHeroAtlas", typeof(UIAtlas)) as UIAtlas;
			// Converted heroes of quality 4 whose idle frame exists in the converted-hero atlas
			// use that atlas; all others use an action atlas chosen from the id as heroid % 11000
			// / 10, e.g. 11234 gives 234 and then atlas suffix 23. SetHeroInfo and the star and
			// title result pop-ups repeat this choice.
			if (hero.convertnum > 0 && pBGenerals.quality == 4 && atlas.GetSprite(SpriteName)!=null)
			{
				HeroUpgrade.transform.Find("Left/WuJiangIcon").GetComponent<UISprite>().atlas = atlas;
			}
			else
			{
                HeroUpgrade.transform.Find("Left/WuJiangIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + heroid % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
			}
			HeroUpgrade.transform.Find("Left/WuJiangIcon").GetComponent<UISprite>().spriteName = SpriteName;
			HeroUpgrade.transform.Find("Left/WuJiangIcon").GetComponent<UISprite>().enabled = true;
			HeroUpgrade.transform.Find("Left/WuJiangIcon").GetComponent<UISpriteAnimation>().namePrefix = heroid + "";//播动画的图片name加UnitId
			HeroUpgrade.transform.Find("Left/WuJiangIcon").GetComponent<UISpriteAnimation>().enabled = true;
			HeroUpgrade.transform.Find("Left/LevleeText").GetComponent<UILabel>().text = string.Format("Lv.{0}", hero.lv);
			HeroUpgrade.transform.Find("Left/LevleeText").GetComponent<UILabel>().text = string.Format("Lv.{0}", hero.lv);
			//经验条
			HeroUpgrade.transform.Find("Left/LvBar").GetComponent<UISlider>().value = (float)(hero.exp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals) / (float)(hero.nextExp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals);
			HeroUpgrade.transform.Find("Left/LvBar/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", hero.exp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals, hero.nextExp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals);
			HeroUpgrade.transform.Find("Left/ExpText").GetComponent<UILabel>().text =
				(GameManager.Instance.HeroDictionary[heroid].nextExp - GameManager.Instance.HeroDictionary[heroid].exp).ToString();
			if (HeroUpgrade.transform.Find("Left/LvBar").GetComponent<UISlider>().value == 1)
			{
				HeroUpgrade.transform.Find("Left/LvBar/value").GetComponent<UILabel>().text = "滿級武將";
				HeroUpgrade.transform.Find("Left/ExpText").gameObject.SetActive(false);
			}
			else
			{
				HeroUpgrade.transform.Find("Left/ExpText").gameObject.SetActive(true);
			}
			// Row i shows item 124003 - i, so row 0 holds 124003, row 1 holds 124002 and so on
			// downwards; the item-use reply relies on this order when it finds a row as child
			// 124003 - drugId. A row whose stock is below 1 gets a disabled collider plus the
			// greyed label colours and sprite.
			for (int i = 0; i < HeroUpgrade.transform.Find("Right").childCount; i++)
			{
				HeroUpgrade.transform.Find("Right").GetChild(i).Find("Name").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[124003 - i].Name;
				HeroUpgrade.transform.Find("Right").GetChild(i).Find("GoodsIcon/Num").GetComponent<UILabel>().text = GameManager.Instance.ItemDictionary[124003 - i].num.ToString();
				HeroUpgrade.transform.Find("Right").GetChild(i).Find("Describe").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[124003 - i].Description;
				HeroUpgrade.transform.Find("Right").GetChild(i).Find("Id").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[124003 - i].ID.ToString();
				if (GameManager.Instance.ItemDictionary[124003 - i].num < 1)
				{
					HeroUpgrade.transform.Find("Right").GetChild(i).Find("UseMedicineBtn").GetComponent<BoxCollider>().enabled = false;
					HeroUpgrade.transform.Find("Right").GetChild(i).Find("UseMedicineBtn/Label").GetComponent<UILabel>().color = new Color(216f/255f,216f/255f,216f/255f);
					HeroUpgrade.transform.Find("Right").GetChild(i).Find("UseMedicineBtn/Label").GetComponent<UILabel>().effectColor = new Color(38f/255f,38f/255f,38f/255f,128f/255f);
					HeroUpgrade.transform.Find("Right").GetChild(i).Find("UseMedicineBtn/Background").GetComponent<UISprite>().spriteName = "200306";
				}
				else
				{
					HeroUpgrade.transform.Find("Right").GetChild(i).Find("UseMedicineBtn").GetComponent<BoxCollider>().enabled = true;
					HeroUpgrade.transform.Find("Right").GetChild(i).Find("UseMedicineBtn/Label").GetComponent<UILabel>().color = new Color(250f/255f,232f/255f,196f/255f);
					HeroUpgrade.transform.Find("Right").GetChild(i).Find("UseMedicineBtn/Label").GetComponent<UILabel>().effectColor = new Color(196f/255f,92f/255f,20f/255f,128f/255f);
					HeroUpgrade.transform.Find("Right").GetChild(i).Find("UseMedicineBtn/Background").GetComponent<UISprite>().spriteName = "200103";
				}
			}
			HeroUpgrade.SetActive(true);
		}
		if (go.name == "HeroIcon")//武将声音效果
		{
			// The collider is switched off right after the coroutine starts; the coroutine's first
			// step is the wait, so it enables the collider again two seconds later.
			StartCoroutine(WaitUIPlaySound(go, 2f));
			go.GetComponent<BoxCollider>().enabled = false;
		}
		// Potion use. It is refused with a prompt at or above GeneralMaxLv. The button and its
		// row's item id are remembered for the reply and for UseMedicineUpgrade. With no stock the
		// button is greyed and nothing is sent. A click while the repeat is running stops it;
		// otherwise one request goes out at once and repeats start after 0.8 s, then every 0.2 s.
		if (go.name == "UseMedicineBtn")//点击药品升级按钮
		{
			Hero hero2 = GameManager.Instance.HeroDictionary[heroid];
			if (hero2.lv >= GeneralMaxLv)
			{
				UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true).msg = "武將已滿級";
				return;
			}
			UseMedicineBtnOBJ = go;
			drugId = int.Parse(go.transform.parent.Find("Id").GetComponent<UILabel>().text);
			if (GameManager.Instance.ItemDictionary[drugId].num < 1)
			{
				go.GetComponent<BoxCollider>().enabled = false;
				go.transform.Find("Label").GetComponent<UILabel>().color = new Color(216f/255f,216f/255f,216f/255f);
				go.transform.Find("Label").GetComponent<UILabel>().effectColor = new Color(38f/255f,38f/255f,38f/255f,128f/255f);
				go.transform.Find("Background").GetComponent<UISprite>().spriteName = "200306";
				return;
			}
			if (IsInvoking("UseMedicineUpgrade"))
			{
				CancelInvoke("UseMedicineUpgrade");
				return;
			}
			else if (HeroUpgrade.activeSelf)
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Refine);
				LoadNetWork(false,false);
				GameManager.Instance.NetworkManager.SendUseGoodsReq(1, drugId, userNum, heroid);
				InvokeRepeating("UseMedicineUpgrade", 0.8f, 0.2f);
			}
        }
        // Decrements the quantity label, clamped at 1, and recomputes the total as unit price
        // times quantity, e.g. price 20 and quantity 3 becomes quantity 2 and total 40.
        if (go.name == "ReduceNum") //药品数量减少
        {
			UILabel label = HeroUpgrade.transform.Find("UseMedicine/Content/NumLabel").GetComponent<UILabel>();
			label.text = (int.Parse(label.text) - 1).ToString();
			if (int.Parse(label.text) < 1)
			{
				label.text = "1";
			}
			HeroUpgrade.transform.Find("UseMedicine/Content/TotalPricesText").GetComponent<UILabel>().text =
				(int.Parse(HeroUpgrade.transform.Find("UseMedicine/Content/UnitPriceText").GetComponent<UILabel>().text) * int.Parse(HeroUpgrade.transform.Find("UseMedicine/Content/NumLabel").GetComponent<UILabel>().text)).ToString();

		}
		// Increments the quantity with no upper bound here and recomputes the total the same way.
		if (go.name == "PlusNumBtn") //药品数量增加
		{
			UILabel label = HeroUpgrade.transform.Find("UseMedicine/Content/NumLabel").GetComponent<UILabel>();
			label.text = (int.Parse(label.text) + 1).ToString();
			HeroUpgrade.transform.Find("UseMedicine/Content/TotalPricesText").GetComponent<UILabel>().text =
				(int.Parse(HeroUpgrade.transform.Find("UseMedicine/Content/UnitPriceText").GetComponent<UILabel>().text) * int.Parse(HeroUpgrade.transform.Find("UseMedicine/Content/NumLabel").GetComponent<UILabel>().text)).ToString();

		}
		if (go.name == "ShengXingBtu")//按钮进行升星,升星需要升阶技能等级 
		{
			// The star bar is the fragment count over the cost for the current starid, so a value
			// below 1 means too few fragments; the prompt appears and the fragment-source tab
			// opens to show where to get them.
			if (HeroLeftAttribute.Find("HeroGoUp/StarLevelBar").GetComponent<UISlider>().value < 1)
			{
				GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt",GameObject.Find("UI Root/Camera").transform);
				errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "將魂不足，快去收集吧");
				ChoosePanel(ChooseHeroInfoPanel.SoulSource);
				return;
			}
			// The star cap depends on conversion: ZS1Risingstarcap when convertnum > 0,
			// Risingstarcap otherwise. SetHeroInfo uses the same choice to hide the button at the
			// cap.
			if (hero.starid >= (hero.convertnum>0? pBGenerals.ZS1Risingstarcap : pBGenerals.Risingstarcap))
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set("星級已達到上限");
				return;
			}
			LoadNetWork();
			GameManager.Instance.NetworkManager.SendHeroRisingStarReq(heroid);
		}
		if (go.name == "JingJueBtu")//爵位升星
		{
			// The title bar is titleval over the Feats needed for the next title, so below 1 means
			// too few feats. The cap check below again switches between the converted and normal
			// limits.
			if (HeroLeftAttribute.Find("HeroGoUp/NobilityLevelBar").GetComponent<UISlider>().value < 1)
			{
				GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt",GameObject.Find("UI Root/Camera").transform);
				errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "功勛值不足，快去征戰吧");
				return;
			}
			if (hero.titlelv >= (hero.convertnum>0? pBGenerals.ZS1Upperlimit : pBGenerals.Upperlimit))
			{
				GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt",GameObject.Find("UI Root/Camera").transform);
				errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "爵位已達上限");
				return;
			}
			LoadNetWork();
			GameManager.Instance.NetworkManager.SendHeroRisingNobilityReq(heroid);
		}
		if (go.name == "TurnBackBtn")//向左边，进去转生界面
		{
			GameObject TurnBackInfoUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TurnBackInfoUI],GameObject.Find("UI Root/Camera").transform);
			TurnBackInfoUI.GetComponent<global::TurnBackInfoUI>().SetHeroTurnBackInfo(heroid);
		}
		if (go.name == "SelectLeftBtn")//向左边选择武将
		{
			SelectLeftHero();
		}
		if (go.name == "SelectRightBtn")//向右边选择武将
		{
			SelectRightHero();
		}
		// Redraws the skill rows for the current hero before showing the tab, and copies the
		// diamond price of a skill reset into ConsumeText.
		if (go.name == "SkillBtn")//技能界面显示
		{
			SetHeroSkillInfo();
			RightSkill.transform.Find("ConsumeText").GetComponent<UILabel>().text = GameManager.Instance.skillConsumeDiamond.ToString();
			RightSkill.SetActive(true);
		}
		if (go.name == "UpgradeSkillBtn") //升级技能
		{
			// UsableCountText holds the free skill points, written by SetHeroSkillInfo as hero.lv
			// / 2 minus the sum of skill levels; zero or less blocks the upgrade. The gold cost
			// comes from the row's CoinText, and a shortfall offers the gold exchange through
			// buyConvertHandler.
			if (int.Parse(RightSkill.transform.Find("UsableCountText").GetComponent<UILabel>().text) <= 0)
			{
				GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt",GameObject.Find("UI Root/Camera").transform);
				errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "技能點數不夠");
				return;
			}
			if (int.Parse(go.transform.parent.Find("CoinText").GetComponent<UILabel>().text) > GameManager.Instance.UserInfo.gold)
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set("所需金幣不夠");
				promptBox.handler = buyConvertHandler;
				return;
			}
			// skillIndex is stored for the reply, which raises that skill's level and subtracts
			// the same CoinText amount. The spend is reported to the profiler here, when the
			// request is sent.
			skillIndex = int.Parse(go.transform.parent.Find("SkillIndex").GetComponent<UILabel>().text);
			LoadNetWork(false,true);
			GameManager.Instance.NetworkManager.SendHeroSkillAddPointReq(heroid, skillIndex);
			int gold6 = int.Parse(go.transform.parent.Find("CoinText").GetComponent<UILabel>().text);
			ChannelManager.Instance.profilerTool.PayGold(ProfilerTools.PayGoldEventType.SkillUp, gold6);
		}
		if (go.name == "SoulSourceBtn") //碎片来源
		{
			// The fragment-source tab is instantiated on first use. Its scale is copied from the
			// first child of FramePanel/FramePanel and its position from the fourth, and the
			// instance replaces the null SoulSource entry in RightPanelDictionary so ChoosePanel
			// can hide it later.
			if (RightSoulSource == null)
			{
				RightSoulSource = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RightSoulSource],transform.Find("FramePanel/FramePanel"));
				RightSoulSource.transform.localScale = RightSoulSource.transform.parent.GetChild(0).localScale;
				RightSoulSource.transform.localPosition = RightSoulSource.transform.parent.GetChild(3).localPosition;
				RightPanelDictionary[ChooseHeroInfoPanel.SoulSource] = RightSoulSource;
			}
			else { RightSoulSource.SetActive(true); }
			SoulGetByCopy();
		}
		if (go.name == "ChangeButton")//进入更换士兵界面
		{
			SetChooseSoldierInfo();
			RightChoiceSoldier.SetActive(true);
		}
		if (go.name == "CanAdvancedEbble")//进入兵书界面
		{
			// Opens the soldier book list as a child of this screen once the player's level
			// reaches the barracks opening level; below it a message box shows that level.
			if (GameManager.Instance.UserInfo.lv >= MainCityManarge.BarracksOpenLevle)
				LoadPrefab(RESOURCES_LOAD_PREFABS.Panel_BZList, gameObject);
			else
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set(string.Format("兵營{0}級開啟", MainCityManarge.BarracksOpenLevle));
			}
		}
		// Single refine. The cost is the CoinText written by SetEquipmentRefiningInfo. The button
		// is disabled and re-skinned until the refine reply restores it through buttonGrayed;
		// refineCount 1 makes the reply add one level and charge one unit cost.
		if (go.name == "RefiningBtn")//精炼按钮
		{
			int ConsumptionCoinNum = int.Parse(HeroEquip.transform.Find("Content/Down/CoinText").GetComponent<UILabel>().text);
			if (ConsumptionCoinNum > GameManager.Instance.UserInfo.gold)
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set("所需金幣不夠");
				promptBox.handler = buyConvertHandler;
				return;
			}
			buttonGrayed = go;
			buttonGrayed.GetComponent<BoxCollider>().enabled = false;
			buttonGrayed.transform.Find("Background").GetComponent<UISprite>().spriteName = "200104";
			refineCount = 1;
			LoadNetWork(true,true);
			GameManager.Instance.NetworkManager.SendEquipRefiningReq(heroid, equiPosInde, refineCount);
			ChannelManager.Instance.profilerTool.PayGold(ProfilerTools.PayGoldEventType.EquipUp, ConsumptionCoinNum);
		}
		// One-key refine: the gold in AKeyCoinText is checked first, then the VIP gate, then all
		// remaining levels are requested at once.
		if (go.name == "AKeyRefiningBtn")//一键精炼
		{
			int ConsumptionCoinNum = int.Parse(HeroEquip.transform.Find("Content/Down/AKeyCoinText").GetComponent<UILabel>().text);
			if (ConsumptionCoinNum > GameManager.Instance.UserInfo.gold)
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set("所需金幣不夠");
				promptBox.handler = buyConvertHandler;
				return;
			}
			// VIP gate: among VIP rows of type 13, the last one in list order with Num == 0 marks
			// the highest VIP level without access. A player whose vipLv is at or below that row's
			// Lv is refused and told Lv + 1, e.g. such a row at Lv 3 refuses VIP 3 with the VIP4
			// text and lets VIP 4 pass. With no such row the gate is skipped.
			PBVipProperty pBVip = GameManager.Instance.LocalPBVip.VipList.FindAll(x => x.type == 13).FindLast(x => x.Num == 0);
			if (pBVip != null && GameManager.Instance.UserInfo.vipLv <= pBVip.Lv)
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set("VIP" + (pBVip.Lv + 1) + "級開啟");
				return;
			}
			buttonGrayed = go;
			buttonGrayed.GetComponent<BoxCollider>().enabled = false;
			buttonGrayed.transform.Find("Background").GetComponent<UISprite>().spriteName = "200104";
			PBEquipProperty PBEquipProperty = GameManager.Instance.LocalPBEquipDictionary[euipId];
            OneHeroEquip OneHeroEquip = GameManager.Instance.HeroDictionary[heroid].heroequip.Find(x => x.id == euipId);
			// refineCount = Condition - lv, e.g. cap 10 and level 4 gives 6, which matches
			// AKeyCoinText = unit cost × 6.
			refineCount = (int)PBEquipProperty.Condition - OneHeroEquip.lv;											//精炼次数
			LoadNetWork();
			GameManager.Instance.NetworkManager.SendEquipRefiningReq(heroid, equiPosInde, refineCount);
			ChannelManager.Instance.profilerTool.PayGold(ProfilerTools.PayGoldEventType.EquipUp, ConsumptionCoinNum);
			return;
		}
		if (go.name == "BreakBtn")//装备突破
		{
			// An empty Prop means the equipment has no breakthrough materials, which is treated as
			// the breakthrough limit.
			if (GameManager.Instance.LocalPBEquipDictionary[euipId].Prop.Length <= 0)
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set("裝備突破已達上限");
				return;
			}
			// The break pop-up's confirm, close and both material buttons are routed back to
			// ClickButton; its background is hidden, and RefreshEquipBreak fills the material rows
			// and recomputes isBreakEnable.
			EquipBreak = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.EquipBreak],transform.Find("FramePanel/FramePanel"));
			UIEventListener.Get(EquipBreak.transform.Find("Content/AffirmBreakBtn").gameObject).onClick = ClickButton;
			UIEventListener.Get(EquipBreak.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
			UIEventListener.Get(EquipBreak.transform.Find("Content/MaterialsIcon1/MaterialsBtn").gameObject).onClick = ClickButton;
			UIEventListener.Get(EquipBreak.transform.Find("Content/MaterialsIcon2/MaterialsBtn").gameObject).onClick = ClickButton;
			EquipBreak.transform.Find("Background").gameObject.SetActive(false);
			RefreshEquipBreak();
			EquipBreak.SetActive(true);
			return;
		}
		if (go.name == "AffirmBreakBtn")//点击装备突破界面确认按钮
		{
			// Gold is compared with the pop-up's CoinText first. Only when isBreakEnable is 2,
			// meaning RefreshEquipBreak found both materials in stock, is the request sent and the
			// confirm button disabled until the break reply enables it again; otherwise a
			// missing-materials prompt appears.
			if (int.Parse(EquipBreak.transform.Find("Content/CoinText").GetComponent<UILabel>().text) > GameManager.Instance.UserInfo.gold)
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set("突破金幣不足");
				promptBox.handler = buyConvertHandler;
			}
			else
			{
				if (isBreakEnable == 2)
				{
					LoadNetWork();
					GameManager.Instance.NetworkManager.SendEquipBreakReq(heroid, equiPosInde);
					buttonGrayed = go;
					buttonGrayed.GetComponent<BoxCollider>().enabled = false;
					buttonGrayed.transform.Find("Background").GetComponent<UISprite>().spriteName = "200104";
				}
				else
				{
					PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
					promptBox.Set("突破材料不足");
				}
			}
		}
		if (go.name == "FateSkill")//打开缘份技能描述
		{
			// Toggles the fate skill tooltip. When opened it is placed 250 units left of the
			// clicked icon at the same height and shows the icon's own SkillDescribeText, which
			// SetHeroSkillInfo fills.
			if (go.transform.parent.Find("TextProompt").gameObject.activeSelf)
				go.transform.parent.Find("TextProompt").gameObject.SetActive(false);
			else
			{
				go.transform.parent.Find("TextProompt").localPosition = new Vector3(go.transform.localPosition.x - 250, go.transform.localPosition.y);
				go.transform.parent.Find("TextProompt/Content").GetComponent<UILabel>().text = go.transform.Find("SkillDescribeText").GetComponent<UILabel>().text;
				go.transform.parent.Find("TextProompt").gameObject.SetActive(true);
			}
		}
		if (go.name == "SkillCountRevertAffirmBtn")//点击技能重置按钮
		{
			// The reset confirmation pop-up routes its close and confirm buttons back here; the
			// confirm name is handled in the next branch, and the reset reply destroys this
			// pop-up.
			SkillCountRevertAffirmUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.SkillCountRevertAffirmUI],transform.Find("FramePanel/FramePanel"));
			UIEventListener.Get(SkillCountRevertAffirmUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
			UIEventListener.Get(SkillCountRevertAffirmUI.transform.Find("SkillCountRevertBtn").gameObject).onClick = ClickButton;
		}
		if (go.name == "SkillCountRevertBtn")//技能重置的确认按钮
		{
			// Sends the reset request; the reply deducts skillConsumeDiamond and zeroes every
			// skill level. The profiler spend is logged here with a fixed 50.
			LoadNetWork();
			GameManager.Instance.NetworkManager.SendHeroSkillRevertReq(heroid);

			ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.SkillReset), 50d);
		}
		if (go.name == "SkillIcon")//技能详情
		{
			if (go.transform.parent.Find("SkillDescribeText").gameObject.activeSelf)
				go.transform.parent.Find("SkillDescribeText").gameObject.SetActive(false);
			else
			{
				// The shown level is lv + 1, matching the key SetHeroSkillInfo uses for the row;
				// config keys are the skill id text followed by that level, e.g. id 3001 at lv 2
				// gives key 30013.
				skillIndex = int.Parse(go.transform.parent.Find("SkillIndex").GetComponent<UILabel>().text);
				OneHeroSkill OneHeroSkill = GameManager.Instance.HeroDictionary[heroid].heroskill[skillIndex];
				PBSkillProperty pBSkill = GameManager.Instance.LocalPBSkillDictionary[OneHeroSkill.id.ToString() + (OneHeroSkill.lv + 1)];
				// Description templates use * for the percent and - for the duration, and every
				// occurrence is replaced, e.g. "* damage for - s" with Percent 30 and Duration 5
				// becomes "30 damage for 5 s".
				go.transform.parent.Find("SkillDescribeText/Content").GetComponent<UILabel>().text = pBSkill.Description.Replace("*", pBSkill.Percent.ToString()).Replace("-", pBSkill.Duration.ToString());
				go.transform.parent.Find("SkillDescribeText").gameObject.SetActive(true);
			}

		}
		// Builds the fate pop-up; a hero without fate skills gets a prompt instead. The header
		// shows the fate skill, whose key is the first '|' part of Fateskills plus "0". The first
		// '|' part of Fate is a ':' separated list of general ids, one portrait card each.
		if (go.name == "HeroFateBtn")//打开武将缘份界面
		{
			PBGeneralsProperty pBGenerals1 = GameManager.Instance.LocalPBGeneralsDictionary[heroid];
			if (pBGenerals1.Fateskills == null || pBGenerals1.Fateskills.Length == 0)
			{
				PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox],transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
				promptBox.Set("該武將無緣分技能");
				return;
			}
            HeroFateUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.HeroFateUI], transform.Find("FramePanel/FramePanel"));

			UIEventListener.Get(HeroFateUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;

			PBSkillProperty pBS = GameManager.Instance.LocalPBSkillDictionary[pBGenerals1.Fateskills.Split('|')[0] + "0"];
			HeroFateUI.transform.Find("SkillNameText").GetComponent<UILabel>().text = pBS.Name;
			HeroFateUI.transform.Find("SkillIcon").GetComponent<UISprite>().spriteName = "Skill_" + pBS.ID;
			HeroFateUI.transform.Find("SkillDescriptionText").GetComponent<UILabel>().text = pBS.Description.Replace("*", pBS.Percent.ToString()).Replace("-", pBS.Duration.ToString());

			//清除以前的列表
			foreach (Transform child in HeroFateUI.transform.Find("ScrollView"))
			{
				GameObject.Destroy(child.gameObject);
			}
			string[] str = pBGenerals1.Fate.Split('|');
            string[] Incident = str[0].Split(':');


            // Cards are laid out left to right from x = -335 in steps of 140, e.g. three ids land
            // at -335, -195 and -55.
            int transformX = -335;
            for (int i = 0; i < Incident.Length; i++)//武将头像创建
			{
				
				int genid = int.Parse(Incident[i]);
                UnityEngine.Object obj = UnityEngine.Resources.Load(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.FateHeroItem]) as GameObject;
                GameObject go2 = NGUITools.AddChild(HeroFateUI.transform.Find("ScrollView").gameObject, obj as GameObject);
				pBGenerals1 = GameManager.Instance.LocalPBGeneralsDictionary[genid];
				// Owned heroes use their own title level and show IsHave; others use the config
				// default Thetitle and show NoHave.
				int thetitle = 0;
				//判断自己有此武将否
				if (GameManager.Instance.HeroDictionary.ContainsKey(genid))
				{
					Hero fateHero = GameManager.Instance.HeroDictionary[genid];
					go2.transform.Find("IsHave").gameObject.SetActive(true);
					go2.transform.Find("NoHave").gameObject.SetActive(false);
					thetitle = fateHero.titlelv;
				}
				else
				{
					thetitle = pBGenerals1.Thetitle;
					go2.transform.Find("IsHave").gameObject.SetActive(false);
					go2.transform.Find("NoHave").gameObject.SetActive(true);
				}
				Color color = new Color();
				go2.transform.Find("Name").GetComponent<UILabel>().applyGradient = false;
				// The title level picks the name colour: 1 to 5 map to fixed colours, 6 uses a
				// vertical gradient over white, anything else is grey. The left column and the
				// star and title result pop-ups repeat this mapping.
				switch (thetitle)
				{
					case 1:
						color = new Color(158f / 255f, 236f / 255f, 93f / 255f, 1);
						break;
					case 2:
						color = new Color(70f / 255f, 196f / 255f, 1, 1);
						break;
					case 3:
						color = new Color(228f / 255f, 122f / 255f, 1, 1);
						break;
					case 4:
						color = new Color(1, 178f / 255f, 96f / 255f, 1);
						break;
					case 5:
						color = new Color(1, 0, 0);
						break;
					case 6:
						Color top = new Color(1, 0, 174f / 255f);
						Color bot = new Color(1, 248f / 255f, 0);
						go2.transform.Find("Name").GetComponent<UILabel>().applyGradient = true;
						go2.transform.Find("Name").GetComponent<UILabel>().gradientTop = top;
						go2.transform.Find("Name").GetComponent<UILabel>().gradientBottom = bot;
						color = Color.white;
						break;
					default:
						color = new Color(0.68f, 0.68f, 0.68f, 1);
						break;
				}
				go2.transform.Find("Name").GetComponent<UILabel>().text = pBGenerals1.Name;
				go2.transform.Find("Name").GetComponent<UILabel>().color = color;
				go2.transform.Find("Name").GetComponent<UILabel>().effectColor = new Color(0, 0, 0, 60f/255f);

				go2.transform.Find("HeroIcon").GetComponent<UISprite>().spriteName = pBGenerals1.Resources.ToString();

                if (hero.titlelv >= 6)
                {
                    go2.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = "23299";
                }
                else
                {
                    go2.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = (200306 + thetitle).ToString();
                }
				go2.transform.localPosition = new Vector3(transformX,0,0);
				transformX += 140;
				goList.Add(go2);

            }
			// Scrolling is enabled only from six cards up; below that dragging is turned off.
			if (goList.Count < 6)
			{
				HeroFateUI.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
			}
			else
			{
				HeroFateUI.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
			}

        }
		// Source row click. A row showing the locked text written by SoulGetByCopy or
		// MaterialItemGetByCopy only gets the prompt. Ids below 10000 are ordinary copies: a
		// battle starts with this screen registered as the return target and this object is
		// hidden, so OnEnable refreshes it on return. Other ids open the team copy screen and
		// destroy returnPanel.
		if (go.name == "FallingCopy")//掉落副本
		{
			//点击选关面板,判断开放等级,可以跳转
			if (go.transform.Find("StateText").GetComponent<UILabel>().text == "該關卡暫未開啟")
			{
				GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt",GameObject.Find("UI Root/Camera").transform);
				errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "該關卡暫未開啟");
				return;
			}
			int CopyId = int.Parse(go.transform.Find("CopyId").GetComponent<UILabel>().text);
			if (CopyId < 10000)//以id判断该副本是否是团队副本1.主武将碎片2.碎片副本界面设计3.所有武将碎片
			{
				BattleUIScene.EnterBattle(CopyId, RESOURCES_LOAD_PREFABS.HeroInfoManarge, null, true);
				gameObject.SetActive(false);
			}
			else
			{
				CopyTeamManager copyTeam = LoadPrefab(RESOURCES_LOAD_PREFABS.CopyTeamManager,gameObject).GetComponent<CopyTeamManager>();
				copyTeam.FromFallingCopyPanel();
				if (returnPanel!=null)
				{
					Destroy(returnPanel);
				}
				
			}
		}
		// With returnPanel set, that screen is shown again, told to refresh its hero list (no
		// error if it has no such method) and this screen is destroyed. Without it, the prefab
		// stored by ChoosePanel is loaded, or else the hero list prefab, on which
		// LocationHeroPosition is called.
		if (go.name == "ReturnBtn")//返回
		{
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
			if (returnPanel != null)
			{
				returnPanel.SetActive(true);
				//致命错误：返回时点销毁界面重载，突破强化红点会跟着被filedestory，GetComponent之后是null，这里不再销毁界面直接刷新刷新
				returnPanel.SendMessage("UpdateAllHeroList", SendMessageOptions.DontRequireReceiver);//切换武将后此处需要更新列表
				Destroy(gameObject);

			}
			else
			{
				if (OpenUIPrefabName != RESOURCES_LOAD_PREFABS.None)
				{
					LoadPrefab(OpenUIPrefabName, gameObject);
				}
				else
				{
					GameObject HeroManager = LoadPrefab(RESOURCES_LOAD_PREFABS.HeroManager, gameObject);
					if (HeroManager.GetComponent<HeroManage>() != null)
						HeroManager.GetComponent<HeroManage>().LocationHeroPosition();
				}
			}
		}
		// Close buttons act on their parent. The levelling pop-up is only hidden. Closing the
		// break pop-up also destroys the refining pop-up it was opened from; any other parent is
		// destroyed outright.
		if (go.name == "CloseBtn")//关闭
		{
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
			//HeroUpgrade武将经验升级面板
			if (go.transform.parent.name.Contains("HeroUpgrade"))
			{
				go.transform.parent.gameObject.SetActive(false);
			}
			else if (go.transform.parent.name.Contains("EquipBreak"))
			{
				Destroy(HeroEquip);
				Destroy(go.transform.parent.gameObject);
			}
			else
				Destroy(go.transform.parent.gameObject);
		}
	}

    //装备突破界面
    void RefreshEquipBreak()
	{
		// Fills the breakthrough pop-up for euipId and counts satisfied materials in
		// isBreakEnable; it returns at once for an unknown id. Prop is read as
		// "item:count|item:count|x:gold" and the next tier is the config entry euipId + 1. E.g.
		// "5001:3|5002:2|1:800" with 4 and 1 in stock: the first material is green (4/3), the
		// second red (1/2), isBreakEnable ends at 1 so confirm refuses, and CoinText shows 800.
		if (!GameManager.Instance.LocalPBEquipDictionary.ContainsKey(euipId))
        {
            return;
        }
		string[] Condition = GameManager.Instance.LocalPBEquipDictionary[euipId].Prop.Split('|');// 突破材料
		//当前装备
		EquipBreak.transform.Find("Top/CurrEquipIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBEquipDictionary[euipId].Resources;
		EquipBreak.transform.Find("Top/CurrEquipIcon/Name").GetComponent<UILabel>().text = GameManager.Instance.LocalPBEquipDictionary[euipId].Name;
		//下一阶装备
		EquipBreak.transform.Find("Top/NextEquipIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBEquipDictionary[euipId+1].Resources;
		EquipBreak.transform.Find("Top/NextEquipIcon/Name").GetComponent<UILabel>().text = GameManager.Instance.LocalPBEquipDictionary[euipId+1].Name;
		//突破材料一
		int itemId = int.Parse(Condition[0].Split(':')[0]);
		EquipBreak.transform.Find("Content/MaterialsIcon1/MaterialsIcon").GetComponent<UISprite>().spriteName = string.Format("Item_{0}", itemId);
		EquipBreak.transform.Find("Content/MaterialsIcon1/Id").GetComponent<UILabel>().text = string.Format("{0}", itemId);
		EquipBreak.transform.Find("Content/MaterialsIcon1/Name").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[itemId].Name;
		// The count is everything after the first ':', so "5001:3" gives 3.
		int number = int.Parse(Condition[0].Substring(Condition[0].IndexOf(":") + 1));
		if (GameManager.Instance.ItemDictionary[itemId].num < number)
		{
			EquipBreak.transform.Find("Content/MaterialsIcon1/HaveCount").GetComponent<UILabel>().color = Color.red;
		}
		else
		{
			EquipBreak.transform.Find("Content/MaterialsIcon1/HaveCount").GetComponent<UILabel>().color = Color.green;
		}
		// isBreakEnable is reset before each count, so a refresh does not carry over an earlier 2.
		isBreakEnable = 0;
		EquipBreak.transform.Find("Content/MaterialsIcon1/HaveCount").GetComponent<UILabel>().text = string.Format("{0}/{1}", GameManager.Instance.ItemDictionary[itemId].num, number);
		if (GameManager.Instance.ItemDictionary[itemId].num >= number)
		{
			isBreakEnable += 1;
		}
		//突破材料二
		itemId = int.Parse(Condition[1].Split(':')[0]);
		EquipBreak.transform.Find("Content/MaterialsIcon2/MaterialsIcon").GetComponent<UISprite>().spriteName = string.Format("Item_{0}", itemId);
		EquipBreak.transform.Find("Content/MaterialsIcon2/Id").GetComponent<UILabel>().text = string.Format("{0}", itemId);
		EquipBreak.transform.Find("Content/MaterialsIcon2/Name").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[itemId].Name;
		number = int.Parse(Condition[1].Substring(Condition[1].IndexOf(":") + 1));
		if (GameManager.Instance.ItemDictionary[itemId].num >= number)
		{
			isBreakEnable += 1;
		}
		if (GameManager.Instance.ItemDictionary[itemId].num < number)
		{
			EquipBreak.transform.Find("Content/MaterialsIcon2/HaveCount").GetComponent<UILabel>().color = Color.red;
		}
		else
		{
			EquipBreak.transform.Find("Content/MaterialsIcon2/HaveCount").GetComponent<UILabel>().color = Color.green;
		}
		EquipBreak.transform.Find("Content/MaterialsIcon2/HaveCount").GetComponent<UILabel>().text = string.Format("{0}/{1}", GameManager.Instance.ItemDictionary[itemId].num,number);
		// Only the text after the first ':' of the third segment is used as the gold cost.
		EquipBreak.transform.Find("Content/CoinText").GetComponent<UILabel>().text = Condition[2].Split(':')[1].ToString();//突破需要金币
	}
	/// <summary>
	/// 打开英雄管理界面
	/// </summary>
	void openHeroManarge()
	{
		gameObject.SetActive(true);
	}
	protected override void onMessageSuccessCallback(SCPackage packet)
	{
		// Replies act on the hero in heroid and on fields stored when the request was sent; the
		// dictionary indexer is used, so heroid still has to name an owned hero.
		Hero hero = GameManager.Instance.HeroDictionary[heroid];
		if (hero == null) { return; }
		switch (packet.head.cmd)
		{
			case CS_CMD.CS_REQ_CMD_ITEM_USE://药剂注入
				{
					//命令域 itemoprsq
					SCItemInfoReturn sCItemInfoReturn = packet.body.itemoprsq.iteminforeturn;
					GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Generals_click2);
					// Exp per potion is the number after ':' in the first '|' part of the item's
					// RewardID, times userNum; e.g. "2:500|..." adds 500. The level-up sound,
					// effect and floating fighting value play when the new exp reaches nextExp.
					string[] ex = GameManager.Instance.LocalPBItemDictionary[drugId].RewardID.Split('|');
					int ExpNum = int.Parse(ex[0].Substring(ex[0].IndexOf(':') + 1));
					hero.exp += ExpNum * userNum;
					isHeroUpgrade = false;
					if (hero.exp >= hero.nextExp)
					{
						isHeroUpgrade = true;
						GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Generals_Sup);
						GameObject HeroLevelUpEffect = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.KeYaoSJEffect],HeroUpgrade.transform.Find("Left/WuJiangIcon"));
						HeroLevelUpEffect.transform.localScale = new Vector3(360f, 360f, 360f);
						HeroLevelUpEffect.transform.localPosition = new Vector3(0f, -95f, 0f);
						FightingPromptText(HeroUpgrade.transform, -290, -230);
					}
					// The flying potion effect is created once and reused: a new flight starts
					// only when it does not exist yet or has finished and hidden itself, so rapid
					// repeat replies do not stack flights. Its target depends on the potion id,
					// and an id outside the three listed keeps Vector3.zero. On arrival it hides
					// and TakeDrugEffect plays the second effect.
					if (keyaoEffect == null)
					{
						keyaoEffect = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.YaoEffect],UseMedicineBtnOBJ.transform.parent);
						keyaoEffect.transform.localPosition = UseMedicineBtnOBJ.transform.parent.Find("GoodsIcon").localPosition;
						Vector3 toPos = Vector3.zero;
						if (drugId == 124001)
						{
							toPos = new Vector3(-385f, 150f, 0f);
						}
						else if (drugId == 124002)
						{
							toPos = new Vector3(-385f, 25f, 0f);
						}
						else if (drugId == 124003)
						{
							toPos = new Vector3(-385f, -100f, 0f);
						}
						LeanTween.moveLocal(keyaoEffect, toPos, 0.6f).setOnComplete(() =>
						{
							keyaoEffect.SetActive(false);
							TakeDrugEffect();
						});
					}
					else if (!keyaoEffect.activeSelf)
					{
						keyaoEffect.transform.parent = UseMedicineBtnOBJ.transform.parent;
						keyaoEffect.transform.localPosition = UseMedicineBtnOBJ.transform.parent.Find("GoodsIcon").localPosition;
						Vector3 toPos = Vector3.zero;
						if (drugId == 124001)
						{
							toPos = new Vector3(-385f, 150f, 0f);
						}
						else if (drugId == 124002)
						{
							toPos = new Vector3(-385f, 25f, 0f);
						}
						else if (drugId == 124003)
						{
							toPos = new Vector3(-385f, -100f, 0f);
						}
						keyaoEffect.SetActive(true);
						LeanTween.moveLocal(keyaoEffect, toPos, 0.6f).setOnComplete(() =>
						{
							keyaoEffect.SetActive(false);
							TakeDrugEffect();
						});
					}
					// LvByExp derives the level from the total exp and writes the new nextExp
					// through ref, so the bar below uses the updated threshold.
					hero.lv = GameManager.Instance.LvByExp(hero.exp, ref hero.nextExp, "GeneralsExp");
					HeroUpgrade.transform.Find("Left/LevleeText").GetComponent<UILabel>().text = string.Format("Lv.{0}", hero.lv);
					HeroUpgrade.transform.Find("Left/LvBar").GetComponent<UISlider>().value = (float)(hero.exp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals) / (float)(hero.nextExp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals);
					HeroUpgrade.transform.Find("Left/LvBar/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", hero.exp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals, hero.nextExp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals);
					if (HeroUpgrade.transform.Find("Left/LvBar").GetComponent<UISlider>().value == 1)
					{
						HeroUpgrade.transform.Find("Left/LvBar/value").GetComponent<UILabel>().text = "滿級武將";
						HeroUpgrade.transform.Find("Left/ExpText").gameObject.SetActive(false);
					}
					else
					{
						HeroUpgrade.transform.Find("Left/ExpText").gameObject.SetActive(true);
					}
					HeroUpgrade.transform.Find("Left/ExpText").GetComponent<UILabel>().text = (hero.nextExp - hero.exp).ToString();
					// The stock count from the server overwrites the local one, and the row is
					// found as child 124003 - drugId, the inverse of the row order set in
					// PlusWuJiangLevleBtn.
					GameManager.Instance.ItemDictionary[drugId].num = sCItemInfoReturn.num;
					HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("GoodsIcon/Num").GetComponent<UILabel>().text = GameManager.Instance.ItemDictionary[drugId].num.ToString();
					if (GameManager.Instance.ItemDictionary[drugId].num < 1)
					{
						HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("UseMedicineBtn").GetComponent<BoxCollider>().enabled = false;
						HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("UseMedicineBtn/Label").GetComponent<UILabel>().color = new Color(216f/255f,216f/255f,216f/255f);
						HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("UseMedicineBtn/Label").GetComponent<UILabel>().effectColor = new Color(38f/255f,38f/255f,38f/255f,128f/255f);
						HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("UseMedicineBtn/Background").GetComponent<UISprite>().spriteName = "200306";
						HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("GoodsIcon/Num").GetComponent<UILabel>().text = "0";
						// Running out stops the repeat started by the potion click; the disabled
						// collider would also stop it on the next tick.
						if (IsInvoking("UseMedicineUpgrade"))
						{
							CancelInvoke("UseMedicineUpgrade");
						}
                    }
                    else
                    {
                        HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("UseMedicineBtn").GetComponent<BoxCollider>().enabled = true;
                        HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("UseMedicineBtn/Label").GetComponent<UILabel>().color = new Color(250f/255f,232f/255f,196f/255f);
                        HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("UseMedicineBtn/Label").GetComponent<UILabel>().effectColor = new Color(196f/255f,92f/255f,20f/255f,128f/255f);
                        HeroUpgrade.transform.Find("Right").GetChild(124003 - drugId).Find("UseMedicineBtn/Background").GetComponent<UISprite>().spriteName = "200103";
                    }
					SetHeroInfo(heroid);
					SetHeroSkillInfo();
					break;
				}
			// Refine reply: the equipment's level rises by refineCount and gold drops by the unit
			// cost times refineCount, clamped at 0, e.g. unit 200 and a one-key count of 6 removes
			// 1200. The pop-up, the button and the left column are redrawn before the fighting
			// value floats up, so the new value is shown.
			case CS_CMD.CS_REQ_CMD_HERO_EQUIP_MIN_UP://精炼升级
				LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.EquipRefineEffect], HeroEquip.transform);
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Refine);
				GameManager.Instance.HeroDictionary[heroid].heroequip.Find(x => x.id == euipId).lv += refineCount;

                GameManager.Instance.UserInfo.gold -= RefiningConsumeCoinNum*refineCount;

                //金币不可为负数
                if (GameManager.Instance.UserInfo.gold < 0)
                {
                    GameManager.Instance.UserInfo.gold = 0;
                }
				SetEquipmentRefiningInfo();
				buttonGrayed.GetComponent<BoxCollider>().enabled = true;
				buttonGrayed.transform.Find("Background").GetComponent<UISprite>().spriteName = "200103";
				SetHeroInfo(heroid);
                FightingPromptText(HeroEquip.transform, 130, 180);
                break;
            // Break reply: the level resets to 0 and the equipment id moves to the next tier (id +
            // 1). The slot's Id label and icon in the left column are updated, each material's
            // required count and the CoinText gold are subtracted locally, and euipId follows the
            // new id so the refine pop-up shows the new tier.
            case CS_CMD.CS_REQ_CMD_HERO_EQUIP_MAX_UP://装备突破
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.EquipBreakEffect], HeroEquip.transform);
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Breakthrough);
                XDebug.Log("xxxx"+heroid+"武將裝備突破成功" + GameManager.Instance.HeroDictionary[heroid].heroequip.Find(x => x.id == euipId).id, true);
				GameManager.Instance.HeroDictionary[heroid].heroequip.Find(x => x.id == euipId).lv = 0;
				OneHeroEquip OneHeroEquip = GameManager.Instance.HeroDictionary[heroid].heroequip.Find(x => x.id == euipId);
				int equipID = OneHeroEquip.id += 1;
				//修改的本地英雄装备数据
				HeroLeftAttribute.Find("HeroEquip/EquipBtn" + (equiPosInde + 1).ToString() + "/Id").GetComponent<UILabel>().text = equipID.ToString();
				HeroLeftAttribute.Find("HeroEquip/EquipBtn" + (equiPosInde + 1).ToString() + "/Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBEquipDictionary[equipID].Resources;
				// HaveCount reads "have/need", e.g. "4/3", so 3 is removed from that item's stock.
				int ConsumptionMaterials = int.Parse(EquipBreak.transform.Find("Content/MaterialsIcon1/HaveCount").GetComponent<UILabel>().text.Split('/')[1]);
				GameManager.Instance.ItemDictionary[int.Parse(EquipBreak.transform.Find("Content/MaterialsIcon1/Id").GetComponent<UILabel>().text)].num -= ConsumptionMaterials;
				ConsumptionMaterials = int.Parse(EquipBreak.transform.Find("Content/MaterialsIcon2/HaveCount").GetComponent<UILabel>().text.Split('/')[1]);
				GameManager.Instance.ItemDictionary[int.Parse(EquipBreak.transform.Find("Content/MaterialsIcon2/Id").GetComponent<UILabel>().text)].num -= ConsumptionMaterials;
				GameManager.Instance.UserInfo.gold -= int.Parse(EquipBreak.transform.Find("Content/CoinText").GetComponent<UILabel>().text);
				if (GameManager.Instance.UserInfo.gold < 0)
				{
					GameManager.Instance.UserInfo.gold = 0;
				}
				euipId = equipID;
				SetEquipmentRefiningInfo();
				buttonGrayed.GetComponent<BoxCollider>().enabled = true;
				buttonGrayed.transform.Find("Background").GetComponent<UISprite>().spriteName = "200103";
				EquipBreak.SetActive(false);
				SetHeroInfo(heroid);
				FightingPromptText(HeroEquip.transform, 130, 180);
				break;

			// Star reply. The old stats come from the star row for the current starid, and that
			// same row's fragment cost is subtracted before starid is raised, so this order
			// matters; the new row then supplies the new stats, the star count and the denominator
			// of the star bar.
			case CS_CMD.CS_REQ_CMD_HERO_UP_STAR://升星
				{
					GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Generals_Sup);
					PBStargrowthProperty PBStar1 = GameManager.Instance.LocalPBStargrowthDictionary[hero.starid];
					PBGeneralsProperty pBGenerals = GameManager.Instance.LocalPBGeneralsDictionary[heroid];
					HeroStarLevel = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.HeroStarLevel],transform.Find("FramePanel/FramePanel"));
					UIEventListener.Get(HeroStarLevel.transform.Find("CloseBtn").gameObject).onClick = ClickButton;

					string SpriteName = hero.id + "_U_Pose_00_0001";
					UIAtlas atlas = new UIAtlas();
					atlas = Resources.Load("AtlasPrefabs/TurnBackHero/TurnBackHeroAtlas", typeof(UIAtlas)) as UIAtlas;
					if (hero.convertnum > 0 && pBGenerals.quality == 4 && atlas.GetSprite(SpriteName)!=null)
					{
						HeroStarLevel.transform.Find("WuJiangIcon").GetComponent<UISprite>().atlas = atlas;
					}
					else
					{
						HeroStarLevel.transform.Find("WuJiangIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + heroid % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
					}
					HeroStarLevel.transform.Find("WuJiangIcon").GetComponent<UISprite>().spriteName = SpriteName;
					HeroStarLevel.transform.Find("WuJiangIcon").GetComponent<UISprite>().enabled = true;
					HeroStarLevel.transform.Find("WuJiangIcon").GetComponent<UISpriteAnimation>().namePrefix = hero.id.ToString();
					HeroStarLevel.transform.Find("WuJiangIcon").GetComponent<UISpriteAnimation>().enabled = true;
					Color color = new Color();
					HeroStarLevel.transform.Find("Name").GetComponent<UILabel>().applyGradient = false;
					switch (hero.titlelv)
					{
						case 1:
							color = new Color(158f / 255f, 236f / 255f, 93f / 255f, 1);
							break;
						case 2:
							color = new Color(70f / 255f, 196f / 255f, 1, 1);
							break;
						case 3:
							color = new Color(228f / 255f, 122f / 255f, 1, 1);
							break;
						case 4:
							color = new Color(1, 178f / 255f, 96f / 255f, 1);
							break;
						case 5:
							color = new Color(1, 0, 0);
							break;
						case 6:
							Color top = new Color(1, 0, 174f / 255f);
							Color bot = new Color(1, 248f / 255f, 0);
							HeroStarLevel.transform.Find("Name").GetComponent<UILabel>().applyGradient = true;
							HeroStarLevel.transform.Find("Name").GetComponent<UILabel>().gradientTop = top;
							HeroStarLevel.transform.Find("Name").GetComponent<UILabel>().gradientBottom = bot;
							color = Color.white;
							break;
						default:
							color = new Color(0.68f, 0.68f, 0.68f, 1);
							break;
					}
					HeroStarLevel.transform.Find("Name").GetComponent<UILabel>().text = pBGenerals.Name;
					HeroStarLevel.transform.Find("Name").GetComponent<UILabel>().color = color;
					HeroStarLevel.transform.Find("Name").GetComponent<UILabel>().effectColor = new Color(0, 0, 0, 60f/255f);
					HeroStarLevel.transform.Find("HP/OldText").GetComponent<UILabel>().text = string.Format("血量 {0}", PBStar1.Output);
					HeroStarLevel.transform.Find("Intelligence/OldText").GetComponent<UILabel>().text = string.Format("智力 {0}", PBStar1.Intelligence);
					HeroStarLevel.transform.Find("Defense/OldText").GetComponent<UILabel>().text = string.Format("防禦 {0}", PBStar1.Defense);
					HeroStarLevel.transform.Find("Attack/OldText").GetComponent<UILabel>().text = string.Format("攻擊 {0}", PBStar1.Attack);
					GameManager.Instance.ItemDictionary[pBGenerals.Risingstar].num -= GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Prop;//武将碎片减少
					hero.starid += 1;
					PBStar1 = GameManager.Instance.LocalPBStargrowthDictionary[hero.starid];
					HeroStarLevel.transform.Find("HP/NewText").GetComponent<UILabel>().text = string.Format("血量 {0}", PBStar1.Output);
					HeroStarLevel.transform.Find("Intelligence/NewText").GetComponent<UILabel>().text = string.Format("智力 {0}", PBStar1.Intelligence);
					HeroStarLevel.transform.Find("Defense/NewText").GetComponent<UILabel>().text = string.Format("防禦 {0}", PBStar1.Defense);
					HeroStarLevel.transform.Find("Attack/NewText").GetComponent<UILabel>().text = string.Format("攻擊 {0}", PBStar1.Attack);


					HeroLeftAttribute.Find("HeroInfo/HPValue").GetComponent<UILabel>().text = hero.HP.ToString();
					HeroLeftAttribute.Find("HeroInfo/FangYuValue").GetComponent<UILabel>().text = hero.Defense.ToString();
					HeroLeftAttribute.Find("HeroInfo/ZhiLiValue").GetComponent<UILabel>().text = hero.Intelligence.ToString();
					HeroLeftAttribute.Find("HeroInfo/GongJiValue").GetComponent<UILabel>().text = hero.Attack.ToString();
					HeroLeftAttribute.Find("HeroInfo/FightingValue").GetComponent<UILabel>().text = hero.FightingCapacity.ToString();
					//星级进度条刷新
					HeroLeftAttribute.Find("HeroGoUp/StarLevelBar").GetComponent<UISlider>().value = (float)GameManager.Instance.ItemDictionary[pBGenerals.Risingstar].num / (float)GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Prop;
					for (int i = 0; i < 10; i++)
					{
						HeroStarLevel.transform.Find("StarLevel/Star" + i).gameObject.SetActive(false);
					}
					// Ten star objects exist; all are hidden and then the first Star of them are
					// shown.
					for (int i = 0; i < GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Star; i++)
					{
						HeroStarLevel.transform.Find("StarLevel/Star" + i).gameObject.SetActive(true);
					}
					GameManager.Instance.SetHeroAttackAttribute(hero);
					SetHeroInfo(heroid);
					int GuideStepID = NewerGuider.PlayerOpenModelGuideHelp.mInstance.GetGuideSetup();
					if (GuideStepID == 58)
					{
						NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
					}

					break;
				}
			// Title reply. The old title sprite is set before titlelv is raised; the new row
			// supplies the added stats shown beside the hero's current values.
			case CS_CMD.CS_REQ_CMD_HERO_UP_TITLE://进阶
				{
					GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Generals_Tup);
					HeroPeerage = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.HeroPeerage],transform.Find("FramePanel/FramePanel"));
					UIEventListener.Get(HeroPeerage.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
					Color color = new Color();
					HeroPeerage.transform.Find("Name").GetComponent<UILabel>().applyGradient = false;
					switch (hero.titlelv)
					{
						case 1:
							color = new Color(158f / 255f, 236f / 255f, 93f / 255f, 1);
							break;
						case 2:
							color = new Color(70f / 255f, 196f / 255f, 1, 1);
							break;
						case 3:
							color = new Color(228f / 255f, 122f / 255f, 1, 1);
							break;
						case 4:
							color = new Color(1, 178f / 255f, 96f / 255f, 1);
							break;
						case 5:
							color = new Color(1, 0, 0);
							break;
						case 6:
							Color top = new Color(1, 0, 174f / 255f);
							Color bot = new Color(1, 248f / 255f, 0);
							HeroPeerage.transform.Find("Name").GetComponent<UILabel>().applyGradient = true;
							HeroPeerage.transform.Find("Name").GetComponent<UILabel>().gradientTop = top;
							HeroPeerage.transform.Find("Name").GetComponent<UILabel>().gradientBottom = bot;
							color = Color.white;
							break;
						default:
							color = new Color(0.68f, 0.68f, 0.68f, 1);
							break;
					}
					PBGeneralsProperty pBGenerals = GameManager.Instance.LocalPBGeneralsDictionary[heroid];
					HeroPeerage.transform.Find("Name").GetComponent<UILabel>().text = pBGenerals.Name;
					HeroPeerage.transform.Find("Name").GetComponent<UILabel>().color = color;
					HeroPeerage.transform.Find("Name").GetComponent<UILabel>().effectColor = new Color(0, 0, 0, 60f/255f);
					HeroPeerage.transform.Find("OldNobility").GetComponent<UISprite>().spriteName = string.Format("juewei{0}", hero.titlelv);
					hero.titlelv += 1;
					// Title rows are keyed by the titleid text followed by titlelv, e.g. titleid 3
					// at new level 2 gives "32".
					PBThetitleProperty PBThetitle = GameManager.Instance.LocalPBThetitleDictionary[hero.titleid.ToString() + hero.titlelv];
					HeroPeerage.transform.Find("NewNobility").GetComponent<UISprite>().spriteName = string.Format("juewei{0}", hero.titlelv);
					HeroPeerage.transform.Find("HP/Value").GetComponent<UILabel>().text = string.Format("血量{0}", (int)hero.HP);
					HeroPeerage.transform.Find("Intelligence/Value").GetComponent<UILabel>().text = string.Format("智力{0}", (int)hero.Intelligence);
					HeroPeerage.transform.Find("Defense/Value").GetComponent<UILabel>().text = string.Format("防禦{0}", (int)hero.Defense);
					HeroPeerage.transform.Find("Attack/Value").GetComponent<UILabel>().text = string.Format("攻擊{0}", (int)hero.Attack);
					HeroPeerage.transform.Find("HP/AddValue").GetComponent<UILabel>().text = string.Format("+{0}", PBThetitle.Output);
					HeroPeerage.transform.Find("Intelligence/AddValue").GetComponent<UILabel>().text = string.Format("+{0}", PBThetitle.Intelligence);
					HeroPeerage.transform.Find("Defense/AddValue").GetComponent<UILabel>().text = string.Format("+{0}", PBThetitle.Defense);
					HeroPeerage.transform.Find("Attack/AddValue").GetComponent<UILabel>().text = string.Format("+{0}", PBThetitle.Attack);

					string SpriteName = hero.id + "_U_Pose_00_0001";
					UIAtlas atlas = new UIAtlas();
					atlas = Resources.Load("AtlasPrefabs/TurnBackHero/TurnBackHeroAtlas", typeof(UIAtlas)) as UIAtlas;
					if (hero.convertnum > 0 && pBGenerals.quality == 4 && atlas.GetSprite(SpriteName)!=null)
					{
						HeroPeerage.transform.Find("WuJiangIcon").GetComponent<UISprite>().atlas = atlas;
					}
					else
					{
						HeroPeerage.transform.Find("WuJiangIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + heroid % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
					}
					HeroPeerage.transform.Find("WuJiangIcon").GetComponent<UISprite>().spriteName = SpriteName;
					HeroPeerage.transform.Find("WuJiangIcon").GetComponent<UISprite>().enabled = true;
					HeroPeerage.transform.Find("WuJiangIcon").GetComponent<UISpriteAnimation>().namePrefix = hero.id.ToString();//播动画的图片name加UnitId
					HeroPeerage.transform.Find("WuJiangIcon").GetComponent<UISpriteAnimation>().enabled = true;
					GameManager.Instance.SetHeroAttackAttribute(hero);
					SetHeroInfo(heroid);
					break;
				}
			// Skill point reply. The effect plays on the upgraded skill's icon, the level goes up
			// by one, and gold drops by the row's CoinText, read before SetHeroSkillInfo rewrites
			// it with the next level's cost.
			case CS_CMD.CS_REQ_CMD_HERO_SKILL_ADD_POINT://技能加一
				{
					GameObject SkillCountAddEffect = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.SkillAddCountEffect],RightSkill.transform.Find("Skills").GetChild(skillIndex).Find("SkillIcon"));
					SkillCountAddEffect.transform.localPosition = Vector3.zero;
					OneHeroSkill OneHeroSkill = GameManager.Instance.HeroDictionary[heroid].heroskill[skillIndex];
					OneHeroSkill.lv += 1;
					PBSkillProperty pBSkillProperty = GameManager.Instance.LocalPBSkillDictionary[OneHeroSkill.id.ToString() + OneHeroSkill.lv];//提升后的技能
					GameManager.Instance.UserInfo.gold -= int.Parse(RightSkill.transform.Find("Skills").GetChild(skillIndex).Find("CoinText").GetComponent<UILabel>().text);
                    //金币不可为负数
                    if (GameManager.Instance.UserInfo.gold < 0)
                    {
                        GameManager.Instance.UserInfo.gold = 0;
                    }

                    SetHeroSkillInfo();
                    break;
				}
			// Reset reply: deducts skillConsumeDiamond (clamped at 0), zeroes every skill level,
			// redraws the tab and closes the confirmation pop-up.
			case CS_CMD.CS_REQ_CMD_HERO_SKILL_RESET://技能重置确认
				GameManager.Instance.UserInfo.diamond -= GameManager.Instance.skillConsumeDiamond;

                //钻石不可为负数
                if (GameManager.Instance.UserInfo.diamond < 0)
                {
                    GameManager.Instance.UserInfo.diamond = 0;
                }
				for (int i = 0; i < GameManager.Instance.HeroDictionary[heroid].heroskill.Count; i++)
				{
					GameManager.Instance.HeroDictionary[heroid].heroskill[i].lv = 0;
				}
				SetHeroSkillInfo();
				Destroy(SkillCountRevertAffirmUI);
				break;
			// The type stored when the card was clicked becomes the hero's soldier type; the
			// choice grid is rebuilt so the Choiced mark moves, and the left column is redrawn.
			case CS_CMD.CS_REQ_CMD_HERO_UPDATE_SOLDIER://更换兵种确认
				{
					GameManager.Instance.HeroDictionary[heroid].soldiertypeid = carrySoldierType;
					SetChooseSoldierInfo();
					SetHeroInfo(heroid);
					break;
				}
		}
	}
	/// <summary>
	/// 设置武将装备精炼界面
	/// </summary>
	public void SetEquipmentRefiningInfo()
	{
		// Fills the refining pop-up for euipId, routing its close button back to ClickButton. At
		// the refine cap (lv >= Condition) the refine controls are hidden and only BreakBtn shows;
		// below it both refine buttons show with their costs.
		UIEventListener.Get(HeroEquip.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
		PBEquipProperty PBEquipProperty = GameManager.Instance.LocalPBEquipDictionary[euipId];
		OneHeroEquip OneHeroEquip = GameManager.Instance.HeroDictionary[heroid].heroequip.Find(x => x.id == PBEquipProperty.ID);
		// The unit cost is the text of Consumption without its first two characters, e.g. text
		// "1:250" gives 250; it is kept for the refine reply's gold deduction.
		RefiningConsumeCoinNum = int.Parse(PBEquipProperty.Consumption.ToString().Substring(2));
		if (OneHeroEquip.lv >= PBEquipProperty.Condition)
		{
			HeroEquip.transform.Find("Content/Down/CoinText").gameObject.SetActive(false);
            HeroEquip.transform.Find("Content/Down/AKeyCoinText").gameObject.SetActive(false);
            HeroEquip.transform.Find("Content/Down/AKeyRefiningBtn").gameObject.SetActive(false);

			HeroEquip.transform.Find("Content/Down/BreakBtn").gameObject.SetActive(true);
			UIEventListener.Get(HeroEquip.transform.Find("Content/Down/BreakBtn").gameObject).onClick = ClickButton;

			HeroEquip.transform.Find("Content/Down/RefiningBtn").gameObject.SetActive(false);
		}
		else
		{
			HeroEquip.transform.Find("Content/Down/BreakBtn").gameObject.SetActive(false);

			HeroEquip.transform.Find("Content/Down/CoinText").GetComponent<UILabel>().text = PBEquipProperty.Consumption.ToString().Substring(2);
			HeroEquip.transform.Find("Content/Down/CoinText").gameObject.SetActive(true);
			HeroEquip.transform.Find("Content/Down/RefiningBtn").gameObject.SetActive(true);
            UIEventListener.Get(HeroEquip.transform.Find("Content/Down/RefiningBtn").gameObject).onClick = ClickButton;


			// The one-key cost is the unit cost times the levels left, e.g. 250 × (10 − 4) = 1500.
			HeroEquip.transform.Find("Content/Down/AKeyCoinText").GetComponent<UILabel>().text = (int.Parse(PBEquipProperty.Consumption.ToString().Substring(2)) * ((int)PBEquipProperty.Condition - OneHeroEquip.lv)).ToString();
            UIEventListener.Get(HeroEquip.transform.Find("Content/Down/AKeyRefiningBtn").gameObject).onClick = ClickButton;

            HeroEquip.transform.Find("Content/Down/AKeyCoinText").gameObject.SetActive(true);
            HeroEquip.transform.Find("Content/Down/AKeyRefiningBtn").gameObject.SetActive(true);
        }
		HeroEquip.transform.Find("Content/Top/EquipName").GetComponent<UILabel>().text = PBEquipProperty.Name;
		HeroEquip.transform.Find("Content/Top/JingLianLevle").GetComponent<UILabel>().text = "精煉等級: " + OneHeroEquip.lv;
		HeroEquip.transform.Find("Content/Top/EquipIcon").GetComponent<UISprite>().spriteName = PBEquipProperty.Resources;
		// Each refine level adds 5% of the base value: shown = base + base × lv × 0.05. E.g.
		// Attack 100 at lv 4 shows 120 now and 125 after the next level.
		float RefiningPlused = 0.05f;
		HeroEquip.transform.Find("Content/Down/Content/OldHPText").GetComponent<UILabel>().text = string.Format("{0}", PBEquipProperty.Output + PBEquipProperty.Output * OneHeroEquip.lv * RefiningPlused);
		HeroEquip.transform.Find("Content/Down/Content/NewHPText").GetComponent<UILabel>().text = string.Format("{0}", PBEquipProperty.Output + PBEquipProperty.Output * (OneHeroEquip.lv + 1) * RefiningPlused);
		HeroEquip.transform.Find("Content/Down/Content/OldIntelligenceText").GetComponent<UILabel>().text = string.Format("{0}", PBEquipProperty.Intelligence + PBEquipProperty.Intelligence * OneHeroEquip.lv * RefiningPlused);
		HeroEquip.transform.Find("Content/Down/Content/NewIntelligenceText").GetComponent<UILabel>().text = string.Format("{0}", PBEquipProperty.Intelligence + PBEquipProperty.Intelligence * (OneHeroEquip.lv + 1) * RefiningPlused);
		HeroEquip.transform.Find("Content/Down/Content/OldDefenseText").GetComponent<UILabel>().text = (PBEquipProperty.Defense + PBEquipProperty.Defense * OneHeroEquip.lv * RefiningPlused).ToString();
		HeroEquip.transform.Find("Content/Down/Content/NewDefenseText").GetComponent<UILabel>().text = string.Format("{0}", PBEquipProperty.Defense + PBEquipProperty.Defense * (OneHeroEquip.lv + 1) * RefiningPlused);
		HeroEquip.transform.Find("Content/Down/Content/OldAttackText").GetComponent<UILabel>().text = (PBEquipProperty.Attack + PBEquipProperty.Attack * OneHeroEquip.lv * RefiningPlused).ToString();
		HeroEquip.transform.Find("Content/Down/Content/NewAttackText").GetComponent<UILabel>().text = string.Format("{0}", PBEquipProperty.Attack + PBEquipProperty.Attack * (OneHeroEquip.lv + 1) * RefiningPlused);
    }
	/// <summary>
	/// 设置左侧武将基本属性信息
	/// </summary>
	/// <param name="HeroId">Array identifier.武将id</param>
	public void SetHeroInfo(int HeroId)
    {
        // Redraws the whole left column for HeroId and makes it current: its position in HeroList
        // becomes currShowHeroIndex (unchanged if not found) and heroid is overwritten. The level
        // button shows only below GeneralMaxLv.
        for (int i = 0; i < GameManager.Instance.HeroList.Count; i++)//英雄的位置
        {
            if (HeroId == GameManager.Instance.HeroList[i].id)
            {
                currShowHeroIndex = i;
                break;
            }
        }
        heroid = HeroId;
        PBGeneralsProperty pBGenerals = GameManager.Instance.LocalPBGeneralsDictionary[HeroId];
        Hero hero = GameManager.Instance.HeroDictionary[heroid];
		Global.FindChild(transform, "FramePanel/FramePanel/HeroLeftAttribute/HeroGoUp/PlusWuJiangLevleBtn").SetActive(hero.lv < GeneralMaxLv);
        List<OneHeroEquip> Equipment = hero.heroequip;

        if (pBGenerals == null) { return; }
        // Converted heroes get the turn-back button's other sprite and a disabled collider, so
        // that screen cannot be opened for them.
        if (hero.convertnum > 0)
        {
            HeroLeftAttribute.Find("TurnBackBtn").GetComponent<UISprite>().spriteName = "25086";
            HeroLeftAttribute.Find("TurnBackBtn").GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            HeroLeftAttribute.Find("TurnBackBtn").GetComponent<UISprite>().spriteName = "25085";
            HeroLeftAttribute.Find("TurnBackBtn").GetComponent<BoxCollider>().enabled = true;
        }
        string SpriteName = hero.id + "_U_Pose_00_0001";
        UIAtlas atlas = new UIAtlas();
        atlas = Resources.Load("AtlasPrefabs/TurnBackHero/TurnBackHeroAtlas", typeof(UIAtlas)) as UIAtlas;
        if (hero.convertnum > 0 && pBGenerals.quality == 4 && atlas.GetSprite(SpriteName) != null)
        {
            HeroLeftAttribute.Find("HeroIcon").GetComponent<UISprite>().atlas = atlas;
        }
        else
        {
            HeroLeftAttribute.Find("HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + HeroId % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
        }
        HeroLeftAttribute.Find("HeroIcon").GetComponent<UISprite>().spriteName = SpriteName;
        HeroLeftAttribute.Find("HeroIcon").GetComponent<UISprite>().enabled = true;
        HeroLeftAttribute.Find("HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = HeroId + "";
        HeroLeftAttribute.Find("HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
        HeroLeftAttribute.Find("HeroIcon").GetComponent<UIButton>().tweenTarget = null;

        // HeroState shows only for heroes placed in the current lineup.
        HeroLeftAttribute.Find("HeroState").gameObject.SetActive((GameManager.Instance.CurHeroPos.ContainsKey(hero.id)));
        HeroLeftAttribute.Find("Quality").GetComponent<UISprite>().spriteName = string.Format("quality{0}", pBGenerals.quality);

        HeroLeftAttribute.Find("JueWeiIcon").GetComponent<UISprite>().spriteName = string.Format("juewei{0}", hero.titlelv);
        Color color = new Color();
        HeroLeftAttribute.Find("HeroName").GetComponent<UILabel>().applyGradient = false;

        switch (hero.titlelv)
        {
            case 1:
                color = new Color(158f / 255f, 236f / 255f, 93f / 255f, 1);
                break;
            case 2:
                color = new Color(70f / 255f, 196f / 255f, 1, 1);
                break;
            case 3:
                color = new Color(228f / 255f, 122f / 255f, 1, 1);
                break;
            case 4:
                color = new Color(1, 178f / 255f, 96f / 255f, 1);
                break;
            case 5:
                color = new Color(1, 0, 0);
                break;
            case 6:
                Color top = new Color(1, 0, 174f / 255f);
                Color bot = new Color(1, 248f / 255f, 0);
                HeroLeftAttribute.Find("HeroName").GetComponent<UILabel>().applyGradient = true;
                HeroLeftAttribute.Find("HeroName").GetComponent<UILabel>().gradientTop = top;
                HeroLeftAttribute.Find("HeroName").GetComponent<UILabel>().gradientBottom = bot;
                color = Color.white;
                break;
            default:
                color = new Color(0.68f, 0.68f, 0.68f, 1);
                break;
        }

        HeroLeftAttribute.Find("HeroName").GetComponent<UILabel>().color = color;
        HeroLeftAttribute.Find("HeroName").GetComponent<UILabel>().text = hero.convertnum > 0 ? pBGenerals.ZS1name : pBGenerals.Name;
        // The portrait click plays the hero's voice clip at half volume, or silently when sound
        // effects are off in Config.
        HeroLeftAttribute.Find("HeroIcon").GetComponent<UIPlaySound>().audioClip = Resources.Load("Audio/HeroAudio/" + pBGenerals.Sound) as AudioClip;
        if (Config.Audio_IsOpen_SoundEff == 1)
        {
            HeroLeftAttribute.Find("HeroIcon").GetComponent<UIPlaySound>().volume = .5f;
        }
        else
        {
            HeroLeftAttribute.Find("HeroIcon").GetComponent<UIPlaySound>().volume = 0f;
        }
        // Ten star objects sit under the title icon; all are hidden, then as many as the star
        // row's Star value are shown.
        for (int i = 0; i < 10; i++)//星级显示隐藏
        {
            HeroLeftAttribute.Find("JueWeiIcon/Star" + i).gameObject.SetActive(false);
        }
        for (int i = 0; i < GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Star; i++)
        {
            HeroLeftAttribute.Find("JueWeiIcon/Star" + i).gameObject.SetActive(true);

        }
        // Four equipment slots are assumed: hero.heroequip[0] to [3] map to EquipBtn1 to
        // EquipBtn4, and the Id labels feed the EquipBtn click.
        HeroLeftAttribute.Find("HeroEquip/EquipBtn1/Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBEquipDictionary[Equipment[0].id].Resources;
        HeroLeftAttribute.Find("HeroEquip/EquipBtn2/Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBEquipDictionary[Equipment[1].id].Resources;
        HeroLeftAttribute.Find("HeroEquip/EquipBtn3/Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBEquipDictionary[Equipment[2].id].Resources;
        HeroLeftAttribute.Find("HeroEquip/EquipBtn4/Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBEquipDictionary[Equipment[3].id].Resources;
        HeroLeftAttribute.Find("HeroEquip/EquipBtn1/Id").GetComponent<UILabel>().text = Equipment[0].id.ToString();
        HeroLeftAttribute.Find("HeroEquip/EquipBtn2/Id").GetComponent<UILabel>().text = Equipment[1].id.ToString();
        HeroLeftAttribute.Find("HeroEquip/EquipBtn3/Id").GetComponent<UILabel>().text = Equipment[2].id.ToString();
        HeroLeftAttribute.Find("HeroEquip/EquipBtn4/Id").GetComponent<UILabel>().text = Equipment[3].id.ToString();
        //装备精炼小红点
        bool[] isOpenEquipmentCanUpgradeHandle = new bool[4] { false, false, false, false };
        // Red dots on equipment, first pass: each slot's level stars are drawn, one per refine
        // level, and a slot below its refine cap whose one-level cost the player can afford gets
        // the refine dot and its flag set.
        for (int j = 0; j < 4; j++)
        {
            isOpenEquipmentCanUpgradeHandle[j] = false;
        }
        for (int i = 0; i < 4; i++)
        {
            PBEquipProperty PBEquipProperty = GameManager.Instance.LocalPBEquipDictionary[hero.heroequip[i].id];
            for (int j = 0; j < PBEquipProperty.Condition; j++)
            {
                HeroLeftAttribute.Find("HeroEquip/EquipBtn" + (i + 1).ToString()).Find("Star" + j).gameObject.SetActive(false);
            }
            for (int j = 0; j < hero.heroequip[i].lv; j++)
            {
                HeroLeftAttribute.Find("HeroEquip/EquipBtn" + (i + 1).ToString()).Find("Star" + j).gameObject.SetActive(true);

            }
            if (hero.heroequip[i].lv < PBEquipProperty.Condition && int.Parse(PBEquipProperty.Consumption.ToString().Substring(2)) <= GameManager.Instance.UserInfo.gold)
            {
                HeroLeftAttribute.Find("HeroEquip/EquipBtn" + (i + 1).ToString()).Find("isCanUpgradeHandle").GetComponent<UISprite>().spriteName = "200255";
                HeroLeftAttribute.Find("HeroEquip/EquipBtn" + (i + 1).ToString()).Find("isCanUpgradeHandle").gameObject.SetActive(true);
                isOpenEquipmentCanUpgradeHandle[i] = true;
            }
            else
            {
                HeroLeftAttribute.Find("HeroEquip/EquipBtn" + (i + 1).ToString()).Find("isCanUpgradeHandle").gameObject.SetActive(false);
            }
        }

		//装备突破小红点显示
		for (int i = 0; i < 4; i++)
		{
			// The second pass only checks slots without a refine dot: a slot at its cap with both
			// materials in stock and the gold affordable gets the break dot sprite; otherwise the
			// dot is hidden.
			if (isOpenEquipmentCanUpgradeHandle[i] == false)
			{
				int euipId1 = hero.heroequip[i].id;
				PBEquipProperty euipProperty = GameManager.Instance.LocalPBEquipDictionary[euipId1];
				string[] Condition = euipProperty.Prop.Split('|');
				// Splitting an empty Prop yields one empty string, so Length is at least 1 and the
				// real empty check is Condition[0].Length; slots with an empty Prop keep the dot
				// hidden by the first pass.
				if (Condition.Length > 0)
				{
					if (Condition[0].Length > 0)
					{
						int itemId1 = int.Parse(Condition[0].Split(':')[0]);
						int itemId2 = int.Parse(Condition[1].Split(':')[0]);
						if (hero.heroequip[i].lv >= euipProperty.Condition && 
							GameManager.Instance.ItemDictionary[itemId1].num >= int.Parse(Condition[0].Split(':')[1]) && 
							GameManager.Instance.ItemDictionary[itemId2].num >= int.Parse(Condition[1].Split(':')[1]) && 
							int.Parse(Condition[2].Split(':')[1]) <= GameManager.Instance.UserInfo.gold )
						{
							HeroLeftAttribute.Find("HeroEquip").GetChild(i).Find("isCanUpgradeHandle").GetComponent<UISprite>().spriteName = "200259";
							HeroLeftAttribute.Find("HeroEquip").GetChild(i).Find("isCanUpgradeHandle").gameObject.SetActive(true);
						}
						else
						{
							HeroLeftAttribute.Find("HeroEquip").GetChild(i).Find("isCanUpgradeHandle").gameObject.SetActive(false);
						}
					}
				}
			}
		}

        HeroLeftAttribute.Find("HeroGoUp/HeroSoulIcon").GetComponent<UISprite>().spriteName = string.Format("Item_{0}", pBGenerals.Risingstar);
        HeroLeftAttribute.Find("HeroGoUp/LevleText").GetComponent<UILabel>().text = string.Format("LV.{0}", hero.lv);
        HeroLeftAttribute.Find("HeroGoUp/LvBar").GetComponent<UISlider>().value = (float)(hero.exp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals) / (float)(hero.nextExp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals);
        HeroLeftAttribute.Find("HeroGoUp/LvBar/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", hero.exp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals, hero.nextExp - GameManager.Instance.LocalPBUpgradeDictionary[hero.lv].Generals);
        if (HeroLeftAttribute.Find("HeroGoUp/LvBar").GetComponent<UISlider>().value == 1)
        {
            HeroLeftAttribute.Find("HeroGoUp/LvBar/value").GetComponent<UILabel>().text = "滿級武將";
        }
        //星级升级部分进度条变化

        if (hero.starid >= (hero.convertnum > 0 ? pBGenerals.ZS1Risingstarcap : pBGenerals.Risingstarcap))
        {
            // At the star cap the bar is pinned full with the max text and the star button hidden;
            // otherwise the bar is fragments over the current row's cost, and the button's dot
            // lights once that cost is covered.
            HeroLeftAttribute.Find("HeroGoUp/StarLevelBar").GetComponent<UISlider>().value = 1;
            HeroLeftAttribute.Find("HeroGoUp/StarLevelBar/value").GetComponent<UILabel>().text = "星級已達滿級";
            HeroLeftAttribute.Find("HeroGoUp/ShengXingBtu").gameObject.SetActive(false);
        }
        else
        {
            HeroLeftAttribute.Find("HeroGoUp/StarLevelBar").GetComponent<UISlider>().value = (float)GameManager.Instance.ItemDictionary[pBGenerals.Risingstar].num / (float)GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Prop;
            HeroLeftAttribute.Find("HeroGoUp/StarLevelBar/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", GameManager.Instance.ItemDictionary[pBGenerals.Risingstar].num, GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Prop);
            if (GameManager.Instance.ItemDictionary[pBGenerals.Risingstar].num >= GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Prop)
            {
                HeroLeftAttribute.Find("HeroGoUp/ShengXingBtu/isCanUpgradeHandle").gameObject.SetActive(true);
            }
            else
            {
                HeroLeftAttribute.Find("HeroGoUp/ShengXingBtu/isCanUpgradeHandle").gameObject.SetActive(false);
            }
            HeroLeftAttribute.Find("HeroGoUp/ShengXingBtu").gameObject.SetActive(true);
        }

        //爵位升级部分进度条变化
        if (hero.titlelv == (hero.convertnum > 0 ? pBGenerals.ZS1Upperlimit : pBGenerals.Upperlimit))
        {
            // At the title limit the bar is pinned full with the max text and the title button
            // hidden; otherwise the bar compares titleval with the Feats needed and the dot lights
            // once they are reached.
            HeroLeftAttribute.Find("HeroGoUp/NobilityLevelBar").GetComponent<UISlider>().value = 1;
            HeroLeftAttribute.Find("HeroGoUp/NobilityLevelBar/value").GetComponent<UILabel>().text = "爵位已達最高";
            HeroLeftAttribute.Find("HeroGoUp/JingJueBtu").gameObject.SetActive(false);
        }
        else
        {
            // The Feats needed come from the title row keyed by the titleid text plus the current
            // titlelv, as in the title reply.
            HeroLeftAttribute.Find("HeroGoUp/NobilityLevelBar").GetComponent<UISlider>().value = (float)hero.titleval / (float)GameManager.Instance.LocalPBThetitleDictionary[hero.titleid.ToString() + hero.titlelv].Feats;
            HeroLeftAttribute.Find("HeroGoUp/NobilityLevelBar/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", hero.titleval, GameManager.Instance.LocalPBThetitleDictionary[hero.titleid.ToString() + hero.titlelv].Feats);
            if (hero.titleval >= GameManager.Instance.LocalPBThetitleDictionary[hero.titleid.ToString() + hero.titlelv].Feats)
            {
                HeroLeftAttribute.Find("HeroGoUp/JingJueBtu/isCanUpgradeHandle").gameObject.SetActive(true);
            }
            else
            {
                HeroLeftAttribute.Find("HeroGoUp/JingJueBtu/isCanUpgradeHandle").gameObject.SetActive(false);
            }
            HeroLeftAttribute.Find("HeroGoUp/JingJueBtu").gameObject.SetActive(true);
        }
        GameManager.Instance.SetHeroAttackAttribute(hero);

        //技能有小红点
        bool isCancountup = false;

        // Skill tab dot: it lights when at least one skill's next-level gold cost is affordable
        // and free points remain, where free points are hero.lv / 2 minus the sum of skill levels,
        // e.g. level 21 with levels summing to 7 leaves 10 − 7 = 3. SetHeroSkillInfo applies the
        // same rule.
        string[] skilStr = hero.convertnum > 0 ? pBGenerals.ZS1Skill.Split('|') : pBGenerals.Skill.Split('|');
        for (int i = 0; i < 4; i++)
        {
            if (GameManager.Instance.LocalPBSkillDictionary.ContainsKey(skilStr[i].ToString() + (hero.heroskill[i].lv + 1)))
            {
                PBSkillProperty pBSkillProperty = GameManager.Instance.LocalPBSkillDictionary[skilStr[i].ToString() + (hero.heroskill[i].lv + 1)];
                string[] COnsumption = pBSkillProperty.Consumption.Split('|');
                for (int j = 0; j < COnsumption.Length && COnsumption[j].Length > 0; j++)
                {
                    // Consumption parts that start with "1" carry a gold amount after their first
                    // two characters, e.g. "1:300" gives 300.
                    if (COnsumption[j].Substring(0, 1) == "1" && int.Parse(COnsumption[j].Substring(2, COnsumption[j].Length - 2)) <= GameManager.Instance.UserInfo.gold)
                    {
                        isCancountup = true;
                        break;
                    }
                }
            }
        }
        int count = 0;
        for (int i = 0; i < 4; i++)
        {
            count = count + hero.heroskill[i].lv;
        }
        if ((hero.lv / 2 - count > 0) && isCancountup)
        {
            this.transform.Find("FramePanel/FramePanel/RightTab/SkillBtn/isCanUpgradeHandle").gameObject.SetActive(true);
        }
        else
        {
            this.transform.Find("FramePanel/FramePanel/RightTab/SkillBtn/isCanUpgradeHandle").gameObject.SetActive(false);
        }

        // Attributes are truncated to int for display.
        HeroLeftAttribute.Find("HeroInfo/HPValue").GetComponent<UILabel>().text = ((int)hero.HP).ToString();
        HeroLeftAttribute.Find("HeroInfo/FangYuValue").GetComponent<UILabel>().text = ((int)hero.Defense).ToString();
        HeroLeftAttribute.Find("HeroInfo/ZhiLiValue").GetComponent<UILabel>().text = ((int)hero.Intelligence).ToString();
        HeroLeftAttribute.Find("HeroInfo/GongJiValue").GetComponent<UILabel>().text = ((int)hero.Attack).ToString();
        HeroLeftAttribute.Find("HeroInfo/FightingValue").GetComponent<UILabel>().text = ((int)hero.FightingCapacity).ToString();
    }
    /// <summary>
    /// 设置士兵信息
    /// </summary>
	public void SetSoldierInfo()
    {
        // Fills the soldier tab for the hero's soldier type. The arms config row's Type picks an
        // icon offset and scale so each soldier's art sits in the frame; types outside the cases
        // keep the previous placement.
        int soldierTpye = GameManager.Instance.HeroDictionary[heroid].soldiertypeid;
        SoldierData soldierData = DataManager.Instanta.GetSoldierDataByTypeId(soldierTpye);

        switch (DataManager.Instanta.LocalArmsList.PBArmsList.Find(x => x.ID == soldierData.id).Type)//设置不同的兵种的不同大小以及显示位置
        {
            case 1:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 30f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 2:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 10f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 3:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 20f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 4:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 10f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 5:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 25f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 6:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 15f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 7:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 30f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 8:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, -3f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = new Vector3(0.8f, 0.8f, 0.8f); ;
                break;
            case 9:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 5f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = new Vector3(0.85f, 0.85f, 0.85f);
                break;
            case 10:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 40f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 11:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, -3f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = new Vector3(0.8f, 0.8f, 0.8f); ;
                break;
            case 12:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, 35f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = Vector2.one;
                break;
            case 13:
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localPosition = new Vector2(25f, -3f);
                RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").localScale = new Vector3(0.8f, 0.8f, 0.8f); ;
                break;
        }
        RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierIcon").GetComponent<UISprite>().spriteName = DataManager.Instanta.LocalArmsList.PBArmsList.Find(x => x.ID == soldierData.id).Iconid;
        // The stage badge sprite name is 201135 plus the soldier's stage.
        RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierType").GetComponent<UISprite>().spriteName = (201135 + soldierData.stage).ToString();
        RightSoldierInfo.transform.Find("SoldierInfo/Top/SoldierName").GetComponent<UILabel>().text = soldierData.BZName;
        // Four restraint icons exist: all are hidden, then one per id in restraintsId is shown
        // with that soldier type's sprite.
        for (int i = 0; i < 4; i++)//兵种克制隐藏显示
        {
            RightSoldierInfo.transform.Find("SoldierInfo/Down/RestraintType").GetChild(i).gameObject.SetActive(false);
        }
        int[] resId = soldierData.restraintsId;
        for (int i = 0; i < resId.Length; i++)//兵种克制隐藏显示
        {
            RightSoldierInfo.transform.Find("SoldierInfo/Down/RestraintType").GetChild(i).gameObject.SetActive(true);
            RightSoldierInfo.transform.Find("SoldierInfo/Down/RestraintType").GetChild(i).GetComponent<UISprite>().spriteName = "SoldierType" + resId[i];
        }
        RightSoldierInfo.transform.Find("SoldierInfo/Down/ProficiencyBar").GetComponent<UISlider>().value = (float)soldierData.skilledval / (float)soldierData.maxSkilledval;
        RightSoldierInfo.transform.Find("SoldierInfo/Down/ProficiencyBar/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", soldierData.skilledval, soldierData.maxSkilledval);
        RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble/Id").GetComponent<UILabel>().text = soldierData.id.ToString();
        // The advance button is enabled only when proficiency is full (skilled value equals its
        // maximum) and the soldier is not at its last advance.
        if (RightSoldierInfo.transform.Find("SoldierInfo/Down/ProficiencyBar").GetComponent<UISlider>().value == 1 && !soldierData.isMaxAdvanced)
        {
            RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble/Background").GetComponent<UISprite>().spriteName = "200102";
            RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble/Label").GetComponent<UILabel>().effectColor = new Color(196f/255f,92f/255f,20f/255f,128f/255f);
            RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble/Label").GetComponent<UILabel>().color = new Color(250f/255f,232f/255f,196f/255f);
            RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble").GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble/Background").GetComponent<UISprite>().spriteName = "200306";
            RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble/Label").GetComponent<UILabel>().effectColor = new Color(38f/255f,38f/255f,38f/255f,128f/255f);
            RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble/Label").GetComponent<UILabel>().color = new Color(216f/255f,216f/255f,216f/255f);
            RightSoldierInfo.transform.Find("SoldierInfo/Down/CanAdvancedEbble").GetComponent<BoxCollider>().enabled = false;
        }
        RightSoldierInfo.transform.Find("SoldierInfo/Down/AttackValue").GetComponent<UILabel>().text = soldierData.attack.ToString();
        RightSoldierInfo.transform.Find("SoldierInfo/Down/DefenseValue").GetComponent<UILabel>().text = soldierData.defense.ToString();
        RightSoldierInfo.transform.Find("SoldierInfo/Down/HPValue").GetComponent<UILabel>().text = soldierData.HP.ToString();
    }
    /// <summary>
    /// 设置替换士兵界面信息
    /// </summary>
    public void SetChooseSoldierInfo()
    {
        // Rebuilds the soldier choice grid: the previous cards are destroyed, then one card per
        // owned soldier except type 13 is added, the hero's current type is marked Choiced and
        // each card's click goes to ClickButton.
        if (SoldierList == null)
        {
            SoldierList = new List<GameObject>();
        }
        DestroySoldierGameObject();
        GameData.PBGeneralsProperty pBGenerals = GameManager.Instance.LocalPBGeneralsDictionary[heroid];
        Hero hero = GameManager.Instance.HeroDictionary[heroid];
        int index = 0, offset_x = -105, offset_y = 130;
        foreach (var soldier in DataManager.Instanta.GetHaveSoldierList())
        {
            if (soldier.type == 13)//不显示基础工兵
            {
                continue;
            }
            GameObject go = NGUITools.AddChild(RightChoiceSoldier.transform.Find("ChoiceSoldier/Scroll View").gameObject, ChooseSoldierItem);
            index++;
            go.name = "ChooseSoldierItem" + index;
            if (soldier.type == hero.soldiertypeid)
            {
                go.transform.Find("Choiced").gameObject.SetActive(true);
            }
            else
            {
                go.transform.Find("Choiced").gameObject.SetActive(false);
            }
            UIEventListener.Get(go).onClick = ClickButton;
            go.transform.Find("SoldierTypeIcon").GetComponent<UISprite>().spriteName = string.Format("SoldierType{0}", soldier.type);
            go.transform.Find("SoldierIcon").GetComponent<UISprite>().spriteName = soldier.iconid.ToString();
            go.transform.Find("Name").GetComponent<UILabel>().text = soldier.BZName;
            go.transform.Find("Type").GetComponent<UILabel>().text = soldier.type.ToString();
            for (int i = 0; i < 10; i++)
            {
                go.transform.Find("Stars/Star" + i).gameObject.SetActive(false);
            }
            for (int i = 0; i < soldier.stage; i++)
            {
                go.transform.Find("Stars/Star" + i).gameObject.SetActive(true);
            }
            go.transform.localPosition = new Vector3(offset_x, offset_y, 0);
            SoldierList.Add(go);
            offset_x += 210;
            // Two columns at x = -105 and 105; reaching 315 wraps to a new row 170 lower. E.g.
            // cards 1 and 2 sit at y 130, cards 3 and 4 at y -40.
            if (offset_x == 315)
            {
                offset_x = -105;
                offset_y -= 170;
            }
        }
    }
    /// <summary>
    /// Destroy then list.销毁生成的兵种选择列表
    /// </summary>
    void DestroySoldierGameObject()
    {
        // Destroys every card created by earlier builds of the grid.
        foreach (var item in SoldierList)
        {
            Destroy(item);
        }
    }
    /// <summary>
    /// 设置武将技能界面
    /// </summary>
    public void SetHeroSkillInfo()
    {
        // Fills the skill tab. Unlock levels come from Grade (ZS1Grade for converted heroes), one
        // '|' part per row; rows whose level is reached hide the IsOpen lock, others show the
        // level needed.
        PBGeneralsProperty pBGenerals = GameManager.Instance.LocalPBGeneralsDictionary[heroid];
        Hero hero = GameManager.Instance.HeroDictionary[heroid];
        List<OneHeroSkill> OneHeroSkill = hero.heroskill;//玩家武将的技能
        int count = 0;
		string[] heroLockLevel = hero.convertnum > 0 ? pBGenerals.ZS1Grade.Split('|') : pBGenerals.Grade.Split('|');
        for (int i = 0; i < heroLockLevel.Length; i++)//技能开放等级的限制
        {
            if (heroLockLevel[i].Length > 0)
            {
                if (hero.lv >= int.Parse(heroLockLevel[i]))
                {
                    RightSkill.transform.Find("Skills").GetChild(i).Find("IsOpen").gameObject.SetActive(false);
                }
                else
                {
                    RightSkill.transform.Find("Skills").GetChild(i).Find("IsOpen/OpenGradeText").GetComponent<UILabel>().text = string.Format("{0}級開啟", heroLockLevel[i]);
                    RightSkill.transform.Find("Skills").GetChild(i).Find("IsOpen").gameObject.SetActive(true);
                }
            }
        }
        bool isCanUpgrade = false;
        string[] skilStr = hero.convertnum > 0 ? pBGenerals.ZS1Skill.Split('|') : pBGenerals.Skill.Split('|');
        for (int i = 0; i < 4; i++)
        {
            count = count + OneHeroSkill[i].lv;
            // Each of the four rows shows the skill's next level, keyed by the skill id text plus
            // lv + 1; rows whose key is missing keep their previous contents. An empty Consumption
            // shows the max-level icon instead of the button and cost.
            if (GameManager.Instance.LocalPBSkillDictionary.ContainsKey(skilStr[i].ToString() + (OneHeroSkill[i].lv + 1)))
            {
                PBSkillProperty pBSkillProperty = GameManager.Instance.LocalPBSkillDictionary[skilStr[i].ToString() + (OneHeroSkill[i].lv + 1)];
                RightSkill.transform.Find("Skills").GetChild(i).Find("SkillName").GetComponent<UILabel>().text = pBSkillProperty.Name;
                RightSkill.transform.Find("Skills").GetChild(i).Find("Lv").GetComponent<UILabel>().text = (OneHeroSkill[i].lv + 1).ToString();
                RightSkill.transform.Find("Skills").GetChild(i).Find("SkillIcon").GetComponent<UISprite>().spriteName = "Skill_" + pBSkillProperty.ID;

                if (pBSkillProperty.Consumption.Length <= 0)
                {
                    RightSkill.transform.Find("Skills").GetChild(i).Find("UpgradeSkillBtn").gameObject.SetActive(false);
                    RightSkill.transform.Find("Skills").GetChild(i).Find("CoinText").gameObject.SetActive(false);
                    RightSkill.transform.Find("Skills").GetChild(i).Find("OccupiedLevelIcon").gameObject.SetActive(true);//等级不足,满级后出现

                }
                else//技能升级条件数据
                {
                    string[] COnsumption = pBSkillProperty.Consumption.Split('|');
                    for (int j = 0; j < COnsumption.Length && COnsumption[j].Length > 0; j++)
                    {
                        if (COnsumption[j].Substring(0, 1) == "1")
                        {
                            if (int.Parse(COnsumption[j].Substring(2, COnsumption[j].Length - 2)) <= GameManager.Instance.UserInfo.gold && !isCanUpgrade)
                            {
                                isCanUpgrade = true;
                            }
                            // CoinText gets the gold amount of the last "1" part; isCanUpgrade
                            // turns true as soon as any row's cost is affordable.
                            RightSkill.transform.Find("Skills").GetChild(i).Find("CoinText").GetComponent<UILabel>().text = COnsumption[j].Substring(2, COnsumption[j].Length - 2);
                        }
                    }
                    RightSkill.transform.Find("Skills").GetChild(i).Find("UpgradeSkillBtn").gameObject.SetActive(true);//等级足够,锁住等级隐藏
                    RightSkill.transform.Find("Skills").GetChild(i).Find("CoinText").gameObject.SetActive(true);
                    RightSkill.transform.Find("Skills").GetChild(i).Find("OccupiedLevelIcon").gameObject.SetActive(false);//等级不足,满级后出现
                }
            }
        }
        // Free points are lv / 2 minus spent levels, e.g. level 15 with levels 2, 1, 0 and 0
        // leaves 7 − 3 = 4. The reset button is greyed and disabled while nothing has been spent.
        RightSkill.transform.Find("UsableCountText").GetComponent<UILabel>().text = (hero.lv / 2 - count).ToString();
        if (count == 0)//点过就变灰
        {
            RightSkill.transform.Find("SkillCountRevertAffirmBtn/Background").GetComponent<UISprite>().spriteName = "200305";
            RightSkill.transform.Find("SkillCountRevertAffirmBtn").GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            RightSkill.transform.Find("SkillCountRevertAffirmBtn/Background").GetComponent<UISprite>().spriteName = "200593";
            RightSkill.transform.Find("SkillCountRevertAffirmBtn").GetComponent<BoxCollider>().enabled = true;
        }
        if ((hero.lv / 2 - count > 0) && isCanUpgrade)
        {
            this.transform.Find("FramePanel/FramePanel/RightTab/SkillBtn/isCanUpgradeHandle").gameObject.SetActive(true);
        }
        else
        {
            this.transform.Find("FramePanel/FramePanel/RightTab/SkillBtn/isCanUpgradeHandle").gameObject.SetActive(false);
        }
        // The fate skill's config key is the first Fateskills id plus "0", the team skill's key
        // the TeamSkill id plus "1". Without a fate skill placeholder texts are shown; without a
        // team skill the second slot keeps its old contents.
        string[] Fateskills = pBGenerals.Fateskills.Split('|');
        if (Fateskills[0].Length > 0)//将战斗需要的数据保持
        {
            PBSkillProperty pBSkillProperty = GameManager.Instance.LocalPBSkillDictionary[Fateskills[0] + "0"];

            RightSkill.transform.Find("FateSkills").GetChild(0).GetComponent<UISprite>().spriteName = "Skill_" + Fateskills[0];
            RightSkill.transform.Find("FateSkills").GetChild(0).Find("SkillName").GetComponent<UILabel>().text = pBSkillProperty.Name;
            RightSkill.transform.Find("FateSkills").GetChild(0).Find("SkillDescribeText").GetComponent<UILabel>().text = pBSkillProperty.Description.Replace("*", pBSkillProperty.Percent.ToString()).Replace("-", pBSkillProperty.Duration.ToString());
        }
        else
        {
            RightSkill.transform.Find("FateSkills").GetChild(0).GetComponent<UISprite>().spriteName = "201150";
            RightSkill.transform.Find("FateSkills").GetChild(0).Find("SkillName").GetComponent<UILabel>().text = "無緣分技";
            RightSkill.transform.Find("FateSkills").GetChild(0).Find("SkillDescribeText").GetComponent<UILabel>().text = "人緣不太好";
        }
        if (pBGenerals.TeamSkill > 0)
        {
            PBSkillProperty pBSkillProperty = GameManager.Instance.LocalPBSkillDictionary[pBGenerals.TeamSkill + "1"];
            RightSkill.transform.Find("FateSkills").GetChild(1).GetComponent<UISprite>().spriteName = "Skill_" + pBGenerals.TeamSkill;
            RightSkill.transform.Find("FateSkills").GetChild(1).Find("SkillName").GetComponent<UILabel>().text = pBSkillProperty.Name;
            RightSkill.transform.Find("FateSkills").GetChild(1).Find("SkillDescribeText").GetComponent<UILabel>().text = pBSkillProperty.Description.Replace("*", pBSkillProperty.Percent.ToString()).Replace("-", pBSkillProperty.Duration.ToString());
        }
    }
    /// <summary>
    /// 碎片来源界面刷新
    /// </summary>
    void SoulGetByCopy()
    {
        // Fills the fragment-source tab for the hero's star fragment item. Its Source field lists
        // copy ids split by '|'; the loop stops at the first empty part and each id fills the next
        // prefab row, so the prefab needs as many rows as the longest list.
        Hero hero = GameManager.Instance.HeroDictionary[heroid];
        PBGeneralsProperty pBGenerals = GameManager.Instance.LocalPBGeneralsDictionary[heroid];
        RightSoulSource.transform.Find("Top/NameText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[pBGenerals.Risingstar].Name;
        RightSoulSource.transform.Find("Top/DescribeText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[pBGenerals.Risingstar].Description;
        RightSoulSource.transform.Find("Top/SoulIcon").GetComponent<UISprite>().spriteName = string.Format("Item_{0}", pBGenerals.Risingstar);
        for (int i = 0; i < RightSoulSource.transform.Find("Down/ScrollView").childCount; i++)
        {
            RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).gameObject.SetActive(false);
        }
        string[] copyId = GameManager.Instance.LocalPBItemDictionary[pBGenerals.Risingstar].Source.Split('|');
        int isonCount = 0;
        for (int i = 0; i < copyId.Length && copyId[i].Length > 0; i++)
        {
            isonCount++;
            int CopyId = int.Parse(copyId[i]);
            RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).gameObject.SetActive(true);
            RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("CopyId").GetComponent<UILabel>().text = copyId[i];
            // Ids below 10000 are ordinary copies, shown locked when IsCanBattle returns 0 and
            // otherwise with attempts left; other ids are team copies, locked below the team copy
            // opening level and otherwise showing the player's team attempts.
            if (CopyId < 10000)
            {
                PassData passData = DataManager.Instanta.AnyListCopyData.Find(x => x.id == CopyId);
                RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("CopyName").GetComponent<UILabel>().text = passData.name;
                RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("CopyType").GetComponent<UILabel>().text = passData.type.ToString();
                GameData.PBCopyProperty PBCopy = DataManager.Instanta.LocalCopyList.CopyList.Find(x => x.ID == CopyId);
                RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("CopyIcon").GetComponent<UISprite>().spriteName = PBCopy.Resources;
                if (BattleUIScene.IsCanBattle(CopyId) == 0)
                {
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("ChapterText").GetComponent<UILabel>().text = string.Empty;
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(95f / 255f, 56f / 255f, 30f / 255f);
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "該關卡暫未開啟";
                }
                else
                {
                    // Attempts left = Attnumber minus the attnum of the copy's progress record, or
                    // minus 0 when no record exists; e.g. 3 allowed and 1 used shows 2. Negative
                    // values display as 0.
                    int remainingAttacksNum = PBCopy.Attnumber - (CopyId == 1 && DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId) == null || DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId) == null ? 0 : DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId).attnum);//剩余攻打次数
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("ChapterText").GetComponent<UILabel>().text = string.Format("剩餘{0}次", (remainingAttacksNum < 0 ? 0 : remainingAttacksNum));
                    // All attempts used (attnum equals Attnumber) or a negative remainder shows
                    // the used-up state in red; otherwise the row invites a click, which
                    // FallingCopy handles.
                    if (DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId) != null && DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId).attnum == PBCopy.Attnumber || remainingAttacksNum < 0)
                    {
                        RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(152f / 255f, 16f / 255f, 16f / 255f); ;
                        RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "今日次數已用完";
                    }
                    else
                    {
                        RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(25f / 255f, 116f / 255f, 46f / 255f);
                        RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "點擊前往";
                    }
                }
            }
            else
            {
                GameData.PBTeamFBProperty PBCopy = GameManager.Instance.LocalPBTeamFB.TeamFBList.Find(x => x.TeamID == CopyId);
                RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("CopyName").GetComponent<UILabel>().text = PBCopy.TeamName;
                RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("CopyIcon").GetComponent<UISprite>().spriteName = PBCopy.TeamIcon;
                if (GameManager.Instance.UserInfo.lv < MainCityManarge.CopyTeamOpenLevle)
                {
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("ChapterText").GetComponent<UILabel>().text = string.Empty;
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(95f / 255f, 56f / 255f, 30f / 255f);
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "該關卡暫未開啟";
                }
                else
                {
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("ChapterText").GetComponent<UILabel>().text = string.Format("剩餘{0}次", GameManager.Instance.UserInfo.teamattnum);
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(25f / 255f, 116f / 255f, 46f / 255f);
                    RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "點擊前往";

                }
            }
            //点击出现详情界面
            UIEventListener.Get(RightSoulSource.transform.Find("Down/ScrollView").GetChild(i).gameObject).onClick = ClickButton;
        }
        // The scroll view is reset to its top offset and position, and scrolling is enabled only
        // from four rows up.
        RightSoulSource.transform.Find("Down/ScrollView").GetComponent<UIPanel>().clipOffset = Vector3.zero;
        RightSoulSource.transform.Find("Down/ScrollView").transform.localPosition = new Vector2(0, 127);
        if (isonCount < 4)
        {
            RightSoulSource.transform.Find("Down/ScrollView").GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            RightSoulSource.transform.Find("Down/ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// 材料刷新
    /// </summary>
    void MaterialItemGetByCopy(int ItemId)
    {
        // Same layout as SoulGetByCopy but for any item: it also shows how many the player owns
        // and returns early for unknown ids. MaterialFragment has to exist, which holds for both
        // callers, ClickButton after loading it and OnEnable after checking it.
        if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(ItemId))
        {
            return;
        }
        MaterialFragment.transform.Find("Top/SoulIcon").GetComponent<UISprite>().spriteName = string.Format("Item_{0}", ItemId);
        MaterialFragment.transform.Find("Top/HaveText").GetComponent<UILabel>().text = string.Format("擁有{0}個", GameManager.Instance.ItemDictionary[ItemId].num);
        for (int i = 0; i < MaterialFragment.transform.Find("Down/ScrollView").childCount; i++)
        {
            MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).gameObject.SetActive(false);
        }
        int isonCount = 0;//隐藏滚动界面
        string[] copyId = GameManager.Instance.LocalPBItemDictionary[ItemId].Source.Split('|');
        for (int i = 0; i < copyId.Length && copyId[i].Length > 0; i++)
        {
            isonCount++;
            int CopyId = int.Parse(copyId[i]);
            MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).gameObject.SetActive(true);
            MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("CopyId").GetComponent<UILabel>().text = copyId[i];
            if (CopyId < 10000)
            {
                PassData passData = DataManager.Instanta.AnyListCopyData.Find(x => x.id == CopyId);
                MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("CopyName").GetComponent<UILabel>().text = passData.name;
                MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("CopyType").GetComponent<UILabel>().text = passData.type.ToString();
                GameData.PBCopyProperty PBCopy = DataManager.Instanta.LocalCopyList.CopyList.Find(x => x.ID == CopyId);
                MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("CopyIcon").GetComponent<UISprite>().spriteName = PBCopy.Resources;
                if (BattleUIScene.IsCanBattle(CopyId) == 0)
                {
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("ChapterText").GetComponent<UILabel>().text = string.Empty;
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(95f / 255f, 56f / 255f, 30f / 255f);
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "該關卡暫未開啟";
                }
                else
                {
                    int remainingAttacksNum = PBCopy.Attnumber - (CopyId == 1 && DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId) == null || DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId) == null ? 0 : DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId).attnum);//剩余攻打次数
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("ChapterText").GetComponent<UILabel>().text = string.Format("剩餘{0}次", (remainingAttacksNum < 0 ? 0 : remainingAttacksNum));
                    if (DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId) != null && DataManager.Instanta.listCopyInfo.Find(x => x.id == CopyId).attnum == PBCopy.Attnumber || remainingAttacksNum < 0)
                    {
                        MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(152f / 255f, 16f / 255f, 16f / 255f); ;
                        MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "今日次數已用完";
                    }
                    else
                    {
                        MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(25f / 255f, 116f / 255f, 46f / 255f);
                        MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "點擊前往";
                    }
                }
            }
            else
            {
                GameData.PBTeamFBProperty PBCopy = GameManager.Instance.LocalPBTeamFB.TeamFBList.Find(x => x.TeamID == CopyId);
                MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("CopyName").GetComponent<UILabel>().text = PBCopy.TeamName;
                MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("CopyIcon").GetComponent<UISprite>().spriteName = PBCopy.TeamIcon;
                if (GameManager.Instance.UserInfo.lv < MainCityManarge.CopyTeamOpenLevle)
                {
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("ChapterText").GetComponent<UILabel>().text = string.Empty;
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(95f / 255f, 56f / 255f, 30f / 255f);
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "該關卡暫未開啟";
                }
                else
                {
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("ChapterText").GetComponent<UILabel>().text = string.Format("剩餘{0}次", GameManager.Instance.UserInfo.teamattnum);
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().color = new Color(25f / 255f, 116f / 255f, 46f / 255f);
                    MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).Find("StateText").GetComponent<UILabel>().text = "點擊前往";

                }
            }
            UIEventListener.Get(MaterialFragment.transform.Find("Down/ScrollView").GetChild(i).gameObject).onClick = ClickButton;
        }
        MaterialFragment.transform.Find("Down/ScrollView").GetComponent<UIPanel>().clipOffset = Vector3.zero;
        MaterialFragment.transform.Find("Down/ScrollView").transform.localPosition = new Vector2(0, 127);
        if (isonCount < 4)
        {
            MaterialFragment.transform.Find("Down/ScrollView").GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            MaterialFragment.transform.Find("Down/ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// 右侧界面查看右侧英雄
    /// </summary>
    void SelectRightHero()
    {
        // Moves to the next hero in HeroList, wrapping from the last to the first, e.g. with 5
        // heroes index 4 goes to 0. After the left column is redrawn, only right panels that are
        // currently active are refreshed.
        if (IsDisplaySingleHero) { return; }//不可左右切换界面
        if (currShowHeroIndex == GameManager.Instance.HeroList.Count - 1)
        {
            currShowHeroIndex = 0;//当显示到最后一个时,在显示第0个
        }
        else
        {
            currShowHeroIndex++;//当不是最后一个时,索引加1
        }
        SetHeroInfo(GameManager.Instance.HeroList[currShowHeroIndex].id);
        if (RightSoldierInfo.activeSelf)
            SetSoldierInfo();
        if (RightSkill.activeSelf)
            SetHeroSkillInfo();
        if (RightChoiceSoldier != null && RightChoiceSoldier.activeSelf)
            SetChooseSoldierInfo();
        if (RightSoulSource != null && RightSoulSource.activeSelf)
            SoulGetByCopy();
    }
    /// <summary>
    /// 右侧界面查看左侧英雄
    /// </summary>
    void SelectLeftHero()
    {
        if (IsDisplaySingleHero) { return; }//不可左右切换界面
        // Moves to the previous hero, wrapping from the first to the last, e.g. with 5 heroes
        // index 0 goes to 4.
        if (currShowHeroIndex == 0)
        {
            currShowHeroIndex = GameManager.Instance.HeroList.Count - 1;//当显示到第0个时,显示最后一个
        }
        else
        {
            currShowHeroIndex--;//当不是第0个时,索引减1
        }
        SetHeroInfo(GameManager.Instance.HeroList[currShowHeroIndex].id);
        if (RightSoldierInfo.activeSelf)
            SetSoldierInfo();
        if (RightSkill.activeSelf)
            SetHeroSkillInfo();
        if (RightChoiceSoldier != null && RightChoiceSoldier.activeSelf)
            SetChooseSoldierInfo();
        if (RightSoulSource != null && RightSoulSource.activeSelf)
            SoulGetByCopy();
    }
	/// <summary>
	/// 右侧显示哪个界面--开放给外面使用的借口
	/// </summary>
	/// <param name="panel">Panel.</param>
	public void ChoosePanel(ChooseHeroInfoPanel panel, RESOURCES_LOAD_PREFABS OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None)
	{
		// Entry point for other screens to open this one on a given tab. It records the prefab to
		// return to, hides every right panel, destroys any refine, break and material pop-ups,
		// refreshes the skill and soldier choice contents, resets the attribute tab's look and
		// then shows and marks the requested tab.
		this.OpenUIPrefabName = OpenUIPrefabName;
		foreach (var item in RightPanelDictionary.Values)
		{
			if (item != null && item.activeSelf) { item.SetActive(false); }
		}
		if (HeroEquip != null) { Destroy(HeroEquip); }
		if (EquipBreak != null) { Destroy(EquipBreak); }
		if (MaterialFragment != null) { Destroy(MaterialFragment); }
		SetHeroSkillInfo();
		SetChooseSoldierInfo(); 
		//复位基础属性按钮的状态
		transform.Find("FramePanel/FramePanel/RightTab/AttributeBtn/Label").GetComponent<UILabel>().color = new Color(251f /255f,203f/255f,146f/255f);
		transform.Find("FramePanel/FramePanel/RightTab/AttributeBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
		switch (panel)
		{
			case ChooseHeroInfoPanel.RightSkill:
				RightPanelDictionary[ChooseHeroInfoPanel.RightSkill].SetActive(true);
				//设置当前页签的状态
				transform.Find("FramePanel/FramePanel/RightTab/SkillBtn/Label").GetComponent<UILabel>().color = new Color(251f / 255f, 217f / 255f, 115f / 255f);
				transform.Find("FramePanel/FramePanel/RightTab/SkillBtn/Background").GetComponent<UISprite>().spriteName = "TabYes";
				break;
			case ChooseHeroInfoPanel.RightChoiceSoldier:
				RightPanelDictionary[ChooseHeroInfoPanel.RightChoiceSoldier].SetActive(true);
				//设置当前页签的状态
				transform.Find("FramePanel/FramePanel/RightTab/ChangeButton/Label").GetComponent<UILabel>().color = new Color(251f/255f,217f/255f,115f/255f);
				transform.Find("FramePanel/FramePanel/RightTab/ChangeButton/Background").GetComponent<UISprite>().spriteName = "TabYes";
				break;
			case ChooseHeroInfoPanel.SoulSource:
				// The fragment tab may not exist yet; it is then created and registered the same
				// way as in the SoulSourceBtn branch.
				if (RightPanelDictionary[ChooseHeroInfoPanel.SoulSource] == null)
				{
					RightSoulSource = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RightSoulSource], transform.Find("FramePanel/FramePanel"));
					RightSoulSource.transform.localScale = RightSoulSource.transform.parent.GetChild(0).localScale;
					RightSoulSource.transform.localPosition = RightSoulSource.transform.parent.GetChild(3).localPosition;
					RightPanelDictionary[ChooseHeroInfoPanel.SoulSource] = RightSoulSource;
				}
				else {
					RightPanelDictionary[ChooseHeroInfoPanel.SoulSource].SetActive(true);
				}
				//设置当前页签的状态
				transform.Find("FramePanel/FramePanel/RightTab/SoulSourceBtn/Label").GetComponent<UILabel>().color = new Color(251f / 255f, 217f / 255f, 115f / 255f);
				transform.Find("FramePanel/FramePanel/RightTab/SoulSourceBtn/Background").GetComponent<UISprite>().spriteName = "TabYes";
				SoulGetByCopy();
				break;
		}
	}
	public void TakeDrugEffect()
	{
		// Second potion effect on the portrait, created once and reused; it hides itself after 0.4
		// s, and a call while it is still visible does nothing.
		if (keyaoEffect2 == null)
		{
			keyaoEffect2 = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.KeYaoEffect],HeroUpgrade.transform.Find("Left/WuJiangIcon"));
			keyaoEffect2.transform.localScale = new Vector3(360f, 360f, 360f);
			LeanTween.delayedCall(0.4f, () =>
			{
				keyaoEffect2.SetActive(false);
			});
		}
		else if (!keyaoEffect2.activeSelf)
		{
			keyaoEffect2.SetActive(true);
			LeanTween.delayedCall(0.4f, () =>
			{
				keyaoEffect2.SetActive(false);
			});
		}
	}
	/// <summary>
	/// 战斗力的增加减少
	/// </summary>
	/// <param name="tran">Tran.</param>
	/// <param name="y1">開始位置.</param>
	/// <param name="y2">結束位置.</param>
	public void FightingPromptText(UnityEngine.Transform tran, float y1, float y2)
	{
		// Spawns a floating copy of the current fighting value from the left column and tweens it
		// from y1 to y2 while fading. It copies whatever the label holds, so a caller that wants
		// the new value runs SetHeroInfo first.
		Transform t = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.FightingPromptText],tran).transform;
		t.GetComponent<UILabel>().text = HeroLeftAttribute.Find("HeroInfo/FightingValue").GetComponent<UILabel>().text;
		t.GetComponent<TweenAlpha>().enabled = true;
		t.GetComponent<TweenAlpha>().ResetToBeginning();
		t.GetComponent<TweenPosition>().from = new Vector2(0, y1);
		t.GetComponent<TweenPosition>().to = new Vector2(0, y2);
		t.GetComponent<TweenPosition>().enabled = true;
		t.GetComponent<TweenPosition>().ResetToBeginning();
	}
	/// <summary>
	/// Logs the failed command; the listed cases do nothing beyond that.
	/// </summary>
	protected override void onMessageFailCallback(CS_CMD cS_CMD)
	{
        XDebug.Log("xxxx消息回调失败:"+ cS_CMD, true);
	
		switch (cS_CMD)
		{
			case CS_CMD.CS_REQ_CMD_HERO_EQUIP_MIN_UP://精炼升级
				{
					break;
				}
			case CS_CMD.CS_REQ_CMD_HERO_EQUIP_MAX_UP://装备突破
				{
					break;
				}
			case CS_CMD.CS_REQ_CMD_HERO_UP_STAR://升星
				{
					break;
				}
			case CS_CMD.CS_REQ_CMD_HERO_UP_TITLE://进阶
				{
					break;
				}
			case CS_CMD.CS_REQ_CMD_HERO_SKILL_ADD_POINT://技能加一
				{
					break;
				}
			case CS_CMD.CS_REQ_CMD_HERO_UPDATE_SOLDIER://更换兵种确认
				{
					break;
				}
		}
	}

    void EquipRefining(GameObject go, int index)
	{
	}
	/// <summary>
	/// The references are dropped first so UnloadUnusedAssets can free assets that were held only
	/// through this screen.
	/// </summary>
	private void OnDestroy()
	{
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Nulls the panel, pop-up and effect references and both panel collections.
	/// </summary>
	private void ClearAll() {
		RightSoldierInfo = null; RightChoiceSoldier = null; RightSkill = null; RightSoulSource = null;
		HeroLeftAttribute = null; HeroUpgrade = null; HeroStarLevel = null; HeroPeerage = null; HeroEquip = null;
		EquipBreak = null; MaterialFragment = null; ChooseSoldierItem = null; SkillCountRevertAffirmUI = null;
		UseMedicineBtnOBJ = null;
		RightPanel = null; RightPanelDictionary = null;
		keyaoEffect = null; keyaoEffect2 = null;
	}
}
