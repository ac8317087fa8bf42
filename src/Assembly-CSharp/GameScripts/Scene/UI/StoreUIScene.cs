/*
 * Shows a shop panel for one of two stores, picked by the static storeType, from static item lists
 * and refresh counters. AwakeInit checks the level gates for discounts and then builds the panel
 * through ArmyStore. For store 0, DiscountCompute makes a price-adjusted copy of the list, and a
 * one-second timer rebuilds that copy and redraws the panel when a discount starts or ends. Buying
 * runs through StoreBuyCallback, a confirm frame and a network request, and refreshing runs
 * through StoreFlush. ResponseHandler applies each server reply: it takes the currency and marks
 * the item bought, or it replaces the list, counts the refresh and rebuilds the panel.
 */
using System;
using System.Collections.Generic;
using GameData;
using GameTool;
using NewerGuider;
using PVPSystem;
using RechargeSystem;
using warprotocol;

public class StoreUIScene : UIScene
{
    /// <summary>
    /// Paid refresh counts for each store, used as the index into the consumption table. The free
    /// counts are compared against the VIP property Num to see whether a refresh is still free.
    /// </summary>
    public static int bossFlushNum;

    public static int goldFlushNum = 0;

    public static int goldFreeFlushNum = 0;

    public static int bossFreeFlushNum = 0;

    /// <summary>
    /// Static, so the converted server list outlives this panel. The refresh response replaces it.
    /// </summary>
    public static List<UIArenaShopData> listGoldArenaStore;

    public static List<UIArenaShopData> listBossArenaStore = null;

    //商品购买成功返回的数据的购买位置
    private int buyPosSucceed;

    private UnityEngine.GameObject shopPanel;

    /// <summary>
    /// Only 0 and 1 get their own settings. OpenBossStore sets 1 before the panel opens, and
    /// OnDestroy resets it to 0, so a plain open shows store 0.
    /// </summary>
    public static int storeType;

    /// <summary>
    /// Holds the undiscounted list. Entries copied by reference into _curListDiscountData are the
    /// same objects, and discounted slots are clones.
    /// </summary>
    private List<UIArenaShopData> _curListData;

    private List<UIArenaShopData> _curListDiscountData;

    private WealthInfoUIScene wealth;

    private UILabel label_storeHonourValue;

    /// <summary>
    /// Set when a refresh request is sent and subtracted from the diamonds when the refresh
    /// response arrives.
    /// </summary>
    private int flushUseDiamond;

    /// <summary>
    /// These default to true, so with no 210–212 property, or in store 1, level never blocks a
    /// discount.
    /// </summary>
    private bool isUnlockFoodDiscount = true;
    private bool isUnlockGoldDiscount = true;
    private bool isUnlockSoulDiscount = true;

    /// <summary>
    /// Recomputed by DiscountCompute. UpdateDiscountService compares old and new values to decide
    /// whether to redraw.
    /// </summary>
    private bool isFoodDiscount;
    private bool isGoldDiscount;
    private bool isSoulDiscount;


    /// <summary>
    /// wealth must be set before ArmyStore calls SetPanelValue on it, and the unlock flags must be
    /// set before ArmyStore computes discounts.
    /// </summary>
    protected override void AwakeInit()
    {
        isShow = true;
        wealth = UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo");
        JudgeDiscountUnlock();
        ArmyStore();
    }

    /// <summary>
    /// For store 0 only, each discount unlocks when the player level reaches the LV of property 210
    /// (food), 211 (gold) or 212 (soul).
    /// </summary>
    void JudgeDiscountUnlock()
    {
        if(storeType == 0)
        {
            if (GameManager.Instance.LocalPBLeadProperty.ContainsKey(210))
            {
                PBLeadProperty p = GameManager.Instance.LocalPBLeadProperty[210];

                isUnlockFoodDiscount = GameManager.Instance.UserInfo.lv >= p.LV;
            }

            if (GameManager.Instance.LocalPBLeadProperty.ContainsKey(211))
            {
                PBLeadProperty p = GameManager.Instance.LocalPBLeadProperty[211];

                isUnlockGoldDiscount = GameManager.Instance.UserInfo.lv >= p.LV;
            }

            if (GameManager.Instance.LocalPBLeadProperty.ContainsKey(212))
            {
                PBLeadProperty p = GameManager.Instance.LocalPBLeadProperty[212];

                isUnlockSoulDiscount = GameManager.Instance.UserInfo.lv >= p.LV;
            }
        }  
    }

