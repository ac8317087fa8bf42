/*
 * Drives the army-group list screen: it shows the static group list through a GridBuffer, finds a
 * single group by exact name, lets the player pick an icon, and creates a group paid for with gold
 * or diamonds. Before creating a group, the name must be non-empty, at most 5 characters, free of
 * listed special characters and blocked words, and not already taken. Only then does a confirm box
 * appear, and its handler sends the create request. Server replies arrive through ArmyResponse,
 * which forwards them to the open screen or, with no screen open, handles the list reply itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameData;
using NewerGuider;
using R;
using UnityEngine;
using warprotocol;

public class ArmyListUIScene : UIScene
{
	/// <summary>
	/// Caches child widgets by path and wires button and input callbacks. The prices are read
	/// before InitInfo, which writes them into the labels; OnEnable also compares the balance
	/// against them.
	/// </summary>
	protected override void AwakeInit()
	{
		this.isShow = true;
		this.armyItemPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/NewArmyGroup/ArmyItem");
		this.Grid_Army = Global.FindChild<UIGrid>(base.transform, "Grid_Army");
		this.gridBuffer = this.Grid_Army.GetComponent<GridBuffer>();
		this.nameInput = Global.FindChild<UIInput>(base.transform, "CreateArmyName/Sprite_Input");
		this.ArmyIcon = Global.FindChild<UISprite>(base.transform, "CreateArmyName/Sprite_Icon");
		this.Input_Notify = Global.FindChild<UIInput>(base.transform, "Logic/CreateArmyName/Input_Notify");
		this.SearchInput = Global.FindChild<UIInput>(base.transform, "CheckInput");
		this.SearchSingle = Global.FindChild(base.transform, "ListInfo/Panel_SearchSingle/SearchSingle");
		this.changeHeadGo = Global.FindChild(base.transform, "ChangeHeadIcon");
		this.SearchInput.onChange.Add(new global::EventDelegate(new global::EventDelegate.Callback(this.CheckInputChange)));
		base.GetWidget("Btn_Close").OnMouseClick = new global::UISceneWidget.onMouseClick(this.CloseOnClick);
		this.closeHandler = new global::UIScene.Handler(this.CloseHandler);
		base.GetWidget("Btn_Check").OnMouseClick = new global::UISceneWidget.onMouseClick(this.SearchOnClick);
		base.GetWidget("Btn_ArmsGoldCreate").OnMouseClick = new global::UISceneWidget.onMouseClick(this.GoldCreateArmyOnClick);
		base.GetWidget("Btn_ArmsDiamondCreate").OnMouseClick = new global::UISceneWidget.onMouseClick(this.DiamondCreateArmyOnClick);
		base.GetWidget("Btn_ChangeIcon").OnMouseClick = new global::UISceneWidget.onMouseClick(this.ChangeIconOnClick);
		base.GetWidget("Btn_SelectIconCennel").OnMouseClick = new global::UISceneWidget.onMouseClick(this.ChangeHeadCannelOnClick);
		base.GetWidget("Btn_SelectIconConfirm").OnMouseClick = new global::UISceneWidget.onMouseClick(this.ChangeHeadConfirmOnClick);
		this.SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, new GameObject[0]);
		this.LoadingArmyItem();
		// The gold price comes from the const-parameter row with id 8 and the diamond price from
		// the row with id 0x49, each cast to int.
		this.useGold = (int)GameManager.Instance.LocalPBConstPara.ConstParaList.Find((PBConstParaProperty p) => p.id == 8).num;
		this.useDiamond = (int)GameManager.Instance.LocalPBConstPara.ConstParaList.Find((PBConstParaProperty p) => p.id == 0x49).num;
		this.InitInfo();
	}

	private void Start()
	{
		Transform bg = Global.FindChild(base.transform, "Bg").transform;
		base.AdaptScreen(bg, 1);
		LeanTween.delayedCall(0.1f, delegate()
		{
			PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
		});
	}

	/// <summary>
	/// Each red dot shows when the current balance covers that price, e.g. 500 gold against a price
	/// of 300 shows it. It is evaluated only when the object is enabled, not as the balance
	/// changes.
	/// </summary>
	private void OnEnable()
	{
		bool active = GameManager.Instance.UserInfo.gold >= this.useGold;
		Global.FindChild(base.transform, "Btn_ArmsGoldCreate/redPoint").SetActive(active);
		bool active2 = GameManager.Instance.UserInfo.diamond >= this.useDiamond;
		Global.FindChild(base.transform, "Btn_ArmsDiamondCreate/redPoint").SetActive(active2);
	}

	private void InitInfo()
	{
		Global.FindChild<UILabel>(base.transform, "CreateArmyName/Label_GoldNum").text = this.useGold.ToString();
		Global.FindChild<UILabel>(base.transform, "CreateArmyName/Label_DiamondNum").text = this.useDiamond.ToString();
		// The default icon is the equipment row with ID 0x1FBF4, the same ID
		// NameInputConfirmOnClick falls back to when no icon is selected.
		string spriteName = GameManager.Instance.LocalPBEquip.PBEquipList.Find((PBEquipProperty p) => p.ID == 0x1FBF4).Resources;
		this.ArmyIcon.spriteName = spriteName;
	}

	private void LoadingArmyItem()
	{
		// The grid gets a new ArrayList copy, so later changes to the static list reach the grid
		// only when this is called again; SetArmyItem fills each row as the buffer needs it.
		this.gridBuffer.SetListData(new ArrayList(ArmyListUIScene.listArmyGroupInfo), new GridBuffer.ChangeState(this.SetArmyItem));
		this.gridBuffer.prefabGo = this.armyItemPrefab;
	}

	private void SetArmyItem(object data, Transform trans)
	{
		// The data object is expected to be an SCArmyGroupInfo; with `as`, any other type arrives
		// as null.
		trans.GetComponent<ArmyItem>().SetArmyItemInfo(data as SCArmyGroupInfo);
	}

	/// <summary>
	/// Builds the icon picker from equipment rows whose ID ends in a digit above 3. Child 0 of the
	/// grid serves as the template: it shows the first row, and each further row gets a clone of
	/// it.
	/// </summary>
	private void LoadArmyIcon()
	{
		// The picker is built once; later opens reuse the grid built on the first call.
		if (this.isLoadArmyIcon)
		{
			return;
		}
		List<PBEquipProperty> list = GameManager.Instance.LocalPBEquip.PBEquipList.FindAll((PBEquipProperty p) => this.GetIntLastNumber(p.ID) > 3);
		UIGrid uigrid = Global.FindChild<UIGrid>(this.changeHeadGo.transform, "Grid");
		GameObject gameObject = uigrid.GetChild(0).gameObject;
		int count = list.Count;
		gameObject.GetComponent<RecordIcon>().EquitId = list[0].ID;
		gameObject.GetComponent<UISprite>().spriteName = list[0].Resources;
		// The first icon starts as the selection, so confirming always has an icon to send even if
		// the player never clicks one.
		this.selectIconGo = gameObject;
		for (int i = 1; i < count; i++)
		{
			int equitId = list[i].ID;
			GameObject gameObject2 = NGUITools.AddChild(uigrid.gameObject, gameObject);
			gameObject2.GetComponent<RecordIcon>().EquitId = equitId;
			UISprite component = gameObject2.GetComponent<UISprite>();
			UIButton component2 = gameObject2.GetComponent<UIButton>();
			component2.onClick.Add(new global::EventDelegate(new global::EventDelegate.Callback(this.SelectArmyIconOnClick)));
			component.spriteName = list[i].Resources;
		}
		gameObject.GetComponent<UIButton>().onClick.Add(new global::EventDelegate(new global::EventDelegate.Callback(this.SelectArmyIconOnClick)));
		this.isLoadArmyIcon = true;
	}

	/// <summary>
	/// Takes the last decimal digit through the string form, e.g. 130004 gives "130004", then "4",
	/// then 4.
	/// </summary>
	private int GetIntLastNumber(int number)
	{
		string text = number.ToString();
		string s = text.Substring(text.Length - 1, 1);
		return int.Parse(s);
	}

	/// <summary>
	/// Clearing the search box brings back the full grid at once. Typed text is searched only when
	/// the search button is pressed.
	/// </summary>
	private void CheckInputChange()
	{
		if (string.IsNullOrEmpty(this.SearchInput.value))
		{
			this.SearchOnClick(null);
		}
	}

	private void ChangeIconOnClick(global::UISceneWidget widget)
	{
		this.changeHeadGo.SetActive(true);
		this.LoadArmyIcon();
		this.selectIconGo.GetComponent<UIToggle>().value = true;
	}

	/// <summary>
	/// The result panel holds at most one item, so any earlier result is destroyed first. Matching
	/// is exact ordinal equality against the trimmed text. With no match, the grid stays hidden and
	/// the panel stays empty.
	/// </summary>
	private void SearchOnClick(global::UISceneWidget widget)
	{
		if (this.SearchSingle.transform.childCount > 0)
		{
			UnityEngine.Object.Destroy(this.SearchSingle.transform.GetChild(0).gameObject);
		}
		if (string.IsNullOrEmpty(this.SearchInput.value))
		{
			this.Grid_Army.gameObject.SetActive(true);
		}
		else
		{
			this.Grid_Army.gameObject.SetActive(false);
			string armyName = this.SearchInput.value.Trim();
			SCArmyGroupInfo scarmyGroupInfo = ArmyListUIScene.listArmyGroupInfo.Find((SCArmyGroupInfo p) => p.armygroupname == armyName);
			if (scarmyGroupInfo != null)
			{
				ArmyItem component = NGUITools.AddChild(this.SearchSingle, this.armyItemPrefab).GetComponent<ArmyItem>();
				component.SetArmyItemInfo(scarmyGroupInfo);
			}
		}
	}

	private void GoldCreateArmyOnClick(global::UISceneWidget widget)
	{
		// consumeType is set before validation because CreateArmy and ResponseHandler read it
		// later to choose the currency.
		this.consumeType = 0;
		string text = null;
		string text2 = this.nameInput.value.Trim();
		if (!string.IsNullOrEmpty(text2))
		{
			// Length counts UTF-16 chars after trimming, e.g. "  abc  " counts as 3.
			if (text2.Length <= 5)
			{
				text = this.CreateArmyNotContainsSpecialChar(ref text2);
			}
			else
			{
				text = "軍團名字不能超過5個字";
			}
		}
		else
		{
			text = "請輸入名字";
		}
		// Each check in the chain returns either a prompt text or null. Null means every check
		// passed and CreateArmy has already been reached.
		if (!string.IsNullOrEmpty(text))
		{
			ExtraHelper.PromptBox(text);
		}
	}

	private void DiamondCreateArmyOnClick(global::UISceneWidget widget)
	{
		// Same chain as the gold button, but with consumeType 1, so the diamond price applies.
		this.consumeType = 1;
		string text = null;
		string text2 = this.nameInput.value.Trim();
		if (!string.IsNullOrEmpty(text2))
		{
			if (text2.Length <= 5)
			{
				text = this.CreateArmyNotContainsSpecialChar(ref text2);
			}
			else
			{
				text = "軍團名字不能超過5個字";
			}
		}
		else
		{
			text = "請輸入名字";
		}
		if (!string.IsNullOrEmpty(text))
		{
			ExtraHelper.PromptBox(text);
		}
	}

	/// <summary>
	/// Returns a prompt text on failure. On success it writes the cleaned name back into nameInput,
	/// because the later checks and the create request read nameInput.value rather than this
	/// parameter.
	/// </summary>
	private string CreateArmyNotContainsSpecialChar(ref string createName)
	{
		string result = null;
		char[] array = new char[]
		{
			'~',
			'`',
			'!',
			'！',
			'@',
			'#',
			'$',
			'%',
			'^',
			'&',
			'*',
			'(',
			')',
			'_',
			'+',
			'-',
			'=',
			',',
			'.',
			'，',
			'。',
			'、',
			'/',
			'?',
			'？',
			'<',
			'>',
			'《',
			'》',
			';',
			'；',
			'：',
			':',
			'*',
			'\\',
			'|',
			'[',
			']',
			'{',
			'}',
			'【',
			'】',
			'"',
			'\'',
			'”',
			' ',
			' ',
			'\n'
		};
		// Only the two-char sequence "\n\r" is removed, so a lone '\n' still matches the list
		// below.
		createName = createName.Replace("\n\r", string.Empty);
		if (!this.ContainSpecialChar(createName, array))
		{
			this.nameInput.value = createName;
			result = this.CreateArmyJudegeNameShieldFont();
		}
		else
		{
			result = "名字不能包含特殊字符";
		}
		return result;
	}

	private string CreateArmyJudegeNameShieldFont()
	{
		string result = null;
		string createName = this.nameInput.value;
		// A name is rejected if any blocked word appears anywhere in it as a substring, e.g. a
		// blocked word "ab" rejects "xaby".
		int num = GameManager.Instance.LocalPBshield.shieldList.FindIndex((PBshieldProperty p) => createName.Contains(p.name));
		if (num == -1)
		{
			result = this.CreateArmyJudegeSameName();
		}
		else
		{
			result = "名字不能使用非法詞";
		}
		return result;
	}

	private string CreateArmyJudegeSameName()
	{
		// Duplicates are checked only against the locally held listArmyGroupInfo, by exact
		// equality.
		SCArmyGroupInfo scarmyGroupInfo = ArmyListUIScene.listArmyGroupInfo.Find((SCArmyGroupInfo p) => p.armygroupname == this.nameInput.value);
		if (scarmyGroupInfo == null)
		{
			this.CreateArmy();
			return null;
		}
		string result = "已存在此軍團名字";
		return result;
	}

	/// <summary>
	/// Checks the balance for the chosen currency and shows a confirm box. Nothing is sent to the
	/// server here; the request goes out only from the box's handler, ConfirmOnClick.
	/// </summary>
	private void CreateArmy()
	{
		if (this.consumeType == 0)
		{
			if (GameManager.Instance.UserInfo.gold >= (uint)this.useGold)
			{
				RechargeBox rechargeBox = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox", true, false);
				rechargeBox.CommonPromptBox();
				rechargeBox.commonHandler = new Action(this.ConfirmOnClick);
				rechargeBox.Content.text = "即將創建軍團";
			}
			else
			{
				// Without enough gold, the player goes to the diamond-conversion flow and no box
				// is shown.
				ExtraHelper.ToDiamondConvert(1, null);
			}
		}
		else if (this.consumeType == 1)
		{
			if (GameManager.Instance.UserInfo.diamond >= (uint)this.useDiamond)
			{
				RechargeBox rechargeBox2 = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox", true, false);
				rechargeBox2.CommonPromptBox();
				rechargeBox2.commonHandler = new Action(this.ConfirmOnClick);
				rechargeBox2.Content.text = "即將創建軍團";
			}
			else
			{
				// Without enough diamonds, the recharge flow opens, and its callback destroys this
				// screen.
				ExtraHelper.ToRecharge("鑽石不足,請儲值", delegate(RechargeSystem.RechargeUIControl p)
				{
					UnityEngine.Object.Destroy(base.gameObject);
				});
			}
		}
	}

	private void ConfirmOnClick()
	{
		this.NameInputConfirmOnClick(null);
	}

	private void SelectArmyIconOnClick()
	{
		// Records only a pending choice. Confirm copies it into selectIconGo; Cancel leaves it in
		// place, so a later confirm still applies the last icon clicked.
		this.tempselectIconGo = UIButton.current.gameObject;
	}

	private void ChangeHeadCannelOnClick(global::UISceneWidget widget)
	{
		this.changeHeadGo.SetActive(false);
	}

	private void ChangeHeadConfirmOnClick(global::UISceneWidget widget)
	{
		if (this.tempselectIconGo)
		{
			this.selectIconGo = this.tempselectIconGo;
			UISprite component = this.tempselectIconGo.GetComponent<UISprite>();
			string spriteName = component.spriteName;
			this.ArmyIcon.spriteName = spriteName;
		}
		this.changeHeadGo.SetActive(false);
	}

	private void NameInputConfirmOnClick(global::UISceneWidget widget)
	{
		// Stores the icon ID in the static _armyIcon so ResponseHandler can set it on the new
		// group once the reply arrives. Falls back to ID 0x1FBF4 when no icon is selected.
		string value = this.Input_Notify.value;
		this.SendRequest();
		int num = 0x1FBF4;
		if (this.selectIconGo)
		{
			num = this.selectIconGo.GetComponent<RecordIcon>().EquitId;
		}
		ArmyListUIScene._armyIcon = num;
		GameManager.Instance.NetworkManager.SendArmyCreate(this.nameInput.value, num, value, this.consumeType);
	}

	private bool ContainSpecialChar(string str, char[] chars)
	{
		// Tests each listed char as a substring and stops at the first hit.
		for (int i = 0; i < chars.Length; i++)
		{
			if (str.Contains(chars[i].ToString()))
			{
				return true;
			}
		}
		return false;
	}

	private void OnDisable()
	{
	}

	private void CloseHandler(string s = null)
	{
	}

	private void OnDestroy()
	{
		// Drops every cached reference before the base class tears the scene down.
		this.gridBuffer = null;
		this.nameInput = null;
		this.SearchInput = null;
		this.Input_Notify = null;
		this.armyItemPrefab = null;
		this.Grid_Army = null;
		this.SearchSingle = null;
		this.changeHeadGo = null;
		this.selectIconGo = null;
		this.tempselectIconGo = null;
		this.ArmyIcon = null;
		this.applyArmyItem = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Handles replies routed here while the screen is open.
	/// </summary>
	protected override void ResponseHandler(SCPackage package)
	{
		switch (package.head.cmd)
		{
		case CS_CMD.CS_REQ_CMD_ARMY_GROUP_CREATE_REQ:
			ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.CreatGuild, null);
			GameManager.Instance.UserInfo.armyInfo = new SCArmyGroupInfo
			{
				id = package.body.armygrouprsq.create.id,
				armygroupname = this.nameInput.value,
				name = GameManager.Instance.UserInfo.name,
				num = 1U,
				str = string.Empty,
				exp = 1
			};
			GameManager.Instance.UserInfo.armyInfo.icon = ArmyListUIScene._armyIcon;
			UnityEngine.Object.Destroy(base.gameObject);
			ArmyMemberListUIScene.listMenber.Clear();
			ArmyMemberListUIScene.listMenber.Add(new OneMember
			{
				id = GameManager.Instance.UserInfo.uid,
				job = 3,
				lv = GameManager.Instance.UserInfo.lv,
				name = GameManager.Instance.UserInfo.name,
				heronum = (uint)GameManager.Instance.HeroList.Count,
				res = GameManager.Instance.UserInfo.iconId
			});
			UIManager.Instance.SetVisible<ArmyMainUIScene>("Panel_ArmyMain", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, new GameObject[0]);
			GameManager.Instance.UserInfo.isHaveArmy = true;
			if (this.consumeType == 0)
			{
				GameManager.Instance.UserInfo.gold -= this.useGold;
			}
			else
			{
				GameManager.Instance.UserInfo.diamond -= this.useDiamond;
				ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(Strings.UnionCreate), this.useDiamond);
			}
			DataManager.Instanta.YVLoginArmy();
			break;
		// applyArmyItem must be set by the row that sent the apply request before this reply
		// arrives. The id is added only if absent, so listApplyFlag holds each group at most once.
		case CS_CMD.CS_REQ_CMD_ARMY_GROUP_APPLY_REQ:
			if (!ArmyListUIScene.listApplyFlag.Contains(this.applyArmyItem._armyItemInfo.id))
			{
				ArmyListUIScene.listApplyFlag.Add(this.applyArmyItem._armyItemInfo.id);
			}
			this.applyArmyItem.joinBtn_Label.text = "已申請";
			break;
		// The player was accepted into a group: the data is stored, this screen closes, and the
		// main army screen opens.
		case CS_CMD.CS_REQ_CMD_ARMY_GROUP_IN_PUSH:
			ArmyListUIScene.AgreeAddArmy(package);
			UnityEngine.Object.Destroy(base.gameObject);
			UIManager.Instance.SetVisible<ArmyMainUIScene>("Panel_ArmyMain", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, new GameObject[0]);
			break;
		}
	}

	/// <summary>
	/// Static entry for army replies. An open list screen handles the reply through Response;
	/// otherwise only the list reply and the accepted push are handled here.
	/// </summary>
	public static void ArmyResponse(SCPackage package)
	{
		ArmyListUIScene ui = UIManager.Instance.GetUI<ArmyListUIScene>("Panel_ArmyList");
		if (ui != null)
		{
			ui.Response(package);
		}
		else
		{
			switch (package.head.cmd)
			{
			// The list is stored before SetVisible because the screen copies it into its grid
			// while it initialises. Any open main army screen or player-upgrade screen is then
			// destroyed.
			case CS_CMD.CS_REQ_CMD_ARMY_GROUP_LIST_REQ:
			{
				UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null).SetActive(false);
				ArmyListUIScene.listArmyGroupInfo = package.body.armygrouprsq.listreq.list;
				UIManager.Instance.LoadNetwork(false);
				UIManager.Instance.SetVisible<ArmyListUIScene>("Panel_ArmyList", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge, null, null, new GameObject[0]);
				ArmyMainUIScene armyMain = UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain");
				UIScene playerUpgrade = UIManager.Instance.GetUI("Panel_PlayerUpgrade");
				if (playerUpgrade)
				{
					UnityEngine.Object.Destroy(playerUpgrade.gameObject);
				}
				if (armyMain)
				{
					UnityEngine.Object.Destroy(armyMain.gameObject);
				}
				break;
			}
			case CS_CMD.CS_REQ_CMD_ARMY_GROUP_IN_PUSH:
				ArmyListUIScene.AgreeAddArmy(package);
				break;
			}
		}
	}

	/// <summary>
	/// Replaces the member lists and the group info with the server's copies, and clears all
	/// pending-apply markers.
	/// </summary>
	private static void AgreeAddArmy(SCPackage package)
	{
		SCArmyGroupMyselfInfo myselfinfo = package.body.armygrouprsq.myselfinfo;
		ArmyMemberListUIScene.listMenber = myselfinfo.hasMember;
		ArmyMemberListUIScene.listApplyMenber = myselfinfo.applyMember;
		GameManager.Instance.UserInfo.armyInfo = myselfinfo.info;
		ArmyListUIScene.listApplyFlag.Clear();
		GameManager.Instance.UserInfo.isHaveArmy = true;
		DataManager.Instanta.YVLoginArmy();
	}

	/// <summary>
	/// Carries the chosen icon ID from the create request to the create reply.
	/// </summary>
	private static int _armyIcon;

	private GridBuffer gridBuffer;

	private UIInput nameInput;

	private UIInput SearchInput;

	private UIInput Input_Notify;

	private GameObject armyItemPrefab;

	private UIGrid Grid_Army;

	private GameObject SearchSingle;

	private GameObject changeHeadGo;

	private GameObject selectIconGo;

	private GameObject tempselectIconGo;

	private UISprite ArmyIcon;

	public ArmyItem applyArmyItem;

	/// <summary>
	/// 0 pays with gold and 1 with diamonds; set by whichever create button was pressed last.
	/// </summary>
	private int consumeType;

	private int useGold;

	private int useDiamond;

	private bool isLoadArmyIcon;

	/// <summary>
	/// Shared across screens; replaced wholesale by each list reply.
	/// </summary>
	public static List<SCArmyGroupInfo> listArmyGroupInfo = new List<SCArmyGroupInfo>();

	/// <summary>
	/// Ids of the groups the player has applied to; cleared when the player joins a group.
	/// </summary>
	public static List<int> listApplyFlag = new List<int>();
}
