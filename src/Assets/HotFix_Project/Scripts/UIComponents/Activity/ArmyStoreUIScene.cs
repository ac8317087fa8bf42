/*
 * Runs the army shop screen: it builds a shop panel from the shared ArmyMainUIScene item list and
 * currency, opens a buy dialog for a clicked item, and sends buy or refresh requests to the
 * server. Server replies come back through ResponseHandler, which updates the shared list, the
 * currency, the diamond balance and the static refresh counters. It then destroys the panel and
 * rebuilds it by calling ArmyStore again. Refresh cost depends on how many VIP free refreshes
 * remain and on a cost table indexed by the paid refresh count.
 */
using UnityEngine;
using System.Collections.Generic;
using warprotocol;
using PVPSystem;
using GameData;

public class ArmyStoreUIScene : UIScene
{
    /// <summary>
    /// Static, so the free and paid refresh counts survive this scene being destroyed and reopened;
    /// each successful refresh response increments exactly one of them.
    /// </summary>
    static public int freeFlushNum = 0;
    static public int flushNum = 0;

    public GameObject shopPanel;
    UILabel label_storeHonourValue;

    /// <summary>
    /// Position of the item whose purchase is pending, set when the buy button is pressed and read
    /// when the buy response arrives to find the item in the shared list.
    /// </summary>
    int buyPosSucceed = 0;
    /// <summary>
    /// Diamond cost of the pending refresh, saved when the request is sent and subtracted from the
    /// local balance when the refresh response arrives; it is zero for a free refresh.
    /// </summary>
    int flushUseDiamond = 0;

    /// <summary>
    /// Hides the army main panel and shows the wealth bar while the shop is open; OnDestroy
    /// reverses both.
    /// </summary>
    void Start()
    {
        Transform bg = Global.FindChild<Transform>(transform, "StoreTexture");
        AdaptScreen(bg, 1);

        UIScene scene = UIManager.Instance.GetUI("Panel_ArmyMain");
        if (scene != null)
            scene.SetVisible(false);

        UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo", true);
    }

    /// <summary>
    /// Creates a new shop panel on every call, so callers destroy any earlier shopPanel first, as
    /// both response cases do. The refresh button cost comes from the current paid refresh count,
    /// and the label shows the shared army currency.
    /// </summary>
    public void ArmyStore()
    {
        Global.FindChild(transform, "StoreTexture").SetActive(true);
        shopPanel = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/ShopPanel", UIRoot.list[0].transform);
        shopPanel.SetActive(true);
        Global.FindChild<UISprite>(shopPanel.transform, "widget/Item/scoreImg").spriteName = "2006064";
        Global.FindChild<UISprite>(shopPanel.transform, "FramePanel/score").spriteName = "2006064";
        label_storeHonourValue = Global.FindChild<UILabel>(shopPanel.transform, "FramePanel/score/Num");
        Global.FindChild<UILabel>(shopPanel.transform, "FramePanel/img/Label").text = "軍團商店";
        System.Action<UIArenaShopData> itemClickEvent = (UIArenaShopData itemData) =>
        {
            OpenBuyFrame(itemData);
            if (ArmyMainUIScene.armyMoney >= itemData.Price)
            {
                OpenBuyFrame(itemData);
            }
        };

        System.Action flushEvent = StoreFlush;

        // Destroying this scene here also runs OnDestroy, which shows the army main panel again.
        System.Action closeEvent = () =>
        {
            Destroy(shopPanel);
            Destroy(gameObject);
            Global.FindChild(transform, "StoreTexture").SetActive(false);
        };

        UIArenaShop shop = shopPanel.GetComponent<UIArenaShop>().RefreshUI(ArmyMainUIScene.listArenaStore, itemClickEvent);
        shop.SetButtonRefreshEvent(flushEvent)
            .SetButtonCloseEvent(closeEvent);
        shop.SetRefreshDataUI(GetUseDiamond(flushNum));

        label_storeHonourValue.text = ArmyMainUIScene.armyMoney.ToString();
    }

