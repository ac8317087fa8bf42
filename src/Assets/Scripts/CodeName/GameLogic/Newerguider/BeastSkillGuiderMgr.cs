/*
 * Runs a two-step guide for the beast skill feature and keeps each account's progress in
 * PlayerPrefs as "setup|restart|total". The constructor seeds that record unless the player's
 * guider level already reached this guide's level. AssertRestartGuide then either abandons the
 * guide when a step past 1 was saved, or saves the first configured step and opens it through
 * InitNormalPanel, SetModelGuideSetup and EnterModelGuide. EnterModelGuide builds an overlay for
 * step 1000 or 1001, and ClickButtonEffect either moves 1000 on to 1001 or finishes the guide.
 * BattleModelGuiderSetup re-enters step 1001 from outside.
 */
using System;
using System.Collections.Generic;
using GameData;
using GameTool;
using XTool;
using UnityEngine;

namespace NewerGuider
{
	public class BeastSkillGuiderMgr : BaseModelGuider
	{
		/// <summary>
		/// When true, the constructor wipes saved progress, AssertRestartGuide skips the
		/// finished-level check, and the first step is forced to 1000.
		/// </summary>
		private bool isDebug = false;

		/// <summary>
		/// Stays 0 until the fresh-start branch of AssertRestartGuide counts the config entries, so
		/// the constructor seeds "1|1|0".
		/// </summary>
		private int totalCount; //步骤总数量
	
		private PlayerOpenModelGuideUI playGuideUI;

		/// <summary>
		/// Makes BattleModelGuiderSetup enter step 1001 at most once per instance.
		/// </summary>
		private bool isSoilderGuider1 = false;

		private bool isSoilderGuider2 = false;

		private bool isSoilderGuider3 = false;

		/// <summary>
		/// Includes the uid, so each account on the device keeps its own progress.
		/// </summary>
		private string keyString = string.Empty;//存储步骤标识
	
		public BeastSkillGuiderMgr()
		{
			GuiderTypeID = 11;
			GuiderLV = GameManager.Instance.LocalPBLeadProperty [GuiderTypeID].LV;
			minSetup = 1000; //每个模块的最小步骤ID
			// Replaces the shared step data on every construction, before the early return below.
			GameManager.Instance.PlayerGuideSetupData = new PlayerGuideSetup ();
			// Guide already finished: no PlayerPrefs record is created.
			if (GameManager.Instance.UserInfo.guiderLv >= GuiderLV) {
				return;
			}

			keyString = String.Format("BeastSkill_Uid{0}",GameManager.Instance.UserInfo.uid);

			if(isDebug)PlayerPrefs.DeleteKey(keyString);
			// Seeds step 1 only when nothing is stored, so saved progress survives a restart.
			if(!PlayerPrefs.HasKey(keyString))
			{
				//默认从1开始
				PlayerPrefs.SetString(keyString,String.Format("{0}|{1}|{2}",1,1,this.totalCount));
				PlayerPrefs.Save();
				XTool.XDebug.Log("@@@@@@@@@@@@@ BeastSkill keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
			}
			
			XTool.XDebug.Log("@@@@@@@@@@@@@ BeastSkill keyString @@@@@@@@@@@@@@:" + PlayerPrefs.GetString(keyString));
		}

		public override void BattleModelGuiderSetup(int setup = 0)
		{
			XTool.XDebug.Log("BeastSkill setup:" + setup);
			// Opens step 1001 only if the saved step is exactly 1001; the flag stops repeated
			// calls from rebuilding the overlay.
			if (GetModelGuideSetup().setup == 1001 && !isSoilderGuider1) {
				isSoilderGuider1 = true;
				this.EnterModelGuide (GetModelGuideSetup ());
				return;
			}
		}

		/// <summary>
		/// 当每一步完成之后，保存下一步
		/// </summary>
		public override void SetModelGuideSetup(GuideType type,int setup,int restart = 0)
		{
			// The config row's Guide field supplies the voice clip name for this step.
			PBguideProperty spuerSetup = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == setup);
			GameManager.Instance.PlayerGuideSetupData.soundName = spuerSetup.Guide;
			GameManager.Instance.PlayerGuideSetupData.module = type;
			GameManager.Instance.PlayerGuideSetupData.setup = setup;
			GameManager.Instance.PlayerGuideSetupData.restart = restart;
			// totalSetup is filled only while it is not yet positive; later calls keep the first
			// value.
			if(GameManager.Instance.PlayerGuideSetupData.totalSetup <= 0)
				GameManager.Instance.PlayerGuideSetupData.totalSetup = totalCount;
		
			string result = String.Format("{0}|{1}|{2}",setup,restart,this.totalCount);
			//===================
			if(PlayerPrefs.HasKey(keyString))
			{
				PlayerPrefs.SetString(keyString,result);
				PlayerPrefs.Save();
			}
			//===================
			XTool.XDebug.Log(string.Format("保存当前步骤===> type:{0},setup:{1},restart:{2},totalSetup:{3}",type,setup,restart,GameManager.Instance.PlayerGuideSetupData.totalSetup),true);
		}

