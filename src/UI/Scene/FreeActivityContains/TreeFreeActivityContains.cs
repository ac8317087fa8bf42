/*
 * Runs a wishing-tree activity panel. The player toggles goods in one grid to pick them, and the
 * picks are mirrored in a second grid. Once the required number is picked, the wish is sent to the
 * server. Later the same button claims the rewards. The static listWishInfo and upWishingTime hold
 * the current wish and its time across instances. stateFlag, set by FlushBtn_WishingState, decides
 * whether clicks on goods or on the wishing button select, claim or only prompt. Server replies
 * arrive through Response, which resets or rebuilds the wish lists and refreshes the button, the
 * toggles and the tab's red dot.
 */
using GameData;
using System;
using System.Collections.Generic;
using warprotocol;

public class TreeFreeActivityContains : UnityEngine.MonoBehaviour
{
    public static TreeFreeActivityContains Instance;
    /// <summary>
    /// Current wish. IshaveFlag treats it as active only when it is non-null, non-empty and its
    /// first id is above zero.
    /// </summary>
    public static List<SCWishInfo> listWishInfo;
    public static int upWishingTime;
    /// <summary>
    /// Goods picked by the player, in the order they were picked. Entry k matches child k of
    /// grid_Select, because both are appended together and removed at the same index.
    /// </summary>
    List<CSWishReq> listSelectWiSh = new List<CSWishReq>();
    /// <summary>
    /// Type-4 gift activity entries. Entry i matches child i of grid_Any, which LoadAnyWishingGoods
    /// builds in this order.
    /// </summary>
    List<PBGiftActivityProperty> listAcityvityProper;
    UIButton[] tabBtns;
    UnityEngine.GameObject selectPrefabGo;
    UIGrid grid_Any, grid_Select;
    UILabel label_CountDown;
    UISprite Wishing;
    UnityEngine.GameObject treeGo;
    /// <summary>
    /// Number of goods a wish must contain. It is both the minimum that WishingOnClick requires and
    /// the maximum that GoodsOnClick allows.
    /// </summary>
    int limit;  
    /// <summary>
    /// 1 means rewards can be claimed now, 2 means a wish exists but cannot be claimed yet, and 3
    /// means no wish, so goods can be selected.
    /// </summary>
    int stateFlag = 3;

    void Start()
    {
        Instance = this;
        bool isOpen = IsOpening();
        ShowActivity(isOpen);
        // When the activity is closed, the tab is hidden and nothing else is looked up, so the
        // other UI fields stay null.
        if (!isOpen)
            return;

        var pBConstPara = GameManager.Instance.LocalPBConstParaProperty[48];
        limit = (int)pBConstPara.num;

        treeGo = Global.FindChild(transform, "FramePanel/Right_WishingTree");
        grid_Any = Global.FindChild<UIGrid>(treeGo.transform, "Grid_Any");
        grid_Select = Global.FindChild<UIGrid>(treeGo.transform, "Grid_Select");
        label_CountDown = Global.FindChild<UILabel>(transform, "Label_ActivityTime");
        Wishing = Global.FindChild<UISprite>(treeGo.transform, "Btn_Wishing");
        Wishing.GetComponent<UISceneWidget>().OnMouseClick = WishingOnClick;

        tabBtns = Global.FindChild(transform, "FramePanel/LeftTab").GetComponentsInChildren<UIButton>();

        foreach (var btn in tabBtns)
        {
            btn.onClick.Add(new EventDelegate(TableTreeOnClick));
        }

        selectPrefabGo = Global.FindChild(transform, "FramePanel/Right_WishingTree/PropIcon");

        // Refreshes the countdown label once per second, starting after one second.
        InvokeRepeating("ReadActivityTime",1,1);
        FlushBtn_WishingState();
        InitLoad();
        RedPrompt();
    }
    /// <summary>
    /// Picks the button look and stateFlag from the wish state and the claim timing, then returns
    /// the new state. In state 2 the "Label_H" label is shown instead of "Label".
    /// </summary>
    int FlushBtn_WishingState()
    {
        if (IshaveFlag())
        {
            if (IsCanTimeReward())
            {
                Wishing.spriteName = "200600";
                UILabel label = Global.FindChild<UILabel>(Wishing.transform, "Label");
                Global.FindChild(Wishing.transform, "Label_H").SetActive(false);
                label.gameObject.SetActive(true);
                label.text = "領取";
                stateFlag = 1;
                return stateFlag;
            }
            else
            {
                Wishing.spriteName = "200602";
                UILabel label_H = Global.FindChild<UILabel>(Wishing.transform, "Label_H");
                Global.FindChild(Wishing.transform, "Label").SetActive(false);
                label_H.gameObject.SetActive(true);
                label_H.text = "領取";
                stateFlag = 2;
                return stateFlag;
            }
        }
        else
        {
            Wishing.spriteName = "200600";
            UILabel label = Global.FindChild<UILabel>(Wishing.transform, "Label");
            Global.FindChild(Wishing.transform, "Label_H").SetActive(false);
            label.gameObject.SetActive(true);
            label.text = "許願";

            stateFlag = 3;
            return stateFlag;
        }
    }
    void InitLoad()
    {      
        // Keeps only type-4 entries. The order of this list fixes the child order of grid_Any and
        // the sibling-index lookup in GoodsOnClick.
        listAcityvityProper = GameManager.Instance.localPBGiftActivity.GiftActivityList.FindAll(p => p.type == 4);
        LoadAnyWishingGoods();
        LoadSelectWishingReward();
    }
    void ReadActivityTime()
    {
        var activityTime = GameManager.Instance.listActivityTime.Find(p => p.id == 5);
        // Remaining seconds are clamped at zero. For example, an endtime of 1000 with nowTime 1200
        // gives -200, which is shown as 0.
        int nowTime = activityTime.endtime - BZListUIScene.nowTime;
        if (nowTime < 0)
            nowTime = 0;

        string reciprocalTime = Global.GetDateTime(nowTime);
        label_CountDown.text = "活動倒計時:" + reciprocalTime;
    }

