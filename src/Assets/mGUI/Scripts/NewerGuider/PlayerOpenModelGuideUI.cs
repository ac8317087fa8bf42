/*
 * A singleton guide overlay that persists across scene loads. Awake finds its child nodes by fixed
 * paths and adds the PlayerOpenModelGuideMgr component. Callers first place the overlay with
 * SetParent or ResetAll. Then InitFunctionGuidePage highlights CopyBtn in place, or
 * CopyFunctionGuidePage clones it along with every button in CopyAllBtnMap. Both page methods
 * place the finger and text bubble relative to the button and route its clicks to
 * PlayerOpenModelGuideHelp. SetLayer and SetDepth set the draw order of the frame and background
 * panels.
 */
using System.Collections.Generic;
using UnityEngine;
using XTool;

namespace NewerGuider
{
	/// <summary>
	/// 玩家打开模块引导UI
	/// </summary>
	public class PlayerOpenModelGuideUI : MonoBehaviour
	{
		Transform FingeBtn;
		
		[HideInInspector]
		public Transform Billboard;
		
		Transform guideBtn;
		
		Transform gridHead;
		
		UILabel txtContext;
		
		GameObject bgPanel;
		
		public GameObject copyBtnParent;
		
		public GameObject mainObject;
		
		public static PlayerOpenModelGuideUI Instance ;
		
		PlayerOpenModelGuideMgr mPlayerGuideMgr;
		
		/// <summary>
		/// Callers must set this before either page method, since both read its parent, position
		/// and object.
		/// </summary>
		public Transform CopyBtn{ get { return guideBtn; } set { guideBtn = value; } }

		/// <summary>
		/// Keys are buttons shown as non-clickable copies during a page; only the keys are read
		/// here.
		/// </summary>
		public Dictionary<Transform,Vector3> CopyAllBtnMap = new Dictionary<Transform, Vector3>();
		
		/// <summary>
		/// Collects the clones made in CopyFunctionGuidePage; nothing here clears it.
		/// </summary>
		public BetterList<GameObject> CreateAllBtnList = new BetterList<GameObject> ();
		

		void Awake ()
		{
			Instance = this;
			// These paths must exist under this object; if one is missing, Find returns null and
			// the calls that follow throw.
			FingeBtn = transform.Find ("FramePanel/Parent/GuideBtn");
			Billboard = transform.Find ("FramePanel/Parent/MovePoint");
			gridHead = Billboard.Find ("Grid");
			txtContext = transform.Find ("FramePanel/Parent/MovePoint/BG/Context").GetComponent<UILabel> ();
			bgPanel = transform.Find("BGPanel").gameObject;
			// The component is added after Instance is set, so its Start can cache this UI.
			mPlayerGuideMgr = gameObject.AddComponent<PlayerOpenModelGuideMgr>();
			FingeBtn.gameObject.SetActive(false);
			txtContext.text = string.Empty;
			DontDestroyOnLoad(gameObject);
		}
		
		void OnDestroy ()
		{
			FingeBtn = null;
			Billboard = null;
			gridHead = null;
			Instance = null;
			txtContext = null;
			if(bgPanel != null)
			{
				// bgPanel may have been moved under another parent by SetBGPanelParent, so it is
				// destroyed explicitly rather than relying on this object's children.
				Destroy(bgPanel);
			}
			bgPanel = null;
		}

		//背景颜色面板
		public PlayerOpenModelGuideUI SetBGPanelParent(GameObject obj)
		{	
			
			bgPanel.transform.parent = obj.transform;
			bgPanel.transform.localPosition = Vector3.zero;
			bgPanel.transform.localScale = Vector3.one;
			// Turning the panel off and on again gives its components OnDisable and OnEnable after
			// the parent change.
			bgPanel.SetActive(false);
			bgPanel.SetActive(true);
			return this;
		}
		//背景颜色面板
		public PlayerOpenModelGuideUI SetBGPanelEnable()
		{	
			
			bgPanel.GetComponent<UIPanel>().enabled = true ;
			return this;
		}
		
		//初始化重置
		public void ResetAll()
		{
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			Billboard.transform.parent.gameObject.SetActive(true);
			SetBGPanelParent(gameObject);
			SetGridDirction(false);
			// Sort order 4 for both panels, which puts the finger particles at 5.
			SetLayer(4);
			PlayerOpenModelGuideSound.mInstance.Reset();
			enabled = true;
			mPlayerGuideMgr.enabled = true;
		}
		
		public void SetParent(Transform parent)
		{
			transform.parent = parent;
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
		}
		
		public void SetGridDirction(bool isNor)
		{
			// true places the grid at (-69,48); false places it at (398,48).
			gridHead.localPosition = isNor?new Vector3(-69,48,0f):new Vector3(398,48,0);
			int num = isNor?1:-1;
			// x * num * sign(x) equals |x| * num, so true always gives a positive x scale and
			// false a mirrored one. For example, x = -1.2 with true gives -1.2 * 1 * -1 = 1.2, so
			// repeated calls do not flip it back and forth.
			gridHead.localScale = new Vector3(gridHead.localScale.x* num*Mathf.Sign(gridHead.localScale.x), gridHead.localScale.y,gridHead.localScale.z);
		}
		
