/*
 * Drives a backpack panel that lists the player's owned items in a grid under ScrollView and shows
 * the selected item's details. It also opens use and sell dialogs whose count buttons edit a
 * NumLabel text, which is parsed back to an int on confirmation. OnClickButton dispatches every
 * click by the clicked object's name, while goodsId, goodsNum, curindex and the cached
 * PBItemProperty carry the selection from one click to the next. Confirming a use or sale only
 * sends a request; item counts, gold and rewards change in onMessageSuccessCallback when the
 * server answers, which then rebuilds the grid for the same tab and hides the dialog. Gift-bag
 * rewards come from the item's RewardID: heroes are shown and granted at once, while other items
 * go through SetItemReward, held back until the hero panel is dismissed.
 */
using Common.Audio;
using System;
using UnityEngine;
using RechargeSystem;
using System.Collections.Generic;
using System.Linq;
using warprotocol;
using GameData;
using XTool;

public class BackpackManager : GameBehaviour
{
    UnityEngine.GameObject GoodsInfoManarge;
    public UnityEngine.GameObject ScrollView;
    public UnityEngine.GameObject GoodsItem;
    public UnityEngine.GameObject GoodsUse;
    public UnityEngine.GameObject GoodsSell;
    UnityEngine.GameObject btnAll;
    UnityEngine.GameObject btnSoul;
    UnityEngine.GameObject btnItem;
    UnityEngine.GameObject btnExp;
    UnityEngine.GameObject btnOther;
    /// <summary>
    /// Filter value of the last tab chosen, so the grid can be rebuilt for the same tab after a use
    /// or sale succeeds; OnEnable rebuilds with 0 but does not reset it.
    /// </summary>
    private int curindex = 0;
    List<UnityEngine.GameObject> goList = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Item id of the current selection; MakeGoodsList sets it to the first listed item, a grid
    /// click replaces it, and the server callback reads it.
    /// </summary>
    private int goodsId;
    /// <summary>
    /// Count confirmed by the last OkUseBtn or OkSellBtn. The server callback subtracts it from the
    /// stock, and reward amounts and hero-soul conversions are multiplied by it.
    /// </summary>
    private int goodsNum = 1;
    /// <summary>
    /// Root of the use or sell dialog whose count buttons were last pressed, taken as the button's
    /// grandparent; ReduceNum depends on it having been set first.
    /// </summary>
    private Transform tran;
    /// <summary>
    /// Property of the last item looked up by a dialog button, kept so ReduceNum can recompute the
    /// coin total without its own lookup.
    /// </summary>
    private PBItemProperty PBItemProperty;
    /// <summary>
    /// Non-hero rewards of a fixed gift bag, per single bag, waiting to be granted; RewardSort
    /// replaces the list on each parse.
    /// </summary>
    private List<OneItem> GiftBagRewards = new List<OneItem>();
    /// <summary>
    /// Nonzero while a hero reward panel from a gift bag is open; while it is set, the item rewards
    /// wait until GetRewardHeroBtn is clicked.
    /// </summary>
    private int GiftBagRewardHeroId = 0;
    /// <summary>
    /// Fills the currency labels and shows PayBtn only when PayBtnOnOff is 1. Unity runs OnEnable
    /// before Start, so the first grid build happens before the tab buttons below are cached.
    /// </summary>
    void Start()
    {
        transform.Find("FramePanel/FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        transform.Find("FramePanel/FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        transform.Find("FramePanel/FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();

        if (GameManager.Instance.PayBtnOnOff == 1)
            transform.Find("FramePanel/FramePanel/Top/Gems/PayBtn").gameObject.SetActive(true);
        else
            transform.Find("FramePanel/FramePanel/Top/Gems/PayBtn").gameObject.SetActive(false);
        btnAll = transform.Find("FramePanel/FramePanel/RightTab/AllGoodsBtn").gameObject;
        btnSoul = transform.Find("FramePanel/FramePanel/RightTab/GeneralSoulBtn").gameObject;
        btnItem = transform.Find("FramePanel/FramePanel/RightTab/MaterialBtn").gameObject;
        btnExp = transform.Find("FramePanel/FramePanel/RightTab/MedicineBtn").gameObject;
        btnOther = transform.Find("FramePanel/FramePanel/RightTab/OtherBtn").gameObject;
    }
    /// <summary>
    /// Every time the panel is enabled it shows the unfiltered list with the first item selected.
    /// </summary>
    void OnEnable()
    {
        MakeGoodsList(0);
    }
    /// <summary>
    /// Re-reads gold, diamonds and food every frame, so changes from sales or rewards appear
    /// without any other refresh call.
    /// </summary>
    void Update()
    {
        transform.Find("FramePanel/FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        transform.Find("FramePanel/FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        transform.Find("FramePanel/FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();
    }

    /// <summary>
    /// Shows the details for goodsId and slides the info panel in or out. When the id has no local
    /// property entry, it only moves the panel toward TransformB and returns.
    /// </summary>
    private void SetGoodsInfo()
    {
        if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
        {
            // The tween's current "from" doubles as the panel's state: it is reversed and replayed
            // only when the panel is at the other end, so repeated calls in the same state do not
            // restart the animation.
            if (transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().from == transform.Find("FramePanel/FramePanel/TransformB") as Transform)
            {
                transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().from = transform.Find("FramePanel/FramePanel/TransformA") as Transform;
                transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().to = transform.Find("FramePanel/FramePanel/TransformB") as Transform;
                transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().enabled = true;
                transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().ResetToBeginning();
            }
            return;
        }
        // A valid item moves the panel toward TransformA, mirroring the branch above.
        if (transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().from == transform.Find("FramePanel/FramePanel/TransformA") as Transform)
        {
            transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().from = transform.Find("FramePanel/FramePanel/TransformB") as Transform;
            transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().to = transform.Find("FramePanel/FramePanel/TransformA") as Transform;
            transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().enabled = true;
            transform.Find("FramePanel/FramePanel/HeroGoodsInfo").GetComponent<TweenTransform>().ResetToBeginning();
        }

        PBItemProperty pbItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
        transform.Find("FramePanel/FramePanel/HeroGoodsInfo/Content/Top/GoodsIcon").GetComponent<UISprite>().spriteName = string.Format("{0}", pbItemProperty.Icon);
        transform.Find("FramePanel/FramePanel/HeroGoodsInfo/Content/Top/GoodsName").GetComponent<UILabel>().text = string.Format("{0}", pbItemProperty.Name);
        // The owned count comes from the player's ItemDictionary, while name, icon, description
        // and price come from the local property table.
        transform.Find("FramePanel/FramePanel/HeroGoodsInfo/Content/Top/HaveNum").GetComponent<UILabel>().text = string.Format("擁有 {0} 件", GameManager.Instance.ItemDictionary[goodsId].num);
        transform.Find("FramePanel/FramePanel/HeroGoodsInfo/Content/Down/DescribeText").GetComponent<UILabel>().text = string.Format("{0}", pbItemProperty.Description);
        transform.Find("FramePanel/FramePanel/HeroGoodsInfo/Content/Down/CoinText").GetComponent<UILabel>().text = string.Format("{0}", pbItemProperty.SellPrice);
        transform.Find("FramePanel/FramePanel/HeroGoodsInfo/Id").GetComponent<UILabel>().text = pbItemProperty.ID.ToString();
        // Only types 4, 10 and 11 get a clickable UseBtn; these are the types that UseBtn and
        // OkUseBtn act on.
        if (pbItemProperty.Type == 4||pbItemProperty.Type==10||pbItemProperty.Type==11)
        {
            transform.Find("FramePanel/FramePanel/HeroGoodsInfo/UseBtn").GetComponent<BoxCollider>().enabled = true;
            transform.Find("FramePanel/FramePanel/HeroGoodsInfo/UseBtn/Background").GetComponent<UISprite>().spriteName = "2000101";
        }
        else
        {
            transform.Find("FramePanel/FramePanel/HeroGoodsInfo/UseBtn").GetComponent<BoxCollider>().enabled = false;
            transform.Find("FramePanel/FramePanel/HeroGoodsInfo/UseBtn/Background").GetComponent<UISprite>().spriteName = "200104";
        }

    }

    /// <summary>
    /// Handles every button in this panel and in the dialogs it creates, matching on the clicked
    /// object's name, so prefab object names must match these cases exactly.
    /// </summary>
    public void OnClickButton(UnityEngine.GameObject go)
    {
        // These three buttons skip the generic click sound; ReturnBtn and CloseBtn play their own
        // sound in their cases.
        if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.name != "ReduceNum")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }
        // Any button under RightTab is a tab: all five tab backgrounds are reset to "TabNo" before
        // the clicked one is set to "TabYes".
        if (go.transform.parent.name == "RightTab")
        {
            go.transform.parent.Find("AllGoodsBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("GeneralSoulBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("MaterialBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("MedicineBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("OtherBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.Find("Background").GetComponent<UISprite>().spriteName = "TabYes";
        }
        XDebug.Log("xxxx" + go.name);
        switch (go.name)
        {
           
            // Opens the recharge panel under the first UIRoot, passes it a freshly loaded main
            // city panel to return to, and destroys this backpack.
            case "PayBtn":
                RechargeUIControl rechargeUIControl = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeUIControl>();
                GameObject returnPanel = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
                rechargeUIControl.SetReturnPanel(returnPanel);
                Destroy(gameObject);
                return;
            // Grid cells are all named "GoodsItem" by MakeGoodsList. Every sibling's highlight is
            // cleared before the clicked cell's highlight is set.
            case "GoodsItem":
                foreach (Transform child in go.transform.parent)
                {
                    child.Find("IsChoose").gameObject.SetActive(false);
                }
                // The id is read back from the hidden Id label that MakeGoodsList wrote on the
                // cell.
                goodsId = int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text);
                SetGoodsInfo();
                go.transform.Find("IsChoose").gameObject.SetActive(true);
                return;
            case "ReturnBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
                XDebug.Log("xxxx返回上一层");
                LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                return;
            // Type 4 items go to the hero manager screen; any other type fills and opens the use
            // dialog.
            case "UseBtn":
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
                    return;

                PBItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
                if (PBItemProperty.Type == 4)
                {
                    HeroManage.ThetitleType = -1;
                    LoadPrefab(RESOURCES_LOAD_PREFABS.HeroManager);
                }
                else
                {
                    GoodsUse.transform.Find("Top/GoodsIcon").GetComponent<UISprite>().spriteName = string.Format("{0}", PBItemProperty.Icon);
                    GoodsUse.transform.Find("Top/GoodsName").GetComponent<UILabel>().text = string.Format("{0}", PBItemProperty.Name);
                    GoodsUse.transform.Find("Top/HaveNum").GetComponent<UILabel>().text = string.Format("擁有 {0} 件", GameManager.Instance.ItemDictionary[goodsId].num);
                    // The count starts at 1 only when at least one is owned; otherwise the label
                    // keeps its previous text.
                    if (GameManager.Instance.ItemDictionary[goodsId].num > 0)
                        GoodsUse.transform.Find("Content/NumLabel").GetComponent<UILabel>().text = "1";
                    GoodsUse.transform.Find("Content/DescribeText").GetComponent<UILabel>().text = PBItemProperty.Description;
                    GoodsUse.SetActive(true);
                }

                return;
            // The count is parsed from the label text. A count of 0 or less shows a prompt and
            // sends nothing.
            case "OkUseBtn":
                goodsNum = int.Parse(GoodsUse.transform.Find("Content/NumLabel").GetComponent<UILabel>().text);
                if (goodsNum <= 0)
                {
                    PromptBox p = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
                    p.Set("物品數量不足!", 0, 10, true);
                    return;
                }
                PBItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
                XDebug.Log("xxxx礼包类型:" + PBItemProperty.Type);
                
                // Type 10 and type 11 send the use request with different first arguments; any
                // other type sends nothing and the dialog stays open.
                if (PBItemProperty.Type == 10) {
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendUseGoodsReq(2,goodsId, goodsNum);
                }
                else if (PBItemProperty.Type == 11) {
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendUseGoodsReq(0,goodsId, goodsNum);
                }                
                return;
            // Fills the sell dialog. GetCoinText starts at one unit price to match the count of 1,
            // and the count buttons keep it equal to price times count.
            case "SellBtn":
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
                    return;

                PBItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
                GoodsSell.transform.Find("Top/GoodsIcon").GetComponent<UISprite>().spriteName = string.Format("{0}", PBItemProperty.Icon);
                GoodsSell.transform.Find("Top/GoodsName").GetComponent<UILabel>().text = string.Format("{0}", PBItemProperty.Name);
                GoodsSell.transform.Find("Top/SellPrice").GetComponent<UILabel>().text = string.Format("出售單價 {0}", PBItemProperty.SellPrice);
                GoodsSell.transform.Find("Top/HaveNum").GetComponent<UILabel>().text = string.Format("擁有 {0} 件", GameManager.Instance.ItemDictionary[goodsId].num);
                GoodsSell.transform.Find("Content/GetCoinText").GetComponent<UILabel>().text = PBItemProperty.SellPrice + "";
                GoodsSell.transform.Find("Content/DescribeText").GetComponent<UILabel>().text = PBItemProperty.Description;
                if (GameManager.Instance.ItemDictionary[goodsId].num > 0)
                    GoodsSell.transform.Find("Content/NumLabel").GetComponent<UILabel>().text = "1";
                GoodsSell.SetActive(true);
                return;
            // Sends the sale for goodsNum units. Gold is credited only in the server callback,
            // using the GetCoinText value.
            case "OkSellBtn":
                goodsNum = int.Parse(GoodsSell.transform.Find("Content/NumLabel").GetComponent<UILabel>().text);
                if (goodsNum <= 0)
                {
                    PromptBox sellPrompt = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform.Find("FramePanel/FramePanel")).GetComponent<PromptBox>();
                    sellPrompt.Set("請輸入正確的物品數量不足!", 0, 10, true);
                    return;
                }
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendSellGoodsReq(goodsId, goodsNum);
                break; 
            // The count buttons sit two levels below the dialog root, so the grandparent is the
            // dialog whose labels are edited.
            case "ReduceNum":
                tran = go.transform.parent.parent;
                ReduceNum();
                return;
            // Adds one, then clamps to at least 1, at most the owned count, and at most 50, in
            // that order. For example, 50 with 80 owned becomes 51 and then 50. With 0 owned the
            // label ends at 0, which the Ok buttons reject.
            case "PlusNumBtn":
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
                    return;

                PBItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
                tran = go.transform.parent.parent;
                tran.Find("Content/NumLabel").GetComponent<UILabel>().text = (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) + 1).ToString();
                if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) < 1)
                {
                    tran.Find("Content/NumLabel").GetComponent<UILabel>().text = 1.ToString();
                }
                if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) > GameManager.Instance.ItemDictionary[goodsId].num)
                {
                    tran.Find("Content/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.ItemDictionary[goodsId].num.ToString();
                }
                if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) > 50)
                {
                    tran.Find("Content/NumLabel").GetComponent<UILabel>().text = "50";
                }
                // The coin total is always recomputed from the clamped count, so the sell callback
                // can trust the label.
                tran.Find("Content/GetCoinText").GetComponent<UILabel>().text = (PBItemProperty.SellPrice * int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
                return;
            // Sets the count to everything owned, capped at 50; for example, 73 owned shows 50 and
            // a coin total of 50 times the sell price.
            case "MaximumBtn":
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
                    return;

                PBItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
                tran = go.transform.parent.parent;
                tran.Find("Content/NumLabel").GetComponent<UILabel>().text = (GameManager.Instance.ItemDictionary[goodsId].num).ToString();
                if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) > 50)
                {
                    tran.Find("Content/NumLabel").GetComponent<UILabel>().text = "50";
                }
                tran.Find("Content/GetCoinText").GetComponent<UILabel>().text = (PBItemProperty.SellPrice * int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
                return;
            // Each tab rebuilds the grid with its item type filter (0 means all types) and
            // remembers that filter for rebuilds after a use or sale.
            case "AllGoodsBtn":
                MakeGoodsList(0);
                curindex = 0;
                return;
            case "GeneralSoulBtn":
                MakeGoodsList(3);
                curindex = 3;
                return;
            case "MaterialBtn":
                MakeGoodsList(2);
                curindex = 2;
                return;
            case "MedicineBtn":
                MakeGoodsList(4);
                curindex = 4;
                return;
            case "OtherBtn":
                MakeGoodsList(5);
                curindex = 5;
                return;
            // PlusBtn under Coins or Foods opens the diamond conversion panel with buyType 1 or 6
            // respectively; the confirm handler does nothing.
            case "PlusBtn":
                switch(go.transform.parent.name)
                {
                    case "Coins":
                        DiamondConvertUIScene.buyType = 1;
                        UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true)._confirmHandler = delegate()
                        {
                            
                        };
                        break;
                    case "Foods":
                        DiamondConvertUIScene.buyType = 6;
                        UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true)._confirmHandler = delegate()
                        {

                        };
                        break;
                }
                break;
            // Closes the gift-bag hero panel, then grants and shows the item rewards held back
            // while it was open, and clears the hero marker.
            case "GetRewardHeroBtn":
                Destroy(go.transform.parent.gameObject);
                if(GiftBagRewards.Count>0)
                {
                    SetItemReward(GiftBagRewards);
                    GiftBagRewards.Clear();
                }
                GiftBagRewardHeroId = 0;
                return;
            // Hides the dialog containing the button rather than destroying it, so the use and
            // sell dialogs can be reopened.
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                go.transform.parent.gameObject.SetActive(false);
                return;
        }
    }

    /// <summary>
    /// Subtracts one with a floor of 1 and updates the coin total. It relies on tran and the
    /// PBItemProperty field having been set by earlier clicks.
    /// </summary>
    void ReduceNum()
    {
        tran.Find("Content/NumLabel").GetComponent<UILabel>().text = (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) - 1).ToString();
        if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) < 1)
        {
            tran.Find("Content/NumLabel").GetComponent<UILabel>().text = 1.ToString();
        }
        tran.Find("Content/GetCoinText").GetComponent<UILabel>().text = (PBItemProperty.SellPrice * int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
    }

    /// <summary>
    /// Rebuilds the grid for one type filter, selects the first shown item, and scrolls back to the
    /// top.
    /// </summary>
    public void MakeGoodsList(int type)
    {
        DestroyGameObject();
        int defaultGoodsId = 0;//记录默认物品id
        //根据字段逆序排序list
        GameManager.Instance.ItemList = GameManager.Instance.ItemList.OrderByDescending(p => p.type).ToList();
        // Cells are laid out 115 units apart starting at (-230, 245).
        int positionX = -230;
        int positionY = 245;
        foreach (Item item in GameManager.Instance.ItemList)
        {
            // Ids up to 8 never appear in the grid, whatever their type.
            if (item.id <= 8)
                continue;
            if (type == 0 || item.type == type)
            {
                // Items with a count of zero or less are left out, so used-up items disappear on
                // the next rebuild.
                if (GameManager.Instance.ItemDictionary[item.id].num > 0)
                {
                    UnityEngine.GameObject newGameObject = NGUITools.AddChild(ScrollView, GoodsItem);
                    newGameObject.name = "GoodsItem";

                    newGameObject.transform.Find("IsChoose").gameObject.SetActive(false);
                    UIEventListener.Get(newGameObject).onClick = OnClickButton;
                    // The first cell created becomes the default selection.
                    if (defaultGoodsId == 0)
                    {
                        defaultGoodsId = item.id;
                    }
                    newGameObject.transform.Find("Id").GetComponent<UILabel>().text = item.id.ToString();
                    newGameObject.transform.Find("Num").GetComponent<UILabel>().text = GameManager.Instance.ItemDictionary[item.id].num.ToString();
                    newGameObject.GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[item.id].Icon;
                    newGameObject.transform.localPosition = new Vector3(positionX, positionY, 0);
                    goList.Add(newGameObject);
                    positionX += 115;
                    // The x position runs -230, -115, 0, 115, 230; the next step reaches 345 and
                    // wraps to a new row 115 lower, giving five cells per row.
                    if (positionX == 345)
                    {
                        positionX = -230;
                        positionY -= 115;
                    }
                }
            }
        }
        // With fewer than 25 cells (five full rows) scrolling is turned off.
        if (goList.Count < 25)
        {
            ScrollView.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            ScrollView.GetComponent<UIScrollView>().enabled = true;
        }
        // If no item qualified, defaultGoodsId stays 0 and SetGoodsInfo acts on that id.
        goodsId = defaultGoodsId;
        SetGoodsInfo();
        if (ScrollView.transform.childCount > 0)
        {
            ScrollView.transform.GetChild(0).Find("IsChoose").gameObject.SetActive(true);
        }
        // Resetting the clip offset and position returns the scroll view to its top after a
        // rebuild.
        ScrollView.GetComponent<UIPanel>().clipOffset = Vector3.zero;
        ScrollView.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Applies a successful use or sell reply to the local state. Both branches work on goodsId and
    /// goodsNum as they stood when the request was sent.
    /// </summary>
    protected override void onMessageSuccessCallback(warprotocol.SCPackage packet)
    {

        Item item = GameManager.Instance.ItemDictionary[goodsId];
        if (item == null)
            return;
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_ITEM_USE:
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
                    return;

                PBItemProperty property = GameManager.Instance.LocalPBItemDictionary[goodsId];
                // Reward entries left in the Reward scroll view from an earlier use are destroyed
                // before new rewards are shown.
                foreach (Transform child in transform.Find("FramePanel/FramePanel/Reward/ScrollView"))
                {
                    if (child.name == "RewardItem")
                    {
                        Destroy(child.gameObject);
                    }
                }
                // A random bag shows whatever item list the server returned in the Obtain panel;
                // this branch grants nothing locally.
                if (property.Type == 10 && packet.body.itemoprsq.randitem.oneitem != null)//随机礼包
                {
                    List<OneItem> randItems = packet.body.itemoprsq.randitem.oneitem;
                    UIManager.Instance.SetVisible<Obtain>("Obtain").ShowItem(randItems);

                }
                else if (property.Type == 11)//普通礼包
                {
                    // A fixed bag's rewards come from the local RewardID string. RewardSort grants
                    // heroes right away, and the remaining items are granted here only if no hero
                    // panel was opened.
                    string[] rewards = property.RewardID.Split('|');                    
                    int genralItemId = int.Parse(rewards[0].Substring(0, rewards[0].IndexOf(':')));
                    string num = rewards[0].Substring(rewards[0].IndexOf(':') + 1);
                    RewardSort(rewards);
                    
                    if (GiftBagRewardHeroId == 0)
                    {
                        SetItemReward(GiftBagRewards);
                    }
                    
                }
                // The stock is reduced only after rewards are handled, so SetHeroReward and
                // SetItemReward still see the goodsNum used for multiplication.
                GameManager.Instance.ItemDictionary[goodsId].num -= goodsNum;
                ChannelManager.Instance.profilerTool.Use(goodsId, goodsNum, GameManager.Instance.LocalPBItemDictionary[goodsId].SellPrice);
                // If fewer items remain than were just used, the use dialog count is lowered to
                // the remaining stock.
                if (GameManager.Instance.ItemDictionary[goodsId].num < goodsNum)
                {
                    GoodsUse.transform.Find("Content/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.ItemDictionary[goodsId].num.ToString();
                }
                Debug.Log(curindex);
                MakeGoodsList(curindex);
                GoodsUse.SetActive(false);
                break;
            case CS_CMD.CS_REQ_CMD_ITEM_SELL:
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
                    return;

                PBItemProperty pbItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
                GameManager.Instance.ItemDictionary[goodsId].num -= goodsNum;
                // Gold grows by the coin total shown in the sell dialog, which the count buttons
                // kept equal to unit price times count.
                GameManager.Instance.UserInfo.gold += int.Parse(GoodsSell.transform.Find("Content/GetCoinText").GetComponent<UILabel>().text);
                // Lowers the dialog count and coin total to the remaining stock when it drops
                // below the count just sold.
                if (GameManager.Instance.ItemDictionary[goodsId].num < goodsNum)
                {
                    GoodsSell.transform.Find("Content/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.ItemDictionary[goodsId].num.ToString();
                }
                GoodsSell.transform.Find("Content/GetCoinText").GetComponent<UILabel>().text = (pbItemProperty.SellPrice * int.Parse(GoodsSell.transform.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();

                Debug.Log(curindex);
                MakeGoodsList(curindex);
                GoodsSell.SetActive(false);
                break;
        }
    } 
    
    /// <summary>
    /// Parses "id:num" entries separated by '|'. Ids found in the generals table become hero
    /// rewards shown at once; every other id becomes a OneItem in a fresh GiftBagRewards list. For
    /// example, "11025:1|1:500|" opens a hero panel for 11025, queues item 1 with 500, and skips
    /// the empty trailing entry.
    /// </summary>
    private void RewardSort(string[] rewards)
    {
        GiftBagRewards = new List<OneItem>();
        for(int i=0;i< rewards.Length;i++)
        {
            if(rewards[i].Length>0)
            {
                int genralItemId = int.Parse(rewards[i].Substring(0, rewards[i].IndexOf(':')));
                string num = rewards[i].Substring(rewards[i].IndexOf(':') + 1);
                // With several hero ids, each opens its own panel and GiftBagRewardHeroId keeps
                // the last one.
                if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(genralItemId))
                {
                    GiftBagRewardHeroId = genralItemId;
                    SetHeroReward(genralItemId);
                }
                else
                {
                    OneItem item = new OneItem();
                    item.id = genralItemId;
                    item.num = int.Parse(num);
                    GiftBagRewards.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Loads a hero reward panel and grants the hero. If the hero is already owned, it grants the
    /// hero's soul item instead, multiplied by goodsNum.
    /// </summary>
    private void SetHeroReward(int heroItemId,bool isWinningIndex=false)
    {
        UnityEngine.GameObject heroPanel = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardHero], transform);
        // Without isWinningIndex, CloseBtn is renamed so its click reaches the GetRewardHeroBtn
        // case, which releases the queued item rewards.
        if(isWinningIndex)
        {
            UIEventListener.Get(heroPanel.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
        }
        else
        {
            heroPanel.transform.Find("CloseBtn").name = "GetRewardHeroBtn";
            UIEventListener.Get(heroPanel.transform.Find("GetRewardHeroBtn").gameObject).onClick = OnClickButton;
        }
        // The atlas number is (heroItemId % 11000) / 10 in integer math; for example, 11025 gives
        // 25 / 10 = 2 and loads HeroActionAtlas2.
        heroPanel.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + ((heroItemId % 11000) / 10), typeof(UIAtlas)) as UIAtlas;
        heroPanel.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().spriteName = heroItemId + "_U_Pose_00_0001";//显示图片名字
        heroPanel.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().enabled = true;
        heroPanel.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = heroItemId.ToString();
        heroPanel.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
        
        // GeneralsSoul is split on ':' into a soul item id and a per-hero count; for example, a
        // count of 30 with goodsNum 2 grants 60 of that item.
        if (GameManager.Instance.HeroDictionary.ContainsKey(heroItemId))
        {
            heroPanel.transform.Find("SoulNumText").gameObject.SetActive(true);
            string[] Soul = GameManager.Instance.LocalPBGeneralsDictionary[heroItemId].GeneralsSoul.Split(':');
            heroPanel.transform.Find("SoulNumText").GetComponent<UILabel>().text = string.Format("該武將已獲得,轉換為{0}個", int.Parse(Soul[1]) * goodsNum);
            heroPanel.transform.Find("SoulNumText/SoulIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[int.Parse(Soul[0])].Icon;
            GameManager.Instance.InstantaItem(int.Parse(Soul[0]), int.Parse(Soul[1]) * goodsNum);
            ChannelManager.Instance.profilerTool.GiveItemBonus(int.Parse(Soul[0]), int.Parse(Soul[1]) * goodsNum);
        }
        else
        {
            GameManager.Instance.InstantaHero(heroItemId);
        }
    }


    /// <summary>
    /// Grants and displays each reward, with amounts multiplied by goodsNum. The list holds per-bag
    /// amounts, so multiplying here covers every bag used.
    /// </summary>
    private void SetItemReward(List<OneItem> OnlineGiftRewards)
    {
        UnityEngine.GameObject rewardPanel = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Reward], transform.Find("FramePanel/FramePanel"));
        UIEventListener.Get(rewardPanel.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
        // Entries are centred on 0 with a spacing of 140: three rewards start at -140 and are
        // placed at -140, 0 and 140.
        int positionX = (OnlineGiftRewards.Count - 1) * (-70);
        foreach (OneItem item in OnlineGiftRewards)
        {
            int rewardItemId = item.id;
            int rewardNum = item.num;
            rewardNum *= goodsNum;
            UnityEngine.GameObject newRewardItem = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], rewardPanel.transform);
            PBItemProperty pbItemProperty = GameManager.Instance.LocalPBItemDictionary[rewardItemId];
            newRewardItem.name = "RewardItem";
            newRewardItem.transform.Find("NameText").GetComponent<UILabel>().text = pbItemProperty.Name;
            newRewardItem.transform.Find("NumText").GetComponent<UILabel>().text = rewardNum.ToString();
            newRewardItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = pbItemProperty.Icon;
            
            // Ids 1, 2, 5 and 6 add straight to gold, diamonds, exp and food; id 3 adds to
            // safeTime and shows the amount formatted as time.
            if (rewardItemId == 1)
            {
                GameManager.Instance.UserInfo.gold += rewardNum;
                ChannelManager.Instance.profilerTool.GiveCoinBonus(rewardNum);
            }
            else if (rewardItemId == 2)
            {
                GameManager.Instance.UserInfo.diamond += rewardNum;
                ChannelManager.Instance.profilerTool.GiveDiamonBonus(rewardNum, LanguageMgr.Get(R.Strings.txtBeiBao) + pbItemProperty.Name);
            }
            else if (rewardItemId == 3)
            {
                GameManager.Instance.UserInfo.safeTime += rewardNum;
                newRewardItem.transform.Find("NumText").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(rewardNum, true);
            }
            else if (rewardItemId == 5)
            {
                GameManager.Instance.UserInfo.exp += rewardNum;
                PBUser pBUser = GameManager.Instance.UserInfo;
                int nextLv = 0;
                // Adding exp recomputes the level and next-level threshold from the new total.
                pBUser.lv = GameManager.Instance.LvByExp(pBUser.exp, ref nextLv, "UserExp");
                pBUser.nextExp = nextLv;
            }
            else if (rewardItemId == 6)
            {
                GameManager.Instance.UserInfo.food += rewardNum;
                ChannelManager.Instance.profilerTool.GiveFoodBonus(rewardNum);
            }
            else if ((rewardItemId >=15) && (rewardItemId <= 17))
            {
                // Ids 15 to 17 extend the matching entry's endtime by the amount, or add an entry
                // with that endtime if none exists, and show the amount as time.
                if (GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == rewardItemId) != null)
                {
                    GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == rewardItemId).endtime += rewardNum;
                }
                else
                {
                    SCItemFunInfo info = new SCItemFunInfo();
                    info.itemid = rewardItemId;
                    info.endtime = rewardNum;
                    GameManager.Instance.UserInfo.itemfuninfo.Add(info);
                }
                newRewardItem.transform.Find("NumText").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(rewardNum, false);
            }
            else if (151001 <= rewardItemId && rewardItemId <= 158006)
            {
                // Ids from 151001 to 158006 go through ExtraHelper.PutItem as an {id, count} pair
                // instead of InstantaItem.
                int[] itemconut = { rewardItemId, rewardNum };
                ExtraHelper.PutItem(itemconut,false,string.Empty);
            }
            else
            {
                // Any other id is added to the inventory through InstantaItem and logged to the
                // profiler.
                GameManager.Instance.InstantaItem(rewardItemId, rewardNum);
                ChannelManager.Instance.profilerTool.GiveItemBonus(rewardItemId, rewardNum);
            }
            newRewardItem.transform.localPosition = new Vector2(positionX, 0);
            positionX += 140;
        }
    }

    /// <summary>
    /// Destroys every cell under ScrollView and empties goList. Unity's Destroy takes effect at the
    /// end of the frame, not at once.
    /// </summary>
    void DestroyGameObject()
    {
        foreach (Transform trans in ScrollView.transform)
        {
            Destroy(trans.gameObject);
        }
        goList.Clear();
    }
    /// <summary>
    /// Drops the cached references and asks Unity to unload assets no longer referenced, such as
    /// atlases loaded for hero panels.
    /// </summary>
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    void ClearAll()
    {
        GoodsInfoManarge = null;
        ScrollView = null;
        GoodsItem = null;
        goList = null;
        btnAll = null;
        btnExp = null;
        btnItem = null;
        btnOther = null;
        btnSoul = null;
    }
}
