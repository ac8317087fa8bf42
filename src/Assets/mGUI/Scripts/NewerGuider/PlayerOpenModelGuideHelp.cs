/*
 * Holds the one guide manager that is currently active and decides which kind to create when the
 * player's guide state is initialised. InitModelGuider works in two stages. If hot update disables
 * the newcomer guide, it clears the newcomer flag; otherwise it creates the main guide once, when
 * none exists. When the flag is off, it compares the player level with fixed entries of
 * LocalPBLeadProperty to start a side guide. The other methods forward steps and button clicks to
 * that manager, and ModelGuiderOver drops it so a later init can create a fresh one.
 */
using GameData;
using UnityEngine;
using XTool;

namespace NewerGuider
{
	//新手引导的控制
	public class PlayerOpenModelGuideHelp
	{
		public GameObject GuidePanel;
		static PlayerOpenModelGuideHelp _instance = new PlayerOpenModelGuideHelp();
		/// <summary>
		/// The private constructor keeps creation inside this class, so every caller shares the
		/// instance returned by mInstance.
		/// </summary>
		PlayerOpenModelGuideHelp() {}
		public static PlayerOpenModelGuideHelp mInstance
		{
			get { 
				if (_instance == null) {
					_instance = new PlayerOpenModelGuideHelp();
				}
				return _instance;
			}
		}
		
	
		//init 模块引导
		public BaseModelGuider baseModelGuider;
		
		
		public void InitModelGuider()
		{
			// Clearing the flag here means the side-guide block below runs in this same call.
			if(HotUpdata.HotUpdataManager.Instance.disableNewLeader){
				GameManager.Instance.UserInfo.isNewGuider = false;
			}
			else if (GameManager.Instance.UserInfo.isNewGuider && baseModelGuider == null) {
				//主线引导
				baseModelGuider = CreateModelGuider (GuideType.NewerGuider);
				// CreateModelGuider returns null for guide types it does not list, hence the
				// check.
				if (baseModelGuider != null) {
					baseModelGuider.AssertRestartGuide ();
				}
			} 
			//判断是否已经完成新手引导以外的引导
			if (!GameManager.Instance.UserInfo.isNewGuider) {
				//支线引导
				int level = GameManager.Instance.UserInfo.lv;
				//士兵升级
				if (level == GameManager.Instance.LocalPBLeadProperty [3].LV) {
					// Each branch needs the level to equal one table entry exactly, so a player
					// one level past an entry gets no side guide. Unlike the main branch, these
					// assignments do not check for an existing manager, so calling init again at
					// that level replaces it.
					baseModelGuider = CreateModelGuider (GuideType.SoliderGuider);
					if (baseModelGuider != null) {
						baseModelGuider.AssertRestartGuide ();
					}
				} else if (level == GameManager.Instance.LocalPBLeadProperty [4].LV) {
					//城防守军
					baseModelGuider = CreateModelGuider (GuideType.CityTDGuider);
					if (baseModelGuider != null) {
						baseModelGuider.AssertRestartGuide ();
					}
				} else if (level == GameManager.Instance.LocalPBLeadProperty [6].LV) {
					//资源掠夺
					baseModelGuider = CreateModelGuider (GuideType.PlunderGuider);
					if (baseModelGuider != null) {
						baseModelGuider.AssertRestartGuide ();
					}
				} else if (level == GameManager.Instance.LocalPBLeadProperty [7].LV) {
					//战队
					baseModelGuider = CreateModelGuider (GuideType.TeamGuider);
					if (baseModelGuider != null) {
						baseModelGuider.AssertRestartGuide ();
					}
				} else if (level == GameManager.Instance.LocalPBLeadProperty [9].LV) {
					//联盟
					baseModelGuider = CreateModelGuider (GuideType.UnionGuider);
					if (baseModelGuider != null) {
						baseModelGuider.AssertRestartGuide ();
					}
				} else if (level == GameManager.Instance.LocalPBLeadProperty [10].LV) {
					//pk
					baseModelGuider = CreateModelGuider (GuideType.PVPGuider);
					if (baseModelGuider != null) {
						baseModelGuider.AssertRestartGuide ();
					}
				} else if (level == GameManager.Instance.LocalPBLeadProperty [11].LV) {
					//进化
					baseModelGuider = CreateModelGuider (GuideType.BeastSkillGuider);
					if (baseModelGuider != null) {
						baseModelGuider.AssertRestartGuide ();
					}
				} else if (level == GameManager.Instance.LocalPBLeadProperty [12].LV) {
					//远征
					baseModelGuider = CreateModelGuider (GuideType.ExpeditionGuider);
					if (baseModelGuider != null) {
						baseModelGuider.AssertRestartGuide ();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns this so calls can be chained; with no active manager it only returns.
		/// </summary>
		public PlayerOpenModelGuideHelp BattleModelGuiderSetup (int setup=0)
		{
			if (baseModelGuider != null) {
				baseModelGuider.BattleModelGuiderSetup (setup);
			}
			return this;
		}
		
		public void SetModelGuideSetup(GuideType type,int setup,int restart=0)
		{
			if(baseModelGuider != null)
			{
				baseModelGuider.SetModelGuideSetup (type, setup,restart);
			}
		}

		/// <summary>
		/// -1 means no guide manager is active.
		/// </summary>
		public int GetGuideSetup()
		{
			return baseModelGuider != null ?  baseModelGuider.GetModelGuideSetup().setup : -1;
		}
		
		
		//create module guider
		private BaseModelGuider CreateModelGuider(GuideType module)
		{
			// The default case leaves mgr null, which callers treat as no guide.
			BaseModelGuider mgr = null;
			switch (module) {
			case GuideType.NewerGuider :
				mgr = new NewerGuiderMgr();
				break;
			case GuideType.SoliderGuider :
				mgr = new SoliderGuiderMgr();
				break;
			case GuideType.CityTDGuider :
				mgr = new CityDefendGuiderMgr();
				break;
			case GuideType.BeastSkillGuider :
				mgr = new BeastSkillGuiderMgr();
				break;
			case GuideType.ExpeditionGuider :
				mgr = new ExpeditionGuiderMgr();
				break;
			case GuideType.PlunderGuider :
				mgr = new PlunderGuiderMgr();
				break;
			case GuideType.PVPGuider :
				mgr = new PVPGuiderMgr();
				break;
			case GuideType.TeamGuider :
				mgr = new TeamGuiderMgr();
				break;
			case GuideType.UnionGuider :
				mgr = new UnionGuiderMgr();
				break;
			default :
				break;
			}
			return mgr;
		}
		
		//引导完成释放
		public void ModelGuiderOver()
		{
			// InitModelGuider only creates the main guide when this field is null, so clearing it
			// here lets that happen again.
			baseModelGuider = null;
		}
		
		//点击发送协议
		public void ClickButtonEffect(GameObject Button)
		{
			// The UI registers this as the onClick handler of highlighted buttons, and the clicked
			// object is passed on to the active manager.
			XDebug.Log ("click : " + Button.name);
			baseModelGuider.ClickButtonEffect (Button);
		}
		
		
		
		
	}
}
