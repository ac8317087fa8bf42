/*
 * Lets the player assign a hero to defend the pass whose id is in PassUIScene.passId, or withdraw
 * heroes that already defend a pass. On enable it loads that pass's copy record and display data,
 * builds the list of free heroes and shows the first tab. Two tab buttons switch between free
 * heroes and current defenders, and each switch rebuilds the grid of prefab items whose click
 * handler records the selected index. Confirm and the withdraw dialog send a defend operation, and
 * type records which reply is expected. ResponseHandler then updates DataManager's defender list,
 * its timing dictionary and the pass display, and either destroys the panel or rebuilds both tabs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;


public class DefenseUIScene : UIScene
{
	private UISceneWidget           mButton_close;

	private UISceneWidget           mButton_Comfirm;

	private UISceneWidget           mButton_CanDispatch;

	private UISceneWidget           mButton_YetDispatch;

	private UISceneWidget           mButton_GeneralIcon;

	private UIScrollView            scrollView;

	private UIPanel                 panel;

	private UISprite                mSprite_CityIcon;

	private UILabel                 mLabel_CityName;

	private UILabel                 Label_DiamondNum;

	private UILabel                 Label_Cycle;

	private UIGrid                  mGrid_General;

	private ScrollLimit             viewAdapt;

	private GameObject              itemPrefab;

	private SCLogicCopyInfo         copyInfo;

	private PassData                copyData;

	/// <summary>
	/// Tab whose items are in the grid: 0 for free heroes, 1 for current defenders. OnEnable sets
	/// it to -1 so that the first ShowPanelInfo(0) is not skipped by its same-tab guard.
	/// </summary>
	private int                     buttonFlag = 0;

	/// <summary>
	/// Hero chosen to defend this pass; 0 means none. It starts as the pass's current defender and
	/// changes on item clicks or when the head icon is cleared.
	/// </summary>
	private int                     defendHeroId;

	/// <summary>
	/// Scroll positions saved for each tab when the player leaves it, so the position can be
	/// restored on return.
	/// </summary>
	private float                   yetDispatchScrollChipY;

	private float                   canDispatchScrollChipY;

	/// <summary>
	/// Reply that ResponseHandler expects: 1 after a request to assign a hero, 0 after a
	/// withdrawal. It is reset to 0 once each reply is handled.
	/// </summary>
	private int                     type;

	/// <summary>
	/// Heroes that defend no pass and have no entry in HeroPos, in HeroList order. Grid indexes on
	/// the first tab map directly into this list.
	/// </summary>
	private List<Hero>              canListGeneral;

	/// <summary>
	/// Set only by ConfirmOnClick. When true, the withdrawal reply removes this pass's own entry
	/// and closes the panel. When false, it removes the entry at yetIndex and keeps the panel open.
	/// </summary>
	private bool                    isClose;

	/// <summary>
	/// Scroll offset that FlushView applies one frame after a rebuild.
	/// </summary>
	private float                   ScrollY;

	/// <summary>
	/// Tab last chosen with the tab buttons, so that pressing the tab already shown does nothing.
	/// </summary>
	private int                     currentState;

	/// <summary>
	/// Defender record that the withdraw dialog acts on.
	/// </summary>
	private SCLogicCopyInfo         defendInfo;

	/// <summary>
	/// Selected grid index on each tab; -1 means nothing is selected.
	/// </summary>
	private int                     canIndex = -1;

	private int                     yetIndex = -1;

	protected override void AwakeInit()
	{
		// AwakeInit looks up every child widget once and wires the five buttons. Both tab buttons
		// share DispatchOnClick, which tells them apart by name.
		itemPrefab         = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Button_General");
		Label_Cycle        = Global.FindChild<UILabel>(transform, "Label_Cycle");
		Label_DiamondNum   = Global.FindChild<UILabel>(transform, "Label_DiamondNum");
		mLabel_CityName    = Global.FindChild<UILabel>(transform, "Label_CityName");
		mSprite_CityIcon   = Global.FindChild<UISprite>(transform, "Sprite_CityIcon");
		mGrid_General      = Global.FindChild<UIGrid>(transform, "Grid_General");
		viewAdapt          = mGrid_General.GetComponent<ScrollLimit>();
		scrollView         = Global.FindChild<UIScrollView>(transform, "ScrollView_General");
		// panel is filled here and cleared in OnDestroy, with no other use in this class.
		panel              = scrollView.GetComponent<UIPanel>();
		mButton_close      = GetWidget("Button_Close");
		mButton_Comfirm    = GetWidget("Button_Comfirm");
		mButton_CanDispatch = GetWidget("Button_CanDispatch");
		mButton_YetDispatch = GetWidget("Button_AlreadyDispatch");
		mButton_GeneralIcon = GetWidget("Button_GeneralIcon");
		mButton_close.OnMouseClick += CloseOnClick;
		mButton_Comfirm.OnMouseClick      += ConfirmOnClick;
		mButton_CanDispatch.OnMouseClick  += DispatchOnClick;
		mButton_YetDispatch.OnMouseClick  += DispatchOnClick;
		mButton_GeneralIcon.OnMouseClick  += GeneralHeadOnClick;
	}

	// Use this for initialization
	void Start()
	{
		Transform SpriteBg = Global.FindChild(transform, "Bg").transform;
		AdaptScreen(SpriteBg);
	}

	void OnEnable()
	{
		InitPass();
		// Reset the tab to -1 so RefreshList's ShowPanelInfo(0) rebuilds the grid even if the
		// panel was last closed on tab 0.
		buttonFlag = -1;
		yetIndex   = -1;
		if (DataManager.Instanta.listCopyDefendInfo.Count > 0)
		{
			// Preselect the first defender. If this pass already has a defender, select that
			// hero's row instead; FindIndex gives -1 when the hero is not listed.
			yetIndex = 0;
			if (copyInfo.heroid > 0)
			{
				yetIndex = DataManager.Instanta.listCopyDefendInfo.FindIndex(p => p.heroid == copyInfo.heroid);
			}
		}
		canIndex = -1;
		RefreshList();
	}

	/// <summary>
	/// 初始化界面
	/// </summary>
	private void InitPass()
	{
		// InitPass reads the copy record and static pass data for the pass chosen in PassUIScene.
		// Both Find calls return null when the id is missing, and the following lines would then
		// throw.
		copyInfo = DataManager.Instanta.listCopyInfo.Find(p => p.id == PassUIScene.passId);
		copyData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == PassUIScene.passId);
		mSprite_CityIcon.spriteName = copyData.cityIcon;
		mSprite_CityIcon.MakePixelPerfect();
		Label_DiamondNum.text = "+" + copyData.productionNum.ToString();
		// The cycle is divided by 3600 and labelled with an hours suffix, so a cycle of 7200 shows
		// as 2.
		Label_Cycle.text      = copyData.productionCycle / 3600 + "小時";
		mLabel_CityName.text  = DataManager.Instanta.AnyListCopyData.Find(p => p.id == copyInfo.id).name;
	}

	private void RefreshList()
	{
		InitHeroList();
		ShowPanelInfo(0);
	}

	/// <summary>
	/// 初始化武将数据
	/// </summary>
	private void InitHeroList()
	{
		// InitHeroList reuses one list and refills it, so repeated refreshes do not allocate.
		if (canListGeneral == null)
		{
			canListGeneral = new List<Hero>();
		}
		canListGeneral.Clear();
		defendHeroId = copyInfo.heroid;
		SCLogicCopyInfo tempInfo;
		for (int i = 0; i < GameManager.Instance.HeroList.Count; i++)
		{
			Hero hero = GameManager.Instance.HeroList[i];
			// Skip any hero that already defends some pass; the HeroPos check below also excludes
			// heroes that have a position entry.
			tempInfo = DataManager.Instanta.listCopyDefendInfo.Find(p => p.heroid == hero.id);
			if (tempInfo != null) continue;
			if (!GameManager.Instance.HeroPos.ContainsKey(hero.id))
			{
				canListGeneral.Add(hero);
			}
		}
		// The head icon starts on the pass's current defender, or on the sprite name that
		// SelectGeneralHead treats as empty.
		if (defendHeroId > 0)
		{
			GameData.PBGeneralsProperty info = GameManager.Instance.LocalPBGeneralsDictionary[defendHeroId];
			Hero currentHero = GameManager.Instance.HeroDictionary[defendHeroId];
			SelectGeneralHead(info.Resources.ToString(), currentHero.titlelv);
		}
		else
		{
			SelectGeneralHead("200095");
		}
	}

	/// <summary>
	/// 面板切换
	/// </summary>
	/// <param name="showFlag"></param>
	private void ShowPanelInfo(int showFlag)
	{
		// Same-tab guard. Callers that need a forced rebuild of the current tab first switch to
		// the other tab or reset buttonFlag.
		if (buttonFlag == showFlag) return;
		buttonFlag = showFlag;
		// Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
		// runs.
		for (int i = 0; i < mGrid_General.transform.childCount; i++)
		{
			Destroy(mGrid_General.GetChild(i).gameObject);
		}
		if (buttonFlag == 0)
		{
			CanDispatch();
		}
		else
		{
			YetDispatch();
		}
		mGrid_General.enabled = true;
		// The scroll limit is applied a frame later, after the destroyed items are gone. ScrollY
		// may therefore still be set by the caller after this returns.
		StartCoroutine(FlushView());
	}

	private IEnumerator FlushView()
	{
		yield return null;
		viewAdapt.ReViewLimit(ScrollY);
	}

	/// <summary>
	/// 可领取英雄
	/// </summary>
	private void CanDispatch()
	{
		// CanDispatch swaps the two tab sprites to mark this tab as pressed. Confirm appears only
		// here, because only free heroes can be assigned.
		mButton_CanDispatch.GetComponent<UISprite>().spriteName   = "201024";
		mButton_YetDispatch.GetComponent<UISprite>().spriteName   = "201023";
		mButton_Comfirm.gameObject.SetActive(true);

		for (int i = 0; i < canListGeneral.Count; i++)
		{
			GameData.PBGeneralsProperty info = GameManager.Instance.LocalPBGeneralsDictionary[canListGeneral[i].id];
			GameObject                      item = NGUITools.AddChild(mGrid_General.gameObject, itemPrefab);

			GameData.PBGeneralsProperty generalsInfo = GameManager.Instance.LocalPBGeneralsDictionary[canListGeneral[i].id];
			item.GetComponent<UISprite>().spriteName = generalsInfo.Resources.ToString();
			string spriteName = DataManager.Instanta.GetSpriteNameByTitleLv(canListGeneral[i].titlelv);
			Global.FindChild<UISprite>(item.transform, "Sprite_Qulity").spriteName = spriteName;
			Global.FindChild<UILabel>(item.transform, "Label_Name").text          = ExtraHelper.GetColorCode(canListGeneral[i].titlelv) + generalsInfo.Name;

			UIButton       btn   = item.GetComponent<UIButton>();
			List<EventDelegate> clickEvt = btn.onClick;
			// Clear the prefab's click delegates before adding GeneralSelectOnClick, so each item
			// triggers exactly one handler.
			clickEvt.Clear();
			clickEvt.Add(new EventDelegate(GeneralSelectOnClick));
		}
		// Restore the selection in this order: the row picked earlier, then the pass's current
		// defender, then the empty head.
		if (canIndex != -1)
		{
			GameObject item = mGrid_General.GetChild(canIndex).gameObject;
			item.GetComponent<UIToggle>().value = true;
			GameData.PBGeneralsProperty generalsInfo = GameManager.Instance.LocalPBGeneralsDictionary[canListGeneral[canIndex].id];
			SelectGeneralHead(generalsInfo.Resources.ToString(), canListGeneral[canIndex].titlelv);
		}
		else if(GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(defendHeroId))
		{
			GameData.PBGeneralsProperty generalsInfo = GameManager.Instance.LocalPBGeneralsDictionary[defendHeroId];
			Hero                      currentHero = GameManager.Instance.HeroDictionary[defendHeroId];
			SelectGeneralHead(generalsInfo.Resources.ToString(), currentHero.titlelv);
		}
		else
		{
			SelectGeneralHead("200095");
		}

	}

	/// <summary>
	/// 已经驻守英雄
	/// </summary>
	private void YetDispatch()
	{
		mButton_YetDispatch.GetComponent<UISprite>().spriteName = "201024";
		mButton_CanDispatch.GetComponent<UISprite>().spriteName = "201023";
		// Confirm is hidden on this tab; withdrawing goes through the head icon and its dialog.
		mButton_Comfirm.gameObject.SetActive(false);
		for (int i = 0; i < DataManager.Instanta.listCopyDefendInfo.Count; i++)
		{
			GameObject item     = NGUITools.AddChild(mGrid_General.gameObject, itemPrefab);
			int        heroId   = DataManager.Instanta.listCopyDefendInfo[i].heroid;
			GameData.PBGeneralsProperty generalsInfo = GameManager.Instance.LocalPBGeneralsDictionary[heroId];
			item.GetComponent<UISprite>().spriteName = generalsInfo.Resources.ToString();
			// Quality level comes from HeroList, because defender records hold only hero ids.
			int set = GameManager.Instance.HeroList.Find(p => p.id == heroId).titlelv;
			string spriteName = DataManager.Instanta.GetSpriteNameByTitleLv(set);
			Global.FindChild<UISprite>(item.transform, "Sprite_Qulity").spriteName = spriteName;
			Global.FindChild<UILabel>(item.transform, "Label_Name").text          = ExtraHelper.GetColorCode(set) + generalsInfo.Name;

			UIButton       btn   = item.GetComponent<UIButton>();
			List<EventDelegate> clickEvt = btn.onClick;
			clickEvt.Clear();
			clickEvt.Add(new EventDelegate(GeneralSelectOnClick));
		}
		// Highlight the selected defender and show its head. The index comes from OnEnable, from a
		// click, or from a withdrawal reply.
		if (yetIndex != -1)
		{
			mGrid_General.GetChild(yetIndex).GetComponent<UIToggle>().value = true;
			GameData.PBGeneralsProperty generalsInfo = GameManager.Instance.LocalPBGeneralsDictionary[DataManager.Instanta.listCopyDefendInfo[yetIndex].heroid];
			Hero                      currentHero  = GameManager.Instance.HeroDictionary[generalsInfo.ID];
			SelectGeneralHead(generalsInfo.Resources.ToString(), currentHero.titlelv);
		}
		else
		{
			SelectGeneralHead("200095");
		}
	}

	/// <summary>
	/// 选中武将
	/// </summary>
	/// <param name="spriteName"></param>
	/// <param name="titleLv"></param>
	private void SelectGeneralHead(string spriteName,int titleLv = 0)
	{
		mButton_GeneralIcon.GetComponent<UISprite>().spriteName = spriteName;
		UISprite titleSprite = Global.FindChild<UISprite>(mButton_GeneralIcon.transform, "Sprite_Quality");
		// This sprite name means no hero, so the quality frame is hidden. Any other name shows the
		// frame for titleLv, which defaults to 0.
		if ("200095" == spriteName)
		{
			titleSprite.gameObject.SetActive(false);
		}
		else
		{
			titleSprite.spriteName = DataManager.Instanta.GetSpriteNameByTitleLv(titleLv);
			titleSprite.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// 确认按钮
	/// </summary>
	/// <param name="widget"></param>
	private void ConfirmOnClick(UISceneWidget widget)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
		if (copyInfo.id == defendHeroId) return;
		// A request is sent only when the choice differs from the pass's current defender. A
		// cleared choice (0) becomes a withdrawal with operation 1 and closes the panel on reply.
		// A hero becomes an assignment with operation 0 and type 1.
		if (defendHeroId != copyInfo.heroid)
		{
			SendRequest();
			if (defendHeroId == 0)
			{
				type      = 0;
				isClose   = true;
				GameManager.Instance.NetworkManager.SendGeneralDefendOperation(copyInfo.id, defendHeroId, 1);
			}
			else
			{
				type = 1;
				isClose = false;
				GameManager.Instance.NetworkManager.SendGeneralDefendOperation(copyInfo.id, defendHeroId, 0);
			}
			
		}
	}

	/// <summary>
	/// 面板切换按钮
	/// </summary>
	/// <param name="widget"></param>
	private void DispatchOnClick(UISceneWidget widget)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect("Generals-click2");
		// DispatchOnClick saves the scroll position of the tab being left before rebuilding, then
		// queues the saved position of the tab being entered. Going back to free heroes also
		// restores this pass's icon and name, which the defender tab may have replaced.
		if (widget.name == "Button_CanDispatch")
		{
			if(currentState == 0) return;
			currentState                                = 0;
			mSprite_CityIcon.spriteName                 = copyData.cityIcon;
			mLabel_CityName.text = DataManager.Instanta.AnyListCopyData.Find(p => p.id == copyInfo.id).name;
			yetDispatchScrollChipY = scrollView.transform.localPosition.y;
			ShowPanelInfo(0);
			ScrollY = canDispatchScrollChipY;
			return;
		}
		if(currentState == 1) return;
		currentState  = 1;
		canDispatchScrollChipY = scrollView.transform.localPosition.y;
		ShowPanelInfo(1);
		ScrollY = yetDispatchScrollChipY;
	}

	/// <summary>
	/// 取消镇守
	/// </summary>
	/// <param name="widget"></param>
	private void GeneralHeadOnClick(UISceneWidget widget)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect("Generals-click2");
		// On the free tab, clicking the head only clears the pending choice, so a later Confirm
		// withdraws. On the defender tab it opens a confirmation before withdrawing the selected
		// defender.
		if (buttonFlag == 0)
		{
			defendHeroId = 0;
			SelectGeneralHead("200095");
		}
		else if (yetIndex != -1)
		{
			// defendInfo is filled here only if it is still null; otherwise it keeps the record
			// set by the last row click or reply.
			if (defendInfo == null)
			{
				defendInfo = DataManager.Instanta.listCopyDefendInfo[yetIndex];
			}
			RechargeBox  diaConfirmBox = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox");
			diaConfirmBox.CommonPromptBox();
			diaConfirmBox.closeHandler  = diaConfirmCloseOnClick;
			diaConfirmBox.commonHandler = DiaConfirmOnClick;
			diaConfirmBox.Content.text = "主公放棄駐守城池將無法收割鑽石哦";
		}
	}

	private void diaConfirmCloseOnClick(string s = null)
	{
		UIManager.Instance.SetVisible("RechargeBox", false);
	}
	
	/// <summary>
	/// 武将选中
	/// </summary>
	private void GeneralSelectOnClick()
	{
		GameManager.Instance.AudioManager.PlaySoundEffect("Generals-click2");
		// UIButton.current is the button whose onClick is running, and its grid position gives the
		// row index.
		int index = mGrid_General.GetIndex(UIButton.current.transform);
		if (buttonFlag == 0)
		{
			defendHeroId = canListGeneral[index].id;
			canIndex = index;
			GameData.PBGeneralsProperty   info           = GameManager.Instance.LocalPBGeneralsDictionary[defendHeroId];
			SelectGeneralHead(info.Resources.ToString(), canListGeneral[index].titlelv);
		}
		else
		{
			// Selecting a defender shows the city, yield and cycle of the pass it defends, not
			// those of the pass this panel opened for.
			yetIndex       = index;
			defendInfo = DataManager.Instanta.listCopyDefendInfo[yetIndex];
			PassData tempCopyData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == defendInfo.id);
			mSprite_CityIcon.spriteName = tempCopyData.cityIcon;
			Label_DiamondNum.text       = "+" + tempCopyData.productionNum.ToString();
			Label_Cycle.text            = tempCopyData.productionCycle / 3600 + "小時";
			mLabel_CityName.text        = DataManager.Instanta.AnyListCopyData.Find(p => p.id == defendInfo.id).name;
			GameData.PBGeneralsProperty info = GameManager.Instance.LocalPBGeneralsDictionary[defendInfo.heroid];
			Hero                      heroInfo = GameManager.Instance.HeroDictionary[info.ID];
			SelectGeneralHead(info.Resources.ToString(), heroInfo.titlelv);
		}
		mGrid_General.GetChild(index).GetComponent<UIToggle>().value = true;
	}

	/// <summary>
	/// 取消镇守
	/// </summary>
	private void DiaConfirmOnClick()
	{
		GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
		SendRequest();
		// Withdraw the chosen defender (operation 1) without changing type, so the reply takes the
		// withdrawal path.
		GameManager.Instance.NetworkManager.SendGeneralDefendOperation(defendInfo.id, defendInfo.heroid, 1);
	}

	protected override void ResponseHandler(SCPackage package)
	{
		if (type == 1)
		{
			type = 0;
			PassUIScene passScene    = UIManager.Instance.GetUI<PassUIScene>("Panel_Pass");
			Pass        localPassInfo = passScene.currentSelectPass;
			// Assignment reply. A pass with no defender gets a new list entry and a start time
			// from realtimeSinceStartup. Replacing a defender keeps the entry and resets its start
			// time.
			copyInfo.time = 0;
			if (copyInfo.heroid == 0)
			{
				copyInfo.heroid = defendHeroId;
				DataManager.Instanta.listCopyDefendInfo.Add(copyInfo);
				// Dictionary.Add throws if this pass id already has a time entry.
				DataManager.Instanta.dicDefendTime.Add(copyInfo.id, (int) Time.realtimeSinceStartup);
			}
			else if (defendHeroId == 0)
			{
				copyInfo.heroid = 0;
				copyInfo.time   = 0;
				DataManager.Instanta.listCopyDefendInfo.Remove(copyInfo);
				DataManager.Instanta.dicDefendTime.Remove(copyInfo.id);
			}
			else
			{
				copyInfo.heroid = defendHeroId;
				DataManager.Instanta.dicDefendTime[copyInfo.id] = (int) Time.realtimeSinceStartup;
			}
			GameManager.Instance.AudioManager.PlaySoundEffect("Copy_Stationed-Success");
			// Play the pass's button tweens in reverse, then move the shared success effect under
			// the pass and play it before this panel is destroyed.
			localPassInfo.buttonsPosition.PlayReverse();
			localPassInfo.buttonsColor.PlayReverse();
			passScene.defSucceed.transform.parent        = localPassInfo.transform;
			passScene.defSucceed.transform.localPosition = Vector3.zero;
			passScene.defSucceed.Play();
			DataManager.Instanta.HandlerCopyPass(localPassInfo, copyData, copyInfo);
			Destroy(gameObject);
		}
		else
		{
			type = 0;
			UIManager.Instance.SetVisible("RechargeBox", false);
			// Withdrawal reply: remove the defender either by this pass's id (closing withdrawal)
			// or by the selected row. Then clear its hero and time and update the pass's icon on
			// the map if the pass is shown there.
			int removeIndex = isClose ? DataManager.Instanta.listCopyDefendInfo.FindIndex(p => p.id == copyInfo.id) : yetIndex;
			defendInfo = DataManager.Instanta.listCopyDefendInfo[removeIndex];
			DataManager.Instanta.listCopyDefendInfo.RemoveAt(removeIndex);
			DataManager.Instanta.dicDefendTime.Remove(defendInfo.id);
			defendInfo.heroid = 0;
			defendInfo.time   = 0;
			if (PassUIScene.dicPass.ContainsKey(defendInfo.id))
			{
				PassUIScene.dicPass[defendInfo.id].heroIcon.spriteName = "200149";
				PassData tempCopy = DataManager.Instanta.AnyListCopyData.Find(p => p.id == defendInfo.id);
				DataManager.Instanta.HandlerCopyPass(PassUIScene.dicPass[defendInfo.id], tempCopy, defendInfo);
			}
			yetIndex = -1;
			if (isClose)
			{
				Destroy(gameObject);
			}
			else
			{
				// Keep the panel open and select the first remaining defender, if any, with its
				// city shown.
				if (DataManager.Instanta.listCopyDefendInfo.Count > 0)
				{
					yetIndex = 0;
					defendInfo       = DataManager.Instanta.listCopyDefendInfo[yetIndex];
					PassData tempCopyData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == defendInfo.id);
					mSprite_CityIcon.spriteName = tempCopyData.cityIcon;
					mLabel_CityName.text = DataManager.Instanta.AnyListCopyData.Find(p => p.id == defendInfo.id).name;
					GameData.PBGeneralsProperty info = GameManager.Instance.LocalPBGeneralsDictionary[defendInfo.heroid];
					Hero                      heroInfo = GameManager.Instance.HeroDictionary[info.ID];
					SelectGeneralHead(info.Resources.ToString(), heroInfo.titlelv);
					mGrid_General.GetChild(0).GetComponent<UIToggle>().value = true;
				}
				InitHeroList();
				// The panel is on tab 1 here, so ShowPanelInfo(1) alone would hit the same-tab
				// guard. Switching to 0 first forces both lists to be rebuilt from the updated
				// data.
				ShowPanelInfo(0);
				ShowPanelInfo(1);
			}
		}
	}

	void OnDestroy()
	{
		// Drop the widget and prefab references when the panel is destroyed.
		mButton_close       = null;
		mButton_Comfirm     = null;
		mButton_CanDispatch = null;
		mButton_YetDispatch = null;
		mButton_GeneralIcon = null;
		scrollView          = null;
		panel               = null;
		mSprite_CityIcon    = null;
		mLabel_CityName     = null;
		Label_DiamondNum    = null;
		Label_Cycle         = null;
		mGrid_General       = null;
		viewAdapt           = null;
		itemPrefab          = null;
	}

	/// <summary>
	/// 监听回调
	/// </summary>
	/// <param name="package"></param>
	public static void Reveice(SCPackage package)
	{
		// Static entry point for network replies: it forwards the package to the open defense
		// panel and ignores it when no panel is found.
		DefenseUIScene defense = UIManager.Instance.GetUI<DefenseUIScene>("Panel_Defense");
		if (defense != null)
		{
			defense.Response(package);
		}
	}
	/// <summary>
	/// 选中
	/// </summary>
	public void ClickButton()
	{
		// Public way to run the row-click handler. It relies on UIButton.current being set, as
		// during an NGUI click.
		GeneralSelectOnClick();
	}
}
