/*
 * Builds and runs a shop panel. It lists shop entries by category, opens a confirmation or
 * quantity window when an entry is clicked, checks the player's balance, and sends a buy request.
 * When the server replies, it applies the result to the local player data. OnEnable and the
 * category tabs fill the grid through MakeGoodsList. OnClickButton is the single click handler for
 * the grid rows and for every popup it creates. The clicked entry's ids, counts and cost are kept
 * in fields so that onMessageSuccessCallback can use them later, so a purchase needs a row click,
 * then OkBuyBtn, then the server reply, in that order.
 */
using UnityEngine;
using GameData;
using Common.Audio;
using warprotocol;
using XTool;

public class ShopManager : GameBehaviour
{

    /// <summary>
    /// Template cloned once per listed shop entry by MakeGoodsList; it must contain the child
    /// objects Id, Icon, Name, Price, Price/SellType and IsDiscount that the code looks up.
    /// </summary>
    public GameObject GoodsItem;

    GameObject BuyMessageBox;// 购买确认窗口
    GameObject GoodsBuy;// 购物窗口

    int goodsId; //商品id
    int goodsNum; //商品数量
    /// <summary>
    /// Parsed from the first "id:count" segment of the clicked entry's item string; for example
    /// "1001:5" gives 1001 here and 5 in buyNum.
    /// </summary>
    int itemId; //购买商品Id
    /// <summary>
    /// This is the count granted per purchase, taken from the shop data. It is only credited
    /// directly when itemId is 1 (gold) or 6 (food).
    /// </summary>
    int buyNum; // 购买商品数量
    /// <summary>
    /// Holds the total cost to deduct. It is set from the row's Price label on the gold/food path,
    /// or from the GoodsBuy total when OkBuyBtn is pressed.
    /// </summary>
    int consumeNum; //消耗品数量
    PBItemProperty PBItemProperty;

    string item_forepart;

    /// <summary>
    /// Static, so it survives between shop instances. It decides what Start preselects and where
    /// ReturnBtn navigates.
    /// </summary>
    public static RESOURCES_LOAD_PREFABS OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None;