		/// <summary>
		/// 获取当前模块步骤
		/// </summary>
		/// <returns>The model guide setup.</returns>
		public override PlayerGuideSetup GetModelGuideSetup()
		{
			// Used when nothing is stored: step 1, restart 1.
			string[] str = new string[3]{"1","1",this.totalCount.ToString()};
			if(PlayerPrefs.HasKey(keyString)) {
				string p_data = PlayerPrefs.GetString(keyString);
				// 将配置保存的ID分析出来
				str = p_data.Split('|');
			}
	
			PlayerGuideSetup playGuideSetup = new PlayerGuideSetup ();
			playGuideSetup.module = GuideType.BeastSkillGuider;
			// Only the first two fields are parsed; totalSetup comes from the field, not from the
			// stored third value.
			playGuideSetup.setup = int.Parse (str [0]);
			playGuideSetup.restart = int.Parse (str [1]);
			playGuideSetup.totalSetup = this.totalCount;
			PBguideProperty spuerSetup = GameManager.Instance.LocalPBguide.guideList.Find(a => a.ID == playGuideSetup.setup);
			playGuideSetup.soundName = spuerSetup.Guide;
			return playGuideSetup;
		}

		/// <summary>
		/// 监测是否有断点重连，没有则返回空
		/// </summary>
		public override  BaseModelGuider AssertRestartGuide()
		{
			// The guide can start only at the exact player level GuiderLV.
			if(GameManager.Instance == null || GameManager.Instance.UserInfo.lv != GuiderLV) {
				return null;
			}

			if(!isDebug && GameManager.Instance.UserInfo.guiderLv >= GuiderLV) {
				return null;
			}
				
			// Takes config steps with IDs 1000 through 1009.
			List<PBguideProperty> EquipSpureSetup = GameManager.Instance.LocalPBguide.guideList.FindAll(a => (minSetup <= a.ID && a.ID < minSetup +10));
			
			PlayerGuideSetup playGuideSetup = GetModelGuideSetup();
			// Stored value 1 means not started; a saved step such as 1001 means the session broke
			// mid-guide, so the whole guide is marked done on the server and locally instead of
			// resumed.
			if (playGuideSetup.setup > 1) {
				GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
				GameManager.Instance.UserInfo.guiderLv = GuiderLV;
				PlayerPrefs.DeleteKey(keyString);
				PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
				XTool.XDebug.Log("========有步骤，是断开重连,安全点，放弃所有新手指引========");
			}
			else {
				// Example: with config rows 1000 and 1001, totalCount becomes 2 and both setup and
				// restart start at 1000.
				this.totalCount = EquipSpureSetup !=null? EquipSpureSetup.Count : 0;
				playGuideSetup.module = GuideType.BeastSkillGuider;
				playGuideSetup.setup = EquipSpureSetup[0].ID;
				playGuideSetup.restart = EquipSpureSetup[0].ID;
				playGuideSetup.totalSetup = this.totalCount;
				if(isDebug)playGuideSetup.setup = 1000;
				InitNormalPanel (playGuideSetup);
			}
			return this;
		}
	

