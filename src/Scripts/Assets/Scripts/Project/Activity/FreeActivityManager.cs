/*
 * Runs a free-activity panel with four left tabs: a login gift list, a daily lottery wheel, growth
 * quests and collection quests. Start builds the login list, sets the red-point badges and lays
 * out the visible tabs. Clicks go through OnClickButton, which either rebuilds a list through
 * LoadFreeActivityList or sends a claim or spin request. onMessageSuccessCallback handles the
 * server reply: it records the claim locally, splits the "id:count|id:count" reward string in
 * RewardSort, and shows heroes through SetHeroReward and items through SetItemReward, which then
 * rebuilds the current tab. The methods share state: goList holds the generated rows, missionId
 * carries the claimed id from the click to the reply, refreshListStr names the tab to rebuild, and
 * isTurnBtn blocks all clicks while the wheel spins.
 */
using UnityEngine;
using GameData;
using System.Collections.Generic;
using XTool;
using System;
using Common.Audio;
using System.Linq;

public class FreeActivityManager : GameBehaviour {

	/// <summary>
	/// Panels by index, as the code uses them: [0] login gifts, [1] daily wheel, [2] growth
	/// sub-tabs, [3] collection sub-tabs. LoadFreeActivityList and OnClickButton both depend on
	/// this order.
	/// </summary>
	public GameObject[] FreeActivitys;
	/// <summary>
	/// Row prefabs: [0] login gift row, [1] power-growth row (type 9), [2] hero-collection row
	/// (type 5), [3] arm-collection, grade-gift and tribute rows (types 6, 4, 7).
	/// </summary>
	public GameObject[] FreeActivitysItem;
	/// <summary>
	/// Reward icon prefab. One copy is made for each reward entry in a row and renamed
	/// "FreeActivityRewardItme", so OnClickButton's tooltip case can recognize the click.
	/// </summary>
	public GameObject FreeActivityRewardItme;
	/// <summary>
	/// Rows built by MakeLoginGiftList and SetRewardItemInfo. DestroyGameObject empties it before
	/// each rebuild, so rows from the previous tab don't stack up.
	/// </summary>
	private List<GameObject> goList = new List<GameObject>();
	/// <summary>
	/// Set when a claim button is clicked and read again when the server answers. The reply handler
	/// uses whatever id is stored at that moment.
	/// </summary>
	private int missionId;
	/// <summary>
	/// True from the wheel's spin reply until the reward has been granted. While it is true,
	/// OnClickButton ignores every click, including closing popups and switching tabs.
	/// </summary>
	private bool isTurnBtn = false;
	/// <summary>
	/// Left-tab button name that LoadFreeActivityList switches on. It is updated on every left-tab
	/// click and reused after each reward to rebuild that tab.
	/// </summary>
	private string refreshListStr = "LoginGiftBtn";
	/// <summary>
	/// Rebuilt from scratch by RewardSort on every claim. It holds only entries that are not
	/// heroes, and GetRewardHeroBtn checks its count to decide whether an item popup still has to
	/// follow.
	/// </summary>
	private List<warprotocol.OneItem> FreeActivityRewards;//獎勵道具的列表
	/// <summary>
	/// Nonzero while a hero popup from RewardSort is pending. The item popup is then put off until
	/// the hero popup is closed. SetItemReward and the GetRewardHeroBtn case reset it to 0.
	/// </summary>
	private int FreeActivityRewardHeroId = 0;//獎勵領取的武將
	/// <summary>
	/// Tooltip instance, toggled by clicking a reward icon. After Destroy, Unity's overloaded ==
	/// makes it compare equal to null, so the next click creates a fresh one.
	/// </summary>
	private Transform ContentDescribe;

	/// <summary>
	/// Slot index returned by the spin reply. It selects the entry in today's reward string and
	/// sets the pointer's final angle at 30 degrees per slot.
	/// </summary>
	int WinningIndex;
	/// <summary>
	/// Steps taken by DailyGiftLottery's moving highlight in the current spin. Reset to 0 when the
	/// spin ends.
	/// </summary>
	int DailyGiftLotteryTurnCount;
	/// <summary>
	/// Next GoodsItem slot to highlight. It wraps from 12 back to 0 and is not reset between spins.
	/// </summary>
	int DailyGiftLotteryIndex = 1;
	/// <summary>
	/// True while the hero-collection sub-tab (type 5) is shown, false for the arm sub-tab (type
	/// 6). LoadFreeActivityList uses it to reopen the same sub-tab after a reward.
	/// </summary>
	private bool isCollectSoldiersWill = true;
	/// <summary>
	/// OnClickButton rebuilds the growth list only when the clicked sub-tab differs from this
	/// value, so clicking the active sub-tab again does nothing.
	/// </summary>
	private int rapidGrowthFlag = 0;//快速成長:0-等級禮包; 1-獻寶大禮; 2-威振三國
	/// <summary>
	/// Builds the login list first as the default panel, then computes the badges. The rule text
	/// turns FreeActivityTime from seconds into whole minutes by integer division, for example 1800
	/// becomes 30 and 90 becomes 1. RefreshActivityGroupState runs last because it may hide the
	/// login tab and replace the list just built.
	/// </summary>
	private void Start () {
		MakeLoginGiftList (FreeActivitys [0]);
		RedPointPromptJudge ();
		DailyGiftRedPointPromptJudge ();
        LoginGiftRedPointPromptJudge ();
        // The wishing-tree badge follows TreeFreeActivityContains.IsPrompt, the same test
        // RefreshActivityGroupState uses to decide whether to show the tree.
        transform.Find("FramePanel/FramePanel/LeftTab/WishingTreeBtn/isCanUpgradeHandle").gameObject.SetActive(TreeFreeActivityContains.IsPrompt());

        FreeActivitys[1].transform.Find("Content/RuleDescriptionText").GetComponent<UILabel>().text = string.Format("· 每天可轉動輪盤5次\r\n· 每天會自動恢復次數\r\n· 沒用完次數不會累積\r\n· 每次間隔{0}分鐘\r\n· 轉前請洗手哦", GameManager.Instance.FreeActivityTime / 60);
        RefreshActivityGroupState();
    }
    /// <summary>
    /// Decides from the time window of activity id 3 whether the login tab is available.
    /// UserInfo.activitytime must contain an entry with id 3, because the result of Find is
    /// dereferenced directly. Outside the window the login tab is hidden, and the panel switches to
    /// the wishing tree if it has a prompt, otherwise to the growth tab, which also becomes the tab
    /// rebuilt after rewards.
    /// </summary>
    public void RefreshActivityGroupState()
    {
        // 時間未到
        if (GameManager.Instance.NowTime < GameManager.Instance.UserInfo.activitytime.Find((warprotocol.SCActivityTime t) => { return t.id == 3; }).begintime 
            || GameManager.Instance.NowTime > GameManager.Instance.UserInfo.activitytime.Find((warprotocol.SCActivityTime t) => { return t.id == 3; }).endtime)
        {
            transform.Find("FramePanel/FramePanel/LeftTab/LoginGiftBtn").gameObject.SetActive(false);
            if (TreeFreeActivityContains.IsPrompt())
            {
                GetComponent<TreeFreeActivityContains>().ShowTree();
            }
            else
            {
                refreshListStr = "RapidGrowthBtn";
                LoadFreeActivityList(refreshListStr);
            }

        }
        else
        {
            transform.Find("FramePanel/FramePanel/LeftTab/LoginGiftBtn").gameObject.SetActive(true);
        }
        // Stacks the visible left tabs from y 215 downward, 145 apart, and skips hidden ones so
        // they leave no gap. With three visible tabs the positions are 215, 70 and -75.
        int top = 215;
        foreach (Transform item in transform.Find("FramePanel/FramePanel/LeftTab"))
        {
            if (item.gameObject.activeSelf)
            {
                item.localPosition = new Vector2(0, top);
                top = top - 145;
            }
        }
    }

