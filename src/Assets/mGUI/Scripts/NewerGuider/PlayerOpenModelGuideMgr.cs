/*
 * Defines the step record shared by the guide code, plus a component that looks up the text row
 * for a step. PlayerGuideSetup carries module, step, restart, total and sound name. The UI adds
 * PlayerOpenModelGuideMgr to its own object and calls LoadPBGuideData for page text.
 */
using UnityEngine;
using GameData;

namespace NewerGuider{
	/// <summary>
	/// 新手和模块引导设定步骤基本类
	/// </summary>
	public class PlayerGuideSetup
	{
		public GuideType module{ get; set; }

		public int setup{ get; set; }

		public int restart{ get; set; }

		public int totalSetup{ get; set; }

		public string soundName{ get; set; }
	}
	
	/// <summary>
	/// 玩家开放模块引导 管理
	/// </summary>
	public class PlayerOpenModelGuideMgr : GameBehaviour {

		/// UI
		PlayerOpenModelGuideUI mPlayerGuideUI ;
		
		/// <summary>
		/// This runs after the UI's Awake has added this component and set
		/// PlayerOpenModelGuideUI.Instance, so the cached reference is available.
		/// </summary>
		void Start () {
			mPlayerGuideUI = PlayerOpenModelGuideUI.Instance;
		}

		/// <summary>
		/// 新手引导 记录
		/// </summary>
		public void SendGuideSetupReq(PlayerGuideSetup guideSetup)
		{
			if(guideSetup != null)
			{
			}
		}
		

		public PBguideProperty LoadPBGuideData(PlayerGuideSetup guideSetup)
		{
			PBguide localdata = GameManager.Instance.LocalPBguide;
			// List.Find returns null when no row has an ID equal to the step number.
			PBguideProperty guide = localdata.guideList.Find(deta=>deta.ID == guideSetup.setup);
			return guide;
		}
		
		/// <summary>
		/// 消息回调失败: 没有对应消息名
		/// </summary> 
		protected override void onMessageFailCallback(NET_MSG_NAME name)
		{
			XTool.XDebug.LogError("消息回调失败: 没有对应消息名");
		}
        
		
	}
}