    private void Start()
    {
        UnityEngine.Transform bg = Global.FindChild<UnityEngine.Transform>(transform, "Bg");
        AdaptScreen(bg, 1);
        // Starts after one second and repeats every second while this component is active.
        InvokeRepeating("UpdateDiscountService", 1, 1);
    }

    //如果下次打开还是该界面
    private void OnEnable()
    {
        // Shows again what OnDisable hid; shopPanel is expected to have been created by ArmyStore.
        wealth.RefreshWealthLabel();
        wealth.SetVisible(true);
        shopPanel.SetActive(true);
    }

    /// <summary>
    /// storeType must be set before the panel becomes visible so that ArmyStore picks the store 1
    /// list, counters and icon.
    /// </summary>
    public static void OpenBossStore(RESOURCES_LOAD_PREFABS resource)
    {
        StoreUIScene.storeType = 1;
        UIManager.Instance.SetVisible("Panel_GoldStore").SetRetrueSuperior(resource);
    }

    /// <summary>
    /// Rebuilds the discounted list every second, but redraws only when a flag changed, for example
    /// when a weekly event opens while the panel is up. ResponseHandler therefore reads the latest
    /// rebuilt list.
    /// </summary>
    private void UpdateDiscountService()
    {
        bool onSale = isGoldDiscount;
        bool onSale2 = isFoodDiscount;
        bool onSale3 = isSoulDiscount;
        _curListDiscountData = DiscountCompute(_curListData);

        if(onSale != isGoldDiscount || onSale2 != isFoodDiscount || onSale3 != isSoulDiscount)
        {
            shopPanel.GetComponent<UIArenaShop>().RefreshUI(_curListDiscountData, StoreBuyCallback);
        }
    }

    /// <summary>
    /// Loads a fresh ShopPanel each time, and the refresh response calls this again after
    /// destroying the old one. vipType 4 or 5 picks the VIP row that sets the free-refresh
    /// allowance.
    /// </summary>
    private void ArmyStore()
    {
        shopPanel = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/ShopPanel", UIRoot.list[0].transform);
        shopPanel.SetActive(true);
        label_storeHonourValue = Global.FindChild<UILabel>(shopPanel.transform, "FramePanel/score/Num");

        wealth.SetPanelValue(0, 37);

        Action<UIArenaShopData> storeBuyCallback = StoreBuyCallback;
        Action storeFluash = StoreFlush;
        Action storeClose = delegate { CloseOnClick(null); };
        // Defaults equal the store 0 values, but _curListData is assigned only inside the two
        // branches.
        int vipType = 4;
        int flushNum = 0;
        int freeFlushNum = 0;
        string titleName = "商店";
        string IconPath = "201057";
        if (storeType == 0)
        {
            vipType = 4;
            titleName = "商店";
            flushNum = goldFlushNum;
            freeFlushNum = goldFreeFlushNum;
            _curListData = listGoldArenaStore;
            IconPath = "201057";//金币商店消耗图标
            // Store 0 hides the score row; the label is still set below from the world boss coin.
            label_storeHonourValue.transform.parent.gameObject.SetActive(false);
        }
        else if (storeType == 1)
        {
            vipType = 5;
            titleName = "世界商店";
            IconPath = "301058";
            _curListData = listBossArenaStore;
            freeFlushNum = bossFreeFlushNum;
            flushNum = bossFlushNum;
        }

        _curListDiscountData = DiscountCompute(_curListData);
        UIArenaShop shop = shopPanel.GetComponent<UIArenaShop>().RefreshUI(_curListDiscountData, storeBuyCallback);
        shop.SetButtonRefreshEvent(storeFluash);
        shop.SetButtonCloseEvent(storeClose);

        //设置刷新的消耗图标
        Global.FindChild<UISprite>(shopPanel.transform, "widget/Item/scoreImg").spriteName = IconPath;
        Global.FindChild<UISprite>(shopPanel.transform, "FramePanel/score").spriteName = IconPath;
        Global.FindChild<UILabel>(shopPanel.transform, "FramePanel/img/Label").text = titleName;
        // Shows 0 while free refreshes remain, otherwise the table cost for the next paid refresh.
        int diamond = GetUseDiamond(flushNum, vipType, freeFlushNum);
        shop.SetRefreshDataUI(diamond);
        label_storeHonourValue.text = GameManager.Instance.worldBossBaseInfo.coin.ToString();
    }

