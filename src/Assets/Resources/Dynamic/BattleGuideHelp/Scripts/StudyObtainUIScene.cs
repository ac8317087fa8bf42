/*
 * Shows the result of a one-pull or ten-pull soldier training draw. Each obtained chip is written
 * onto an icon slot, the slots pop in one after another through scale tweens, and chips,
 * proficiency, owned soldiers and currency are updated. SetPropCount must run before the panel is
 * enabled, because OnEnable and ReceiveChipSoldier both branch on that static count.
 * ReceiveChipSoldier fills the slots through ChipObtainHandler, schedules PlayScaleTween for each
 * slot and ShowButtons after the last one, then refreshes the soldier list and wealth panel.
 * Continue sends another request through BZListUIScene, while Confirm destroys the panel.
 */
using System;
using System.Collections.Generic;
using GameData;
using GameTool;
using UnityEngine;
using warprotocol;

public class StudyObtainUIScene :UIScene {

	//px-8459: 繼續訓練按鈕
	UISceneWidget mButton_ContinueStudy;

	//px-8461: 确定按钮
	UISceneWidget mButton_Confirm;

	//px-10033：
	GameObject mExtraProp;

	//px-10038
	GameObject excepition;

	//px-10034
	GameObject PropsScale;

	//px-8477
	GameObject buttons;

	//px-8463 鑽石
	private UILabel mLabel_Diamond;

	//px-10023 兵種碎片prefab
	private GameObject PropIconPrefab;

	//px-8460: 道具Grid
	UIGrid gridProp;

	//px-10040	 道具数量
	private static int propCount;

	//繼續訓練一次
	private bool isContinueStudy;

	//0為训练，1為通前遠方遠程
	private int studyType;

	/// <summary>
	/// Index of the next slot PlayScaleTween animates: 0 to 9 are grid children, and 10 and 11 are
	/// the two extra slots. OnEnable resets it to 0.
	/// </summary>
	private int propTweenIndex;

	/// <summary>
	/// Only the first instance to run AwakeInit is stored here.
	/// </summary>
	public static StudyObtainUIScene instanta=null;
	public StudyObtainUIScene(){
	}

	protected override void AwakeInit(){
		if (instanta == null)
		{
			instanta = this;
		}
		Init();
		
	}

	void Start()
	{
		Transform backgroundTrans = Global.FindChild<Transform>(transform, "Sprite_Bg");
		AdaptScreen(backgroundTrans, 1);

		// The guide step starts 0.1 seconds later rather than immediately.
		LeanTween.delayedCall(0.1f, ()=> {
			NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
		});
	}

	private void Init(){
		mLabel_Diamond = Global.FindChild<UILabel>(transform, "Label_Diamond");
		// The grandparent of the diamond label holds the cost and button group. ReceiveChipSoldier
		// hides it and ShowButtons reveals it again once the tweens finish.
		buttons = mLabel_Diamond.transform.parent.parent.gameObject;

		gridProp=Global.FindChild<UIGrid>(transform, "Grid_PropIcon");
		mExtraProp=Global.FindChild(transform,"ExtraObtainProp");
		mExtraProp.SetActive(false);
		PropsScale=Global.FindChild(transform,"Props");
		UILabel mMessage=Global.FindChild<UILabel>(transform,"Label_Message");
		mMessage.text="兵種已獲得後，兵種碎片會轉化為該兵種的熟練度，該兵種每個碎片增加100熟練值";
		excepition=Global.FindChild(transform,"Label_Exception");
		PropIconPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Soldier/PropIcon_Chip");

		mButton_ContinueStudy=GetWidget("Button_ContinueStudy");
		mButton_Confirm=GetWidget("Button_Confirm");

		mButton_ContinueStudy.OnMouseClick+=ContinueStudyOnClick;
		mButton_Confirm.OnMouseClick+=ConfirmOnClick;
	}

	/// <summary>
	/// Only 1 and 10 have layout branches in OnEnable. ReceiveChipSoldier treats every value other
	/// than 1 as a multi-pull.
	/// </summary>
	public static void SetPropCount(int count) {propCount = count;}