    /// <summary>
    /// Unity runs OnEnable before Start, so the category 1 list built there is replaced here when
    /// the shop was opened for AddSafeTimes.
    /// </summary>
    void Start()
    {
        transform.Find("FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        transform.Find("FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        transform.Find("FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();

        // The recharge button is shown only when the flag equals exactly 1; any other value hides
        // it.
        if(GameManager.Instance.PayBtnOnOff == 1)
        {
            transform.Find("FramePanel/Top/Gems/PayBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("FramePanel/Top/Gems/PayBtn").gameObject.SetActive(false);
        }

        // Clearing tweenTarget stops the tab buttons from tinting themselves, because tab state is
        // shown by swapping sprite names instead.
        foreach (var item in transform.Find("FramePanel/Main/TopTab").GetComponentsInChildren<UIButton>())
        {
            item.tweenTarget = null;
        }
        if(OpenUIPrefabName == RESOURCES_LOAD_PREFABS.AddSafeTimes)
        {
            MakeGoodsList(4);
            var gameobj = transform.Find("FramePanel/Main/TopTab/OtherBtn").gameObject;
            // Marks OtherBtn as selected the same way a tab click does: all four tabs get
            // "200600", then the chosen one gets "200601".
            if (gameobj.transform.parent.name == "TopTab")
            {
                gameobj.transform.parent.Find("ResourcesBtn").GetComponent<UISprite>().spriteName = "200600";
                gameobj.transform.parent.Find("MaterialsBtn").GetComponent<UISprite>().spriteName = "200600";
                gameobj.transform.parent.Find("MedicineBtn").GetComponent<UISprite>().spriteName = "200600";
                gameobj.transform.parent.Find("OtherBtn").GetComponent<UISprite>().spriteName = "200600";
                gameobj.transform.GetComponent<UISprite>().spriteName = "200601";
            }
            // Switching the static away from AddSafeTimes means a later shop opening does not jump
            // to category 4 again, and ReturnBtn will load the main city.
            OpenUIPrefabName = RESOURCES_LOAD_PREFABS.MainCityManarge;
        }
    }

	void OnEnable()
	{
        MakeGoodsList(1);
	}

    /// <summary>
    /// Rewrites the three currency labels every frame, so balance changes made in
    /// onMessageSuccessCallback appear without any explicit refresh call.
    /// </summary>
    void Update()
    {
        transform.Find("FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        transform.Find("FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        transform.Find("FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();

    }

	/// <summary>
	/// Dispatches on the clicked object's name. Rows, tabs and every popup's buttons are all routed
	/// here through UIEventListener, so object names must match the case labels exactly.
	/// </summary>
	public void OnClickButton (GameObject go)
	{
        // ReturnBtn and CloseBtn play their own sounds further down; ReduceNum plays no sound at
        // all.
        if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.name != "ReduceNum")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }

        // The tab-sprite reset runs only for children of an object named TopTab, so popup buttons
        // leave the tabs untouched.
        if (go.transform.parent.name == "TopTab")
        {
            //初始全部收回
            go.transform.parent.Find("ResourcesBtn").GetComponent<UISprite>().spriteName = "200600";
            go.transform.parent.Find("MaterialsBtn").GetComponent<UISprite>().spriteName = "200600";
            go.transform.parent.Find("MedicineBtn").GetComponent<UISprite>().spriteName = "200600";
            go.transform.parent.Find("OtherBtn").GetComponent<UISprite>().spriteName = "200600";
            go.transform.GetComponent<UISprite>().spriteName = "200601";
        }

        XDebug.Log("xxxx" + go.name);

        switch (go.name)
        {
            case "PlusBtn":
                return;

            // Opens the recharge panel under the first UIRoot. It hands that panel the newly
            // loaded main-city panel as its return target, then destroys the shop itself.
            case "PayBtn":
                RechargeSystem.RechargeUIControl rechargeUI = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
                var parent = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
                rechargeUI.SetReturnPanel(parent);
                Destroy(gameObject);
                break;

            case "GoodsItem":
                // The shop entry id is read back from the hidden Id label that MakeGoodsList wrote
                // into the row.
                goodsId = int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text);

                // Only the segment before the first '|' is used. A segment without ':' makes
                // IndexOf return -1, and the Substring calls then throw.
                item_forepart = GameManager.Instance.LocalPBshop.shopList.Find(x => x.id == goodsId).item.Split('|')[0];
                itemId = int.Parse(item_forepart.Substring(0, item_forepart.IndexOf(':')));
                buyNum = int.Parse(item_forepart.Substring(item_forepart.IndexOf(':') + 1));

                PBItemProperty itemProperty = GameManager.Instance.LocalPBItemDictionary[itemId];

                // Gold (1) and food (6) packs get a plain yes/no box and are bought in a quantity
                // of one. Every other item gets the GoodsBuy window, where a quantity can be
                // chosen.
                if (itemId == 1 || itemId == 6)
                {
                    consumeNum = int.Parse(go.transform.Find("Price").GetComponent<UILabel>().text);

                    BuyMessageBox = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.BuyMessageBox], transform);

                    UIEventListener.Get(BuyMessageBox.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
                    UIEventListener.Get(BuyMessageBox.transform.Find("OkBuyBtn").gameObject).onClick = OnClickButton;
                    // Only the numeric price text is inserted into the confirmation message; the
                    // currency is not shown in the message.
                    BuyMessageBox.transform.Find("Content").GetComponent<UILabel>().text = string.Format("主公确定花费    {0}购买物品吗", go.transform.Find("Price").GetComponent<UILabel>().text);
                }
                else
                {

                    GoodsBuy = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.GoodsBuy], transform);

                    UIEventListener.Get(GoodsBuy.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
                    UIEventListener.Get(GoodsBuy.transform.Find("OkBuyBtn").gameObject).onClick = OnClickButton;
                    UIEventListener.Get(GoodsBuy.transform.Find("Content/ReduceNum").gameObject).onClick = OnClickButton;
                    UIEventListener.Get(GoodsBuy.transform.Find("Content/PlusNumBtn").gameObject).onClick = OnClickButton;
                    GoodsBuy.transform.Find("Content/GoodsIcon").GetComponent<UISprite>().spriteName = go.transform.Find("Icon").GetComponent<UISprite>().spriteName;
                    GoodsBuy.transform.Find("Content/GoodsName").GetComponent<UILabel>().text = go.transform.Find("Name").GetComponent<UILabel>().text;
                    GoodsBuy.transform.Find("Content/DescribeText").GetComponent<UILabel>().text = itemProperty.Description;
                    // Unit and total both start at the row price, which matches the window's
                    // initial quantity of 1.
                    GoodsBuy.transform.Find("Content/UnitPriceText").GetComponent<UILabel>().text = go.transform.Find("Price").GetComponent<UILabel>().text;
                    GoodsBuy.transform.Find("Content/TotalPricesText").GetComponent<UILabel>().text = go.transform.Find("Price").GetComponent<UILabel>().text;
                }

                break;

            case "ReduceNum":
                // The count is lowered by one and then clamped back to 1 if it falls below. For
                // example, with a unit price of 50, a count of 1 becomes 0, is reset to 1, and the
                // total stays 50.
                UILabel label = GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>();
                int num = int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text) - 1;
                label.text = num.ToString();
                if (int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text) < 1)
                {
                    GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text = "1";
                }
                GoodsBuy.transform.Find("Content/TotalPricesText").GetComponent<UILabel>().text = (int.Parse(GoodsBuy.transform.Find("Content/UnitPriceText").GetComponent<UILabel>().text) * int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();

                break;

            case "PlusNumBtn":

                // Raises the count by one and recomputes the total as unit price times count. For
                // example, a unit price of 50 and a new count of 2 gives a total of 100.
                GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text = (int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text) + 1).ToString();
                GoodsBuy.transform.Find("Content/TotalPricesText").GetComponent<UILabel>().text = (int.Parse(GoodsBuy.transform.Find("Content/UnitPriceText").GetComponent<UILabel>().text) * int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
                break;

            case "OkBuyBtn":
                // When the GoodsBuy window exists, quantity and total come from its labels.
                // Otherwise this is the gold/food confirmation, with a fixed quantity of 1 and the
                // consumeNum stored at the row click.
                if (GoodsBuy != null)
                {
                    goodsNum = int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text);
                    consumeNum = int.Parse(GoodsBuy.transform.Find("Content/TotalPricesText").GetComponent<UILabel>().text);
                }
                else
                {
                    goodsNum = 1;
                }