    /// <summary>
    /// Sets each quest badge from GameManager.MissionList. Quest types 4, 7 and 9 feed the three
    /// growth sub-tabs and types 5 and 6 the two collection sub-tabs. Each parent tab badge is the
    /// OR of its sub-tab badges.
    /// </summary>
    void RedPointPromptJudge()
    {
        bool RapidGrowth00 = false;
        bool RapidGrowth02 = false;
        bool RapidGrowth04 = false;
        bool CollectSoldiersWill00 = false;
        bool CollectSoldiersWill01 = false;
        foreach (warprotocol.OneQuest questListRaval in GameManager.Instance.MissionList)
        {
            // Same claimable test that SetRewardItemInfo uses to enable GetBtn: finished, value
            // reached and reward not yet taken (flag 0). This keeps the badges in line with the
            // buttons.
            if (questListRaval.finish == 1 && questListRaval.val >= questListRaval.needval && questListRaval.flag == 0)//表示這個任務完成並且沒有領取獎勵
            {
                if (questListRaval.type == 4 && RapidGrowth00 == false)
                {
                    RapidGrowth00 = true;
                }
                else if (questListRaval.type == 5 && CollectSoldiersWill00 == false)
                {
                    CollectSoldiersWill00 = true;
                }
                else if (questListRaval.type == 6 && CollectSoldiersWill01 == false)
                {
                    CollectSoldiersWill01 = true;
                }
                else if (questListRaval.type == 7 && RapidGrowth02 == false)
                {
                    RapidGrowth02 = true;
                }else if(questListRaval.type == 9 && RapidGrowth04 == false)
                {
                    RapidGrowth04 = true;
                }
            }
        }
        transform.Find("FramePanel/FramePanel/LeftTab/RapidGrowthBtn/isCanUpgradeHandle").gameObject.SetActive(RapidGrowth00 || RapidGrowth02 || RapidGrowth04);
        FreeActivitys[2].transform.Find("GradeGiftBagBtn/isCanUpgradeHandle").gameObject.SetActive(RapidGrowth00);
        FreeActivitys[2].transform.Find("CoypTributeBtn/isCanUpgradeHandle").gameObject.SetActive(RapidGrowth02);
        FreeActivitys[2].transform.Find("PowerGrowBtn/isCanUpgradeHandle").gameObject.SetActive(RapidGrowth04);
        transform.Find("FramePanel/FramePanel/LeftTab/CollectSoldiersWillBtn/isCanUpgradeHandle").gameObject.SetActive(CollectSoldiersWill00 || CollectSoldiersWill01);
        FreeActivitys[3].transform.Find("CollectHeroBtn/isCanUpgradeHandle").gameObject.SetActive(CollectSoldiersWill00);
        FreeActivitys[3].transform.Find("CollectArmBtn/isCanUpgradeHandle").gameObject.SetActive(CollectSoldiersWill01);
    }

    /// <summary>
    ///每日轉盤紅點提示判斷條件 
    /// </summary>
    void DailyGiftRedPointPromptJudge()
    {
        // Lights the wheel badge only if spins remain and the cooldown has passed. For example,
        // with a table limit of 5, 3 spins used, FreeActivityTime 600 and a last spin at 1000, the
        // badge turns on at NowTime 1700 because 600 < 700.
        if (GameManager.Instance.LocalPBActivityTableDictionary[1].num - GameManager.Instance.UserInfo.todayactivitynum > 0 && GameManager.Instance.FreeActivityTime < GameManager.Instance.NowTime - GameManager.Instance.UserInfo.todayactivitylasttime)
        {
            transform.Find("FramePanel/FramePanel/LeftTab/DailyGiftBtn/isCanUpgradeHandle").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("FramePanel/FramePanel/LeftTab/DailyGiftBtn/isCanUpgradeHandle").gameObject.SetActive(false);
        }
    }
    /// <summary>
    ///登入禮包紅點提示判斷條件 
    /// </summary>
	void LoginGiftRedPointPromptJudge(){
		// The type-3 gifts count as consecutive days in list order, and i is that day index. A
		// gift counts only when i is below activityBeginningDays and activityrecord holds no entry
		// with its id. With activityBeginningDays 2, only the first two type-3 gifts can light the
		// badge.
		bool LoginGift = false;
		int i = 0;
        foreach (PBGiftActivityProperty giftActivityLocalLoad in GameManager.Instance.localPBGiftActivity.GiftActivityList)
        {
            if (giftActivityLocalLoad.type == 3)
            {
                if (transform.Find("FramePanel/FramePanel/LeftTab/LoginGiftBtn/isCanUpgradeHandle").gameObject.activeSelf == false && i < GameManager.Instance.UserInfo.activityBeginningDays && GameManager.Instance.UserInfo.activityrecord.Find((warprotocol.OneActivityId x) => { return x.id == giftActivityLocalLoad.id; }) == null)
                {
                    LoginGift = true;
                }
                i++;
            }
        }
        transform.Find("FramePanel/FramePanel/LeftTab/LoginGiftBtn/isCanUpgradeHandle").gameObject.SetActive(LoginGift);
	}

	/// <summary>
	/// 跳出聯盟獎勵介面
	/// </summary>
	private void SetActivityInfo(){
		// Slides the HeroActivityInfo panel in or out. The tween's current "from" target records
		// which way it last moved, and it is replayed only when the direction has to change. When
		// missionId is not in the item table, the panel slides toward TransformB and returns
		// before any label is filled.
		if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey (missionId)) {
			if (transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().from == transform.Find ("FramePanel/FramePanel/TransformB")) {
				transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().from = transform.Find ("FramePanel/FramePanel/TransformA");
				transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().to = transform.Find ("FramePanel/FramePanel/TransformB");
				transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().enabled = true;			
				transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().ResetToBeginning();
			}
            return;
		}	

		// Panel slides from TransformB to TransformA before its labels are filled. The owned count
		// reads GameManager.ItemDictionary[missionId], so that key must exist or the lookup
		// throws.
		if (transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().from == transform.Find ("FramePanel/FramePanel/TransformA")) {
			transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().from = transform.Find ("FramePanel/FramePanel/TransformB");
			transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().to = transform.Find ("FramePanel/FramePanel/TransformA");
			transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().enabled = true;			
			transform.Find ("FramePanel/FramePanel/HeroActivityInfo").GetComponent<TweenTransform>().ResetToBeginning();
			}
		PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[missionId];
		transform.Find ("FramePanel/FramePanel/HeroActivityInfo/Content/Top/ActivityIcon").GetComponent<UISprite>().spriteName = string.Format ("{0}",item.Icon);	
		transform.Find ("FramePanel/FramePanel/HeroActivityInfo/Content/Top/ActivityName").GetComponent<UILabel>().text = string.Format ("{0}",item.Name);
		transform.Find ("FramePanel/FramePanel/HeroActivityInfo/Content/Top/HaveNum").GetComponent<UILabel>().text = string.Format ("擁有 {0} 件", GameManager.Instance.ItemDictionary[missionId].num);