	void OnEnable(){
		// Skips the reset until Init has found the grid.
		if(gridProp == null) return;
		propTweenIndex = 0;

		mButton_ContinueStudy.gameObject.SetActive(false);
		mButton_Confirm.gameObject.SetActive(false);
		excepition.SetActive(false);
		BZListUIScene.Instantia.isControllTimer = true;
		// A single pull removes the extra children left by an earlier ten-pull, keeping child 0 as
		// the only slot.
		if (propCount == 1)
		{
			studyType = 0;
			if (gridProp != null)
			{
				for (int i = 1; i < gridProp.transform.childCount; i++)
				{
					GameObject obj = gridProp.transform.GetChild(i).gameObject;
					Destroy(obj);
				}
			}
		}
		else if (propCount == 10)
		{
			studyType = 1;
			// Copies are added only while the grid holds just the first slot. For example, 1 child
			// plus 9 copies gives 10 children, and later enables do not add more.
			if (gridProp.transform.childCount == 1)
			{
				for (int i = 1; i < propCount; i++)
				{
					NGUITools.AddChild(gridProp.gameObject, PropIconPrefab);
				}
			}
		}

		// Every tween under Props is stopped and scaled to zero, so all slots stay hidden until
		// PlayScaleTween pops them in.
		foreach (TweenScale scale in PropsScale.GetComponentsInChildren<TweenScale>()){
			scale.enabled=false;
			scale.transform.localScale = Vector3.zero;
		}
			
		gridProp.repositionNow = true;
	}

	private void PlayScaleTween(string s = null){
		TweenScale scale = null;

		// Each call animates the next slot and then advances the index. The scheduled calls
		// therefore have to run in the same order the slots were filled.
		if(propTweenIndex <= 9){
			scale = gridProp.GetChild(propTweenIndex).GetComponent<TweenScale>();
		}
		else if(propTweenIndex == 10){
			scale = Global.FindChild(PropsScale.transform,"ExtraObtainProp").transform.GetChild(0).GetComponent<TweenScale>();
		}
		else{
			scale = Global.FindChild(PropsScale.transform,"ExtraObtainProp").transform.GetChild(1).GetComponent<TweenScale>();
		}

		scale.enabled=true;
		scale.ResetToBeginning();
		scale.PlayForward ();

		propTweenIndex++;
	}

	void OnDisable(){
		if(BZListUIScene.Instantia!=null){
			BZListUIScene.Instantia.isControllTimer=false;
		}
		excepition.SetActive(false);
	}

	public void ReceiveChipSoldier(List<OneStudy> listStudy)
	{
		// When continuing, the panel is already showing, so OnEnable is called directly to reset
		// the layout and hide the slots again.
		if (isContinueStudy)
		{
			isContinueStudy = false;
			OnEnable();
		}
		else
		{
			UIManager.Instance.SetVisible("Panel_StudyObtain",true,false);
		}
		buttons.SetActive(false);
		mButton_ContinueStudy.gameObject.SetActive(true);
		mButton_Confirm.gameObject.SetActive(true);

		// Tweens are staggered by 0.2 seconds. With 10 results they play at 0.2 to 2.0 and the
		// buttons appear at 2.2. With 12 results the buttons appear at 2.6. A single pull never
		// advances time, so its tween and its buttons both fire at 0.2.
		float time = 0.2f;
		if (propCount == 1)
		{
			BZListUIScene bz = BZListUIScene.Instantia;
			mLabel_Diamond.text = bz.singleStudyUse.ToString();

			gridProp.transform.localPosition = new Vector3(0, -6.69f, 0);
			mExtraProp.SetActive(false);

			ChipObtainHandler(listStudy[0], gridProp.GetChild(0));
			StartCoroutine(TimerHandler(0.2f,PlayScaleTween));
			bz.Label_SingleConsume.SetActive(true);
			bz.Sprite_Diamond1.SetActive(true);
			bz.go_Free.SetActive(false);
			bz.Sprite_RedPoint.SetActive(false);
			// A free pull is counted rather than charged. Otherwise the single cost is taken from
			// gold.
			if (BZListUIScene.IsCanFree())
				BZListUIScene.freeStudyNum++;
			else
				GameManager.Instance.UserInfo.gold -= bz.singleStudyUse;
		}
		else
		{
			BZListUIScene bz = BZListUIScene.Instantia;
			ChannelManager.Instance.profilerTool.PayDiamon (LanguageMgr.Get (R.Strings.SoliderVipUp),bz.multipleStudyUse);

			mLabel_Diamond.text = bz.multipleStudyUse.ToString();
			BZListUIScene.multipleStudyNum++;
			// Exactly 10 results fill the grid. Any other count is read as indexes 0 to 11: the
			// grid shifts left by 94 and results 10 and 11 go into the two extra slots.
			if (listStudy.Count == 10)
			{
				for (int i = 0; i < listStudy.Count; i++)
				{
					ChipObtainHandler(listStudy[i], gridProp.transform.GetChild(i));  
					StartCoroutine(TimerHandler(time,PlayScaleTween));
					time+=0.2f;
				}
				gridProp.transform.localPosition = new Vector3(0, -6.69f, 0);
				mExtraProp.SetActive(false);
			}
			else
			{
				for (int i = 0; i < 10; i++)
				{
					ChipObtainHandler(listStudy[i], gridProp.transform.GetChild(i)); 
					StartCoroutine(TimerHandler(time,PlayScaleTween));
					time+=0.2f;
				}
				gridProp.transform.localPosition = new Vector3(-94, -6.69f, 0);

				mExtraProp.SetActive(true);
				ChipObtainHandler(listStudy[10], mExtraProp.transform.GetChild(0));
				StartCoroutine(TimerHandler(time,PlayScaleTween));
				time+=0.2f;

				ChipObtainHandler(listStudy[11], mExtraProp.transform.GetChild(1));
				StartCoroutine(TimerHandler(time,PlayScaleTween));
				time+=0.2f;
			}

			// Diamonds are deducted locally only after the results are shown.
			GameManager.Instance.UserInfo.diamond -= bz.multipleStudyUse;
		}
		UISprite sprite = Global.FindChildSafety<UISprite>(transform, "Sprite_Diamond");
		// The cost icon is chosen by pull size.
		sprite.spriteName = propCount == 1 ? "201057" : "201058";
		StartCoroutine(TimerHandler(time,ShowButtons));
		if (BZListUIScene.Instantia != null)
		{
			BZListUIScene.Instantia.RefreshBZList();
		}
		WealthInfoUIScene wealthInfoUI = UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo");
		wealthInfoUI.RefreshWealthLabel();
	}