    /// <summary>
    /// Rebuilds grid_Select from an existing wish. It adds one prefab copy per wished id, using
    /// that id's item string parsed as colon-separated ints.
    /// </summary>
    void LoadSelectWishingReward()
    {
        if (!IshaveFlag())
            return;

        int[] prop = null;
        UnityEngine.GameObject getObj;
        string item;
        for (int i = 0; i < listWishInfo.Count; i++)
        {        
            getObj = NGUITools.AddChild(grid_Select.gameObject, selectPrefabGo);
            getObj.SetActive(true);
            item = listAcityvityProper.Find(p => p.id == listWishInfo[i].id).item;
            prop = DataManager.Instanta.StrConvertInts(item, ':');
            SetProp(getObj, prop);
        }
        grid_Select.Reposition();
    }
    void LoadAnyWishingGoods()
    {
        // The grid's first child is the template. Copies for entries 1 and up are appended after
        // it, and the template itself is then filled with entry 0, so child i shows entry i.
        UnityEngine.GameObject obj = grid_Any.GetChild(0).gameObject;
        int[] prop = null;
        for (int i = 1; i < listAcityvityProper.Count; i++)
        {
            UnityEngine.GameObject newObj = NGUITools.AddChild(grid_Any.gameObject, obj);
            newObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(GoodsOnClick));
            prop = DataManager.Instanta.StrConvertInts(listAcityvityProper[i].item, ':');
            SetProp(newObj, prop);
        }
        prop = DataManager.Instanta.StrConvertInts(listAcityvityProper[0].item, ':');
        obj.GetComponent<UIButton>().onClick.Add(new EventDelegate(GoodsOnClick));
        SetProp(obj, prop);