		/// <summary>
		/// Rebuilds the UI after resetting setup to 1, reusing InitNormalPanel.
		/// </summary>
		private void InitRestartPanel(PlayerGuideSetup guideSetup)
		{
			XTool.XDebug.Log("进入断开重连步骤："+guideSetup.restart);
			//获取当前失败的步骤配置
			PBguide pbguide = GameManager.Instance.LocalPBguide;
			PBguideProperty guidePro = pbguide.guideList.Find(a => a.ID == guideSetup.restart);
		
			//修改断开重连的步骤值，赋给完成步骤值
			guideSetup.setup = 1;
		
			//重新初始化UI
			this.InitNormalPanel(guideSetup);
		}
		/// <summary>
		/// Saves first because EnterModelGuide reads the step back through GetModelGuideSetup.
		/// </summary>
		private void InitNormalPanel(PlayerGuideSetup guideSetup)
		{
			//保存当前步骤
			this.SetModelGuideSetup(guideSetup.module,guideSetup.setup,guideSetup.restart);
			//进入UI界面
			this.EnterModelGuide(this.GetModelGuideSetup());
		}

		/// <summary>
		/// 根据步骤，初始化界面
		/// </summary>
		public override BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
		{
			//每次进入步骤前，都要先销毁上面一步的UI
			if (playGuideUI != null) {
				// The previous step's overlay is hidden and destroyed so that only one overlay
				// exists.
				playGuideUI.gameObject.SetActive (false);
				GameObject.Destroy (playGuideUI.gameObject);
			}
		
			XTool.XDebug.Log (string.Format("===>初始化第{0}步UI,sound:{1}",guideSetup.setup,guideSetup.soundName),true);
		
			switch ( guideSetup.setup )
			{
				//正太sd模块===>保存在本地PlayerPref步骤值1000
			case 1000://[正太]开启面板特效指引（矿工解锁---升级按钮）
				{
					string path_btn = "Grid";
					GameObject parent = GameObject.Find("Panel_PlayerUpgrade");
					// If the upgrade panel is not open, no overlay is built and no voice plays.
					if(parent == null)
					    return this;
					GameObject PP = parent;
					GameObject Prefab = Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", parent.transform);
					playGuideUI = Prefab.GetComponent<PlayerOpenModelGuideUI>();
					playGuideUI.mainObject = parent;
					playGuideUI.copyBtnParent = PP;
					playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find(path_btn);
					playGuideUI.CopyFunctionGuidePage(guideSetup, playGuideUI.CopyBtn.name, new Vector3(-264f, 37f-165, 0f), new Vector3(197,0f,0f),new Vector3(-460,-64+146,0));
	
					// The handler moves from the original Grid to the unlock button inside the
					// overlay copy.
					UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
				
					GameObject effectBtn = playGuideUI.transform.Find("FramePanel/Parent/Grid/ItemUnlock/Btn_Into").gameObject;
					//将点击解锁，播放完特效再触发
					UIButton btn_Unlock = effectBtn.transform.GetComponent<UIButton>();
					if(btn_Unlock != null)
					{
						// Removing the UIButton leaves the overlay's unlock button with only the
						// listener added below.
						GameObject.DestroyImmediate(btn_Unlock);
					}
					UIEventListener.Get(effectBtn).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
					break;
				}
				//正太sd模块===>保存在本地PlayerPref步骤值1001
			case 1001://打开英雄天赋指引
			{
				string path_btn = "FramePanel/TherionSkills/TherionList/TherionItme";
				GameObject parent = GameObject.Find("TherionSkillManager");//这个地方保存的是面板上的功能按钮的父物体
				// Unlike step 1000, this path assumes the skill panel and its item exist.
				GameObject Pare = parent.transform.Find(path_btn).gameObject;
				GameObject Prefab = Tool.LoadPrefab("Prefabs/ModelGuider/FunctionGuidePanel", Pare.transform);
				playGuideUI = Prefab.GetComponent<PlayerOpenModelGuideUI>();
				playGuideUI.mainObject = parent;
				playGuideUI.copyBtnParent = Pare;
				playGuideUI.CopyBtn = playGuideUI.copyBtnParent.transform.Find("RisingStarBtn");
				playGuideUI.InitFunctionGuidePage(guideSetup, new Vector3(-243f +445, 73f+146, 0f), new Vector3(0f, 0f, 0f),new Vector3(601f, 288f, 0f));
				// The second argument false lays the guide text out horizontally.
				playGuideUI.SetGridDirction(false);//文字是水平排列的
				break;
			}
			}
			//播放语音
			PlayerOpenModelGuideSound.mInstance.Play(guideSetup.soundName);
	        return this;
		}
	