                // The cost is compared with diamonds or gold, depending on the entry's currency
                // code. If it is too high, a prompt box is shown and no request is sent.
                if (consumeNum > (IsDiamondPrice(goodsId) ? GameManager.Instance.UserInfo.diamond : GameManager.Instance.UserInfo.gold))
                {
                    PromptBox pb = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform).GetComponent<PromptBox>();
                    pb.Set("购买所需钻石不足!", 0, 10, true);
                    return;
                }

                // Balances are not deducted here; deduction waits for the CS_REQ_CMD_ITEM_BUY
                // reply handled in onMessageSuccessCallback.
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuyGoodsReq(goodsId, goodsNum);

                break;

                #region 物品分类按钮
            case "ResourcesBtn":

                MakeGoodsList(1);
                break;

            case "MedicineBtn":

                MakeGoodsList(2);
                break;

            case "MaterialsBtn":

                MakeGoodsList(3);
                break;

            case "OtherBtn":

                MakeGoodsList(4);
                break;
                #endregion

            // Destroys the button's parent, which is the popup root for BuyMessageBox, GoodsBuy
            // and the reward panel, since their CloseBtn is a direct child.
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                Destroy(go.transform.parent.gameObject);
                break;

            case "ReturnBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);

                // Coming from PlunderManager reloads through the Loading scene, with Plunder set
                // as the scene to load next. Any other stored panel is loaded as a prefab, and
                // with no stored panel the main city is used.
                if (OpenUIPrefabName == RESOURCES_LOAD_PREFABS.PlunderManager)
                {
                    SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.Plunder;
                    Application.LoadLevel("Loading");
                    break;
                }

                if (OpenUIPrefabName != RESOURCES_LOAD_PREFABS.None)
                {
                    HeroManage.ThetitleType = -1;
                    LoadPrefab(OpenUIPrefabName, gameObject);
                    break;
                }

                LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                break;
        }
    }

    /// <summary>
    /// Repeats the ReduceNum case: it lowers the count with a floor of 1 and recomputes the total
    /// from the unit price.
    /// </summary>
    void ReduceNum()
    {
        GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text = (int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text) - 1).ToString();
        if (int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text) < 1)
        {
            GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text = "1";
        }
        GoodsBuy.transform.Find("Content/TotalPricesText").GetComponent<UILabel>().text = (int.Parse(GoodsBuy.transform.Find("Content/UnitPriceText").GetComponent<UILabel>().text) * int.Parse(GoodsBuy.transform.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
    }

    /// <summary>
    /// Looks at the discount string if it is non-empty, otherwise at the price string, in the same
    /// order MakeGoodsList uses. A currency code of "1" is gold and any other code is diamonds; for
    /// example "2:30" returns true.
    /// </summary>
    private bool IsDiamondPrice(int id)
    {
        var shop = GameManager.Instance.LocalPBshop.shopList.Find(x => x.id == id);
        string part = (shop.discount != null && shop.discount.Length > 0) ? shop.discount.Split('|')[0] : shop.price.Split('|')[0];
        return part.Substring(0, part.IndexOf(':')) != "1";
    }

    /// <summary>
    /// Relies on itemId, goodsId, goodsNum, buyNum and consumeNum still holding the values from the
    /// latest row click and OkBuyBtn press.
    /// </summary>
    protected override void onMessageSuccessCallback(warprotocol.SCPackage packet)
    {
        XDebug.Log("xxxx成功接受消息处理" + packet.head.cmd);
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_ITEM_BUY:
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(itemId))
                    return;

                // Gold and food packs credit buyNum straight to the balance. Other items are added
                // as goodsNum inventory items, and the cost is re-read from the GoodsBuy total,
                // which has to still exist at this point.
                if (itemId == 1)
                {
                    GameManager.Instance.UserInfo.gold += buyNum;
                }
                else if (itemId == 6)
                {
                    GameManager.Instance.UserInfo.food += buyNum;
                }
                else
                {
                    GameManager.Instance.InstantaItem(itemId, goodsNum);
                    consumeNum = int.Parse(GoodsBuy.transform.Find("Content/TotalPricesText").GetComponent<UILabel>().text);
                }

                if (IsDiamondPrice(goodsId))
                {
                    GameManager.Instance.UserInfo.diamond -= consumeNum;
                }
                else
                {
                    GameManager.Instance.UserInfo.gold -= consumeNum;
                }
                // Only diamonds are clamped at zero after the deduction.
                if (GameManager.Instance.UserInfo.diamond < 0)
                {
                    GameManager.Instance.UserInfo.diamond = 0;
                }

                // A destroyed Unity object compares equal to null, so these checks also skip
                // windows that were already closed.
                if (GoodsBuy != null)
                {
                    Destroy(GoodsBuy);
                }
                if (BuyMessageBox != null)
                {
                    Destroy(BuyMessageBox);
                }
                PBItemProperty itemInfo = GameManager.Instance.LocalPBItemDictionary[itemId];
                // Items of type 9 are used as soon as they are bought, through a second request,
                // and its reply is handled by the CS_REQ_CMD_ITEM_USE case.
                if (itemInfo.Type == 9)
                {
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendUseGoodsReq(0, itemId, goodsNum,0);
                }

                // The profiler is given the amount from the undiscounted price string, and only
                // for entries whose currency code is not "1".
                var itemstr = GameManager.Instance.LocalPBshop.shopList.Find(x => x.id == goodsId).price.Split('|')[0];
                var tempDimoan = int.Parse(itemstr.Substring(itemstr.IndexOf(':') + 1));
                if(itemstr.Substring(0, itemstr.IndexOf(':'))!="1")
                {
                    ChannelManager.Instance.profilerTool.PayDiamon(string.Empty + itemId, tempDimoan);
                }


                break;

            case CS_CMD.CS_REQ_CMD_ITEM_USE:
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(itemId))
                    return;
                PBItemProperty myItemInfo = GameManager.Instance.LocalPBItemDictionary[itemId];

                GameObject RewardPanel = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Reward], transform.Find("FramePanel"));
                UIEventListener.Get(RewardPanel.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;

                // Only the first "id:count" reward segment is granted. It is multiplied by
                // goodsNum, so a reward of "1:100" used 3 times gives 300 gold.
                string[] rewardItem = myItemInfo.RewardID.Split('|');
                int rewardId = int.Parse(rewardItem[0].Substring(0, rewardItem[0].IndexOf(':')));
                string rewardNum = rewardItem[0].Substring(rewardItem[0].IndexOf(':') + 1);
                GameObject Item;

                Item = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], RewardPanel.transform);
                Item.name = "RewardItem";

                Item.transform.Find("NameText").GetComponent<UILabel>().text = myItemInfo.Name;
                Item.transform.Find("NumText").GetComponent<UILabel>().text = (int.Parse(rewardNum) * goodsNum).ToString();
                Item.transform.Find("Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[rewardId].Icon;

                if (rewardId == 1)
                {
                    GameManager.Instance.UserInfo.gold += int.Parse(rewardNum) * goodsNum;
                }
                else if (rewardId == 6)
                {
                    GameManager.Instance.UserInfo.food += int.Parse(rewardNum) * goodsNum;
                }
                else
                {
                    GameManager.Instance.InstantaItem(rewardId, int.Parse(rewardNum) * goodsNum);
                }

                // Lowers the used item's stack by the number just consumed; this expects
                // ItemDictionary to already hold an entry for itemId.
                GameManager.Instance.ItemDictionary[itemId].num -= goodsNum;

                ChannelManager.Instance.profilerTool.Use(itemId, goodsNum, GameManager.Instance.LocalPBItemDictionary[itemId].SellPrice);

                break;
        }
    }
    // 制作商城物品列表
    public void MakeGoodsList(int type)
    {
        foreach (Transform item in transform.Find("FramePanel/Main/ShopItems"))
        {
            Destroy(item.gameObject);
        }

        int PosX = -345;
        int PosY = 100;

        foreach (var item in GameManager.Instance.LocalPBshop.shopList)
        {
            if (item.type == type)
            {
                GameObject AddItem;
                AddItem = NGUITools.AddChild(transform.Find("FramePanel/Main/ShopItems").gameObject, GoodsItem);
                AddItem.name = ("GoodsItem");

                string item_forepart = item.item.Split('|')[0];

                // The icon and name come from the item's properties, looked up by the id before
                // ':' in the first item segment. An id that is not in LocalPBItemDictionary
                // throws.
                PBItemProperty itemProperty = GameManager.Instance.LocalPBItemDictionary[int.Parse(item_forepart.Substring(0, item_forepart.IndexOf(':')))];

                UIEventListener.Get(AddItem).onClick = OnClickButton;
                AddItem.transform.Find("Id").GetComponent<UILabel>().text = item.id.ToString();
                AddItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = itemProperty.Icon;

                int num = int.Parse(item_forepart.Substring(item_forepart.IndexOf(':') + 1));
                // Counts above one are put in front of the name, so a count of 5 shows "5"
                // followed by the item name.
                AddItem.transform.Find("Name").GetComponent<UILabel>().text = (num > 1) ? num + itemProperty.Name : itemProperty.Name;


                // A non-empty discount replaces the normal price for both the shown amount and the
                // currency icon, and it also switches on the IsDiscount marker.
                if (item.discount != null && item.discount.Length > 0)
                {
                    string discount_foreart = item.discount.Split('|')[0];

                    AddItem.transform.Find("IsDiscount").gameObject.SetActive(true);
                    AddItem.transform.Find("Price").GetComponent<UILabel>().text = discount_foreart.Substring(discount_foreart.IndexOf(':') + 1);
                    if (discount_foreart.Substring(0, discount_foreart.IndexOf(':')) == "1")
                    {
                        AddItem.transform.Find("Price/SellType").GetComponent<UISprite>().spriteName = "201057";
                    }
                    else
                    {
                        AddItem.transform.Find("Price/SellType").GetComponent<UISprite>().spriteName = "201058";
                    }
                }
                else
                {
                    string price_foreart = item.price.Split('|')[0];

                    AddItem.transform.Find("IsDiscount").gameObject.SetActive(false);
                    AddItem.transform.Find("Price").GetComponent<UILabel>().text = price_foreart.Substring(price_foreart.IndexOf(':') + 1);
                    if (price_foreart.Substring(0, price_foreart.IndexOf(':')) == "1")
                    {
                        AddItem.transform.Find("Price/SellType").GetComponent<UISprite>().spriteName = "201057";
                    }
                    else
                    {
                         AddItem.transform.Find("Price/SellType").GetComponent<UISprite>().spriteName = "201058";
                    }
                }
                // Rows sit 230 units apart starting at x -345, giving x values of -345, -115, 115
                // and 345. The next step reaches 575, which wraps x back to -345 and moves to y
                // -105, so each row holds four entries.
                AddItem.transform.localPosition = new Vector3(PosX, PosY, 0);

                PosX = PosX + 230;
                if (PosX == 575)
                {
                    PosX = -345;
                    PosY = -105;
                }
            }
        }


    }

	/// <summary>
	/// Drops the held references before asking Unity to unload assets that are no longer
	/// referenced.
	/// </summary>
	void OnDestroy ()
	{
        ClearAll();
		Resources.UnloadUnusedAssets ();
	}

	void ClearAll()
	{
        BuyMessageBox = null;
        GoodsBuy = null;
        GoodsItem = null;
	}
}
