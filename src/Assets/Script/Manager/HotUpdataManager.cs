/*
 * Keeps a single manager object alive across scene loads and, on Awake, copies its inspector
 * settings into static switches: the hot-update flag on HotUpdataTool and the XDebug print flag.
 * It also picks a resource base URL from the chosen ResourceCode. Instance returns the object set
 * in Awake, and searches the scene only when read before Awake has run. A code with no matching
 * case leaves resourcesIP empty.
 */
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using XTool;
using GameTool;

namespace HotUpdata
{
	public class HotUpdataManager : MonoBehaviour
	{
		

		public static HotUpdataManager Instance 
		{
			get
			{
				// Fallback for reads that happen before Awake; if no HotUpdataManager exists in
				// the scene, this still returns null.
				if (_instance==null) {
					_instance=FindObjectOfType<HotUpdataManager>();
				}
				return _instance;
			}
		}
		
		void Awake()
		{
			_instance = this;
			// Keeps this object, and the settings it pushed into statics, from being destroyed
			// when a new scene loads.
			DontDestroyOnLoad(this.gameObject);
			initHotUpdataModel();
		}
		
		void initHotUpdataModel()
		{
			// HotUpdataTool.LoadAssetPrefab reads this flag to choose between Resources and asset
			// bundle files on disk.
			HotUpdataTool.isAddHotUpdata=openHotUpdata;
			XDebug._enablePrint = enableDebugLog;
			XDebug.Log("==================调试模式开启成功==================",isPrint:true);
			switch (resIP) 
			{
			case ResourceCode.zhTW:
				resourcesIP="https://cdn-tw.example/resource/simple/androidRes";
				break;
			case ResourceCode.zhTWIphone:
				resourcesIP="https://cdn-tw.example/resource/simple/appstoreRes";
				break;
			case ResourceCode.TencentY:
				resourcesIP="http://cdn-cn.example/resource/tencent/androidRes";
				break;
			case ResourceCode.zhCN:
				resourcesIP="http://203.0.113.10/resource/simple/androidRes";
				break;
			case ResourceCode.zhCNIphone:
				resourcesIP="http://203.0.113.10/resource/simple/appstoreRes";
				break;
			case ResourceCode.Test:
				resourcesIP="http://203.0.113.20/resource/test/androidRes";
				break;
			case ResourceCode.TestIphone:
				resourcesIP="http://203.0.113.20/resource/test/appstoreRes";
				break;
			// Any other code leaves resourcesIP at its initial empty string.
			default:
				break;
			}

		}
		#region ResourcesIP
		public string resourcesIP=string.Empty;
		#endregion
		
		#region Variable
		private static HotUpdataManager _instance;
		[SerializeField]
		private bool openHotUpdata;

		/// <summary>
		/// debug-资源IP , false-内网IP
		/// </summary>
		public ResourceCode resIP=ResourceCode.Test;

		public bool enableDebugLog;

		/// <summary>
		/// 关闭新手引导
		/// </summary>
		public bool disableNewLeader;
		#endregion
	}
}