		public PlayerOpenModelGuideUI SetLayer(int sortLayer)
		{
			transform.Find("FramePanel").GetComponent<UIPanel>().sortingOrder = sortLayer;
			bgPanel.GetComponent<UIPanel>().sortingOrder = sortLayer;
			ParticleSortLayer psl = FingeBtn.GetComponentInChildren<ParticleSortLayer>();
			// One above the panels, so the finger effect draws over them.
			psl.SetOrderLayer( sortLayer+1);
			return this;
		}
		
		public PlayerOpenModelGuideUI SetDepth(int depth)
		{
			transform.Find("FramePanel").GetComponent<UIPanel>().depth = depth;
			return this;
		}
		
		
		//activity guider
		public void ShowGuider(bool isActive = true)
		{
			// The Billboard's parent is FramePanel/Parent, which also holds the finger and the
			// copied buttons.
			bgPanel.SetActive(isActive);
			Billboard.transform.parent.gameObject.SetActive (isActive);
		}
		
		public void ShowFinger(bool isShow)
		{
			// Showing the finger hides the dim background and the text bubble.
			if (isShow) {
				bgPanel.SetActive(false);
				Billboard.transform.gameObject.SetActive(false);
				FingeBtn.gameObject.SetActive(true);
			} else {
				bgPanel.SetActive(true);
				Billboard.transform.gameObject.SetActive(true);
				FingeBtn.gameObject.SetActive(true);
			}
			
		}
//不能根绝活动类型初始化 根据本身UI提供数据
		public GameObject InitFunctionGuidePage(PlayerGuideSetup data, Vector3 textPos,Vector3 effectPos,Vector3 btnPos)
		{
			// The guide data must hold a row whose ID equals data.setup, because its content is
			// read directly.
			string str =string.Format("{0}",mPlayerGuideMgr.LoadPBGuideData(data).content);
			
			// Moves the real button under the frame so it draws on the guide panel.
			CopyBtn.parent = transform.Find ("FramePanel/Parent");
			CopyBtn.gameObject.SetActive (false);
			// The off/on toggle gives the button's components OnDisable and OnEnable under the new
			// parent.
			CopyBtn.gameObject.SetActive (true);
			// Each call adds another handler, so showing the same button twice calls
			// ClickButtonEffect twice per click.
			UIEventListener.Get(CopyBtn.gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
			// Offsets are relative to the button's local position. For example, effectPos (0,-20)
			// with the button at (100,50) puts the finger at (100,30).
			FingeBtn.localPosition = effectPos + CopyBtn.localPosition; 
			Billboard.localPosition = textPos + CopyBtn.localPosition;
			txtContext.text = str;
			FingeBtn.gameObject.SetActive(true);
			Billboard.gameObject.SetActive(true);
			SetGridDirction(true);
			return CopyBtn.gameObject;
		}
		
		public GameObject CopyFunctionGuidePage(PlayerGuideSetup data, string btnName,Vector3 textPos,Vector3 effectPos,Vector3 btnPos)
		{
			string str =string.Format("{0}",mPlayerGuideMgr.LoadPBGuideData(data).content);
			
			// The button is cloned rather than moved, and the original is hidden a few lines
			// below.
			var copy_tra = (GameObject.Instantiate(CopyBtn.gameObject) as GameObject).transform;
			copy_tra.parent = transform.Find("FramePanel/Parent");
			copy_tra.localPosition = CopyBtn.localPosition;
			copy_tra.localScale = CopyBtn.localScale;
			copy_tra.name = btnName;
			copy_tra.gameObject.layer = gameObject.layer;
			CopyBtn.gameObject.SetActive(false);
			
			//移除按钮组件
			if (copy_tra.transform.GetComponent<UIButton> ()) {
				// DestroyImmediate removes UIButton at once, so the clone has no hover or press
				// tint but keeps its collider for clicks.
				DestroyImmediate(copy_tra.transform.GetComponent<UIButton>());
			}
			
			if (copy_tra.GetComponent<BoxCollider> ()) {
				copy_tra.GetComponent<BoxCollider> ().enabled = true;
			}

			// Removing the drag component stops the clone from forwarding drags to a scroll view.
			UIDragScrollView sccollview = copy_tra.GetComponent<UIDragScrollView>();
			if(sccollview != null)
				DestroyImmediate(sccollview);
			
			UIEventListener.Get(copy_tra.gameObject).onClick += PlayerOpenModelGuideHelp.mInstance.ClickButtonEffect;
			FingeBtn.localPosition = effectPos + copy_tra.localPosition; 
			Billboard.localPosition = textPos + copy_tra.localPosition;
			txtContext.text = str;
			FingeBtn.gameObject.SetActive(true);
			Billboard.gameObject.SetActive(true);
			SetGridDirction(true);
			
			// Each listed button is cloned beside the copy with its collider off, and the original
			// is hidden. The clone gets the original's localPosition, which was relative to the
			// original's own parent.
			foreach (var kv in CopyAllBtnMap)
			{
				GameObject go = Instantiate (kv.Key.gameObject) as GameObject;
				go.transform.parent = copy_tra.parent;
				go.transform.localScale = kv.Key.localScale;
				go.transform.localPosition = kv.Key.localPosition;

				//设置为不可点击
				BoxCollider box = go.GetComponent<BoxCollider> ();
				if (box != null) {					
					box.enabled = false;
				}
				kv.Key.gameObject.SetActive(false);
				CreateAllBtnList.Add (go);

				UIButton btn = go.GetComponent<UIButton>();
				if(btn != null)
				{
					DestroyImmediate(btn);
				}
			}
			
			return copy_tra.gameObject;
		}
	}
}