    /// <summary>
    /// Copies the seven fields so a discounted Price can be set without changing the shared entry
    /// in the static list. NoHad is carried over, so a bought mark survives.
    /// </summary>
    UIArenaShopData Clone(UIArenaShopData data)
    {
        UIArenaShopData item = new UIArenaShopData();
        item.ID = data.ID;
        item.Name = data.Name;
        item.NoHad = data.NoHad;
        item.Num = data.Num;
        item.Pos = data.Pos;
        item.Price = data.Price;
        item.Type = data.Type;

        return item;
    }

    /// <summary>
    /// Store 1 gets the same list back. Store 0 expects at least eight entries: slot 0 follows the
    /// gold event (3), slot 1 the food event (2), slots 4–7 the soul event (4), and slots 2–3 are
    /// never discounted. A table discount of 8 gives a factor of 0.8, so price 99 becomes
    /// ceil(79.2) = 80.
    /// </summary>
    private List<UIArenaShopData> DiscountCompute(List<UIArenaShopData> list)
    {
        if (storeType != 0) return list;

        // A new list holding the same entry references, so replacing a slot never touches the
        // source list.
        List<UIArenaShopData> newItem = new List<UIArenaShopData>(list);

        newItem[2] = list[2];
        newItem[3] = list[3];

        float food = 1, gold = 1, soul = 1;
      
        // A discount needs both the weekly event to be open and the level unlock.
        isGoldDiscount = WeekTableUIScene.WeekTableOpenJudge(3) && isUnlockGoldDiscount;
        if (isGoldDiscount)
        {
            float discount = GameManager.Instance.localPBZhoulihdProperty[3].discount;
            // A table discount of 0 means no discount, and 10 gives a factor of 1, which also
            // keeps the original entry.
            if (discount != 0)
                gold = discount / 10;
        }

        UIArenaShopData item = list[0];

        if (gold != 1)
        {
            UIArenaShopData item1 = Clone(item);

            item1.Price = UnityEngine.Mathf.CeilToInt(item1.Price * gold);

            newItem[0] = item1;
        }


        isFoodDiscount = WeekTableUIScene.WeekTableOpenJudge(2) && isUnlockFoodDiscount;
        if (isFoodDiscount)
        {
            float discount = GameManager.Instance.localPBZhoulihdProperty[2].discount;
            if (discount != 0)
                food = discount / 10;
        }

        UIArenaShopData item2 = list[1];

        if (food != 1)
        {
            UIArenaShopData item3 = Clone(item2);

            item3.Price = UnityEngine.Mathf.CeilToInt(item3.Price * food);

            newItem[1] = item3;
        }

        isSoulDiscount = WeekTableUIScene.WeekTableOpenJudge(4) && isUnlockSoulDiscount;
        if (isSoulDiscount)
        {
            float discount = GameManager.Instance.localPBZhoulihdProperty[4].discount;
            if (discount != 0)
                soul = discount / 10;
        }

        if (soul != 1)
        {
            // Rounds up the same way as slots 0 and 1, here through Math.Ceiling.
            for (int i = 4; i < 8; i++)
            {
                UIArenaShopData item4 = list[i];
                UIArenaShopData item5 = Clone(item4);
                item5.Price = (int)System.Math.Ceiling(item5.Price * soul);
                newItem[i] = item5;
            }
        }
        else
        {
            newItem[4] = list[4];
            newItem[5] = list[5];
            newItem[6] = list[6];
            newItem[7] = list[7];
        }

        return newItem;
    }