	private void ShowButtons(string s = null){
		buttons.SetActive(true);
	}

	public static void ChipObtainHandler(OneStudy oneStudy, Transform prop = null)
	{
		// The arms entry is found by the chip id, and the soldier data is then found by that
		// entry's type.
		PBArmsProperty property = DataManager.Instanta.LocalArmsList.PBArmsList
			.Find(p => p.ID == oneStudy.id);
		int soldierType = property.Type;
		if (prop != null)
		{
			string name = property.Name;
			UILabel label_Num = Global.FindChild<UILabel>(prop, "Label_Num");
			if (label_Num)
			{
				label_Num.text = oneStudy.num.ToString();
			}

			UISprite icon = prop.GetComponent<UISprite>();
			icon.spriteName = "Item_" + oneStudy.id;

			UILabel label_Name = prop.Find("Label_Name").GetComponent<UILabel>();
			label_Name.text = name + "碎片";
			label_Name.color = DataManager.Instanta.GetColorByHeroTitleLv(3);
		}

		SoldierData soldeirData = DataManager.Instanta.listSoldierData
			.Find(p => p.type == soldierType);

		string trans = soldeirData.id.ToString();
		// Only soldier data whose id ends in the digit 1 can convert a large batch directly. For
		// example, an id of 2031 qualifies.
		bool isCanChange = trans.Substring(trans.Length - 1) == "1";

		// A single reward at or above the chip cap is handled here and returns early. For an owned
		// soldier, every chip becomes 100 proficiency unless the soldier is at max advancement.
		if (oneStudy.num >= soldeirData.maxChipnum && isCanChange)
		{
			PBArmsProperty arms = DataManager.Instanta.LocalArmsList.PBArmsList
				.Find(p => p.ID == oneStudy.id);

			SoldierData soldier1 = DataManager.Instanta.listSoldierData
				.Find(p => p.type == arms.Type);
			if (DataManager.Instanta.IsObtain(soldier1))
			{
				if (!soldeirData.isMaxAdvanced)
				{
					soldeirData.skilledval += oneStudy.num * 100;

				}
			}
			else
			{
				// Example: with a cap of 30, 5 chips held and 40 received, the overflow is 10.
				// chipNum becomes 15, proficiency gains 1500, chipNum is then set to 30, and the
				// type is marked as owned.
				int overflowNum = oneStudy.num - soldeirData.maxChipnum;
				soldeirData.chipNum += overflowNum;
				if (!soldeirData.isMaxAdvanced)
				{
					soldeirData.skilledval += soldeirData.chipNum * 100;

				}
				soldeirData.chipNum = soldeirData.maxChipnum;
				DataManager.Instanta.listHaveSoldier.Add(soldeirData.type);
			}
			return;
		}
		
		// For an unowned soldier, chips accumulate, and reaching the cap unlocks it. Example: with
		// a cap of 30, 25 held and 8 received, chipNum becomes 33, the overflow of 3 gives 300
		// proficiency, and chipNum is set back to 30.
		if (!DataManager.Instanta.IsObtain(soldeirData))
		{
			soldeirData.chipNum += oneStudy.num;
			int overflowNum = soldeirData.chipNum - soldeirData.maxChipnum;
			if (overflowNum >= 0)
			{
				DataManager.Instanta.listHaveSoldier.Add(soldeirData.type);
				if (!soldeirData.isMaxAdvanced)
				{
					soldeirData.skilledval += overflowNum * 100;
				}
				soldeirData.chipNum = soldeirData.maxChipnum;
			}
		}
		else
		{
			// For an owned soldier, every chip is worth 100 proficiency unless the soldier is at
			// max advancement.
			if (!soldeirData.isMaxAdvanced)
			{
				soldeirData.skilledval += oneStudy.num * 100;
			}
		}
	}