		transform.Find ("FramePanel/FramePanel/HeroActivityInfo/Content/Down/DescribeText").GetComponent<UILabel>().text = string.Format("{0}",item.Description);
		transform.Find ("FramePanel/FramePanel/HeroActivityInfo/Content/Down/CoinText").GetComponent<UILabel>().text = string.Format("{0}",item.SellPrice);	
        transform.Find("FramePanel/FramePanel/HeroActivityInfo/Id").GetComponent<UILabel>().text = item.ID.ToString();
        // Only item types 4, 10 and 11 get a clickable use button. Every other type has its
        // collider disabled and the alternate background sprite.
        if (item.Type == 4 || item.Type == 10 || item.Type == 11) {
			transform.Find ("FramePanel/FramePanel/HeroActivityInfo/UseBtn").GetComponent<BoxCollider>().enabled = true;
            transform.Find ("FramePanel/FramePanel/HeroActivityInfo/UseBtn/Background").GetComponent<UISprite>().spriteName = "2000101";
		} else {
			transform.Find ("FramePanel/FramePanel/HeroActivityInfo/UseBtn").GetComponent<BoxCollider>().enabled = false;
            transform.Find ("FramePanel/FramePanel/HeroActivityInfo/UseBtn/Background").GetComponent<UISprite>().spriteName = "200104";
		}
	}

	/// <summary>
	/// Grants the wheel prize named by WinningIndex. The key is today's day of the month in
	/// LocalPBWeekRewardDictionary, and each '|'-separated entry is "id:count", so "1001:5" gives
	/// ItemID 1001 and Number 5.
	/// </summary>
	public void DailyGiftTurnControlFinish(){
		string[] DailyGiftLottery = GameManager.Instance.LocalPBWeekRewardDictionary[GameTool.Tool.GetTime (GameManager.Instance.NowTime).Day].item.Split(new char[]{'|'});
		int ItemID = int.Parse (DailyGiftLottery[WinningIndex].Substring(0,DailyGiftLottery[WinningIndex].IndexOf(':')));
		int Number = int.Parse (DailyGiftLottery[WinningIndex].Substring(DailyGiftLottery[WinningIndex].IndexOf(':')+1));
		   // Hero prizes open the hero popup with isWinningIndex true, so its close button stays
		   // "CloseBtn" and just closes the popup instead of triggering the deferred item flow.
		   if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(ItemID))
		          {
                SetHeroReward(ItemID,true);
		          } else {
		    GameObject rewardObj = LoadPrefab (ResourcesManager.instance.LocalResourcesPathDictionary [RESOURCES_LOAD_PREFABS.Reward], this.transform.Find ("FramePanel/FramePanel"));
				UIEventListener.Get (rewardObj.transform.Find ("CloseBtn").gameObject).onClick = OnClickButton;
			GameObject goItem = LoadPrefab (ResourcesManager.instance.LocalResourcesPathDictionary [RESOURCES_LOAD_PREFABS.RewardItem], rewardObj.transform);
			goItem.transform.Find ("NameText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary [ItemID].Name;
		goItem.transform.Find ("NumText").GetComponent<UILabel>().text = Number.ToString();
			goItem.transform.Find ("Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary [ItemID].Icon;
					// Routes the prize: id 1 adds to gold, 2 to diamonds, 6 to food, ids 151001 to
					// 158006 go through ExtraHelper.PutItem, and anything else goes to
					// InstantaItem. The currency and general item branches also report to the
					// profiler.
					if (ItemID == 1) {
					GameManager.Instance.UserInfo.gold += Number;
					ChannelManager.Instance.profilerTool.GiveCoinBonus (Number);
					}  else if (ItemID == 2) { 
					GameManager.Instance.UserInfo.diamond += Number;
					ChannelManager.Instance.profilerTool.GiveDiamonBonus (Number, string.Empty);
					}  else if (ItemID == 6) {
					GameManager.Instance.UserInfo.food += Number;
					ChannelManager.Instance.profilerTool.GiveFoodBonus (Number);
					} else if (ItemID >= 151001 && ItemID <= 158006) {
					int[] petItem = new int[] { ItemID, Number };
					ExtraHelper.PutItem (petItem, false, string.Empty);
					} else {
					GameManager.Instance.InstantaItem (ItemID, Number);
					ChannelManager.Instance.profilerTool.GiveItemBonus (ItemID, Number);
		       }
	         }
		// Re-enabling TurnBtn and clearing isTurnBtn ends the spin lock set in the spin reply.
		// After this, clicks are handled again.
		FreeActivitys [1].transform.Find ("Content/TurnBtn").GetComponent<BoxCollider>().enabled = true;
		isTurnBtn = false;
	}

	/// <summary>
	/// Stepping highlight for the wheel: each call moves SelectedFlag onto
	/// GoodsItem{DailyGiftLotteryIndex} and advances it. It cancels itself by name, so it must be
	/// scheduled through Invoke or InvokeRepeating under the name "DailyGiftLottery".
	/// </summary>
	void DailyGiftLottery(){
		Transform GoodsItems = FreeActivitys [1].transform.Find ("Content/GoodsItems");
		Transform SelectedFlag = GoodsItems.Find ("SelectedFlag");
		SelectedFlag.localPosition = GoodsItems.Find ("GoodsItem" + DailyGiftLotteryIndex).localPosition;

		DailyGiftLotteryIndex ++;
		DailyGiftLotteryTurnCount++;
		// Twelve slots, numbered 0 to 11. Reaching 12 wraps back to slot 0.
		if (DailyGiftLotteryIndex >= 12) {
			DailyGiftLotteryIndex = 0;
		}
		// Stops after two full laps plus the winning offset. For WinningIndex 5 it stops on the
		// 29th step, and the flag is then snapped onto GoodsItem5 whatever slot the stepping
		// reached.
		if (DailyGiftLotteryTurnCount >= 24 + WinningIndex) { 
			string[] DailyGiftLottery = GameManager.Instance.LocalPBWeekRewardDictionary [GameTool.Tool.GetTime (GameManager.Instance.NowTime).Day].item.Split (new char[]{ '|' });
			int ItemID = int.Parse (DailyGiftLottery [WinningIndex].Substring (0, DailyGiftLottery [WinningIndex].IndexOf (':')));
			int Number = int.Parse (DailyGiftLottery [WinningIndex].Substring (DailyGiftLottery [WinningIndex].IndexOf (':') + 1));

               if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(ItemID))
			    {
                   SetHeroReward(ItemID,true);
			    } else {
				// The reward popup is parented under FramePanel/FramePanel, and its CloseBtn is
				// wired to OnClickButton, whose "CloseBtn" case destroys the popup.
				GameObject rewardObj = LoadPrefab (ResourcesManager.instance.LocalResourcesPathDictionary [RESOURCES_LOAD_PREFABS.Reward], this.transform.Find ("FramePanel/FramePanel"));			
				UIEventListener.Get (rewardObj.transform.Find ("CloseBtn").gameObject).onClick = OnClickButton;
				GameObject goItem = LoadPrefab (ResourcesManager.instance.LocalResourcesPathDictionary [RESOURCES_LOAD_PREFABS.RewardItem], rewardObj.transform);
				goItem.transform.Find ("NameText").GetComponent<UILabel> ().text = GameManager.Instance.LocalPBItemDictionary [ItemID].Name;
				goItem.transform.Find ("NumText").GetComponent<UILabel> ().text = Number.ToString ();
				goItem.transform.Find ("Icon").GetComponent<UISprite> ().spriteName = GameManager.Instance.LocalPBItemDictionary [ItemID].Icon;

				if (ItemID == 1) {
					GameManager.Instance.UserInfo.gold += Number;
					ChannelManager.Instance.profilerTool.GiveCoinBonus (Number);
				} else if (ItemID == 2) { 
					GameManager.Instance.UserInfo.diamond += Number;
					// The diamond bonus is reported with a localized reason string, while the
					// other branches report only id and amount.
					ChannelManager.Instance.profilerTool.GiveDiamonBonus (Number, LanguageMgr.Get (R.Strings.txtOneDayJli));
				} else if (ItemID == 6) {
					GameManager.Instance.UserInfo.food += Number;
					ChannelManager.Instance.profilerTool.GiveFoodBonus (Number);
				} else if (ItemID >= 151001 && ItemID <= 158006) {
					int[] petItem = new int[] { ItemID, Number };
					ExtraHelper.PutItem (petItem, false, string.Empty);
				} else {
					GameManager.Instance.InstantaItem (ItemID, Number);
					ChannelManager.Instance.profilerTool.GiveItemBonus (ItemID, Number);
				}
			}
            FreeActivitys [1].transform.Find ("Content/TurnBtn").GetComponent<BoxCollider>().enabled = true;
			isTurnBtn = false;
			// Resetting the step count lets the next spin count its laps from zero.
			// DailyGiftLotteryIndex is kept, so the next animation starts where this one left off.
			DailyGiftLotteryTurnCount = 0;
			CancelInvoke ("DailyGiftLottery");
			SelectedFlag.localPosition = GoodsItems.Find ("GoodsItem" + WinningIndex).localPosition;
		}
	}

	/// <summary>
	/// TAB按钮点击状态的样式只需要修改一部分
	/// </summary>
	/// <param name="go">Go.</param>
	private void InitializeTAB(GameObject go){
		if (go.transform.parent.name == "Right_RapidGrowth" || go.transform.parent.name == "Right_CollectSoldiersWill") {
			foreach (UIButton ta in go.transform.parent.GetComponentsInChildren<UIButton>()) {
				ta.GetComponent<UISprite> ().depth = 4;
				ta.GetComponent<UISprite> ().spriteName = "200806";
				ta.transform.Find ("Label").GetComponent<UILabel> ().gradientTop = new Color (0.627451f, 0.5882353f, 0.5647059f);
				ta.transform.Find ("Label").GetComponent<UILabel> ().gradientBottom = new Color (0.627451f, 0.53333336f, 0.39215687f);
				ta.transform.Find ("Label").GetComponent<UILabel> ().effectColor = new Color (0.39215687f, 0.18039216f, 0.06666667f);
			}
			go.transform.Find ("Label").GetComponent<UILabel> ().gradientTop = new Color (1f, 0.93333334f, 0.65882355f);
			go.transform.Find ("Label").GetComponent<UILabel> ().gradientBottom = new Color (0.9411765f, 0.68235296f, 0.26666668f);
			go.transform.Find ("Label").GetComponent<UILabel> ().effectColor = new Color (0.5764706f, 0.3529412f, 0.12941177f, 0.78431374f);
			go.transform.GetComponent<UISprite> ().depth = 5;
			go.transform.GetComponent<UISprite> ().spriteName = "200805";
		}
	}

	/// <summary>
	/// Single click handler for the whole panel, dispatched by GameObject name. Left-tab buttons
	/// are recognized by their parent's name and handled before the switch.
	/// </summary>
	public void OnClickButton(GameObject go){
		// While the wheel is spinning, every click is dropped, including closing popups.
		if (isTurnBtn)
			return;
		// These names skip the generic click sound. CloseBtn and GetRewardHeroBtn play their own
		// close sound below.
		if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.name != "ReduceNum" && go.name != "FreeActivityRewardItme") {
			GameManager.Instance.AudioManager.PlaySoundEffect (AudioName.menu_click1);
		}
		if (go.transform.parent.name == "LeftTab") {
			// An active Border marks the current tab, so clicking the tab that is already open
			// does nothing. Otherwise all four borders and all panels are hidden, and only the
			// chosen tab's panel is rebuilt.
			if (!go.transform.Find ("Border").gameObject.activeSelf) {
				go.transform.parent.Find ("LoginGiftBtn/Border").gameObject.SetActive (false);
				go.transform.parent.Find ("DailyGiftBtn/Border").gameObject.SetActive (false);
				go.transform.parent.Find ("RapidGrowthBtn/Border").gameObject.SetActive (false);
				go.transform.parent.Find ("CollectSoldiersWillBtn/Border").gameObject.SetActive (false);
				go.transform.Find ("Border").gameObject.SetActive (true);	
				for (int i = 0; i < FreeActivitys.Length; i++) {
					FreeActivitys [i].SetActive (false);
				}
				refreshListStr = go.name;
				LoadFreeActivityList (refreshListStr);
			}
            // Left-tab clicks end here so they never reach InitializeTAB or the switch.
            return;
		}
        InitializeTAB(go);
        switch (go.name)
        {
            case "TurnBtn":
                {
                    // The spin is checked twice: first the daily limit from activity table entry
                    // 1, then the cooldown. With FreeActivityTime 600, a last spin at 1000 and
                    // NowTime 1300, the prompt shows 300 seconds remaining.
                    if (GameManager.Instance.UserInfo.todayactivitynum >= GameManager.Instance.LocalPBActivityTableDictionary[1].num)
                    {
                        PromptBox prompt = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
                        prompt.Set("主公您的剩餘次數不夠", PromptBoxType.ONLYONE, 10, true);
                        return;
                    }
                    if (GameManager.Instance.FreeActivityTime > GameManager.Instance.NowTime - GameManager.Instance.UserInfo.todayactivitylasttime)
                    {
                        PromptBox prompt = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
                        prompt.Set("距離下次" + MainCityManarge.OnlineGiftTimeFormat(GameManager.Instance.FreeActivityTime - (GameManager.Instance.NowTime - GameManager.Instance.UserInfo.todayactivitylasttime)), PromptBoxType.ONLYONE, 10, true);
                        return;
                    }
                    // The spin count is taken locally before the request is sent, and the label
                    // shows remaining/total, for example 2/5. Disabling the button's collider
                    // prevents a second request until the spin completion code enables it again.
                    GameManager.Instance.UserInfo.todayactivitynum++;
                    FreeActivitys[1].transform.Find("Content/ResidueCount").GetComponent<UILabel>().text = string.Format("今日剩餘次數{0}/{1}", GameManager.Instance.LocalPBActivityTableDictionary[1].num - GameManager.Instance.UserInfo.todayactivitynum, GameManager.Instance.LocalPBActivityTableDictionary[1].num);
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendGetActiveDailyGiftRewardReq();
                    go.GetComponent<BoxCollider>().enabled = false;
                    // The badge is rechecked 0.2 seconds later, after the local counters above
                    // have changed.
                    Invoke("DailyGiftRedPointPromptJudge", 0.2f);
                    break;
                }
            case "CollectHeroBtn":
                {
                    // Each sub-tab rebuilds only when switching away from the other one, judged by
                    // isCollectSoldiersWill or rapidGrowthFlag.
                    if (!isCollectSoldiersWill)
                        MakeCollectHeroList(FreeActivitys[3]);
                    break;
                }
            case "CollectArmBtn":
                {
                    if (isCollectSoldiersWill)
                        MakeCollectArmList(FreeActivitys[3]);
                    break;
                }
            case "GradeGiftBagBtn":
                {
                    if (rapidGrowthFlag != 0)
                        MakeGradeGiftBagList(FreeActivitys[2]);
                    break;
                }
            case "CoypTributeBtn":
                {
                    if (rapidGrowthFlag != 1)
                        MakeCoypTributeList(FreeActivitys[2]);
                    break;
                }
            case "PowerGrowBtn":
                {
                    if (rapidGrowthFlag != 2)
                        MakePowerGrowList(FreeActivitys[2]);
                    break;
                }
            case "GetLoginGiftBtn":
                {
                    // The row's hidden Id label was written by MakeLoginGiftList. missionId keeps
                    // it until the ACTIVITY_GET reply.
                    missionId = int.Parse(go.transform.parent.Find("Id").GetComponent<UILabel>().text);
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendGetActiveGiftRewardReq(missionId);
                    break;
                }
            case "GetBtn":
                {
                    List<int> missionsIds = new List<int>();
                    // The Id label holds the quest table id written by SetRewardItemInfo. It is
                    // sent as a one-element list and kept in missionId for the QUEST_GET_REWARD
                    // reply.
                    missionId = int.Parse(go.transform.parent.Find("Id").GetComponent<UILabel>().text);
                    missionsIds.Add(missionId);
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendGetMissionRewardReq(missionsIds);
                    break;
                }
            case "FreeActivityRewardItme":
                {
                    // Icons with an empty description show no tooltip. Otherwise each click either
                    // creates the tooltip or destroys the existing one.
                    int len = go.transform.Find("DescribeText").GetComponent<UILabel>().text.Length;
                    if (len == 0) return;
                    if (ContentDescribe == null)
                    {
                        // The tooltip is parented to the tagged FreeActivityManager or
                        // CarnivalManager panel. If both exist, the second assignment wins.
                        if (GameObject.FindGameObjectWithTag("FreeActivityManager") != null)
                            ContentDescribe = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.ContentDescribe], GameObject.FindGameObjectWithTag("FreeActivityManager").transform.Find("FramePanel/FramePanel")).transform;
                        if (GameObject.FindGameObjectWithTag("CarnivalManager") != null)
                            ContentDescribe = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.ContentDescribe], GameObject.FindGameObjectWithTag("CarnivalManager").transform.Find("FramePanel/FramePanel")).transform;
                        ContentDescribe.name = "ContentDescribe";
                        // The tooltip sits at the icon's x and 100 above the combined y of its row
                        // and that row's parent.
                        ContentDescribe.localPosition = new Vector2(go.transform.localPosition.x, go.transform.parent.localPosition.y + (go.transform.parent.parent.localPosition.y + 100));
                        ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().text = go.transform.Find("DescribeText").GetComponent<UILabel>().text;
                        // Short texts shrink the tooltip to fit: the width is 30 + 25 per
                        // character, which overrides the line before. Four characters give 130.
                        // Texts of 12 or more characters keep the prefab width.
                        if (len < 12)
                        {
                            ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().width = len * 25;
                            UISprite ba = ContentDescribe.Find("ContentDescribeText/Base").GetComponent<UISprite>();
                            int ww = 30 + (len * 25);
                            ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().width = ww;
                            ba.width = ww;
                        }
                    }
                    else
                        Destroy(ContentDescribe.gameObject);
                    break;
                }
            case "CloseBtn":
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    // Destroys the popup that owns this button, such as a reward popup or a hero
                    // popup opened from the wheel.
                    Destroy(go.transform.parent.gameObject);
                    break;
                }
            case "ReturnBtn":
                {
                    LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                    break;
                }
            // The hero popup from a claim was closed. If items are still waiting, SetItemReward
            // shows them and then rebuilds the list and clears the hero id itself. If none are
            // waiting, the list is rebuilt here.
            case "GetRewardHeroBtn":
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    Destroy(go.transform.parent.gameObject);
                    if (FreeActivityRewards.Count == 0)
                    {
                        LoadFreeActivityList(refreshListStr);
                        FreeActivityRewardHeroId = 0;
                    }
                    else
                    {
                        SetItemReward(FreeActivityRewards, LanguageMgr.Get(R.Strings.txtItemJLi));
                    }
                    break;
                }
        }
	}
	/// <summary>
	/// 销毁BTN
	/// </summary>
	private void DestroyGameObject(){
		foreach (GameObject go in goList) {
			Destroy (go);
		}
		goList.Clear ();
	}

	/// <summary>
	/// 登录有礼
	/// </summary>
	/// <param name="FreeActivityObj">Free activity object.</param>

	public void MakeLoginGiftList(GameObject FreeActivityObj){
		FreeActivityObj.SetActive (true);
		// i is the type-3 gift's day index, used against activityBeginningDays. k counts claimed
		// rows to stack them at the bottom. top is the next y for unclaimed rows.
		int i = 0;
		int k = 0;
		int top = 135;
        foreach (PBGiftActivityProperty giftActivityLocal in GameManager.Instance.localPBGiftActivity.GiftActivityList)
        {
            if (giftActivityLocal.type == 3)
            {
                GameObject go = NGUITools.AddChild(FreeActivityObj.transform.Find("ScrollView").gameObject, FreeActivitysItem[0]);
                go.transform.Find("Id").GetComponent<UILabel>().text = giftActivityLocal.id.ToString();
                go.transform.Find("NameText").GetComponent<UILabel>().text = giftActivityLocal.describe;
                string[] paragraph = giftActivityLocal.item.Split(new char[] { '|' });
                // Reward icons start at x -100 and step 70, giving -100, -30, 40. Empty entries,
                // such as one after a trailing '|', are skipped.
                int index = -100;
                for (int r = 0; r < paragraph.Length; r++)
                {
                    if (paragraph[r].Length > 0)
                    {
                        int rewardsItemId = int.Parse(paragraph[r].Substring(0, paragraph[r].IndexOf(':')));
                        string rewardsItemNumber = paragraph[r].Substring(paragraph[r].IndexOf(':') + 1);
                        GameObject goItem = UnityEngine.Object.Instantiate(FreeActivityRewardItme);
                        goItem.name = "FreeActivityRewardItme";
                        goItem.transform.parent = go.transform;
                        goItem.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                        // Ids between 110000 and 120000 (exclusive) are looked up as generals and
                        // drawn from the generals atlas. Every other id must exist in
                        // LocalPBItemDictionary.
                        if (rewardsItemId > 110000 && rewardsItemId < 120000)
                        {
                            PBGeneralsProperty generalsPro = GameManager.Instance.LocalPBGeneralsDictionary[rewardsItemId];
                            goItem.GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/GeneralsAtlas/GeneralsAtlas", typeof(UIAtlas)) as UIAtlas;
                            goItem.GetComponent<UISprite>().spriteName = generalsPro.Resources.ToString();
                            goItem.transform.Find("DescribeText").GetComponent<UILabel>().text = generalsPro.Description;
                        }
                        else
                        {
                            PBItemProperty itemProperty = GameManager.Instance.LocalPBItemDictionary[rewardsItemId];
                            goItem.GetComponent<UISprite>().spriteName = itemProperty.Icon;
                            goItem.transform.Find("DescribeText").GetComponent<UILabel>().text = itemProperty.Description;
                        }
                        goItem.transform.Find("NumText").GetComponent<UILabel>().text = rewardsItemNumber;
                        goItem.transform.localPosition = new Vector2(index, 0);
                        index += 70;
                    }
                }
                // Claimable only if the activity window has started, the day index is within
                // activityBeginningDays and no record exists for this gift.
                if (GameManager.Instance.NowTime >= GameManager.Instance.UserInfo.activitytime.Find((warprotocol.SCActivityTime t) => { return t.id == 3; }).begintime && i < GameManager.Instance.UserInfo.activityBeginningDays && GameManager.Instance.UserInfo.activityrecord.Find((warprotocol.OneActivityId x) => { return x.id == giftActivityLocal.id; }) == null)
                {
                    go.transform.Find("GetLoginGiftBtn").GetComponent<UISprite>().spriteName = "200601";
                    go.transform.Find("GetLoginGiftBtn").GetComponent<BoxCollider>().enabled = true;
                    UIEventListener.Get(go.transform.Find("GetLoginGiftBtn").gameObject).onClick = OnClickButton;
                    go.transform.Find("GetLoginGiftBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(196 / 255f, 92 / 255f, 20 / 255f, 128 / 255f);
                    go.transform.Find("GetLoginGiftBtn").Find("Label").GetComponent<UILabel>().color = new Color(250 / 255f, 232 / 255f, 196 / 255f);
                }
                else if (GameManager.Instance.UserInfo.activityrecord.Find((warprotocol.OneActivityId x) => { return x.id == giftActivityLocal.id; }) != null)
                {
                    go.transform.Find("GetLoginGiftBtn").gameObject.SetActive(false);
                    go.transform.Find("Geted").gameObject.SetActive(true);
                    // Claimed rows stack upward from the bottom: y = 160 - (total type-3 gifts - k
                    // - 1) * 125. With 7 gifts, the first claimed row goes to -590 and the next to
                    // -465.
                    go.transform.localPosition = new Vector3(0, 160 - ((GameManager.Instance.localPBGiftActivity.GiftActivityList.FindAll((PBGiftActivityProperty x) => { return x.type == 3; }).Count - k - 1) * 125));
                    k++;
                }
                else
                {
                    go.transform.Find("GetLoginGiftBtn").GetComponent<BoxCollider>().enabled = false;
                    go.transform.Find("GetLoginGiftBtn").GetComponent<UISprite>().spriteName = "200602";
                    go.transform.Find("GetLoginGiftBtn").Find("Label").GetComponent<UILabel>().text = "未完成";
                    go.transform.Find("GetLoginGiftBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(38 / 255f, 38 / 255f, 38 / 255f, 128 / 255f);
                    go.transform.Find("GetLoginGiftBtn").Find("Label").GetComponent<UILabel>().color = new Color(216 / 255f, 216 / 255f, 216 / 255f);
                }
                // Unclaimed rows, whether claimable or not yet reached, fill from y 135 downward
                // in steps of 120 in list order, above the claimed rows.
                if (GameManager.Instance.UserInfo.activityrecord.Find((warprotocol.OneActivityId x) => { return x.id == giftActivityLocal.id; }) == null)
                {
                    go.transform.localPosition = new Vector3(0, top);
                    top = top - 120;
                }
                goList.Add(go);
                i++;
            }
        }
        // Scrolling is switched on only when there are three or more rows.
        if (i < 3)
        {
            FreeActivityObj.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
        }
        else {
            FreeActivityObj.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
        }	
	}

    /// <summary>
    /// 每日轉盤剩餘時間
    /// </summary>
    void DailyGiftRemainingTimer()
    {
        if (GameManager.Instance.FreeActivityTime > GameManager.Instance.NowTime - GameManager.Instance.UserInfo.todayactivitylasttime)
        {
            FreeActivitys[1].transform.Find("Content/NextRemainingeText").GetComponent<UILabel>().text = string.Format("距離下次 {0}", MainCityManarge.OnlineGiftTimeFormat(GameManager.Instance.FreeActivityTime - (GameManager.Instance.NowTime - GameManager.Instance.UserInfo.todayactivitylasttime)));
            FreeActivitys[1].transform.Find("Content/NextRemainingeText").gameObject.SetActive(true);
        }
        else
        {
            FreeActivitys[1].transform.Find("Content/NextRemainingeText").gameObject.SetActive(false);
            CancelInvoke("DailyGiftRemainingTimer");
            Invoke("DailyGiftRedPointPromptJudge", 0.2f);
        }
    }

    /// <summary>
    /// 每日轉盤
    /// </summary>
    /// <param name="FreeActivityObj">Free activity object.</param>
    public void MakeDailyGiftList(GameObject FreeActivityObj)
    {//每日轉盤

        UIEventListener.Get(FreeActivityObj.transform.Find("Content/TurnBtn").gameObject).onClick = OnClickButton;
        FreeActivityObj.transform.Find("Content/ResidueCount").GetComponent<UILabel>().text = string.Format("今日剩餘次數{0}/{1}", GameManager.Instance.LocalPBActivityTableDictionary[1].num - GameManager.Instance.UserInfo.todayactivitynum, GameManager.Instance.LocalPBActivityTableDictionary[1].num);
        if (GameManager.Instance.FreeActivityTime > GameManager.Instance.NowTime - GameManager.Instance.UserInfo.todayactivitylasttime)
        {
            FreeActivityObj.transform.Find("Content/NextRemainingeText").GetComponent<UILabel>().text = string.Format("距離下次 {0}", MainCityManarge.OnlineGiftTimeFormat(GameManager.Instance.FreeActivityTime - (GameManager.Instance.NowTime - GameManager.Instance.UserInfo.todayactivitylasttime)));
            FreeActivityObj.transform.Find("Content/NextRemainingeText").gameObject.SetActive(true);

			if(!IsInvoking("DailyGiftRemainingTimer"))InvokeRepeating("DailyGiftRemainingTimer", 0, 1);
        }
        else
        {
            FreeActivityObj.transform.Find("Content/NextRemainingeText").gameObject.SetActive(false);
        }
		FreeActivityObj.SetActive (true);
		// Today's day of the month picks the reward string. Entry r is drawn into slot
		// GoodsIcon{r}, so the entry order must match WinningIndex and the slots. Ids between
		// 110000 and 120000 use the generals atlas.
		int day = GameTool.Tool.GetTime (GameManager.Instance.NowTime).Day;
		string[] DailyGiftLottery = GameManager.Instance.LocalPBWeekRewardDictionary [day].item.Split (new char[]{ '|' });
		for (int r = 0; r < DailyGiftLottery.Length; r++) {
			if (DailyGiftLottery [r].Length > 0) {
				int ItemID = int.Parse (DailyGiftLottery [r].Substring (0, DailyGiftLottery [r].IndexOf (':')));
				string Number = DailyGiftLottery [r].Substring (DailyGiftLottery [r].IndexOf (':') + 1);
				if (ItemID > 110000 && ItemID < 120000) {
					PBGeneralsProperty generalsPro = GameManager.Instance.LocalPBGeneralsDictionary [ItemID];
					FreeActivityObj.transform.Find ("Content/GoodsItems/GoodsIcon" + r).GetComponent<UISprite>().atlas = Resources.Load ("AtlasPrefabs/GeneralsAtlas/GeneralsAtlas", typeof(UIAtlas)) as UIAtlas;
							FreeActivityObj.transform.Find ("Content/GoodsItems/GoodsIcon" + r).GetComponent<UISprite>().spriteName = generalsPro.Resources.ToString ();
							FreeActivityObj.transform.Find ("Content/GoodsItems/GoodsIcon" + r).Find ("GoodNumText").GetComponent<UILabel>().text = Number;
				} else {
					PBItemProperty itemProperty = GameManager.Instance.LocalPBItemDictionary [ItemID];
							FreeActivityObj.transform.Find ("Content/GoodsItems/GoodsIcon" + r).GetComponent<UISprite>().spriteName = itemProperty.Icon;
							FreeActivityObj.transform.Find ("Content/GoodsItems/GoodsIcon" + r).Find ("GoodNumText").GetComponent<UILabel>().text = Number;
				}
			}
		}
    }

    /// <summary>
    /// Collects the hero list.活动-收集武魂武将
    /// </summary>
    public void MakeCollectHeroList(GameObject FreeActivityObj)
    {
        // The flag is set before building, so OnClickButton's sub-tab guard and
        // LoadFreeActivityList's restore both see the current choice.
        isCollectSoldiersWill = true;
        SetRewardItemInfo(FreeActivityObj, 5, FreeActivitysItem[2]);
    }
    /// <summary>
    /// Collects the arm list.活动-收集武魂兵器
    /// </summary>
    public void MakeCollectArmList(GameObject FreeActivityObj)
    {
        isCollectSoldiersWill = false;
        SetRewardItemInfo(FreeActivityObj, 6, FreeActivitysItem[3]);
    }

    /// <summary>
    /// 设置奖励墙列表
    /// type:武魂活动    成长活动每日陆续更改
    /// </summary>
    public void SetRewardItemInfo(GameObject FreeActivityObj, int type, GameObject FreeActivitysItem_)
    {
        DestroyGameObject();
        FreeActivityObj.SetActive(true);
        int index = 0;
        int top = 135;
        foreach (warprotocol.OneQuest questList in GameManager.Instance.MissionList)
        {
            if (questList.type != type) continue;
            if (!GameManager.Instance.LocalPBMissionDictionary.ContainsKey(questList.questid)) continue;
            PBQuestProperty questsPro = GameManager.Instance.LocalPBMissionDictionary[questList.questid];
            GameObject go = NGUITools.AddChild(FreeActivityObj.transform.Find("ScrollView").gameObject, FreeActivitysItem_);
            go.transform.Find("Id").GetComponent<UILabel>().text = questsPro.id.ToString();
            // Row title by type: level target for 4, general count for 5, table description for 6
            // and 7, and progress as val/needval for 9, such as "3/10".
            if (questList.type == 4)
            {
                go.transform.Find("NameText").GetComponent<UILabel>().text = string.Format("達到{0}級", questsPro.condval);
            }
            else if (questList.type == 5)
            {
                go.transform.Find("NameText").GetComponent<UILabel>().text = string.Format("{0}名武將", questsPro.condval);
            }
            else if (questList.type == 6 || questList.type == 7)
            {
                go.transform.Find("NameText").GetComponent<UILabel>().text = questsPro.Description;
            }
            else if (questList.type == 9)
            {
                go.transform.Find("NameText").GetComponent<UILabel>().text = string.Format("{0}/{1}", questList.val, questList.needval);
            }
            string[] paragraph = questsPro.reward.Split(new char[] { '|' });
            int index2 = -100;
            for (int r = 0; r < paragraph.Length; r++)
            {
                if (paragraph[r].Length > 0)
                {
                    int rewardsItemId = int.Parse(paragraph[r].Substring(0, paragraph[r].IndexOf(':')));
                    string rewardsItemNumber = paragraph[r].Substring(paragraph[r].IndexOf(':') + 1);
                    GameObject goItem = UnityEngine.Object.Instantiate(FreeActivityRewardItme);
                    goItem.name = "FreeActivityRewardItme";
                    goItem.transform.parent = go.transform;
                    goItem.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    if (rewardsItemId > 110000 && rewardsItemId < 120000)
                    {
                        PBGeneralsProperty generalsPro = GameManager.Instance.LocalPBGeneralsDictionary[rewardsItemId];
                        goItem.GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/GeneralsAtlas/GeneralsAtlas", typeof(UIAtlas)) as UIAtlas;
                        goItem.GetComponent<UISprite>().spriteName = generalsPro.Resources.ToString();
                        goItem.transform.Find("DescribeText").GetComponent<UILabel>().text = generalsPro.Description;
                    }
                    else
                    {
                        PBItemProperty itemProperty = GameManager.Instance.LocalPBItemDictionary[rewardsItemId];
                        goItem.GetComponent<UISprite>().spriteName = itemProperty.Icon;
                        goItem.transform.Find("DescribeText").GetComponent<UILabel>().text = itemProperty.Description;
                    }
                    goItem.transform.Find("NumText").GetComponent<UILabel>().text = rewardsItemNumber;
                    goItem.transform.localPosition = new Vector2(index2, 0);
                    index2 += 70;
                }
            }
            // Three button states: claimable (enabled and wired to OnClickButton), already claimed
            // (button hidden, "Geted" shown), and otherwise disabled with grey text.
            if (questList.finish == 1 && questList.val >= questList.needval && questList.flag == 0)
            {
                go.transform.Find("GetBtn").GetComponent<UISprite>().spriteName = "200601";
                go.transform.Find("GetBtn").GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(go.transform.Find("GetBtn").gameObject).onClick = OnClickButton;
                go.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(196 / 255f, 92 / 255f, 20 / 255f, 128 / 255f);
                go.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().color = new Color(250 / 255f, 232 / 255f, 196 / 255f);
            }
            else if (questList.flag == 1)
            {
                go.transform.Find("GetBtn").gameObject.SetActive(false);
                go.transform.Find("Geted").gameObject.SetActive(true);
            }
            else
            {
                go.transform.Find("GetBtn").GetComponent<BoxCollider>().enabled = false;
                go.transform.Find("GetBtn").GetComponent<UISprite>().spriteName = "200602";
                go.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().text = "未完成";
                go.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().effectColor = new Color(38 / 255f, 38 / 255f, 38 / 255f, 128 / 255f);
                go.transform.Find("GetBtn").Find("Label").GetComponent<UILabel>().color = new Color(216 / 255f, 216 / 255f, 216 / 255f);
            }
            go.transform.localPosition = new Vector3(0, top);
            goList.Add(go);
            index++;
            top = top - 120;
        }
        // Scrolling is on only for three or more rows. The drag amount, clip offset and position
        // are then reset so a rebuilt list opens at its start and not at the old scroll offset.
        if (index < 3)
        {
            FreeActivityObj.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
        }
        else {
            FreeActivityObj.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
        FreeActivityObj.transform.Find("ScrollView").GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
        FreeActivityObj.transform.Find("ScrollView").GetComponent<UIPanel>().clipOffset = Vector2.zero;
        FreeActivityObj.transform.Find("ScrollView").transform.localPosition = new Vector2(211, -105);
    }

    //成长
    public void MakeGradeGiftBagList(GameObject FreeActivityObj)
    {
        // Growth sub-tab index 0 shows quest type 4. rapidGrowthFlag is set before the build for
        // the same reason as isCollectSoldiersWill.
        rapidGrowthFlag = 0;
        SetRewardItemInfo(FreeActivityObj, 4, FreeActivitysItem[3]);
    }

    //成长
    public void MakeCoypTributeList(GameObject FreeActivityObj)
    {
        rapidGrowthFlag = 1;
        SetRewardItemInfo(FreeActivityObj, 7, FreeActivitysItem[3]);
    }

    //成长
    public void MakePowerGrowList(GameObject FreeActivityObj)
    {
        rapidGrowthFlag = 2;
        // Power growth is quest type 9 and uses its own row prefab, FreeActivitysItem[1].
        SetRewardItemInfo(FreeActivityObj, 9, FreeActivitysItem[1]);
    }

    /// <summary>
    /// Handles successful replies to the three requests this panel sends. The local player data is
    /// updated here without waiting for any further server data.
    /// </summary>
    protected override void onMessageSuccessCallback(warprotocol.SCPackage packet)
    {
        XDebug.Log("xxxx成功接受消息处理" + packet.head.cmd, true, 0);
        switch (packet.head.cmd)
        {
            case warprotocol.CS_CMD.CS_REQ_CMD_ACTIVITY_TODAY_REQ:
                {
                    // The pointer's target angle is -(turns * 360) - WinningIndex * 30, with turns
                    // from 5 to 9. Turns 7 and index 3 give -2610 degrees. The integer
                    // Random.Range(4, 6) makes the duration 4 or 5 seconds.
                    WinningIndex = packet.body.activityrsq.iteminfo.index;
                    FreeActivitys[1].transform.Find("Content/Pointer").GetComponent<TweenRotation>().duration = UnityEngine.Random.Range(4, 6);
                    FreeActivitys[1].transform.Find("Content/Pointer").GetComponent<TweenRotation>().to = new Vector3(0, 0, -(UnityEngine.Random.Range(5, 10) * 360) - (WinningIndex * 30));
                    FreeActivitys[1].transform.Find("Content/Pointer").GetComponent<TweenRotation>().enabled = true;
                    FreeActivitys[1].transform.Find("Content/Pointer").GetComponent<TweenRotation>().ResetToBeginning();
                    // Storing the spin time locally starts the cooldown that TurnBtn, the badge
                    // and the countdown timer check. isTurnBtn locks the panel until the prize is
                    // granted.
                    GameManager.Instance.UserInfo.todayactivitylasttime = GameManager.Instance.NowTime;
                    isTurnBtn = true;
					if(!IsInvoking("DailyGiftRemainingTimer"))InvokeRepeating("DailyGiftRemainingTimer", 0, 1);
                    break;
                }
            case warprotocol.CS_CMD.CS_REQ_CMD_ACTIVITY_GET_REQ:
                {
                    // Adding the id to activityrecord makes MakeLoginGiftList and the badge treat
                    // this gift as claimed.
                    warprotocol.OneActivityId activityInfo = new warprotocol.OneActivityId();
                    activityInfo.id = missionId;
                    GameManager.Instance.UserInfo.activityrecord.Add(activityInfo);
                    PBGiftActivityProperty activityProperty = GameManager.Instance.LocalPBGiftActivityDictionary[missionId];
                    string[] paragraph = activityProperty.item.Split(new char[] { '|' });
                    RewardSort(paragraph);
                    // When RewardSort found a hero, its popup is already showing, and the item
                    // popup waits for GetRewardHeroBtn.
                    if (FreeActivityRewardHeroId == 0)
                    {
                        SetItemReward(FreeActivityRewards, LanguageMgr.Get(R.Strings.txtLoginJli));
                    }
                    LoginGiftRedPointPromptJudge();
                    break;
                }
            case warprotocol.CS_CMD.CS_REQ_CMD_QUEST_GET_REWARD_REQ:
                {
                    // Unknown quest ids leave the reply unhandled. For known ones, flag 1 marks
                    // the quest as claimed for the row states, badges and sorting.
                    if (!GameManager.Instance.LocalPBMissionDictionary.ContainsKey(missionId)) return;
                    GameData.PBQuestProperty questsPro = GameManager.Instance.LocalPBMissionDictionary[missionId];
                    string[] paragraph = questsPro.reward.Split(new char[] { '|' });
                    warprotocol.OneQuest currentQuest = GameManager.Instance.MissionList.Find((warprotocol.OneQuest x) => { return x.questid == missionId; });
                    currentQuest.flag = 1;
                    // The localized activity name is used only as the reason reported for diamond
                    // rewards in SetItemReward.
                    string activityTypeName = string.Empty;
                    if (currentQuest.type == 4)
                    {
                        activityTypeName = LanguageMgr.Get(R.Strings.txtLvLiBao);
                    }
                    else if (currentQuest.type == 5)
                    {
                        activityTypeName = LanguageMgr.Get(R.Strings.txtSHouJIHero);
                    }
                    else if (currentQuest.type == 6)
                    {
                        activityTypeName = LanguageMgr.Get(R.Strings.txtSHouJiSolider);
                    }
                    else if (currentQuest.type == 7)
                    {
                        activityTypeName = LanguageMgr.Get(R.Strings.txtLevelLiBao);
                    }
                    else if (currentQuest.type == 9)
                    {
                        activityTypeName = LanguageMgr.Get(R.Strings.txtBattleCZ);
                    }
                    RewardSort(paragraph);
                    if (FreeActivityRewardHeroId == 0)
                    {
                        SetItemReward(FreeActivityRewards, activityTypeName);
                    }
                    RedPointPromptJudge();
                    break;
                }
        }
    }

    /// <summary>
    /// Splits reward entries: ids found in LocalPBGeneralsDictionary open a hero popup right away,
    /// and all other entries go into FreeActivityRewards. For "1:500|110005:1", where 110005 is a
    /// general, the list gets id 1 with 500 and a hero popup opens. With several heroes, each gets
    /// a popup and the last id is kept.
    /// </summary>
    private void RewardSort(string[] rewards)
    {
        FreeActivityRewards = new List<warprotocol.OneItem>();
        for (int i = 0; i < rewards.Length; i++)
        {
            if (rewards[i].Length <= 0) continue;
            int rewardItemId = int.Parse(rewards[i].Substring(0, rewards[i].IndexOf(':')));
            string rewardItemNum = rewards[i].Substring(rewards[i].IndexOf(':') + 1);
            if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(rewardItemId))
            {
                FreeActivityRewardHeroId = rewardItemId;
                SetHeroReward(rewardItemId);
            }
            else
            {
                warprotocol.OneItem activityInfoItem = new warprotocol.OneItem();
                activityInfoItem.id = rewardItemId;
                activityInfoItem.num = int.Parse(rewardItemNum);
                FreeActivityRewards.Add(activityInfoItem);
            }
        }
    }

    /// <summary>
    /// 领取宝物
    /// </summary>
    /// <param name="heroItemId"></param>
    private void SetHeroReward(int heroItemId, bool isWinningIndex = false)
    {
        GameObject RewardHero = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardHero], this.transform);
        if (isWinningIndex)
        {
            UIEventListener.Get(RewardHero.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
        }
        else
        {
            RewardHero.transform.Find("CloseBtn").name = "GetRewardHeroBtn";
            UIEventListener.Get(RewardHero.transform.Find("GetRewardHeroBtn").gameObject).onClick = OnClickButton;
        }
        // The atlas suffix is heroItemId % 11000 / 10 with integer arithmetic: 110051 gives 51 /
        // 10 = 5, so HeroActionAtlas5 is loaded.
        RewardHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + heroItemId % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
        RewardHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().spriteName = heroItemId + "_U_Pose_00_0001";
        RewardHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().enabled = true;
        RewardHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = heroItemId.ToString();
        RewardHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
        // A hero that is already owned is turned into soul items instead. GeneralsSoul is parsed
        // as "itemId:count", and that count is shown and granted.
        if (GameManager.Instance.HeroDictionary.ContainsKey(heroItemId))
        {
            RewardHero.transform.Find("SoulNumText").gameObject.SetActive(true);
            string[] herosSoulItem = GameManager.Instance.LocalPBGeneralsDictionary[heroItemId].GeneralsSoul.Split(new char[] { ':' });
            RewardHero.transform.Find("SoulNumText").GetComponent<UILabel>().text = string.Format("該武將已獲得,轉換為{0}個", herosSoulItem[1]);
            RewardHero.transform.Find("SoulNumText/SoulIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[int.Parse(herosSoulItem[0])].Icon;
            GameManager.Instance.InstantaItem(int.Parse(herosSoulItem[0]), int.Parse(herosSoulItem[1]));
            ChannelManager.Instance.profilerTool.GiveItemBonus(int.Parse(herosSoulItem[0]), int.Parse(herosSoulItem[1]));
        }
        else
        {
            GameManager.Instance.InstantaHero(heroItemId);
        }
    }

    /// <summary>
    /// 领取道具
    /// </summary>
    /// <param name="OnlineGiftRewards"></param>
    private void SetItemReward(List<warprotocol.OneItem> OnlineGiftRewards, string reasion = "")
    {
        GameObject reward = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Reward], this.transform.Find("FramePanel/FramePanel"));
        UIEventListener.Get(reward.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
        int x = (OnlineGiftRewards.Count - 1) * -70;
        foreach (warprotocol.OneItem bag in OnlineGiftRewards)
        {
            int itemID = bag.id;
            int itemNumber = bag.num;
            GameObject goItem = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], reward.transform);
            PBItemProperty property = GameManager.Instance.LocalPBItemDictionary[itemID];
            goItem.name = "RewardItem";
            goItem.transform.Find("NameText").GetComponent<UILabel>().text = property.Name;
            goItem.transform.Find("NumText").GetComponent<UILabel>().text = itemNumber.ToString();
            goItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = property.Icon;

            if (itemID == 1)
            {
                GameManager.Instance.UserInfo.gold += itemNumber;
                ChannelManager.Instance.profilerTool.GiveCoinBonus(itemNumber);
            }
            else if (itemID == 2)
            {
                GameManager.Instance.UserInfo.diamond += itemNumber;
                ChannelManager.Instance.profilerTool.GiveDiamonBonus(itemNumber, reasion);
            }
            else if (itemID == 5)
            {
                GameManager.Instance.UserInfo.exp += itemNumber;
                PBUser user = GameManager.Instance.UserInfo;
                int requireExperience = 0;
                user.lv = GameManager.Instance.LvByExp(user.exp, ref requireExperience, "UserExp");
                user.nextExp = requireExperience;
            }
            else if (itemID == 6)
            {
                GameManager.Instance.UserInfo.food += itemNumber;
                ChannelManager.Instance.profilerTool.GiveFoodBonus(itemNumber);
            }
            else if (itemID >= 151001 && itemID <= 158006)
            {
                int[] petItem = new int[] { itemID, itemNumber };
                ExtraHelper.PutItem(petItem, false, string.Empty);
            }
            else
            {
                GameManager.Instance.InstantaItem(itemID, itemNumber);
                ChannelManager.Instance.profilerTool.GiveItemBonus(itemID, itemNumber);
            }
            goItem.transform.localPosition = new Vector2(x, 0);
            x = x + 140;
        }
        // Rebuilding the current tab shows the new claimed states. Clearing the hero id closes the
        // claim flow started in onMessageSuccessCallback.
        LoadFreeActivityList(refreshListStr);
        FreeActivityRewardHeroId = 0;
    }

    /// <summary>
    /// Sorts MissionList with unclaimed quests (flag 0) first and finished before unfinished within
    /// each group. OrderBy is stable, so the previous order holds within each group. The sorted
    /// list replaces the shared GameManager list.
    /// </summary>
    private void LoadFreeActivityList(string refreshListStr)
    {
        GameManager.Instance.MissionList = GameManager.Instance.MissionList.OrderBy(p => p.flag).ThenByDescending(p => p.finish).ToList();
        // Old rows are always cleared. Names without a case below, such as "WishingTreeBtn", leave
        // the panel without rows.
        DestroyGameObject();
        switch (refreshListStr)
        {
            case "LoginGiftBtn":
                MakeLoginGiftList(FreeActivitys[0]);
                break;
            case "DailyGiftBtn":
                MakeDailyGiftList(FreeActivitys[1]);
                break;
            case "RapidGrowthBtn":
                // The chosen sub-tab is styled before its list is built, so the highlight matches
                // the flag that the build then sets again.
                if (rapidGrowthFlag == 0)
                {
                    InitializeTAB(FreeActivitys[2].transform.Find("GradeGiftBagBtn").gameObject);
                    MakeGradeGiftBagList(FreeActivitys[2]);
                }
                else if (rapidGrowthFlag == 1)
                {
                    InitializeTAB(FreeActivitys[2].transform.Find("CoypTributeBtn").gameObject);
                    MakeCoypTributeList(FreeActivitys[2]);
                }
                else if (rapidGrowthFlag == 2)
                {
                    InitializeTAB(FreeActivitys[2].transform.Find("PowerGrowBtn").gameObject);
                    MakePowerGrowList(FreeActivitys[2]);
                }
                break;
            case "CollectSoldiersWillBtn":
                if (isCollectSoldiersWill)
                {
                    InitializeTAB(FreeActivitys[3].transform.Find("CollectHeroBtn").gameObject);
                    MakeCollectHeroList(FreeActivitys[3]);
                }
                else
                {
                    InitializeTAB(FreeActivitys[3].transform.Find("CollectArmBtn").gameObject);
                    MakeCollectArmList(FreeActivitys[3]);
                }
                break;
        };
    }

    /// <summary>
    /// Drops this component's prefab and row references, then asks Unity to unload assets that
    /// nothing references any more.
    /// </summary>
    void OnDestroy()
    {
		ClearAll ();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
	{
		// After this, goList is null, so DestroyGameObject or any list rebuild would throw if it
		// ran later.
		FreeActivitys = null;
		FreeActivitysItem = null;
		FreeActivityRewardItme = null;
		goList = null;
	}
}