    /// <summary>
    /// Type 1 is checked against gold, 2 against diamonds and 19 against world boss coin. Any other
    /// type compares the price with 0, so it opens the frame only for prices of 0 or less. The
    /// price is the discounted one that the panel shows.
    /// </summary>
    private void StoreBuyCallback(UIArenaShopData itemData)
    {
        int playerToatlNum = 0;
        if (itemData.Type == 1)
        {
            playerToatlNum = GameManager.Instance.UserInfo.gold;
        }
        else if (itemData.Type == 2)
        {
            playerToatlNum = GameManager.Instance.UserInfo.diamond;
        }
        else if (itemData.Type == 19)
        {
            playerToatlNum = GameManager.Instance.worldBossBaseInfo.coin;
        }


        if (playerToatlNum >= itemData.Price)
        {
            OpenBuyFrame(itemData);
        }
        else if (itemData.Type == 1)  //如果是金币不足时，打开兑换面板
        {
            ExtraHelper.ToDiamondConvert(1);
        }
        else if (itemData.Type == 2) //如果是钻石不足时，弹出充值面板
        {
            // If the recharge prompt returns, this scene is destroyed.
            ExtraHelper.ToRecharge("鑽石不足,請儲值", (result) => { Destroy(gameObject); });
        }
        else if (itemData.Type == 19)  //如果蓝灵石不足
        {
            ExtraHelper.PromptBox("藍靈石不足!");
        }
    }

    /// <summary>
    /// Fills the shared StoreBuyFrame from the item table. GetIconById gives the sprite name at
    /// index 0 and the display name at index 1.
    /// </summary>
    private void OpenBuyFrame(UIArenaShopData itemData)
    {
        UnityEngine.GameObject StoreBuyFrame = Global.FindChild(transform, "StoreBuyFrame");
        UILabel Label_Name = Global.FindChild<UILabel>(StoreBuyFrame.transform, "Label_Name");
        UILabel Des = Global.FindChild<UILabel>(StoreBuyFrame.transform, "Des");
        UILabel Label_Prop = Global.FindChild<UILabel>(StoreBuyFrame.transform, "Label_Prop");
        UISprite Sprite_Icon = Global.FindChild<UISprite>(StoreBuyFrame.transform, "Sprite_Icon");
        PBItemProperty pbItem = GameManager.Instance.LocalPBItemDictionary[itemData.ID];

        Des.text = pbItem.Description;
        Label_Prop.text = itemData.Num.ToString();
        Label_Prop.color = ExtraHelper.GetPropQuality(itemData.ID);
        string[] result = ExtraHelper.GetIconById(itemData.ID);
        Label_Name.text = "【" + result[1] + "】";
        Label_Name.color = ExtraHelper.GetPropQuality(itemData.ID);
        Sprite_Icon.spriteName = result[0];
        StoreBuyFrame.SetActive(true);
        // The handlers are reassigned on every open, so the buttons only act for the most recently
        // chosen item.
        GetWidget("CloseBtn").OnMouseClick = delegate (UISceneWidget widget) { StoreBuyFrame.SetActive(false); };
        GetWidget("Button_Buy").OnMouseClick = delegate (UISceneWidget widget)
        {
            // Stored before sending so the buy response knows which slot to settle.
            buyPosSucceed = itemData.Pos;
            SendRequest();
            GameManager.Instance.NetworkManager.SendGoldStoreBuy(itemData.Pos, StoreUIScene.storeType);
            StoreBuyFrame.SetActive(false);
        };
    }

