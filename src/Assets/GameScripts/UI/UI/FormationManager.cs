/*
 * Shows the player's heroes as a formation grid during a timed activity. If the activity is over
 * or no hero is owned, it shows a warning instead, and that warning's callback loads the main
 * city. Awake registers the singleton and finds the scroll view. Start checks the remaining time
 * and the hero count, plays the transition tweens, lays out the grid and then fits the scroll view
 * to the screen's aspect ratio. A delayed LeanTween call repeats the fitting a moment later, and
 * OnDestroy cancels it by the id kept in _id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class FormationManager : GameBehaviour {

	private GameObject FormationPool;

	private Transform MapScrollView;
	
	private static FormationManager m_Instance = null;
	
	private List<GameObject> goList = new List<GameObject>();

	private int _id = -1;

	/// <summary>
	/// This lambda is built in a field initializer, which cannot reference the instance, so it
	/// reaches this object through the static Instance set in Awake.
	/// </summary>
	private Action actionR_EndActivity = () => {
		Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, Instance.gameObject);
	};
	
	public static FormationManager Instance {
		get { return m_Instance; } 
	}
	
	void Awake ()
	{
		// Instance is set here, before any Start runs, so Instance and actionR_EndActivity are
		// usable from Start onward.
		m_Instance = this;
		
		MapScrollView = transform.Find("FramePanel/MapScrollView");
	}
	
	// Use this for initialization
	void Start()
	{
		// This is the remaining activity time; zero or less means the activity is over and no grid
		// is built.
		int _time = GameManager.Instance.ThroneTimeRemaining - GameManager.Instance.NowTime;
		if (_time <= 0) {
			EndActivity ();
			return;
		}
		if (GameManager.Instance.HeroList.Count == 0) {
			GameTool.Tool.CreateWarnView("提示","確定","你人手不夠，快去招兵買馬吧。",actionR_EndActivity);
			return;
		} 
		FormationPool = transform.Find ("FramePanel/MapScrollView/FormationPool").gameObject;
		// Every TweenPosition and TweenAlpha under TransitionLoading is re-enabled and rewound so
		// the transition plays from its start each time the view opens;
		// TweenTransitionLoadingFinishing hides the panel again.
		transform.Find("FramePanel/TransitionLoading").gameObject.SetActive(true);
		foreach (TweenPosition _tp in transform.Find("FramePanel/TransitionLoading").GetComponentsInChildren<TweenPosition>())
		{
			_tp.enabled = true;
			_tp.ResetToBeginning();
		}
		foreach(TweenAlpha _ta in transform.Find("FramePanel/TransitionLoading").GetComponentsInChildren<TweenAlpha>())
		{
			_ta.enabled = true;
			_ta.ResetToBeginning();
		}
		LoadFormationList ();
		// The layout is authored for 1280x720, and _deltaAspect compares the screen's aspect with
		// that. For 2340x1080, a width scale of 1.828 and a height scale of 1.5 give about 1.219,
		// so the panel's x offset grows by that factor and the clip width becomes about 1560.
		float _widthScale = (float)Screen.width / 1280f;
		float _heightScale = (float)Screen.height / 720f;
		float _deltaAspect = _widthScale / _heightScale;
		{
			MapScrollView.localScale = Vector3.one;
			MapScrollView.localPosition = new Vector3(MapScrollView.localPosition.x * _deltaAspect, MapScrollView.localPosition.y, 0);
			Vector4 _panelClip = MapScrollView.GetComponent<UIPanel>().clipRange;
			_panelClip.z = _deltaAspect * 1280f;
			MapScrollView.GetComponent<UIPanel>().clipRange = _panelClip;
			// The clip offset mirrors the panel's new local position so the clipped area stays
			// over the same content after the move.
			MapScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(-MapScrollView.localPosition.x, -MapScrollView.localPosition.y);
			UIScrollView _scrollView = MapScrollView.GetComponent<UIScrollView>();
			_scrollView.Press(false);
			// The same scale and clip offset are applied again 0.1 s later, and the scroll view is
			// pulled back inside its bounds; the null checks cover the view being destroyed before
			// the call fires.
			_id = LeanTween.delayedCall(0.1f,()=>{
				if (MapScrollView != null)
				{
					MapScrollView.localScale = Vector3.one;
					MapScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(-MapScrollView.localPosition.x, -MapScrollView.localPosition.y);
				}
				if (_scrollView != null)
				{
					_scrollView.Press(false);
					_scrollView.RestrictWithinBounds();
				}
	        }).id;
		}
	}

	public void EndActivity()
	{
		GameTool.Tool.CreateWarnView("提示", "確定", "活動已經結束", actionR_EndActivity);
	}

	public void OnClickButton (GameObject go)
	{
		// Return and Close play their own sounds below, so the generic click sound is skipped for
		// them.
		if (go.name != "ReturnBtn" && go.name != "CloseBtn") {
			GameManager.Instance.AudioManager.PlaySoundEffect (Common.Audio.AudioName.menu_click1);
		}
		
		switch (go.name) {
		case "ChangeSoldierBtn":
			// HeroManage is set up through static fields, so they are assigned before its prefab
			// is loaded on the next line.
			HeroManage.OpenUIPrefabName = RESOURCES_LOAD_PREFABS.FormationManager;
			HeroManage.ThetitleType = -1;
			LoadPrefab (RESOURCES_LOAD_PREFABS.HeroManager, gameObject);
			break;
		case "CampaignBtn":
			LoadPrefab(RESOURCES_LOAD_PREFABS.CampaignManager, gameObject);
			break;
		case "CloseBtn":
			GameManager.Instance.AudioManager.PlaySoundEffect (Common.Audio.AudioName.Close01);
			// This destroys the button's parent rather than this component's object directly.
			Destroy (go.transform.parent.gameObject);
			break;
		case "ReturnBtn":
			GameManager.Instance.AudioManager.PlaySoundEffect (Common.Audio.AudioName.Return);
			LoadPrefab (RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
			break;
		}
	}
	
	/// <summary>
	/// Places up to 60 heroes, strongest first, in rows of ten. x starts at 1200 and drops by 265
	/// per hero; after each tenth hero, x resets to 1200 and y rises by 250. Hero 0 sits at (1200,
	/// -620), hero 9 at (-1185, -620) and hero 10 at (1200, -370). Each hero's soldier sprite sits
	/// 65 above it.
	/// </summary>
	private void LoadFormationList ()
	{
		float _newfightingcapacity = 0f;

		int _x = 1200;
		
		int _y = -620;

		List<Hero> _list = GameManager.Instance.HeroList.OrderByDescending (p => p.FightingCapacity).ToList ();

		for (int i = 0; i < _list.Count && i < 60; i++) {
			Hero _hero = _list [i];
			
			GameData.PBGeneralsProperty _generals = GameManager.Instance.LocalPBGeneralsDictionary [_hero.id];
			
			GameObject _heroGameObject = LoadPrefab (ResourcesManager.instance.LocalResourcesPathDictionary [RESOURCES_LOAD_PREFABS.HeroPrepare], FormationPool.transform);
			
			string _heroSpriteName = _hero.id + "_U_Prepare_08_0001";
			
			UIAtlas _heroAtlas = new UIAtlas ();
			
			_heroAtlas = Resources.Load ("AtlasPrefabs/KingHeroAtlas3", typeof(UIAtlas)) as UIAtlas;
			// The third atlas is used only for a converted hero of quality 4 whose sprite that
			// atlas actually contains; otherwise the id threshold picks between the first two
			// atlases.
			if (_hero.convertnum > 0 && _generals.quality == 4 && _heroAtlas.GetSprite (_heroSpriteName) != null) {
				_heroGameObject.GetComponent<UISprite> ().atlas = _heroAtlas as UIAtlas;
			} else if (_hero.id < 110050) {
				_heroGameObject.GetComponent<UISprite> ().atlas = Resources.Load ("AtlasPrefabs/KingHeroAtlas1", typeof(UIAtlas)) as UIAtlas;
			} else {
				_heroGameObject.GetComponent<UISprite> ().atlas = Resources.Load ("AtlasPrefabs/KingHeroAtlas2", typeof(UIAtlas)) as UIAtlas;
			}
			_heroGameObject.GetComponent<UISprite> ().spriteName = (_heroSpriteName);
			
			_heroGameObject.GetComponent<UISpriteAnimation> ().namePrefix = _hero.id.ToString ();
			
			_heroGameObject.GetComponent<UISpriteAnimation> ().enabled = true;
			
			_heroGameObject.transform.localPosition = new Vector3 (_x, _y, 0);
			
			GameObject _soldierGameObject = LoadPrefab (ResourcesManager.instance.LocalResourcesPathDictionary [RESOURCES_LOAD_PREFABS.SoldierPrepare], FormationPool.transform);
			
			// The soldier sprite comes from the hero's soldier type via its SoldierData modeId,
			// not from the hero id.
			int _soldiertypeid = GameManager.Instance.HeroDictionary [_hero.id].soldiertypeid;
			
			SoldierData _soldierData = DataManager.Instanta.GetSoldierDataByTypeId (_soldiertypeid);
			
			int _soldierspritecontinueidx = _soldierData.modeId;
			
			_soldierGameObject.GetComponent<UISprite> ().spriteName = string.Format ("{0}_U_Prepare_08_0001", _soldierspritecontinueidx);
			
			_soldierGameObject.GetComponent<UISpriteAnimation> ().namePrefix = _soldierspritecontinueidx.ToString ();

			_soldierGameObject.transform.localScale = Vector3.one;
			
			_soldierGameObject.transform.localPosition = new Vector3 (_x, _y + 65, 0);
				
			// Only placed heroes add to the total, so for a roster over 60 the total covers just
			// the top 60.
			_newfightingcapacity += _hero.FightingCapacity;
			_x -= 265;
			if ((i + 1) % 10 == 0) {
				_x = 1200;
				_y += 250;
			}
		}
		// Shows the placed count out of 60; for example, a roster of 75 reads "60/60".
		transform.Find ("FramePanel/RulesDescription/BattleWarriorText").GetComponent<UILabel> ().text = string.Format("{0}/60",_list.Count <=60 ? _list.Count : 60);
		transform.Find ("FramePanel/RulesDescription/AlwaysFightingText").GetComponent<UILabel> ().text = ((int)_newfightingcapacity).ToString ();

	}
	
	protected override void onMessageSuccessCallback (warprotocol.SCPackage packet)
	{
		warprotocol.CS_CMD cmd = packet.head.cmd;
	}
	
	void FixedUpdate ()
	{
		
	}
	
	void DestroyGameObject ()
	{
		foreach (GameObject _go in goList) {
			Destroy (_go);
		}
		goList.Clear ();
	}
	
	void OnDestroy ()
	{
		// Cancels the pending delayed fit so it does not run after this object is gone.
		LeanTween.cancel (_id);
		ClearAll ();
		CancelInvoke ();
		Resources.UnloadUnusedAssets ();
	}
	
	private void ClearAll ()
	{
		goList = null;
		FormationPool = null;
		Resources.UnloadUnusedAssets ();
	}
	public void TweenTransitionLoadingFinishing()
	{
		transform.Find("FramePanel/TransitionLoading").gameObject.SetActive(false);
	}
}
