/*
 * Shows the defended passes as pooled items in a grid, each with city name, general name, a
 * countdown to collection and the explores left. OnEnable hides the section and pass effects and
 * the hero actor, adds items for any new defend entries, and starts a one-second coroutine that
 * recomputes every countdown. OnDisable restores those effects, turning on only the section effect
 * that matches PassUIScene.passType. Collect-all is gated by a VIP check. Removing a defender
 * stores its entry in copyInfo in Send, so ResponseHandler can clear that entry from the shared
 * DataManager collections once the reply arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;


public class DefenseInfoUIScene : UIScene
{
	private List<PassData>                 listCopyData;
	private UISceneWidget                  mButton_close;
	public  UIGrid                         grid;
	private ScrollLimit                    viewAdapt;
	public  Transform                      camera_Effect;
	public  GameObject                     waitDestroyItem;
	public  GameObject                     itemInfoPrefab;
	/// <summary>
	/// Maps a copy id to its grid item, so InitDefendList never builds a second item for the same
	/// id; ResponseHandler drops the key when that defender is removed.
	/// </summary>
	public  Dictionary<int, GameObject>    dicItem = new Dictionary<int, GameObject>();
	public  DefendItemInfo                 curItem;
	private SectionUIScene                 section;
	/// <summary>
	/// When false, both the collect-all and close clicks return without doing anything.
	/// </summary>
	public  bool                           btnActivity = true;
	private SCLogicCopyInfo                copyInfo;
	public  bool                           refreshFlag = true;

	protected override void AwakeInit()
	{
		listCopyData = DataManager.Instanta.AnyListCopyData;
		grid         = Global.FindChild<UIGrid>(transform, "Grid");
		viewAdapt    = grid.GetComponent<ScrollLimit>();
		itemInfoPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/InfoItem");
	}

	// Use this for initialization
	void Start()
	{
		Transform SpriteBg = Global.FindChild(transform, "Bg").transform;
		camera_Effect = Global.FindChild<Transform>(transform, "Camera_Effect");
		AdaptScreen(SpriteBg);

		GetWidget("Btn_AnyCollect").OnMouseClick = AnyCollectOnClick;
		mButton_close                            =  GetWidget("Button_Close");
		mButton_close.OnMouseClick               += CloseOnClick;
	}

	/// <summary>
	/// Loops without end; OnEnable calls StopAllCoroutines before starting it, so re-enabling does
	/// not leave two timers running.
	/// </summary>
	private IEnumerator TimerRefresh()
	{
		while (true)
		{
			yield return new WaitForSeconds(1.0f);
			Refresh();
		}
	}

	void OnEnable()
	{
		section = UIManager.Instance.GetUI<SectionUIScene>("Panel_Section");
		section.cateran_particleGo.SetActive(false);
		section.oneWorld_particleGo.SetActive(false);
		section.worldOuter_particleGo.SetActive(false);
		PassUIScene.Instance.actorPlay.heroActorGo.SetActive(false);
		if (PassUIScene.Instance != null)
		{
			foreach (ParticleSystem systemComponent in PassUIScene.Instance.GetComponentsInChildren<ParticleSystem>())
			{
				systemComponent.enableEmission = false;
			}
		}
		// Runs before InitDefendList, so it only updates items that already exist; InitDefendList
		// sets the countdown label on the items it creates itself.
		Refresh();
		StopAllCoroutines();
		StartCoroutine(TimerRefresh());
		InitDefendList();
		// Turning the grid off and on and setting repositionNow makes it lay out the children just
		// added.
		grid.gameObject.SetActive(false);
		grid.gameObject.SetActive(true);
		grid.repositionNow = true;
	}

	//刷新时间
	public void Refresh()
	{
		for (int i = 0; i < grid.transform.childCount; i++)
		{
			DefendItemInfo defendInfo = grid.GetChild(i).GetComponent<DefendItemInfo>();
			SCLogicCopyInfo copyInfo  = defendInfo.copyInfo;
			// The indexer throws if dicDefendTime has no entry for this id.
			int             baseTime  = DataManager.Instanta.dicDefendTime[copyInfo.id];
			// Remaining seconds are the cycle minus stored time plus the seconds since baseTime;
			// for example, cycle 3600, time 600, baseTime 100, realtime 1100 gives 3600 - (600 +
			// 1000) = 2000.
			int             dayNum    = defendInfo.passData.productionCycle - (copyInfo.time + (int)Time.realtimeSinceStartup - baseTime);
			if (dayNum <= 0)
			{
				defendInfo.label_DayNum.text = "可領取";
			}
			else
			{
				defendInfo.label_DayNum.text = Global.GetDateTime(dayNum);
				
			}
		}
	}

	public void InitDefendList()
	{
		DefendItemInfo defendInfo   = null;
		GameObject     obj          = null;
		PassData       localCopyInfo = null;
		foreach (SCLogicCopyInfo item in DataManager.Instanta.listCopyDefendInfo)
		{
			// Ids that already have an item are skipped, so calling this on every enable only adds
			// new entries.
			if (dicItem.ContainsKey(item.id)) continue;
			localCopyInfo = listCopyData.Find(p => p.id == item.id);
			obj           = ObjectPool.Instance.AddChild(grid.gameObject, itemInfoPrefab);
			dicItem.Add(item.id, obj);
			defendInfo                    = obj.GetComponent<DefendItemInfo>();
			defendInfo.defendInfoScene    = this;
			defendInfo.copyInfo           = item;
			defendInfo.passData           = localCopyInfo;
			defendInfo.label_CityName.text = localCopyInfo.name;
			defendInfo.label_GeneralName.text = GameManager.Instance.LocalPBGeneralsDictionary[item.heroid].Name;
			int baseTime = DataManager.Instanta.dicDefendTime[item.id];
			int dayNum   = localCopyInfo.productionCycle - (item.time + (int)Time.realtimeSinceStartup - baseTime);
			if (dayNum <= 0)
			{
				defendInfo.label_DayNum.text = "可領取";
			}
			else
			{
				defendInfo.label_DayNum.text = Global.GetDateTime(dayNum);
				
			}
			// Explores left are everyAttNum minus attnum; for example, 5 - 2 shows "3".
			defendInfo.label_SurpExploreCount.text = (localCopyInfo.everyAttNum - item.attnum).ToString();
		}
	}

	/// <summary>
	/// 一键收取
	/// </summary>
	/// <param name="widget"></param>
	private void AnyCollectOnClick(UISceneWidget widget)
	{
		if (!btnActivity) return;
		// VIP function type 11 decides whether collect-all is open at the player's level.
		if (!VipOpenJudge(11, "一鍵收取"))
		{
			return;
		}
		List<int> orderList = new List<int>();
		PassData localCopyInfo;
		foreach (var item in DataManager.Instanta.listCopyDefendInfo)
		{
			localCopyInfo = listCopyData.Find(p => p.id == item.id);
			int baseTime = DataManager.Instanta.dicDefendTime[item.id];
			// Same countdown formula as Refresh; only copies at zero or below go into the request.
			int dayNum   = localCopyInfo.productionCycle - (item.time + (int) Time.realtimeSinceStartup - baseTime);
			if (dayNum <= 0)
			{
				orderList.Add(localCopyInfo.id);
			}
		}
		// The request is sent even when no copy is ready and the list is empty.
		PassUIScene.PassDiamondCollect.Instance.putCollect(orderList);
	}

	public static bool VipOpenJudge(int vipType, string functionName)
	{
		int                       vipLv = GameManager.Instance.UserInfo.vipLv;
		List<GameData.PBVipProperty> vipList = GameManager.Instance.LocalPBVip.VipList.FindAll(p => p.type == vipType);
		// The feature counts as open when the entry for the current VIP level has Num above zero.
		bool                         isOpen  = vipList.Find(p => p.Lv == vipLv).Num > 0;
		if (!isOpen)
		{
			// index is the position of the first entry with Num above zero in the filtered list,
			// or 0 if there is none; the prompt shows that position.
			int index = 0;
			for (int i = 0; i < vipList.Count; i++)
			{
				if (vipList[i].Num > 0)
				{
					index = i;
					break;
				}
			}
			QuickPromptUIScene tipScene = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt");
			tipScene.msg = "VIP" + index + "開啟" + functionName;
			return false;
		}
		return true;
	}

	protected override void CloseOnClick(UISceneWidget widget)
	{
		if(!btnActivity) return;
		base.CloseOnClick(widget);
	}



	/// <summary>
	/// 移除表现
	/// </summary>
	/// <param name="copyInfo"></param>
	public void Send(SCLogicCopyInfo copyInfo)
	{
		SendRequest();
		// The entry is kept in this field because ResponseHandler reads it when the reply arrives;
		// operation code 1 goes with the copy and hero ids.
		this.copyInfo = copyInfo;
		GameManager.Instance.NetworkManager.SendGeneralDefendOperation(copyInfo.id, copyInfo.heroid, 1);
	}

	protected override void ResponseHandler(SCPackage package)
	{
		// Clears heroid and time on the shared entry itself, then removes it from the defend list
		// and the time dictionary.
		copyInfo.heroid = 0;
		copyInfo.time   = 0;
		if (dicItem.ContainsKey(copyInfo.id)) dicItem.Remove(copyInfo.id);
		DataManager.Instanta.listCopyDefendInfo.Remove(copyInfo);
		DataManager.Instanta.dicDefendTime.Remove(copyInfo.id);

		// Destroys whatever object waitDestroyItem currently refers to, then asks the grid to
		// close the gap.
		ObjectPool.Instance.DestoryObj(waitDestroyItem);
		grid.repositionNow = true;
		// Pass state is only updated for ids that have a Pass in dicPass.
		if (PassUIScene.dicPass.ContainsKey(copyInfo.id))
		{
			Pass localCopyInfo = PassUIScene.dicPass[copyInfo.id];
			PassData   passInfo      = DataManager.Instanta.AnyListCopyData.Find(p => p.id == copyInfo.id);
			DataManager.Instanta.HandlerCopyPass(localCopyInfo, passInfo, copyInfo);
		}
		// Scroll limits are recomputed because the item count has changed.
		viewAdapt.ReViewLimit();
	}

	/// <summary>
	/// 协议回调
	/// </summary>
	/// <param name="package"></param>
	public static void Reveice(SCPackage package)
	{
		// If the panel is not found, the package is dropped.
		DefenseInfoUIScene defenseInfo = UIManager.Instance.GetUI<DefenseInfoUIScene>("Panel_DefenseInfo");
		if (defenseInfo != null)
		{
			defenseInfo.Response(package);
		}
	}

	void OnDisable()
	{
		if (PassUIScene.Instance != null)
		{
			foreach (ParticleSystem systemComponent in PassUIScene.Instance.GetComponentsInChildren<ParticleSystem>())
			{
				systemComponent.enableEmission = true;
			}
		}
		PassUIScene.Instance.actorPlay.heroActorGo.SetActive(true);
		// The bool cast uses Unity's object check, so a destroyed section is skipped.
		if ((bool)section)
		{
			section.cateran_particleGo.SetActive(false);
			section.oneWorld_particleGo.SetActive(false);
			section.worldOuter_particleGo.SetActive(false);
			// passType 1, 2 and 3 each turn on one effect; any other value leaves all three off.
			switch (PassUIScene.passType)
			{
				case 1:
					section.oneWorld_particleGo.SetActive(true);
					break;
				case 2:
					section.cateran_particleGo.SetActive(true);
					break;
				case 3:
					section.worldOuter_particleGo.SetActive(true);
					break;
			}
		
		}
	}

	void OnDestroy()
	{
		mButton_close    = null;
		grid             = null;
		viewAdapt        = null;
		camera_Effect    = null;
		waitDestroyItem  = null;
		itemInfoPrefab   = null;
		dicItem          = null;
	}
}