    /// <summary>
    /// Free while uses are below the VIP Num. With Num 3, two uses leave one, giving true, and
    /// three uses give false.
    /// </summary>
    bool isStoreFreeFlush(int vipType, int freeFlushNum)
    {
        PBVipProperty currVipProper = ExtraHelper.GetVipForLvProper(vipType);

        int freeFluashLeftNum = (int)currVipProper.Num - freeFlushNum;
        if (freeFluashLeftNum > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 计算刷新需要消耗的钻石数
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private int GetUseDiamond(int num, int vipType, int freeFlushNum)
    {
        // Returns 0 while free refreshes remain. Otherwise the paid count indexes the table and is
        // capped at the last row, so with five rows a count of 7 uses row 4.
        List<PBConsumptionProperty> consumptionList = GameManager.Instance.LocalPBConsumption.ConsumptionList;

        if (isStoreFreeFlush(vipType, freeFlushNum) == true)
        {
            return 0;
        }

        int freeFluashLeftNum = num;
        if (consumptionList.Count <= num)
        {
            freeFluashLeftNum = consumptionList.Count - 1;
        }
        PBConsumptionProperty consumptionProper = consumptionList[freeFluashLeftNum];
        print("consumptionProper.Shop:" + consumptionProper.Shop);
        int dimoand = consumptionProper.Shop;
        return dimoand;
    }

    /// <summary>
    /// Uses the same store selection as ArmyStore. Diamonds are only checked here and are taken
    /// when the response arrives, using the cost kept in flushUseDiamond.
    /// </summary>
    private void StoreFlush()
    {
        int freeFlushNum = 0;
        int flushNum = 0;
        int vipType = 4;
        if (storeType == 0)
        {
            vipType = 4;
            flushNum = goldFlushNum;
            freeFlushNum = goldFreeFlushNum;
        }
        else if (storeType == 1)
        {
            vipType = 5;
            flushNum = bossFlushNum;
            freeFlushNum = bossFreeFlushNum;
        }

        int dimoand = GetUseDiamond(flushNum, vipType, freeFlushNum);
        if (GameManager.Instance.UserInfo.diamond >= dimoand)
        {
            flushUseDiamond = dimoand;
            SendRequest();
            GameManager.Instance.NetworkManager.SendGoldStoreFlush(storeType);
            // 消耗钻石上报
            ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(storeType == 0 ? R.Strings.MainShopRefresh : R.Strings.WorldBossUpdate), dimoand);
        }
        else
        {
            ExtraHelper.ToRecharge("鑽石不足,請儲值", (result) => { Destroy(gameObject); });
        }
    }
    /// <summary>
    /// 将服务器发来的商店信息转化为客户端需要的数据 
    /// </summary>
    /// <param name="arenaShop"></param>
    /// <param name="type">商店类型</param>
    /// <returns></returns>
    public static List<UIArenaShopData> StoreDataConvert(List<OneArenaStore> arenaShop, int type)
    {
        List<PBCoinstoreProperty> list = GameManager.Instance.LocalPBCoinstore.CoinstoreList.FindAll(p => p.type == type);

        List<UIArenaShopData> dataList = new List<UIArenaShopData>();
        for (int i = 0; i < list.Count; i++)
        {
            string itemId = list[i].ItemID;
            string price = list[i].Price;
            UIArenaShopData data = ArmyStoreUIScene.StoreDataConvert(arenaShop[i], itemId, price);
            data.Pos = i;
            dataList.Add(data);
        }
        return dataList;
    }

    protected override void ResponseHandler(SCPackage package)
    {
        switch (package.head.cmd)
        {
            //购买商品
            case CS_CMD.CS_REQ_CMD_COIN_SHOP_BUY_REQ:

                // The price paid comes from the discounted entry. NoHad is also set on the
                // original so that the per-second rebuild, which clones from the original, keeps
                // the item marked.
                UIArenaShopData curBuySucceedItem = _curListDiscountData[buyPosSucceed];
                UIArenaShopData originItem = _curListData[buyPosSucceed];

                if (curBuySucceedItem.Type == 1)
                {
                    GameManager.Instance.UserInfo.gold -= curBuySucceedItem.Price;
                }
                else if (curBuySucceedItem.Type == 2)
                {
                    GameManager.Instance.UserInfo.diamond -= curBuySucceedItem.Price;

                    // 钻石消费上报                                
                    ChannelManager.Instance.profilerTool.PayDiamon(curBuySucceedItem.ID + string.Empty, curBuySucceedItem.Price);
                }
                else if (curBuySucceedItem.Type == 19)
                {
                    GameManager.Instance.worldBossBaseInfo.coin -= curBuySucceedItem.Price;
                }


                // For an undiscounted slot both names refer to the same object.
                originItem.NoHad = true;
                curBuySucceedItem.NoHad = true;
                int[] data = new int[] { curBuySucceedItem.ID, curBuySucceedItem.Num };
                List<int[]> items = new List<int[]>();
                items.Add(data);
                UIManager.Instance.SetVisible<Obtain>("Obtain", true).ShowItem(items);
                wealth.RefreshWealthLabel();

                if (shopPanel != null)
                {
                    shopPanel.GetComponent<UIArenaShop>().RefreshUI(_curListDiscountData, StoreBuyCallback);

                    if (curBuySucceedItem.Type == 19)
                    {
                        label_storeHonourValue.text = GameManager.Instance.worldBossBaseInfo.coin.ToString();
                    }
                }

                break;

            //刷新
            case CS_CMD.CS_REQ_CMD_COIN_SHOP_FLUSH_REQ:

                // Runs the same free check that GetUseDiamond ran when the cost was shown, before
                // the count goes up, so a free refresh adds to the free count and cost 0.
                if (storeType == 0)
                {
                    listGoldArenaStore = StoreDataConvert(package.body.cityOpReq.shop.info, 0);
                    if (isStoreFreeFlush(4, goldFreeFlushNum))
                    {
                        goldFreeFlushNum++;
                    }
                    else
                    {
                        goldFlushNum++;
                    }
                }
                else if (storeType == 1)
                {
                    listBossArenaStore = StoreDataConvert(package.body.cityOpReq.shop.info, 1);
                    if (isStoreFreeFlush(5, bossFreeFlushNum))
                    {
                        bossFreeFlushNum++;
                    }
                    else
                    {
                        bossFlushNum++;
                    }
                }

                // The old panel is destroyed and ArmyStore builds a new one from the replaced
                // list, with the cost recomputed from the updated counters.
                if (shopPanel != null)
                {
                    Destroy(shopPanel);
                }

                // Subtracts the cost recorded in StoreFlush, which is 0 for a free refresh.
                GameManager.Instance.UserInfo.diamond -= flushUseDiamond;
                wealth.RefreshWealthLabel();


                ArmyStore();
                break;
        }
    }

    private void OnDisable()
    {
        // Hides what OnEnable shows again.
        shopPanel.SetActive(false);
        wealth.SetVisible(false);
        wealth.SetPanelValue(1, 37);
    }

    private void OnDestroy()
    {
        // Unloads the texture held by the panel's Top image before destroying the panel.
        UITexture HeroIcon = Global.FindChild<UITexture>(shopPanel.transform, "FramePanel/FramePanel/Top");
        UnityEngine.Resources.UnloadAsset(HeroIcon.mainTexture);
        Destroy(shopPanel);
        shopPanel = null;
        label_storeHonourValue = null;
        // Resets the store choice so the next open falls back to store 0 unless OpenBossStore sets
        // it again.
        StoreUIScene.storeType = 0;
        base.OnDestroy();
    }
}