    /// <summary>
    /// Fills the shared StoreBuyFrame from the clicked item and reassigns both button handlers on
    /// each call, so the buttons act on the item opened last.
    /// </summary>
    void OpenBuyFrame(UIArenaShopData itemData)
    {
        GameObject buyFrame = Global.FindChild(transform, "StoreBuyFrame");
        UILabel name = Global.FindChild<UILabel>(buyFrame.transform, "Label_Name");
        UILabel des = Global.FindChild<UILabel>(buyFrame.transform, "Des");
        UILabel propNum = Global.FindChild<UILabel>(buyFrame.transform, "Label_Prop");
        UISprite propIcon = Global.FindChild<UISprite>(buyFrame.transform, "Sprite_Icon");
        PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[itemData.ID];
        des.text = item.Description;
        propNum.text = itemData.Num.ToString();
        propNum.color = ExtraHelper.GetPropQuality(itemData.ID);
        string[] sss = ExtraHelper.GetIconById(itemData.ID);
        name.text = "【" + sss[1] + "】";
        name.color = ExtraHelper.GetPropQuality(itemData.ID);
        propIcon.spriteName = sss[0];
        buyFrame.SetActive(true);
        GetWidget("CloseBtn").OnMouseClick = (UISceneWidget p) =>
         {
             buyFrame.SetActive(false);
         };
        GetWidget("Button_Buy").OnMouseClick = (UISceneWidget p) =>
        {
            // ResponseHandler reads this field, not the response body, to know which item was
            // bought.
            buyPosSucceed = itemData.Pos;
            SendRequest();
            GameManager.Instance.NetworkManager.SendArmyStoreBuy(itemData.Pos);
            buyFrame.SetActive(false);
        };
    }


    /// <summary>
    /// Free refreshes remain while the VIP shop allowance exceeds the free refreshes used. With an
    /// allowance of 3 and 2 used, 3 - 2 = 1 &gt; 0 gives true; after the third free refresh, 0
    /// gives false.
    /// </summary>
    bool IsStoreFreeFlush()
    {
        PBVipProperty vip = ExtraHelper.GetVipForLvProper((int)EnumVip.Shop);
        int flushNum = (int)vip.Num - ArmyStoreUIScene.freeFlushNum;
        if (flushNum > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns 0 while free refreshes remain. Otherwise it returns the Shop cost at row num of the
    /// consumption table, clamped to the last row. With 5 rows and num 7 the cost comes from row 4,
    /// so the price stops rising after the table ends.
    /// </summary>
    int GetUseDiamond(int num)
    {
        List<PBConsumptionProperty> ListConsumption = GameManager.Instance.LocalPBConsumption.ConsumptionList;
        if (IsStoreFreeFlush())
        {
            return 0;
        }
        int _num = num;
        if (ListConsumption.Count <= num)
        {
            _num = ListConsumption.Count - 1;
        }
        PBConsumptionProperty temp = ListConsumption[_num];

        return temp.Shop;
    }

    /// <summary>
    /// Sends the refresh only when the local diamond balance covers the cost; otherwise the
    /// recharge prompt's callback tears down the shop panel, this scene and the army main panel.
    /// </summary>
    void StoreFlush()
    {
        int useDiamond = GetUseDiamond(ArmyStoreUIScene.flushNum);
        if (GameManager.Instance.UserInfo.diamond >= useDiamond)
        {
            flushUseDiamond = useDiamond;
            SendRequest();
            GameManager.Instance.NetworkManager.SendArmyStoreFlush();
            ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.GuildShopRefresh), useDiamond);
        }
        else
        {
            ExtraHelper.ToRecharge("鑽石不足,請儲值", p =>
            {
                Destroy(shopPanel);
                Destroy(gameObject);
                Destroy(UIManager.Instance.GetUI("Panel_ArmyMain").gameObject);
            });
        }
    }
    void OnDisable()
    {
        UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo", false);
        if (shopPanel)
        {
            shopPanel.SetActive(false);
        }
    }
    void OnDestroy()
    {
        UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo", false, true);

        UIScene scene = UIManager.Instance.GetUI("Panel_ArmyMain");
        if (scene != null)
            scene.SetVisible(true);
        if (shopPanel)
        {
            Destroy(shopPanel);
        }
        label_storeHonourValue = null;
        shopPanel = null;
    }
    /// <summary>
    /// Both handled cases rebuild the panel from the updated shared data. The wealth bar is
    /// refreshed after every response, including commands not handled here.
    /// </summary>
    protected override void ResponseHandler(SCPackage package)
    {
        switch (package.head.cmd)
        {
            //军团商店刷新
            case CS_CMD.CS_REQ_CMD_ARMY_SHOP_FLUSH_REQ:
                {
                    SCArmyGroupOp flushRsq = package.body.armygrouprsq;
                    ArmyMainUIScene.listArenaStore = ArmyStoreDataConvert(flushRsq.shop.info);
                    // The free check runs before either counter changes, so this refresh counts as
                    // free if an allowance was still left at this point.
                    if (IsStoreFreeFlush())
                    {
                        ArmyStoreUIScene.freeFlushNum++;
                    }
                    else
                    {
                        ArmyStoreUIScene.flushNum++;
                    }

                    if (shopPanel != null)
                        Destroy(shopPanel);

                    GameManager.Instance.UserInfo.diamond -= flushUseDiamond;

                    ArmyStore();
                    break;
                }

            //军团商店购买
            case CS_CMD.CS_REQ_CMD_ARMY_SHOP_BUY_REQ:
                {
                    // Deducts the price locally and sets NoHad, the same field that
                    // StoreDataConvert sets from the server flag == 1.
                    ArmyMainUIScene.armyMoney -= ArmyMainUIScene.listArenaStore[buyPosSucceed].Price;

                    ArmyMainUIScene.listArenaStore[buyPosSucceed].NoHad = true;

                    // The obtain popup takes pairs of item ID and count, here a single pair for
                    // the bought item.
                    int[] drop = new int[2] { ArmyMainUIScene.listArenaStore[buyPosSucceed].ID, (int)ArmyMainUIScene.listArenaStore[buyPosSucceed].Num };
                    List<int[]> dropList = new List<int[]>();
                    dropList.Add(drop);
                    UIManager.Instance.SetVisible<Obtain>("Obtain", true, false).ShowItem(dropList, false, string.Empty);

                    if (shopPanel != null)
                        Destroy(shopPanel);

                    ArmyStore();
                    break;
                }
        }

        UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo").RefreshWealthLabel();
    }

