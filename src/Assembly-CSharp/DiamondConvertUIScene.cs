/*
 * Lets the player spend diamonds on gold (buyType 1) or food (buyType 6), one purchase at a time,
 * with the price rising per purchase. AwakeInit reads the VIP purchase limit and a conversion
 * ratio from local tables for the chosen type, then FlushBuyNunInfo prices the next purchase from
 * the consumption table, indexed by how many purchases were already made. BuyOnClick checks
 * diamonds and remaining purchases before sending a request. ResponseHandler applies the result
 * locally, advances the static counter, redraws the panel and calls _confirmHandler. buyType must
 * be set before the scene awakes, because AwakeInit and every later step branch on it.
 */
using UnityEngine;
using System;

using GameData;

public class DiamondConvertUIScene : UIScene
{
    /// <summary>
    /// Picks which VIP row, constant row, icon and counter are used; any value other than 1 or 6
    /// leaves buyNumLimit and convertRatio at zero and skips the purchase send.
    /// </summary>
    public static int buyType = 1;   //1  fod 6 

    /// <summary>
    /// Static so the counts outlive the panel; they are raised only in ResponseHandler and serve as
    /// the index into the consumption price table.
    /// </summary>
    public static int convertGoldNum;
    public static int convertFoodNum;

    /// <summary>
    /// Called after every successful purchase response, once the panel has been refreshed.
    /// </summary>
    public System.Action _confirmHandler;

    private UILabel Label_YetBuyValue;
    private UILabel Label_DiamondUse;
    private UILabel Label_ConvertNum;

    private UIGrid grid;

    private int convertNum;   //已经 花钻石 购买 的 次数， 那这样 只有 你 退出 才 会 又重新 计算 , 因为从数据来的 ，开启 游戏 之后 就没有改变 ,这样 也算不上 什么 bug啊 

    private int useDiamond;
    private int convertRatio;

    /// <summary>
    /// Number of consumption rows with a positive Change; it is the upper clamp bound for the price
    /// index.
    /// </summary>
    private int consumConvertLength;
    private int buyNumLimit;//当前等级可购买的次数

    protected override void AwakeInit()
    {
        
        print("VIPLV"+ GameManager.Instance.UserInfo.vipLv);

        GetWidget("Button_Buy").OnMouseClick = BuyOnClick;
        GetWidget("Button_Cancel").OnMouseClick = CloseOnClick;

        int vipLv = GameManager.Instance.UserInfo.vipLv;
        string iconName = string.Empty;
        if (buyType == 1)
        {
            //可购买的次数
            buyNumLimit = (int)GameManager.Instance.LocalPBVip.VipList.Find(p => { return p.type == 1 && p.Lv == vipLv; }).Num;
            PBConstParaProperty para = GameManager.Instance.LocalPBConstPara.ConstParaList.Find(p => { return p.id == 5; });
            // Each diamond spent yields convertRatio units of gold or food.
            convertRatio = (int)para.num;
            iconName = "201057";
            Global.FindChild<UILabel>(transform, "Title").text = "點 金";
        }
        else if (buyType == 6)
        {
            //可购买的次数
            buyNumLimit = (int)GameManager.Instance.LocalPBVip.VipList.Find(p => { return p.type == 2 && p.Lv == vipLv; }).Num;
            PBConstParaProperty para = GameManager.Instance.LocalPBConstPara.ConstParaList.Find(p => { return p.id == 7; });
            convertRatio = (int)para.num;
            iconName = "201059";
            Global.FindChild<UILabel>(transform, "Title").text = "購買糧食";
        }


        // 这是  消费类型 , 为了 处理 这个 钻石 转换 成 另外的东西 
        consumConvertLength = GameManager.Instance.LocalPBConsumption.ConsumptionList.FindAll(p => { return p.Change > 0;}).Count;

        grid = Global.FindChild<UIGrid>(transform, "Texture_200960/Scroll View/Grid");

        UISprite typeIcon1 = Global.FindChild<UISprite>(transform, "Sprite_TypeIcon1");
        UISprite typeIcon2 = Global.FindChild<UISprite>(transform, "Sprite_Convert/Sprite_TypeIcon2");
        // The grid's first child is the template row that FlushBuyItemInfo clones, so its icon is
        // set here once.
        UISprite typeIcon3 = Global.FindChild<UISprite>(grid.GetChild(0), "Sprite_TpyeIcon3");

        typeIcon1.spriteName = iconName;
        typeIcon2.spriteName = iconName;
        typeIcon3.spriteName = iconName;

        Label_YetBuyValue = Global.FindChild<UILabel>(transform, "Label_YetBuyValue");
        Label_DiamondUse = Global.FindChild<UILabel>(transform, "Label_DiamondUse");
        Label_ConvertNum = Global.FindChild<UILabel>(transform, "Label_ConvertNum");
        FlushBuyNunInfo();

    }