        // With an active wish, the selection is seeded from the wish so that the toggles and later
        // claims line up. Without one, every toggle starts off.
        if (IshaveFlag())
        {
            for (int i = 0; i < listWishInfo.Count; i++)
            {
                listSelectWiSh.Add(new CSWishReq() { id = listWishInfo[i].id });
            }
            FlushSeletFlag();
        }
        else
        {
            for (int i = 0; i < grid_Any.transform.childCount; i++)
            {
                UnityEngine.GameObject flag = Global.FindChild(grid_Any.GetChild(i), "Sprite_Toggle");
                flag.SetActive(false);
            }
        }
        grid_Any.Reposition();
    }
    void FlushSeletFlag()
    {
        int seletInex;
        for (int i = 0; i < listAcityvityProper.Count; i++)
        {         
            // A goods toggle is on when its activity id is anywhere in the current selection.
            seletInex = listSelectWiSh.FindIndex(p => p.id == listAcityvityProper[i].id);
            UnityEngine.GameObject flag = Global.FindChild(grid_Any.GetChild(i), "Sprite_Toggle");
            flag.SetActive(seletInex != -1);
        }
    }
    /// <summary>
    /// prop[0] is the id used to find the icon, and prop[1] is the count shown in Label_Num.
    /// </summary>
    void SetProp(UnityEngine.GameObject go, int[] prop)
    {
        UILabel label = Global.FindChild<UILabel>(go.transform, "Label_Num");
        UISprite icon = go.GetComponent<UISprite>();
        var propArr = ExtraHelper.GetIconById(prop[0]);
        icon.spriteName = propArr[0];
        label.text = prop[1].ToString();

    }
    void ShowActivity(bool isOpen)
    {
        UnityEngine.GameObject btnObj = Global.FindChild(transform, @"FramePanel/LeftTab/WishingTreeBtn");
        // The wishing-tab button gets the tab handler here even when hidden. Start also adds the
        // handler to every button under LeftTab.
        btnObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(TableTreeOnClick));
        btnObj.SetActive(isOpen);
    }
    void RedPrompt()
    {
        UnityEngine.GameObject isPrompt = Global.FindChild(transform, "FramePanel/LeftTab/WishingTreeBtn/isCanUpgradeHandle");
        isPrompt.SetActive(IsPrompt());
    }
    public void ShowTree()
    {
        treeGo.SetActive(true);
        Global.FindChild(transform, @"FramePanel/LeftTab/WishingTreeBtn/Border").SetActive(true);
        foreach (var item in GetComponent<FreeActivityManager>().FreeActivitys)
        {
            item.SetActive(false);
        }
    }
    /// <summary>
    /// Any other tab hides the tree panel. The wishing tab shows it only when it is hidden, clears
    /// the Border on every tab, highlights its own Border and hides all FreeActivitys.
    /// </summary>
    void TableTreeOnClick()
    {
        var btnObj = UIButton.current.transform;
        if (btnObj.name != @"WishingTreeBtn")
        {
            treeGo.SetActive(false);
            return;
        }
  
        if (!treeGo.activeSelf)
        {
            foreach (var item in tabBtns)
            {
                Global.FindChild(item.transform, "Border").SetActive(false);
            }
            treeGo.SetActive(true);
            Global.FindChild(btnObj, "Border").SetActive(true);
            foreach (var item in GetComponent<FreeActivityManager>().FreeActivitys)
            {
                item.SetActive(false);
            }
        }
    }
    void WishingOnClick(UISceneWidget widget)
    {
        // The state is recomputed on click, so a claim time that passed since the last refresh is
        // picked up before acting.
        int state = FlushBtn_WishingState();      
        switch (state)
        {
            case 1:
                //获取
                UIManager.Instance.LoadNetwork(true);
                GameManager.Instance.NetworkManager.SendWishingTreeReward();
                break;
            case 2:
                UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true).msg = "淩晨3點後可領取獎勵";
                break;
            default:
                // Fewer than limit picks only prompts. Otherwise a confirm box is shown, and
                // confirmHandler sends the selection.
                if (listSelectWiSh.Count < limit)
                {
                    ExtraHelper.PromptBox("需要許願" + limit + "個物品");
                }
                else
                {
                    RechargeBox box = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox", true);
                    box.CommonPromptBox();
                    box.commonHandler = confirmHandler;
                    box.Content.text = "主公確認許願嗎?";
                }
                break;
        }
    }
    void confirmHandler()
    {
        UIManager.Instance.LoadNetwork(true);
        GameManager.Instance.NetworkManager.SendWishingTree(listSelectWiSh);
    }
    void GoodsOnClick()
    {
        // Goods can only be toggled while no wish exists (state 3).
        if (stateFlag != 3)
            return;
        
        var btnObj = UIButton.current.transform;
        UnityEngine.GameObject flag = Global.FindChild(btnObj, "Sprite_Toggle");
        
        if (!flag.activeSelf)
        {
            // A new pick is refused once the selection already holds limit items.
            if (limit <= listSelectWiSh.Count)
                return;
            
            flag.SetActive(true);

            int siblingIndex = btnObj.GetSiblingIndex();
            // The sibling index equals the index in listAcityvityProper because of the child order
            // built in LoadAnyWishingGoods.
            int id = listAcityvityProper[siblingIndex].id;
            string item =  listAcityvityProper[siblingIndex].item;
        
            listSelectWiSh.Add(new CSWishReq() { id = id });
            UnityEngine.GameObject newGo = NGUITools.AddChild(grid_Select.gameObject, selectPrefabGo);
            newGo.SetActive(true);
            int[] prop = DataManager.Instanta.StrConvertInts(item, ':');
            SetProp(newGo, prop);           
        }
        else 
        {
            flag.SetActive(false);
          
            int siblingIndex = btnObj.GetSiblingIndex();
            int id = listAcityvityProper[siblingIndex].id;
          
            // The selection index doubles as the grid_Select child index. For example, picks A, B,
            // C followed by deselecting B remove entry 1 and destroy child 1.
            int index = listSelectWiSh.FindIndex(p => p.id == id);
            listSelectWiSh.RemoveAt(index);
            UnityEngine.Object.Destroy(grid_Select.GetChild(index).gameObject);
        }
        grid_Select.repositionNow = true;
        grid_Select.Reposition();
    }
    public static bool IsPrompt()
    {
        // Red dot: the activity is open, no wish is active and the claim timing check passes.
        return IsOpening() && !IshaveFlag() && IsCanTimeReward();
    }
    static bool IsCanTimeReward()
    {
        // The last wish time, the current time and a fixed reference time-of-day are passed to
        // cyletor.Tool.IsCanFree, which decides whether a claim is due.
        DateTime lasttime = GameTool.Tool.GetTime(upWishingTime);
        DateTime nowtime = GameTool.Tool.GetTime(BZListUIScene.nowTime);
        DateTime todaytime = new DateTime(2015, 2, 20, 3, 0, 0);

        return cyletor.Tool.IsCanFree(lasttime, nowtime, todaytime);
    }
    static bool IshaveFlag()
    {
        return listWishInfo != null && listWishInfo.Count > 0 && listWishInfo[0].id > 0;
    }
    static bool IsOpening()
    {
        return ExtraHelper.IsAcitiOpening((int)GiftActType.wishingtree);
    }
    public void Response(SCPackage package)
    {
        // The loading overlay shown before each send is hidden on every reply, whether it
        // succeeded or failed.
        UIManager.Instance.LoadNetwork(false);
        if (package.head.errno == 0)
        {
            SuccessHandle(package);
        }
        else 
        {
            ErrorHandle(package);
        }
    }

    void SuccessHandle(SCPackage package)
    {
        switch (package.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_WISH_REWARD_REQ:                
                List<int[]> proArr = new List<int[]>();
                int[] prop = null;
                int id;
                string item;
                // Walks the wish backwards, so that destroying child i leaves the lower indices
                // unchanged. The reward list is therefore built in reverse wish order.
                for (int i = listWishInfo.Count - 1; i >= 0;i-- )
                {
                    id = listWishInfo[i].id;
                    item = listAcityvityProper.Find(p => p.id == id).item;
                    prop = DataManager.Instanta.StrConvertInts(item, ':');
                    proArr.Add(prop);
                    UnityEngine.Object.Destroy(grid_Select.GetChild(i).gameObject);
                }
                UIManager.Instance.SetVisible<Obtain>("Obtain", true).ShowItem(proArr, false, LanguageMgr.Get(R.Strings.txtWishTreeJL));
                //重置成许愿标志
                listWishInfo = null;
                FlushBtn_WishingState();             
                listSelectWiSh.Clear();
                FlushSeletFlag();
                break;
            case CS_CMD.CS_REQ_CMD_WISH_REQ:
                // Records the wish time for IsCanTimeReward, then copies the selection into
                // listWishInfo so that the wish becomes active and the button leaves state 3.
                upWishingTime = BZListUIScene.nowTime;
                listWishInfo = new List<SCWishInfo>();
                for (int i = 0; i < listSelectWiSh.Count; i++)
                {
                    listWishInfo.Add(new SCWishInfo() { id = listSelectWiSh[i].id });
                }
                FlushBtn_WishingState();
                FlushSeletFlag();
                break;    
            default: break;
        }

        // Updates the red dot after either reply, since both change the wish state.
        RedPrompt();
    }
    void ErrorHandle(SCPackage package)
    {      
        // Loads the message box prefab and adds it under the "Camera" child of the first UIRoot.
        // The error text is looked up by errno, with a default message when the code is unknown.
        UnityEngine.GameObject message = UnityEngine.Resources.Load<UnityEngine.GameObject>(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox]);
        var msgBox = NGUITools.AddChild(((UnityEngine.Component)UIRoot.list[0].transform.Find("Camera")).gameObject, message).GetComponent<PromptBox>();
        var str = "消息未定义";
        if (GameManager.Instance.LocalPBErrorCode.ContainsKey(package.head.errno))
        {
            str = GameManager.Instance.LocalPBErrorCode[package.head.errno].text;
        }
       
        msgBox.Set(str, 3, 40, true);
    }
    void OnDestroy()
    {
        // Only instance references are cleared. The static wish data keeps its values for the next
        // panel.
        Instance = null;
        tabBtns = null;
        selectPrefabGo = null;
        grid_Any = null;
        grid_Select = null;
        label_CountDown = null;
        Wishing = null;
        treeGo = null;
    }
}