    /// <summary>
    /// ResponseHandler里面协议解析专用
    /// </summary>
    /// <param name="arenaShop">消息</param>
    public static List<UIArenaShopData> ArmyStoreDataConvert(List<warprotocol.OneArenaStore> arenaShop)
    {
        // Pairs config row i with server entry arenaShop[i] by position, so the server list must
        // hold at least as many entries as the config list. Pos is set to i so a later buy can
        // index back into this list.
        List<PBArmystoreProperty> ListArenaStore = GameManager.Instance.LocalPBArmyStore.ArmystoreList;
        List<UIArenaShopData> ConvertList = new List<UIArenaShopData>();
        for (int i = 0; i < ListArenaStore.Count; i++)
        {
            string str = ListArenaStore[i].ItemID;
            string pric = ListArenaStore[i].Price;
            UIArenaShopData front = StoreDataConvert(arenaShop[i], str, pric);
            front.Pos = i;
            ConvertList.Add(front);
        }
        return ConvertList;
    }


    public static UIArenaShopData StoreDataConvert(warprotocol.OneArenaStore store, string _ItemID, string _Price)
    {
        // Both strings are split on '|'. The first yields id:count options and the second yields
        // type:price options, and store.index picks one option from each.
        string[] prices = DataManager.Instanta.TrimEnd(_ItemID, '|');
        string[] ItemIDs = DataManager.Instanta.TrimEnd(_Price, '|');


        //防止服务端下标溢出
        int i = 0;
        // An index outside either array logs a message and falls back to option 0, so a bad server
        // index still produces an entry.
        if (store.index >= 0 && store.index < ItemIDs.Length && store.index < prices.Length)
        {
            i = store.index;
        }
        else
        {

            Debug.Log("-------------------------------------------------超出");
        }

        string price = ItemIDs[i];

        int[] ids = DataManager.Instanta.StrConvertInts(prices[i], ':');
        int[] priceIDs = DataManager.Instanta.StrConvertInts(price, ':');
        UIArenaShopData soreData = new UIArenaShopData();
        soreData.ID = ids[0];
        soreData.Num = ids[1];
        soreData.NoHad = store.flag == 1;
        soreData.Type = priceIDs[0];
        soreData.Price = priceIDs[1];
        // IDs from 151001 to 159999 take their name from the arms config list; all other IDs take
        // it from the local item dictionary.
        if (soreData.ID >= 151001 && soreData.ID <= 159999)
        {
            var list = DataManager.Instanta.LocalArmsList.PBArmsList;
            PBArmsProperty pa = list.Find(a => a.ID == soreData.ID);
            soreData.Name = pa.Name;
        }
        else
        {
            soreData.Name = GameManager.Instance.LocalPBItemDictionary[soreData.ID].Name;
        }
        return soreData;
    }
}