    void FlushBuyNunInfo()
    {


        int index = 0;

        if (buyType == 1)
        {
            convertNum = convertGoldNum;  // 当前 转换 的 次数 
        }
        else if (buyType == 6)
        {
            convertNum = convertFoodNum;
        }
        // Purchases beyond the table reuse the last price: with consumConvertLength 5 and
        // convertNum 7, index is 4.
        index = Mathf.Clamp(convertNum, 0, consumConvertLength - 1);  // 防止 为 负数 或者 大于 4次。 
        useDiamond = GameManager.Instance.LocalPBConsumption.ConsumptionList[index].Change;
        Label_DiamondUse.text = useDiamond.ToString();  // 使用 多少 钻石  PS 因为 计算规则是  填写主表中就是当前操作的消费，当前读第一次的时，应该是 使用 钻石  VIP1 获得2000 金币 ,  额外 又获得 一个 5000 的 东西 

        // Example: useDiamond 20 and convertRatio 100 shows 2000.
        Label_ConvertNum.text = (useDiamond * convertRatio).ToString();  // 当前的 转换比率 
        // Shows made/allowed, for example "3/10".
        Label_YetBuyValue.text = convertNum.ToString() + "/" + (buyNumLimit).ToString();

        FlushBuyItemInfo(convertNum);

    }

    /// <summary>
    /// Keeps one grid row per purchase already made; the template row is hidden at zero, and rows
    /// are only added, never removed.
    /// </summary>
    void FlushBuyItemInfo(int buyNum)
    {
        GameObject item = grid.GetChild(0).gameObject;
        item.SetActive(buyNum != 0);
        if (buyNum == 0)
        {
            return;
        }

        SetBuyItemInfo(item, 0);

        int childs = grid.transform.childCount;
        // Starting at the current child count reuses rows made earlier: with 2 children and buyNum
        // 4, only rows 2 and 3 are cloned and filled.
        for (int i = childs; i < buyNum; i++)
        {
            GameObject _item = NGUITools.AddChild(grid.gameObject, item);
            SetBuyItemInfo(_item, i);
        }
        grid.Reposition();
    }

    void SetBuyItemInfo(GameObject go, int buyIndex)
    {
        // Same clamp as the header price, so row i shows what the i-th purchase cost.
        int index = Mathf.Clamp(buyIndex, 0, consumConvertLength - 1);
        //标识该item 数量是暂定的 按照buyIndex决定
        int useDiamond = GameManager.Instance.LocalPBConsumption.ConsumptionList[index].Change;
        UILabel Label_DiamondNum = Global.FindChild<UILabel>(go.transform, "Label_DiamondNum");
        UILabel Label_ConvertNum = Global.FindChild<UILabel>(go.transform, "Label_ConvertNum");
        Label_DiamondNum.text = useDiamond.ToString();
        Label_ConvertNum.text = (useDiamond * convertRatio).ToString();
    }

    void BuyOnClick(UISceneWidget widget)
    {
        // The diamond check runs before the purchase-count check, so a player short on both sees
        // the diamond message.
        if (GameManager.Instance.UserInfo.diamond < useDiamond)
        {
            //钻石不足
            UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true,false).msg = "鑽石不足,請儲值";
            return;
        }
        if (buyNumLimit <= convertNum)
        {
            //购买次数不足
            UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt",true,false).msg = "購買次數用完,請升級VIP等級";
            return;
        }
        SendRequest();
        if (buyType == 1)
        {
            // The amount requested is the diamonds spent times the ratio, the same figure shown in
            // Label_ConvertNum.
            GameManager.Instance.NetworkManager.SendBuyGold(useDiamond * convertRatio);   // 发送 购买 金币 操作 
        }
        else if (buyType == 6)
        {
            GameManager.Instance.NetworkManager.SendBuyFood(useDiamond * convertRatio);   // 发送 购买 粮食 操作 
        }
    }

    /// <summary>
    /// The package is not read; the gain and cost come from the useDiamond value that was current
    /// when Buy was clicked.
    /// </summary>
    protected override void ResponseHandler(warprotocol.SCPackage package)
    {
        // 收到 服务器 发来 的数据之后 , 做成功的操作 OK 
        string type = string.Empty;
        if (buyType == 1)
        {
            GameManager.Instance.UserInfo.gold += (int)(convertRatio * useDiamond);
            convertGoldNum++;
            convertNum++;
            type = LanguageMgr.Get(R.Strings.txtDianJinS);
        }
        else if (buyType == 6)
        {
            GameManager.Instance.UserInfo.food += (int)(convertRatio * useDiamond);
            convertFoodNum++;
            convertNum++;
            type = LanguageMgr.Get(R.Strings.txtBuyFood);
        }
        GameManager.Instance.UserInfo.diamond -= useDiamond;

        //统计消费购买获得
        ChannelManager.Instance.profilerTool.PayDiamon(type, (int)useDiamond);
        WealthInfoUIScene script = UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo");
        if (script)
        {
            script.RefreshWealthLabel();
        }
        // Recomputes the price for the next purchase index and adds the new history row before the
        // handler runs.
        FlushBuyNunInfo();

        if (_confirmHandler != null)
        {
            _confirmHandler();
        }
    }

    /// <summary>
    /// Only instance references are cleared; the static counters keep their values for the next
    /// time the panel opens.
    /// </summary>
    void OnDestroy()
    {
        this.Label_YetBuyValue = null;
        this.Label_DiamondUse = null;
        this.Label_ConvertNum = null;
        this.grid = null;

    }
}
