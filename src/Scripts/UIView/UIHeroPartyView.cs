/*
 * Builds and refreshes a hero-party setup screen from a model and a control component that it
 * creates on its own GameObject. Awake creates the model and control, registers this view as an
 * observer, caches widgets found by path and hooks button events. Start reads the mode, enemy id
 * and world-boss data that callers set through InitAddPartyUIView and InitTodayHotPointData,
 * initializes the control, then configures the info panel for that mode. Model notifications
 * arrive through the Updata* methods, which reload lists from the model and rebuild widgets, while
 * clicks and drops are forwarded to the control.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.Linq;
using Debug = XTool.XDebug;

/// <summary>
/// 英雄设置里面的所有队列
/// </summary>
public partial class UIHeroPartyView : MonoBehaviour, IHeroPartyObserve, IHeroLuckObserver, IHeroListObserver
{
    /// <summary>
    /// 从头到尾的所有英雄
    /// </summary>
    private List<GameObject> heroListObj = new List<GameObject>();
    #region UIEvent String
    /// <summary>
    /// These are paths relative to this transform, resolved once in InitDefaultUI with
    /// transform.Find. If a node is renamed or moved in the prefab, Find returns null and the
    /// following GetComponent call throws.
    /// </summary>
    private string uiheroStorage_path = "FramePanel/Frame/HeroStorage";
    private string scrollView_path = "FramePanel/Frame/Widget/Bottom/ScrollViewBG/Scroll View";
    /// <summary>
    /// This is a Resources path loaded with Resources.Load, not a child path like the entries
    /// above.
    /// </summary>
    private string heroItemPrefab_path = "Prefabs/TeamPanel/HeroItemSlot";
    private string labelInfo1_path = "FramePanel/Frame/Widget/Bottom/Info";
    private string labelInfo2_path = "FramePanel/Frame/Widget/Bottom/Info/Num";
    private string labelIcon_path = "FramePanel/Frame/Widget/Bottom/Info/Icon";
    private string labelSlotName_path = "FramePanel/Frame/TopRight/txtSlotName";
    #endregion

    private IHeroPartyModel model;
    private IHeroPartyControl control;

    /// <summary>
    /// The default is AddPartyBattle, and InitAddPartyUIView replaces it. It is read in Start,
    /// InitAllInfoUI, InitDefinedInfoUI and UpdataHotHeroUI, so it must be set before Start to take
    /// effect.
    /// </summary>
    private HeroPartyUIView activeUIView = HeroPartyUIView.AddPartyBattle;
    private UILabel Info1;
    private UILabel Info2;
    private UISprite InfoIcon;


    private UILabel Info3;
    private UISprite InfoIcon2;

    #region KingArribute
    /// <summary>
    /// Shown only by InitKingAttUI, which InitFBInfoUI calls in battle mode.
    /// </summary>
    [SerializeField]
    private GameObject KingPanel;
    #endregion
    #region Enemu UI
    [SerializeField]
    private GameObject EnemySoldierObj;
    [SerializeField]
    private GameObject OverInfoObj;
    [SerializeField]
    private UILabel txtAddHeroNum;
    /// <summary>
    /// Indexed directly by the keys of the enemy soldier mask dictionary, so those keys must lie
    /// between 0 and Length-1.
    /// </summary>
    [SerializeField]
    private UISprite[] EnemySoldierArray;
    [SerializeField]
    private GameObject todayHotPointRoot;
    [SerializeField]
    private UILabel txtTodayBuf;
    [SerializeField]
    private GameObject heroIconPrefab;
    [SerializeField]
    private GameObject remaingNumRoot;
    /// <summary>
    /// Receives the current party list each time UpdataLuckUI runs.
    /// </summary>
    [SerializeField]
    private HeroLuckSkillFilter heroLuckSkill;
    /// <summary>
    /// One shared flag object that InitHeroFunction moves under whichever hero slot it is given.
    /// </summary>
    [SerializeField]
    private GameObject heroFlag;
    #endregion
    /// <summary>
    /// Label i shows the entry with key i in GameManager.Instance.SlotAtrributeMap, and each label
    /// stays hidden until UpdataSlotAttUI fills it.
    /// </summary>
    UILabel[] slotAtts;
    UILabel slotName;
    #region Init UI
    /// <summary>
    /// The model and control are created here rather than in Start, so SetReturnPanel, which calls
    /// the control, works right after the prefab is instantiated.
    /// </summary>
    private void Awake()
    {
        InitMVC();
        InitDefaultUI();
    }
    /// <summary>
    /// The order matters: the mode and enemyUid set by the caller go to the control before
    /// control.Init, and the mode-specific panel is built last, after the control has the view and
    /// model.
    /// </summary>
    private void Start()
    {
        if (mainObject)
        {
            mainObject.SetActive(false);
        }
        control.InitAddPartyUIView(activeUIView, enemyUid);
        control.Init(this, model);
        InitAllInfoUI();

    }
    #endregion
    #region IBaseView Members

    /// <summary>
    /// Runs a full refresh: it rebuilds the scroll list, the party storage, the battle number and
    /// the "count/max" label, in that order.
    /// </summary>
    public void UpdataHeroUI()
    {
        InitHeroList();
        InitHeroParty();
        InitBattleNum();
        InitAddHeroNum();
    }
    /// <summary>
    /// Builds a fresh list on every call; setting heroData to null only drops the local reference.
    /// </summary>
    public void UpdataLuckUI()
    {
        List<UIHeroPartyData> heroData = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroData);
        heroLuckSkill.InitLuckSkill(heroData);
        heroData = null;
    }

    #region IHeroListObserver Members

    public void UpdataHeroListUI()
    {
        InitHeroList();
    }
    #endregion
    /// <summary>
    /// Maps a hot hero id to the "txtHave" label on its icon and is filled in InitWorldBossInfoUI.
    /// The 9 is only the initial capacity.
    /// </summary>
    private Dictionary<int, UILabel> hotHeroMap = new Dictionary<int, UILabel>(9);
    /// <summary>
    /// Works only in world-boss mode. For each hot hero, the label is first set to red "not added"
    /// with IsAdd false, then overwritten with green "added" and IsAdd true if the party list
    /// contains that id. For example, if the hot heroes are 101 and 102 and the party holds 102,
    /// then 101 shows red and 102 shows green.
    /// </summary>
    public void UpdataHotHeroUI()
    {
        if (activeUIView != HeroPartyUIView.AddWorldBoss)
        {
            return;
        }
        // The model fills todayData by ref, and a null result stops the refresh before any label
        // is touched.
        model.LoadTodayHotPointData(ref todayData);
        if (todayData == null)
        {
            return;
        }
        List<UIHeroPartyData> heroData = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroData);

        for (int i = 0; i < todayData.uiTodayHeroData.Count; i++)
        {
            int heroId = todayData.uiTodayHeroData[i].ID;
            // The label lookup by id assumes that hotHeroMap has an entry for every id in
            // uiTodayHeroData.
            hotHeroMap[heroId].color = new Color32(255, 42, 0, 255);
            hotHeroMap[heroId].text = LanguageMgr.Get(R.Strings.txtHeroPartyNoAdd);
            todayData.uiTodayHeroData[i].IsAdd = false;

            var item = heroData.Find(a => a.ID == heroId);
            if (item != null)
            {
                hotHeroMap[heroId].color = new Color32(116, 255, 0, 255);
                hotHeroMap[heroId].text = LanguageMgr.Get(R.Strings.txtHeroPartyAdd);
                todayData.uiTodayHeroData[i].IsAdd = true;
            }
        }
    }
    #endregion

    #region UI
    #region InitUI
    /// <summary>
    /// Both components are added to this same GameObject, and this view registers once per observer
    /// interface so the model can send party, luck and hero-list changes separately.
    /// </summary>
    private void InitMVC()
    {
        model = gameObject.AddComponent<UIHeroPartyModel>();
        control = gameObject.AddComponent<UIHeroPartyControl>();
        model.RegisterObserver(this as IHeroPartyObserve);
        model.RegisterObserver(this as IHeroLuckObserver);
        model.RegisterObserver(this as IHeroListObserver);
    }

    /// <summary>
    /// scrollArea has to be assigned before InitButton runs, because InitButton attaches the drop
    /// handler to it. The slot attribute labels and the slot name start hidden until
    /// UpdataSlotAttUI shows them.
    /// </summary>
    private void InitDefaultUI()
    {
        BGimg = transform.Find("Background").GetComponent<UITexture>();
        #region Button Group
        Info1 = transform.Find(labelInfo1_path).GetComponent<UILabel>();
        Info2 = transform.Find(labelInfo2_path).GetComponent<UILabel>();
        InfoIcon = transform.Find(labelIcon_path).GetComponent<UISprite>();

        #region ExtendInfoPanel

        Info3 = Info1.transform.Find("Num1").GetComponent<UILabel>();
        InfoIcon2 = Info1.transform.Find("Icon1").GetComponent<UISprite>();
        Info3.gameObject.SetActive(false);
        InfoIcon2.gameObject.SetActive(false);
        #endregion
        #endregion

        heroStorage = transform.Find(uiheroStorage_path).GetComponent<UIHeroStorage>();
        scrollView = transform.Find(scrollView_path).GetComponent<UIScrollView>();
        // The scroll view's parent serves as the drop target for dragged hero items.
        scrollArea = scrollView.transform.parent.gameObject;

        // Loaded once here and reused as the template for every list item in InitHeroList.
        heroItemPrefab = (GameObject)Resources.Load(heroItemPrefab_path, typeof(GameObject));

        InitButton();

        slotAtts = heroStorage.transform.Find("AtrributePanel").gameObject.GetComponentsInChildren<UILabel>();
        for (int i = 0; i < slotAtts.Length; i++)
        {
            slotAtts[i].gameObject.SetActive(false);
        }

        slotName = transform.Find(labelSlotName_path).GetComponent<UILabel>();
        slotName.gameObject.SetActive(false);
    }

    /// <summary>
    /// Modes without a case keep the default widgets. The Defined and Plunder modes share one
    /// method that branches on the mode. Every path ends by refreshing the "count/max" label.
    /// </summary>
    private void InitAllInfoUI()
    {
        switch (activeUIView)
        {
            case HeroPartyUIView.AddUnionBoss:
                InitUnionBossInfoUI();
                break;
            case HeroPartyUIView.AddPartyBattle:
                InitFBInfoUI();
                break;
            case HeroPartyUIView.AddPartyDefined://防守军团
            case HeroPartyUIView.AddPartyPlunder:
                InitDefinedInfoUI();
                break;
            case HeroPartyUIView.AddPartyPvp:
                InitPVPInfoUI();
                break;
            case HeroPartyUIView.AddMainCity:
                InitMainCityInfoUI();
                break;
            case HeroPartyUIView.AddLocationCity:
                InitCityPointInfoUI();
                break;
            case HeroPartyUIView.AddWorldBoss:
                InitWorldBossInfoUI();
                break;
        }
        InitAddHeroNum();
    }
    private void InitMainCityInfoUI()
    {
        // Each mode swaps the battle button's sprite, and MakePixelPerfect resizes the button to
        // that sprite's native size.
        btnBattle.GetComponent<UISprite>().spriteName = "201178"; //湘湖攻打
        btnBattle.GetComponent<UISprite>().MakePixelPerfect();
        Info1.text = string.Empty;
        Info2.text = string.Empty;
        InfoIcon.spriteName = string.Empty;
        btnClose.gameObject.SetActive(true);
    }
    private void InitFBInfoUI()
    {
        btnBattle.GetComponent<UISprite>().spriteName = "201109"; //开始战斗
        btnBattle.GetComponent<UISprite>().MakePixelPerfect();
        Info1.text = string.Empty;
        Info2.text = string.Empty;
        InfoIcon.spriteName = string.Empty;
        // A key is a slot index into EnemySoldierArray and a value is a soldier type used in the
        // sprite name, so {2:3} shows EnemySoldierArray[2] as "SoldierType3". A null map hides the
        // panel and becomes an empty dictionary so the loop below is skipped.
        Dictionary<int, int> instancemap = model.LoadEnemySoldierMask();
        if (instancemap == null)
        {
            EnemySoldierObj.SetActive(false);
            instancemap = new Dictionary<int, int>();
        }
        foreach (KeyValuePair<int, int> sm in instancemap)
        {
            EnemySoldierArray[sm.Key].spriteName = string.Format("SoldierType{0}", sm.Value);
            EnemySoldierArray[sm.Key].gameObject.SetActive(true);
        }
        if (instancemap.Count > 0)
        {
            EnemySoldierObj.SetActive(true);
        }
        OverInfoObj.SetActive(true);
        btnChangeSolider.SetActive(true);

        InitKingAttUI();
    }
    private void InitUnionBossInfoUI()
    {
        btnBattle.GetComponent<UISprite>().spriteName = "201109"; //开始战斗
        btnBattle.GetComponent<UISprite>().MakePixelPerfect();
        Info1.text = string.Empty;
        Info2.text = string.Empty;
        InfoIcon.spriteName = string.Empty;
    }
    private void InitCityPointInfoUI()
    {
        btnBattle.GetComponent<UISprite>().spriteName = "201109"; //开始战斗
        btnBattle.GetComponent<UISprite>().MakePixelPerfect();
        // Reads the constant-parameter entry at index 34, truncates it to int and shows it as the
        // number beside the icon.
        int deductNum = (int)GameManager.Instance.LocalPBConstPara.ConstParaList[34].num;
        Info2.text = deductNum.ToString();
        InfoIcon.spriteName = "201059";
        InfoIcon.MakePixelPerfect();
        Info1.text = LanguageMgr.Get(R.Strings.txtHeroPartyPlunderCoast);
        btnChangeSolider.SetActive(true);
        // Moves the change-soldier button to a fixed local position in this mode only.
        btnChangeSolider.transform.localPosition = new Vector3(263, -139, 0);

    }
    /// <summary>
    /// todayData must already be set through InitTodayHotPointData, because it is passed to the
    /// model and its BattleNum is read directly. One icon is added per hot hero found in the
    /// general table, placed at x = i*68, where i is the index in the whole list, so a skipped hero
    /// leaves a gap. For example, if the hero at index 1 is unknown, icons sit at x 0 and 136.
    /// </summary>
    private void InitWorldBossInfoUI()
    {
        btnBattle.GetComponent<UISprite>().spriteName = "201109"; //开始战斗
        btnBattle.GetComponent<UISprite>().MakePixelPerfect();
        Info1.gameObject.SetActive(false);
        remaingNumRoot.gameObject.SetActive(true);
        btnChangeSolider.SetActive(true);

        txtAddHeroNum.transform.parent.gameObject.SetActive(false);


        todayHotPointRoot.SetActive(true);
        model.InitTodayHotPointData(todayData);
        todayHotPointRoot.transform.Find("txtContext").GetComponentInChildren<UILabel>().text = GameManager.Instance.LocalPBBossSystem[1].describe;
        remaingNumRoot.transform.Find("num").GetComponent<UILabel>().text = todayData.BattleNum.ToString();

        // Cleared first so the map holds only the labels created in this pass.
        hotHeroMap.Clear();
        Transform heroGroup = todayHotPointRoot.transform.Find("HeroGroup");
        for (int i = 0; i < todayData.uiTodayHeroData.Count; i++)
        {
            int heroId = todayData.uiTodayHeroData[i].ID;
            if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(heroId))
            {
                Transform heroObject = NGUITools.AddChild(heroGroup.gameObject, heroIconPrefab).transform;
                heroObject.localScale = new Vector3(0.65f, 0.65f, 0.0f);
                heroObject.localPosition = new Vector3(i * 68, 0.0f, 0.0f);
                heroObject.gameObject.SetActive(true);
                string TitleColor = string.Empty;
                // Title values 1 to 5 each choose a mask sprite, and any other value leaves the
                // mask name empty.
                switch (GameManager.Instance.LocalPBGeneralsDictionary[heroId].Thetitle)
                {
                    case 1: TitleColor = "200307"; break;
                    case 2: TitleColor = "200308"; break;
                    case 3: TitleColor = "200309"; break;
                    case 4: TitleColor = "200310"; break;
                    case 5: TitleColor = "200311"; break;
                }
                heroObject.Find("Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBGeneralsDictionary[heroId].Resources.ToString();
                heroObject.Find("Mask").GetComponent<UISprite>().spriteName = TitleColor;
                // If an id appears twice, the first icon's label stays in the map.
                if (!hotHeroMap.ContainsKey(heroId))
                {
                    hotHeroMap.Add(heroId, heroObject.Find("txtHave").GetComponent<UILabel>());
                }
            }
        }
        // Colors the freshly built labels from the current party list.
        UpdataHotHeroUI();
    }
    private void InitPVPInfoUI()
    {
        btnBattle.GetComponent<UISprite>().spriteName = "201177"; //人机设置
        btnBattle.GetComponent<UISprite>().MakePixelPerfect();
        Info1.text = string.Empty;
        Info2.text = string.Empty;
        InfoIcon.spriteName = string.Empty;
        // Starts the guide step after a 0.1-second LeanTween delay instead of in the same frame.
        LeanTween.delayedCall(0.1f, () =>
            {
                NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
            });


    }
    /// <summary>
    /// Plunder mode shows how many plunders remain in a wider, larger Info1 label with the number
    /// and icon hidden. The other mode shows a cost that depends on the city's resource type.
    /// </summary>
    private void InitDefinedInfoUI()
    {
        if (activeUIView == HeroPartyUIView.AddPartyPlunder)
        {
            btnBattle.GetComponent<UISprite>().spriteName = "201109"; //开始战斗
            btnBattle.GetComponent<UISprite>().MakePixelPerfect();
        }
        else
        {
            btnBattle.GetComponent<UISprite>().spriteName = "201177"; //人机设置
            btnBattle.GetComponent<UISprite>().MakePixelPerfect();
        }
        if (activeUIView == HeroPartyUIView.AddPartyPlunder)
        {
            var battleData = GameManager.Instance.battleSystemData;
            int cost = 0;
            Info2.gameObject.SetActive(false);
            InfoIcon.gameObject.SetActive(false);
            Info1.fontSize = 30;
            Info1.width = 460;
            Info1.height = 32;
            // The maximum is the constant entry at index 52 when the list has more than 52
            // entries, otherwise 5. The remaining count is max(0, maximum - robnum), so a maximum
            // of 5 with robnum 7 shows 0.
            int maxPlunderNum = GameManager.Instance.LocalPBConstPara.ConstParaList.Count > 52 ? (int)GameManager.Instance.LocalPBConstPara.ConstParaList[52].num : 5;
            Info1.text = string.Format(LanguageMgr.Get(R.Strings.txtHeroPartyPlunderReset), Mathf.Max(0, maxPlunderNum - GameManager.Instance.MyCity.robnum));
            Info1.transform.localPosition = new Vector3(398, -141, 0);
        }
        else
        {
            string costText = LanguageMgr.Get(R.Strings.txtHeroPartyTimeGer);
            var myCity = GameManager.Instance.MyCity;
            // Only the money type also starts the guide step. A resource type without a case
            // leaves the info labels unchanged.
            switch (myCity.type)
            {
                case IconType.ResMoneyType:
                    Info1.text = costText;
                    Info2.text = "10";
                    InfoIcon.spriteName = "201058";
                    InfoIcon.MakePixelPerfect();
                    LeanTween.delayedCall(0.1f, () =>
                        {
                            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
                        });
                    break;
                case IconType.ResSilverType:
                    Info1.text = costText;
                    Info2.text = "1000";
                    InfoIcon.spriteName = "201057";
                    InfoIcon.MakePixelPerfect();
                    break;
                case IconType.ResFoodType:
                    Info1.text = costText;
                    Info2.text = "1000";
                    InfoIcon.spriteName = "201059";
                    InfoIcon.MakePixelPerfect();
                    break;
                case IconType.ResWoodType:
                    Info1.text = costText;
                    Info2.text = "5";
                    InfoIcon.spriteName = "124003";
                    InfoIcon.width = 50;
                    InfoIcon.height = 50;
                    break;
            }
        }
    }

    #endregion
    #region InitValue

    /// <summary>
    /// Old items are destroyed before the list is rebuilt, so an empty result leaves an empty grid.
    /// New items are laid out at x = i*140 and then sorted by the grid, so item 3 starts at x 420.
    /// </summary>
    private void InitHeroList()
    {
        List<UIHeroPartyData> heroAllData = new List<UIHeroPartyData>();
        model.LoadAllHeroList(ref heroAllData);

        Transform tree = scrollView.transform.Find("Grid");
        for (int i = 0; i < heroListObj.Count; i++)
        {
            // DestroyImmediate removes the objects within this call, so they are gone before the
            // grid is cleared and refilled.
            UnityEngine.Object.DestroyImmediate(heroListObj[i]);
            heroListObj[i] = null;
        }

        heroListObj.Clear();
        tree.GetComponent<UIGirdMask>().ClearAllChildren();
        if (heroAllData == null || heroAllData.Count == 0)
        {
            XTool.XDebug.Log("此组没有对应的英雄数据");
            return;
        }
        for (int i = 0, imax = heroAllData.Count; i < imax; i++)
        {
            GameObject tempGameObject = NGUITools.AddChild(tree.gameObject, heroItemPrefab);
            tempGameObject.transform.name = "HeroItem" + i;
            tempGameObject.transform.localPosition = new Vector3(i * 140, 0, 0);
            tempGameObject.GetComponent<UIHeroItemSlot>().Init(heroAllData[i]);
            heroListObj.Add(tempGameObject);
        }
        tree.GetComponent<UIGirdMask>().SortBasedOnScrollMovement();
        tree = null;
        heroAllData = null;
    }

    private void InitHeroParty()
    {
        List<UIHeroPartyData> heroData = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroData);
        heroStorage.InitStorageData(heroData);
        // Keeps the static count on UIItemSlot equal to the current party size after every
        // refresh.
        UIItemSlot.AddHeroNum = heroData.Count;
    }

    private void InitBattleNum()
    {
        int battleNum = 0;
        model.LoadAddHeroBattleCount(ref battleNum);
        txtTotalBattleNum.text = battleNum.ToString();
    }

    /// <summary>
    /// Writes "count/max", so 3 party heroes with a maximum of 5 shows "3/5".
    /// </summary>
    private void InitAddHeroNum()
    {
        int maxHeroNum = 0;
        model.LoadMaxAddHeroCount(ref maxHeroNum);
        List<UIHeroPartyData> heroData = new List<UIHeroPartyData>();
        model.LoadAddHeroList(ref heroData);
        txtAddHeroNum.text = string.Format("{0}/{1}", heroData.Count, maxHeroNum);
    }
    #endregion

    #region ButtonEvent
    /// <summary>
    /// All four buttons share one click callback, and the control tells them apart by the
    /// GameObject it receives.
    /// </summary>
    private void InitButton()
    {
        UIEventListener.Get(scrollArea).onDrop = OnDropEvent;
        UIEventListener.Get(btnQuick).onClick = OnButtonCallback;
        UIEventListener.Get(btnBattle).onClick = OnButtonCallback;
        UIEventListener.Get(btnClose).onClick = OnButtonCallback;
        UIEventListener.Get(btnChangeSolider).onClick = OnButtonCallback;

    }

    private void OnButtonCallback(GameObject go)
    {
        control.OnButtonCallback(go);
    }



    /// <summary>
    /// After the control handles the drop, the close and battle buttons that InActiveButton hides
    /// are shown again.
    /// </summary>
    private void OnDropEvent(GameObject go, GameObject draggedObject)
    {
        control.OnDropEvent(go, draggedObject);
        ActiveButton();
    }

    public void InActiveButton()
    {
        btnClose.gameObject.SetActive(false);
        btnBattle.gameObject.SetActive(false);
    }
    public void ActiveButton()
    {
        btnClose.gameObject.SetActive(true);
        btnBattle.gameObject.SetActive(true);
    }
    #endregion
    #endregion
    /// <summary>
    /// Unregisters the party and luck observers before ClearAll nulls the model reference, then
    /// asks Unity to unload assets that nothing references any more.
    /// </summary>
    private void OnDestroy()
    {
        model.UnRegisterObserver(this as IHeroPartyObserve);
        model.UnRegisterObserver(this as IHeroLuckObserver);

        ClearAll();

        Resources.UnloadUnusedAssets();


    }

    /// <summary>
    /// Nulls the cached references and paths. Any call into this view after this point hits null
    /// fields, so it belongs only in teardown.
    /// </summary>
    private void ClearAll()
    {
        KingPanel = null;
        InfoIcon2 = null;
        Info3 = null;
        Info1 = null;
        Info2 = null;
        InfoIcon = null;

        model = null;
        control = null;
        mainObject = null;
        uiheroStorage_path = null;
        scrollView_path = null;
        txtTotalBattleNum = null;
        heroItemPrefab = null;
        btnChangeSolider = null;
        btnQuick = null;
        btnBattle = null;
        btnClose = null;
        slotAtts = null;
        heroStorage = null;
        scrollView = null;
        scrollArea = null;
        labelSlotName_path = null;
        txtAddHeroNum = null;
        EnemySoldierObj = null;
        OverInfoObj = null;
        for (int i = 0; i < EnemySoldierArray.Length; i++)
        {
            EnemySoldierArray[i] = null;
        }
        EnemySoldierArray = null;
        heroFlag = null;
        todayHotPointRoot = null;
        txtTodayBuf = null;
        heroIconPrefab = null;
        remaingNumRoot = null;
        todayData = null;
        slotName = null;


        for (int i = 0; i < heroListObj.Count; i++)
        {
            heroListObj[i] = null;
        }
        heroListObj.Clear();
        heroListObj = null;

        hotHeroMap.Clear();
        hotHeroMap = null;
        heroLuckSkill = null;
        BGimg = null;
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// 做数据填写
    /// </summary>
    public UIHeroPartyView SetReturnPanel(RESOURCES_LOAD_PREFABS OpenUIPrefabName)
    {
        // Forwards to the control and returns this, so it can be chained with InitAddPartyUIView
        // and InitTodayHotPointData.
        control.SetReturnPanel(OpenUIPrefabName);
        return this;
    }

    #region UIHeroItem Buttong Event


    public enum HeroButtonEvent
    {
        FrontEvent,
        MiddleEvent,
        BehindEvent
    }

    /// <summary>
    /// buf
    /// </summary>
    /// <param name="parent">传入按钮的父节点</param>
    public void InitHeroFunction(Transform parent, bool isShow, UIHeroPartyData data, Action<UIHeroPartyData> aexit, Action achange)
    {
        // A null parent keeps the current one. The local position and scale are reset so the flag
        // sits at the new parent's origin at unit scale.
        heroFlag.transform.parent = parent != null ? parent : heroFlag.transform.parent;
        heroFlag.transform.localPosition = Vector3.zero;
        heroFlag.transform.localScale = Vector3.one;
        heroFlag.SetActive(isShow);
        // Each call replaces the previous onClick handlers, so only the latest data and callbacks
        // are used. The change handler runs achange, hides this panel, stores the hero id in
        // HeroInfoManarge.heroid and opens the hero info prefab with this GameObject as its
        // returnPanel.
        UIEventListener.Get(heroFlag.transform.Find("HeroFlag/btnChange").gameObject).onClick = a =>
            {
                //注册切换按钮
                if (achange != null)
                {
                    achange();
                }
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                this.gameObject.SetActive(false);
                HeroInfoManarge.heroid = data.ID;
                var go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge);
                var script = go.GetComponent<HeroInfoManarge>();
                script.IsDisplaySingleHero = true;
                script.returnPanel = this.gameObject;
                script.ChoosePanel(ChooseHeroInfoPanel.RightChoiceSoldier, RESOURCES_LOAD_PREFABS.None);
            };
        // Plays the click sound, passes the bound hero data to aexit, then hides the flag.
        UIEventListener.Get(heroFlag.transform.Find("HeroFlag/btnExit").gameObject).onClick = a =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (aexit != null)
                {
                    aexit(data);
                }
                heroFlag.SetActive(false);
            };
    }
    #endregion

    #region 新增
    /// <summary>
    /// An att value of -1 leaves the panel hidden. Otherwise the same att value is shown for all
    /// four stats, two per line, so att 10 gives two lines of the form "Atk+10%  Inte+10%".
    /// </summary>
    void InitKingAttUI()
    {
        if (UIHeroPartyModel.Instance.KingAtt.att == -1)
            return;
        KingPanel.SetActive(true);
        KingPanel.transform.Find("BG/Title/Name").GetComponent<UILabel>().text = string.Format("{0}{1}", UIHeroPartyModel.Instance.KingAtt.name, LanguageMgr.Get(R.Strings.txtKingAtt));
        string text01 = string.Format("{0}+{1}%", LanguageMgr.Get(R.Strings.txtSlotAtk), UIHeroPartyModel.Instance.KingAtt.att);
        string text02 = string.Format("{0}+{1}%", LanguageMgr.Get(R.Strings.txtSlotInte), UIHeroPartyModel.Instance.KingAtt.att);
        string text03 = string.Format("{0}+{1}%", LanguageMgr.Get(R.Strings.txtSlotDef), UIHeroPartyModel.Instance.KingAtt.att);
        string text04 = string.Format("{0}+{1}%", LanguageMgr.Get(R.Strings.txtSlotHP), UIHeroPartyModel.Instance.KingAtt.att);
        KingPanel.transform.Find("BG/Info").GetComponent<UILabel>().text = string.Format("{0}  {1}\r\n{2}  {3}", text01, text02, text03, text04);
    }
    #endregion

    /// <summary>
    /// For each label whose index has a map entry, only stats greater than zero get a line: attack
    /// under the Atk text, defense under Def, inte under Inte and Hp under HP. Append(null) adds
    /// nothing, and Trim drops the final CRLF. For example, attack 50 and Hp 200 give
    /// "Atk+50\r\nHP+200". Key 99 holds the slot name.
    /// </summary>
    public void UpdataSlotAttUI()
    {
        if (GameManager.Instance.SlotAtrributeMap == null)
        {
            return;
        }

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < slotAtts.Length; i++)
        {
            if (!GameManager.Instance.SlotAtrributeMap.ContainsKey(i))
                continue;
            // Empties the shared builder so each label gets only its own lines.
            sb.Remove(0, sb.Length);
            var hp = GameManager.Instance.SlotAtrributeMap[i].attack;
            var atk = GameManager.Instance.SlotAtrributeMap[i].defense;
            var def = GameManager.Instance.SlotAtrributeMap[i].Hp;
            var inte = GameManager.Instance.SlotAtrributeMap[i].inte;
            sb.Append(hp > 0 ? string.Format("{0}+{1}\r\n", LanguageMgr.Get(R.Strings.txtSlotAtk), hp) : null);
            sb.Append(atk > 0 ? string.Format("{0}+{1}\r\n", LanguageMgr.Get(R.Strings.txtSlotDef), atk) : null);
            sb.Append(inte > 0 ? string.Format("{0}+{1}\r\n", LanguageMgr.Get(R.Strings.txtSlotInte), inte) : null);
            sb.Append(def > 0 ? string.Format("{0}+{1}\r\n", LanguageMgr.Get(R.Strings.txtSlotHP), def) : null);
            slotAtts[i].text = sb.ToString().Trim();
            slotAtts[i].gameObject.SetActive(true);
        }
        if (GameManager.Instance.SlotAtrributeMap.ContainsKey(99))
        {
            slotName.text = GameManager.Instance.SlotAtrributeMap[99].Name;
            slotName.gameObject.SetActive(true);
        }
    }

    #region Data

    private UITexture BGimg;
    public UILabel txtTotalBattleNum;
    public GameObject btnQuick;
    public GameObject btnBattle;
    public GameObject btnClose;
    public GameObject btnChangeSolider;
    public GameObject mainObject;
    private UIHeroStorage heroStorage;
    private UIScrollView scrollView;
    private GameObject scrollArea;
    #endregion

    private GameObject heroItemPrefab;
    #region Common Data
    /// <summary>
    /// Set by InitAddPartyUIView and passed to the control in Start.
    /// </summary>
    private int enemyUid;//for 惩戒，pvp
    /// <summary>
    /// 初始化战斗,pvp,公会boss,惩戒界面
    /// </summary>
    public UIHeroPartyView InitAddPartyUIView(HeroPartyUIView view, int uid = 0)
    {
        // These fields are read only in Start and the methods it calls, so calling this after
        // Start does not rebuild the panel.
        activeUIView = view;
        enemyUid = uid;
        return this;
    }
    #endregion

    #region WorldBoss Data
    /// <summary>
    /// This object is shared with the model through InitTodayHotPointData, and UpdataHotHeroUI
    /// writes the IsAdd flags back into it.
    /// </summary>
    private UITodayHotPointData todayData;
    public UIHeroPartyView InitTodayHotPointData(UITodayHotPointData todayData)
    {
        this.todayData = todayData;
        return this;
    }
    #endregion
}
