/*
 * Dialog for a hero's rebirth. SetHeroTurnBackInfo fills the before and after stats, the portraits
 * and three material slots from the hero's generals data, and records heroId and whether the
 * materials suffice. The rebirth button checks the conditions in order and sends the request only
 * when all of them pass. On the server's confirmation, the hero's local state is reset, its skills
 * are replaced, the material costs are read back from the slot labels and deducted, and the open
 * hero screen is refreshed. SetHeroTurnBackInfo must run before any click or reply is handled.
 */
using UnityEngine;
using System.Collections.Generic;

public class TurnBackInfoUI : GameBehaviour {

	/// <summary>
	/// Set by SetHeroTurnBackInfo; the click and reply handlers look the hero up by this id.
	/// </summary>
	private int heroId;

	private List<GameObject> goList = new List<GameObject>();

	/// <summary>
	/// Starts true and is only ever set to false, by SetHeroTurnBackInfo, when a slot's owned count
	/// is below its cost.
	/// </summary>
	private bool isItemEnough = true;

	// Use this for initialization
	void Start () {

	}

	public void OnClickButton(GameObject go)
	{
		// Any object whose name contains "Material" toggles its ProomptText description and
		// returns, so material slots never reach the switch.
		if(go.name.Contains("Material"))
		{
			if(go.transform.Find("ProomptText").gameObject.activeSelf)
			{
				go.transform.Find("ProomptText").gameObject.SetActive(false);
			}
			else
			{
				go.transform.Find("ProomptText").gameObject.SetActive(true);
			}
			return;
		}
		switch (go.name)
		{
		case "TurnBackBtn":
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
			/**判断转生材料是否足够，并发出转生请求**/
			Hero _hero = GameManager.Instance.HeroDictionary[this.heroId];
			// Only the first failing check is reported, in this order: title level below 5, hero
			// level below 50, materials short, then the player's level below entry 16 of
			// LocalPBLeadProperty.
			if(_hero.titlelv < 5)
			{
				GameObject _error_prompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
				_error_prompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning,"爵位封王才能轉生");
			}
			else if(_hero.lv < 50)
			{
				GameObject _error_prompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
				_error_prompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning,"等級需要達到50級");
			}
			else if(!isItemEnough)
			{
				GameObject _error_prompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
				_error_prompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning,"轉生材料不足");
			}
			else if(GameManager.Instance.UserInfo.lv < GameManager.Instance.LocalPBLeadProperty[16].LV)
			{
				GameObject _error_prompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
				_error_prompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning,string.Format("轉生{0}級開啟",GameManager.Instance.LocalPBLeadProperty[16].LV));
			}
			else
			{
				// LoadNetWork runs before the request is sent; the outcome arrives in
				// onMessageSuccessCallback.
				LoadNetWork();
				GameManager.Instance.NetworkManager.SendHeroTurnBackReq(heroId);
			}
			break;
		case "CloseBtn":
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Close01);
			Destroy (gameObject);
			break;
		}
	}

	protected override void onMessageSuccessCallback( warprotocol.SCPackage packet){
		warprotocol.CS_CMD cmd = packet.head.cmd;
		switch (cmd) {
		case warprotocol.CS_CMD.CS_REQ_CMD_HERO_CONVERY_REQ:/**将领转生**/
			Hero _hero = GameManager.Instance.HeroDictionary[this.heroId];
			//将领转生之后把等级改为1.经验改为0，改变将领状态
			_hero.convertnum = 1;
			// Along with convertnum set to 1, the hero's exp and titleval restart from zero.
			_hero.exp = 0;
			_hero.titleval=0;

			int _exp = 0;
			// The level is recomputed from exp 0 with the "GeneralsExp" table rather than set
			// directly; LvByExp writes the next-level threshold into _exp through ref, and that
			// becomes nextExp.
			_hero.lv = GameManager.Instance.LvByExp(_hero.exp,ref _exp,"GeneralsExp");
			_hero.nextExp = _exp;

			GameManager.Instance.SetHeroAttackAttribute(_hero);
			GameData.PBGeneralsProperty _generals = GameManager.Instance.LocalPBGeneralsDictionary[this.heroId];
			// The old skills are dropped, and each '|'-separated entry of ZS1Skill becomes one
			// skill id, so "5|9" yields two skills with ids 5 and 9.
			_hero.heroskill.Clear();
			string[] _skillStrArr = _generals.ZS1Skill.Split('|');
			for(int i=0; i< _skillStrArr.Length; i++)
			{
				warprotocol.OneHeroSkill _oneHeroSkill = new warprotocol.OneHeroSkill();
				_oneHeroSkill.id = int.Parse(_skillStrArr[i]);
				_hero.heroskill.Add(_oneHeroSkill);
			}
			
			// Item ids and costs are read back from the labels SetHeroTurnBackInfo wrote. Num
			// holds "owned/cost", so for "3/5", Split('/')[1] gives 5, which is the amount
			// deducted.
			int _itemId = int.Parse(transform.Find("FramePanel/Content/Material1/Id").GetComponent<UILabel>().text);
			int _useItemNum = int.Parse(transform.Find("FramePanel/Content/Material1/Num").GetComponent<UILabel>().text.Split('/')[1]) ;
			GameManager.Instance.ItemDictionary[_itemId].num -= _useItemNum;

			// Each consumed item is also reported to the profiler tool with its count and sell
			// price.
			ChannelManager.Instance.profilerTool.Use(_itemId,_useItemNum,GameManager.Instance.LocalPBItemDictionary[_itemId].SellPrice);

			_itemId = int.Parse(transform.Find("FramePanel/Content/Material2/Id").GetComponent<UILabel>().text);
			_useItemNum = int.Parse(transform.Find("FramePanel/Content/Material2/Num").GetComponent<UILabel>().text.Split('/')[1]) ;
			GameManager.Instance.ItemDictionary[_itemId].num -= _useItemNum;

			ChannelManager.Instance.profilerTool.Use(_itemId,_useItemNum,GameManager.Instance.LocalPBItemDictionary[_itemId].SellPrice);

			_itemId = int.Parse(transform.Find("FramePanel/Content/Material3/Id").GetComponent<UILabel>().text);
			_useItemNum = int.Parse(transform.Find("FramePanel/Content/Material3/Num").GetComponent<UILabel>().text.Split('/')[1]) ;
			GameManager.Instance.ItemDictionary[_itemId].num -= _useItemNum;

			ChannelManager.Instance.profilerTool.Use(_itemId,_useItemNum,GameManager.Instance.LocalPBItemDictionary[_itemId].SellPrice);

			// Refreshes the turn-back list if that screen is open; otherwise it refreshes the hero
			// info screen, where the soldier and skill panels are redrawn only if they are
			// currently shown.
			GameObject _go = GameObject.Find("TurnBackManager");
			if(_go != null) 
			{
				_go.GetComponent<TurnBackManager>().MakeGeneralskList();
			}
			else
			{
				_go = GameObject.Find("HeroInfoManarge");
				if(_go != null) 
				{
					HeroInfoManarge _HeroInfoManarge = _go.GetComponent<HeroInfoManarge>();
					_HeroInfoManarge.SetHeroInfo(this.heroId);
					if(_HeroInfoManarge.RightSoldierInfo.activeSelf)
					{
						_HeroInfoManarge.SetSoldierInfo();
					}
					if(_HeroInfoManarge.RightSkill.activeSelf)
					{
						_HeroInfoManarge.SetHeroSkillInfo();
					}
				}
			}
			// Unity destroys the object at the end of the frame, so the effect load on the next
			// line still runs; the effect goes under the FramePanel of the screen found above.
			Destroy(gameObject);
			this.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TurnBackEffect],_go.transform.Find("FramePanel"));
			break;
		}
	}

	public void SetHeroTurnBackInfo(int heroId)
	{
		this.heroId = heroId;
		Hero _hero = GameManager.Instance.HeroDictionary[heroId];

		GameData.PBGeneralsProperty _generals = GameManager.Instance.LocalPBGeneralsDictionary[heroId];

		Transform _turnBackBefore = transform.Find ("FramePanel/Content/TurnBackBefore");
		_turnBackBefore.Find ("NameText").GetComponent<UILabel>().text = _generals.Name;
		// The before column shows the base stats from the generals table, not the hero's current
		// values.
		_turnBackBefore.Find ("AttackText").GetComponent<UILabel>().text = _generals.Attack.ToString();
		_turnBackBefore.Find ("DefenseText").GetComponent<UILabel>().text = _generals.Defense.ToString();
		_turnBackBefore.Find ("IntelligenceText").GetComponent<UILabel>().text = _generals.Intelligence.ToString();
		_turnBackBefore.Find ("HpText").GetComponent<UILabel>().text = _generals.Hp.ToString();
		// The atlas name takes a number from the id: for 110123, 110123 % 11000 = 123, and 123 /
		// 10 = 12 in integer division, giving HeroActionAtlas12.
		_turnBackBefore.Find ("HeroIconScale/HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" +  (heroId % 11000 ) / 10, typeof(UIAtlas)) as UIAtlas;
		_turnBackBefore.Find ("HeroIconScale/HeroIcon").GetComponent<UISprite>().spriteName = _hero.id + "_U_Pose_00_0001";
		_turnBackBefore.Find ("HeroIconScale/HeroIcon").GetComponent<UISprite>().enabled = true;
		_turnBackBefore.Find ("HeroIconScale/HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = heroId.ToString();
		_turnBackBefore.Find ("HeroIconScale/HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;


		Transform _turnBackLater = transform.Find ("FramePanel/Content/TurnBackLater");
		// The after column uses the ZS1 fields of the same generals entry.
		_turnBackLater.Find ("NameText").GetComponent<UILabel>().text = _generals.ZS1name;
		_turnBackLater.Find ("AttackText").GetComponent<UILabel>().text = _generals.ZS1Attack.ToString();
		_turnBackLater.Find ("DefenseText").GetComponent<UILabel>().text = _generals.ZS1Defense.ToString();
		_turnBackLater.Find ("IntelligenceText").GetComponent<UILabel>().text = _generals.ZS1Intelligence.ToString();
		_turnBackLater.Find ("HpText").GetComponent<UILabel>().text = _generals.ZS1Hp.ToString();
		string _heroStr = _hero.id + "_U_Pose_00_0001";
		UIAtlas _turnBackHeroAtlas = new UIAtlas();
		_turnBackHeroAtlas = Resources.Load("AtlasPrefabs/TurnBackHero/TurnBackHeroAtlas", typeof(UIAtlas)) as UIAtlas;
		// The dedicated rebirth atlas is used only for quality 4 heroes whose pose sprite it
		// contains; otherwise the before column's atlas is reused.
		if(_generals.quality ==4 && _turnBackHeroAtlas.GetSprite(_heroStr)!=null)
		{
			_turnBackLater.Find ("HeroIconScale/HeroIcon").GetComponent<UISprite>().atlas = _turnBackHeroAtlas;
		}else{
			_turnBackLater.Find ("HeroIconScale/HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" +  (heroId % 11000 ) / 10, typeof(UIAtlas)) as UIAtlas;
		}
		_turnBackLater.Find ("HeroIconScale/HeroIcon").GetComponent<UISprite>().spriteName = _heroStr;
		_turnBackLater.Find ("HeroIconScale/HeroIcon").GetComponent<UISprite>().enabled = true;
		_turnBackLater.Find ("HeroIconScale/HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = heroId.ToString();
		_turnBackLater.Find ("HeroIconScale/HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
		
		// ZS1Cost is parsed into a list, and its first three entries fill Material1 to Material3,
		// one entry per slot.
		List<warprotocol.OneItem> _oneItemCostStr = GameTool.Tool.AnalysisDateTable(_generals.ZS1Cost);
		//Material1
		int _itemId1 = _oneItemCostStr[0].id;
		int _cost1 = _oneItemCostStr[0].num;
		int _userItemNum = GameManager.Instance.ItemDictionary[_itemId1].num;
		GameData.PBItemProperty _itemProperty1 = GameManager.Instance.LocalPBItemDictionary[_itemId1];
		transform.Find ("FramePanel/Content/Material1/Id").GetComponent<UILabel> ().text = _itemId1.ToString();
		transform.Find ("FramePanel/Content/Material1/Icon").GetComponent<UISprite>().spriteName = _itemProperty1.Icon;
		// With 3 owned and a cost of 5, the label reads "3/5" in red and isItemEnough becomes
		// false; with 5 or more owned, the label shows white.
		transform.Find ("FramePanel/Content/Material1/Num").GetComponent<UILabel>().text = string.Format("{0}/{1}",_userItemNum,_cost1);
		transform.Find ("FramePanel/Content/Material1/ProomptText").GetComponent<UILabel>().text = _itemProperty1.Description;
		if(_userItemNum < _cost1)
		{
			if(isItemEnough)
			{
				isItemEnough = false;
			}
			transform.Find ("FramePanel/Content/Material1/Num").GetComponent<UILabel>().color = Color.red;
		}
		else
		{
			transform.Find ("FramePanel/Content/Material1/Num").GetComponent<UILabel>().color = Color.white;
		}

		//Material2
		_itemId1 = _oneItemCostStr[1].id;
		_cost1 = _oneItemCostStr[1].num;
		_userItemNum = GameManager.Instance.ItemDictionary[_itemId1].num;
		_itemProperty1 = GameManager.Instance.LocalPBItemDictionary[_itemId1];
		transform.Find ("FramePanel/Content/Material2/Id").GetComponent<UILabel> ().text = _itemId1.ToString();
		transform.Find ("FramePanel/Content/Material2/Icon").GetComponent<UISprite>().spriteName = _itemProperty1.Icon;
		transform.Find ("FramePanel/Content/Material2/Num").GetComponent<UILabel>().text = string.Format("{0}/{1}",_userItemNum,_cost1);;
		transform.Find ("FramePanel/Content/Material2/ProomptText").GetComponent<UILabel>().text = _itemProperty1.Description;
		if(_userItemNum < _cost1)
		{
			if(isItemEnough)
			{
				isItemEnough = false;
			}
			transform.Find ("FramePanel/Content/Material2/Num").GetComponent<UILabel>().color = Color.red;
		}
		else
		{
			transform.Find ("FramePanel/Content/Material2/Num").GetComponent<UILabel>().color = Color.white;
		}

		//Material3
		_itemId1 = _oneItemCostStr[2].id;
		_cost1 = _oneItemCostStr[2].num;
		_userItemNum = GameManager.Instance.ItemDictionary[_itemId1].num;
		_itemProperty1 = GameManager.Instance.LocalPBItemDictionary[_itemId1];
		transform.Find ("FramePanel/Content/Material3/Id").GetComponent<UILabel> ().text = _itemId1.ToString();
		transform.Find ("FramePanel/Content/Material3/Icon").GetComponent<UISprite>().spriteName = _itemProperty1.Icon;
		transform.Find ("FramePanel/Content/Material3/Num").GetComponent<UILabel>().text = string.Format("{0}/{1}",_userItemNum,_cost1);;
		transform.Find ("FramePanel/Content/Material3/ProomptText").GetComponent<UILabel>().text = _itemProperty1.Description;
		if(_userItemNum < _cost1)
		{
			if(isItemEnough)
			{
				isItemEnough = false;
			}
			transform.Find ("FramePanel/Content/Material3/Num").GetComponent<UILabel>().color = Color.red;
		}
		else
		{
			transform.Find ("FramePanel/Content/Material3/Num").GetComponent<UILabel>().color = Color.white;
		}

	}

	void OnDestroy ()
	{
		ClearAll();
		Resources.UnloadUnusedAssets ();
	}

	private void DestroyGameObject(){
		foreach(GameObject _go in goList){
			Destroy(_go);
		}
		goList.Clear();
	}

	private void ClearAll(){
		// Drops the list reference when the dialog is destroyed.
		goList = null;
	}
}