	private static void ObtainFullArms(Transform trans, OneStudy oneStudy)
	{
		// Switches a slot to show the soldier's own icon and plain name, and clears the chip icon.
		PBArmsProperty arms = DataManager.Instanta.LocalArmsList.PBArmsList
			.Find(p => p.ID == oneStudy.id);

		UISprite sprite_ObtainArmspprite = Global.FindChild<UISprite>(trans, "Sprite_Arms");
		sprite_ObtainArmspprite.gameObject.SetActive(true);
		sprite_ObtainArmspprite.spriteName = arms.Iconid;
		
		string name = arms.Name;
		
		UISprite icon = trans.GetComponent<UISprite>();
		icon.spriteName = string.Empty;
		
		UILabel label_Name = trans.Find("Label_Name").GetComponent<UILabel>();
		label_Name.text = name;
		label_Name.color = DataManager.Instanta.GetColorByHeroTitleLv(3);
	}

	//按下光标
	void ContinueStudyOnClick(UISceneWidget widget)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
		// studyType picks the currency: a single pull is checked against gold and a ten-pull
		// against diamonds. If the player cannot afford it, a conversion or recharge prompt
		// appears instead of a request.
		if (studyType == 0)
		{
			if (GameManager.Instance.UserInfo.gold >= BZListUIScene.Instantia.singleStudyUse)
			{
				isContinueStudy = true;
				BZListUIScene.Instantia.Send(studyType);
			}
			else
			{
				ExtraHelper.ToDiamondConvert(1, null);
			}
		}
		else
		{
			if (GameManager.Instance.UserInfo.diamond >= BZListUIScene.Instantia.multipleStudyUse)
			{
				isContinueStudy = true;
				BZListUIScene.Instantia.Send(studyType);
			}
			else
			{
				// If the recharge prompt's callback runs, it tears down the enclosing UISoldier
				// object and the active scene.
				ExtraHelper.ToRecharge("鑽石不足,請儲值",(p) => {
					Destroy(FindParent(transform,"UISoldier"));
					UIManager.Instance.DestoryActiveScene();
				});
			}
		}
	}

	void ConfirmOnClick(UISceneWidget widget){
		GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
		// The soldier list is refreshed before the panel is destroyed, and OnDestroy then clears
		// the cached references.
		BZListUIScene.Instantia.RefreshBZList();
		Destroy(gameObject);
	}

	void OnDestroy(){
		ReleaseObject();
		base.OnDestroy ();
	}
		
	/// <summary>
	/// Drops the cached widget, object and prefab references when the panel is destroyed.
	/// </summary>
	void ReleaseObject(){
		PropIconPrefab = null;

		mButton_ContinueStudy =null;
		mButton_Confirm=null;

		mExtraProp= null;
		excepition= null;
		PropsScale= null;

		buttons=null;

		mLabel_Diamond=null;
		PropIconPrefab= null;
		gridProp=null;

	}

	/// <summary>
	/// Public entry point that behaves exactly like the Confirm button.
	/// </summary>
	public void ButtonOnClick(UISceneWidget widget)
	{
		ConfirmOnClick(widget);
	}

}