		/// <summary>
		/// 当步骤完成之后，点击按钮响应
		/// </summary>
		public override void ClickButtonEffect(GameObject Button)
		{
			// Puts the copied button back under its original parent, then toggles it off and on to
			// refresh it.
			playGuideUI.CopyBtn.transform.parent = playGuideUI.copyBtnParent.transform; // 防止步动，要回归正位
			playGuideUI.CopyBtn.gameObject.SetActive(false);
			playGuideUI.CopyBtn.gameObject.SetActive(true);
	
			// Both handlers are removed so that a second click cannot run the step again.
			UIEventListener.Get(playGuideUI.CopyBtn.gameObject).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
			UIEventListener.Get(Button).onClick -= PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
		
			switch (Button.name) {
			//（步骤1000）点击解锁按钮,开始解锁猎人升级,收到服务器回包，播放升级特效结束后回调
			case "Btn_Into":
				{
					//结束当前步骤
					GameObject btnItem = playGuideUI.CopyBtn.transform.Find("ItemUnlock").gameObject;
					// Forwards the click to the real unlock item; DontRequireReceiver avoids an
					// error if nothing handles it.
					btnItem.SendMessage("ClickButton", SendMessageOptions.DontRequireReceiver);

					PlayerGuideSetup playGuideSetupTaiguan = GetModelGuideSetup();
					if (playGuideSetupTaiguan != null) {
						//执行下一步
						playGuideSetupTaiguan.setup = playGuideSetupTaiguan.setup + 1;//1001
						PBguide pbguide = GameManager.Instance.LocalPBguide;
						PBguideProperty guidePro = pbguide.guideList.Find(a => a.ID == playGuideSetupTaiguan.setup);//1001
						// The restart value comes from the spareID of the next step's config row.
						playGuideSetupTaiguan.restart = guidePro.spareID;//这里假设从1001开始，重连指引会回到1002，因为1003 = 1002+ 指引步骤
						SetModelGuideSetup(playGuideSetupTaiguan.module,playGuideSetupTaiguan.setup,playGuideSetupTaiguan.restart);
		                // Hides the guide mask so input reaches the 2D view.
		                playGuideUI.ShowGuider(false);//指引ivew2D穿透
					}
					break;
				}
			//（步骤1001）步骤将强化按钮的父物体附近加到本的位置，移除特效，结束指引
			case "RisingStarBtn":
				{
					//保存步骤指引完成的标志,标志重登录，服务器不会下发指引数据
					GameManager.Instance.NetworkManager.SendNewerGuiderEndCmd(GuiderLV);
					// Deleting the record and raising guiderLv makes the constructor and
					// AssertRestartGuide return early from now on.
					PlayerPrefs.DeleteKey(keyString);
					GameManager.Instance.UserInfo.guiderLv = GuiderLV;
			
					if(playGuideUI != null)
					{
						GameObject.DestroyImmediate(playGuideUI.gameObject);
					}
				
					//移除全部模块的指引
					PlayerOpenModelGuideHelp.mInstance.ModelGuiderOver();
					break;
				}
			}
		}
	}
}
