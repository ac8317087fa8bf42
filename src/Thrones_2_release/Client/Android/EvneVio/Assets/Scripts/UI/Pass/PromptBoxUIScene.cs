/*
 * Shows a confirm box for spending diamonds on food or on resetting a stage's exploration count.
 * Which of the two it shows depends on static state that SetBuyFood or SetBuyAttack must set
 * before the panel is enabled. OnEnable reads that state to price the purchase and fill the
 * labels. The buy button checks the player's diamonds and sends the matching request, and
 * ResponseHandler applies the purchase locally when the server answers. diamondNum carries the
 * price from OnEnable through to the final deduction.
 */
using UnityEngine;
using System;
using RechargeSystem;
using warprotocol;
using GameData;
using ChannelSystem;

public class PromptBoxUIScene : UIScene
{
    private UIButton mButton_Buy;
    private UIButton mButton_Cancel;
    private UILabel mLabel_Message;
    private UILabel mLabel_ConvertNum;
    private UILabel mLabel_DiamondUse;
    private GameObject convertGo;
    private GameObject Sprite_foodIcon;
    //购买数量
    private static int buyCount;
    //购买类型，1:粮草，2:探索次数
    private static int buyType;
    /// <summary>
    /// Stage info set by SetBuyAttack; its id picks the stage's PassData row, and its attnum is
    /// zeroed when a reset succeeds.
    /// </summary>
    private static SCLogicCopyInfo copyInfo;
    /// <summary>
    /// Stage data set by SetBuyFood; only its useFood is read, to price the food shortfall.
    /// </summary>
    private static PassData passData;
    /// <summary>
    /// Price set in OnEnable or AttBuy, compared with the player's diamonds on click and subtracted
    /// in ResponseHandler, so it must stay the same between those steps.
    /// </summary>
    private int diamondNum;

    /// <summary>
    /// The two diamond labels and the food icon are looked up under Sprite_Convert, so that child
    /// has to be found first.
    /// </summary>
    protected override void AwakeInit()
    {
        isShow = false;
        this.mLabel_Message = Global.FindChild<UILabel>(transform, "Label_Message");
        this.convertGo = Global.FindChild(transform, "Sprite_Convert");
        this.mLabel_DiamondUse = Global.FindChild<UILabel>(convertGo.transform, "Label_DiamondUse");
        this.mLabel_ConvertNum = Global.FindChild<UILabel>(convertGo.transform, "Label_ConvertNum");

        //额外物品ICON
        this.Sprite_foodIcon = Global.FindChild(convertGo.transform, "Sprite_foodIcon");
    }

    void Start()
    {
        GetWidget("Button_Buy").OnMouseClick = PromptBuyOnClick;
        GetWidget("Button_Cancel").OnMouseClick = PromptCancelOnClick;
    }

    /// <summary>
    /// Reprices and refills the text every time the panel is shown, using the buyType left by the
    /// last SetBuyFood or SetBuyAttack call; any other buyType leaves the labels as they were.
    /// </summary>
    void OnEnable()
    {
        switch (buyType)
        {
            case 1:
                //购买粮食
                PBConstParaProperty prop = GameManager.Instance.LocalPBConstPara.ConstParaList.Find(p => p.id == 7);
                // Food still missing to attack canAttNum times, e.g. useFood 50, canAttNum 5 and
                // food 0 give 250.
                int needFood = passData.useFood * BattleUIScene.canAttNum - GameManager.Instance.UserInfo.food;

                // Rounds up so the purchase covers the shortfall: 250 / 100 is 2.5, so 3 diamonds.
                diamondNum = Mathf.CeilToInt((float)needFood / prop.num);

                if (diamondNum == 0)
                {
                    mLabel_DiamondUse.text = "免費";
                    Global.FindChild(transform, "Sprite_Convert/Sprite_Diamond").SetActive(false);
                }
                else
                {
                    mLabel_DiamondUse.text = diamondNum.ToString();
                }

                // Food granted is whole diamonds times the rate, so 3 × 100 gives 300, which can
                // exceed the 250 shortfall; this is the amount sent to the server and later added
                // to food.
                buyCount = (int)(diamondNum * prop.num);
                mLabel_Message.text = "缺少糧食,花費鑽石換取糧食";
                mLabel_ConvertNum.text = buyCount.ToString();

                Sprite_foodIcon.SetActive(true);
                //计算额外物品ICON坐标
                Vector3 locPos = mLabel_ConvertNum.transform.localPosition;
                // Puts the icon 20 units past the number label's width, so it follows the number
                // whatever its length.
                Sprite_foodIcon.transform.localPosition = new Vector3(locPos.x + mLabel_ConvertNum.width + 20, locPos.y, locPos.z);
                break;

            // Resets are priced by the current pass mode: one world uses the stage's fixed price,
            // while the underworld mode and every other mode use the consumption table with their
            // own purchase counter.
            case 2:
                if (PassUIScene.passType == Const.ONE_WORLD_ENUM)
                {
                    OneWorldAttBuy();
                }
                else if (PassUIScene.passType == Const.WORLD_UNDERWORLD_ENUM)
                {
                    VipStoryModelBuy();
                }
                else
                {
                    VipWorldOuterModelBuy();
                }
                break;
        }
    }

    /// <summary>
    /// Purchases below Num from GetVipForLvProper(9) are free; beyond that, the excess indexes the
    /// consumption table. With storyAttBuyNum 5 and Num 3, times is 2 and row 2's StoryNum is the
    /// price; a two-row table clamps this to row 1.
    /// </summary>
    private void VipStoryModelBuy()//vip三国无双次数
    {
        PBVipProperty prop10 = ExtraHelper.GetVipForLvProper(9);

        int times = BattleUIScene.storyAttBuyNum - (int)prop10.Num;

        if (times < 0)
        {
            AttBuy(0);
            return;
        }

        int index = times;

        // Counts past the end of the table keep paying the last row's price.
        if (times >= GameManager.Instance.LocalPBConsumption.ConsumptionList.Count)
        {
            index = GameManager.Instance.LocalPBConsumption.ConsumptionList.Count - 1;
        }

        PBConsumptionProperty prop = GameManager.Instance.LocalPBConsumption.ConsumptionList[index];
        AttBuy(prop.StoryNum);
    }

    /// <summary>
    /// Same scheme as VipStoryModelBuy, but with GetVipForLvProper(10), worldOuterAttBuyNum and the
    /// WonNum column.
    /// </summary>
    private void VipWorldOuterModelBuy()//vip神话世界次数
    {
        PBVipProperty prop10 = ExtraHelper.GetVipForLvProper(10);

        int times = BattleUIScene.worldOuterAttBuyNum - (int)prop10.Num;

        if (times < 0)
        {
            AttBuy(0);
            return;
        }

        int index = times;

        if (times >= GameManager.Instance.LocalPBConsumption.ConsumptionList.Count)
        {
            index = GameManager.Instance.LocalPBConsumption.ConsumptionList.Count - 1;
        }

        PBConsumptionProperty prop = GameManager.Instance.LocalPBConsumption.ConsumptionList[index];
        AttBuy(prop.WonNum);
    }

    private void OneWorldAttBuy()//一世界次数
    {
        // -1 tells AttBuy to take the price from the stage's useDiamondResetAtt instead of a
        // table.
        AttBuy(-1);
    }

    /// <summary>
    /// A non-negative argument is the price, and a negative one defers to the stage's PassData; 0
    /// shows the free text and hides the diamond sprite. The number label shows everyAttNum, the
    /// count the reset gives back.
    /// </summary>
    private void AttBuy(int diamondUse)
    {
        Sprite_foodIcon.SetActive(false);
        //购买次数，把相应的数据还原
        PassData p = DataManager.Instanta.AnyListCopyData.Find(p0 => p0.id == copyInfo.id);

        if (diamondUse >= 0)
            this.diamondNum = diamondUse;
        else
            this.diamondNum = p.useDiamondResetAtt;
        mLabel_Message.text = "主公今日探索次數已用完，是否花費鑽石重置";

        Global.FindChild(transform, "Sprite_Convert/Sprite_Diamond").SetActive(diamondUse != 0);
        if (diamondUse == 0)//免费次数
            mLabel_DiamondUse.text = "免費";
        else
            mLabel_DiamondUse.text = diamondNum.ToString();

        mLabel_ConvertNum.text = p.everyAttNum.ToString() + "次";
    }

    //购买探索次数
    public static void SetBuyAttack(SCLogicCopyInfo _copyInfo)
    {
        // Must run before the panel is enabled, since OnEnable reads buyType and copyInfo.
        copyInfo = _copyInfo;
        buyType = 2;
    }

    public static void SetBuyFood(PassData _passData)
    {
        passData = _passData;
        buyType = 1;
    }

    /// <summary>
    /// Recharge close callback that removes the UICopy object under the first UIRoot and then the
    /// active scene.
    /// </summary>
    private void ToRechrgeCloseHandler(RechargeUIControl recharge)
    {
        GameObject copys = Global.FindChild(UIRoot.list[0].transform, "UICopy");

        GameObject.Destroy(copys);

        UIManager.Instance.DestoryActiveScene();
    }

    /// <summary>
    /// Diamonds are only checked here; the balance itself changes in ResponseHandler once the
    /// server replies. When the player is short, the prompt destroys itself before opening
    /// recharge.
    /// </summary>
    private void PromptBuyOnClick(UISceneWidget widget)
    {
        if (GameManager.Instance.UserInfo.diamond >= diamondNum)
        {
            SendRequest();
            switch (buyType)
            {
                case 1:
                    GameManager.Instance.NetworkManager.SendBuyFood(buyCount);
                    break;

                case 2:
                    GameManager.Instance.NetworkManager.SendBuyAttackNum(copyInfo.id);
                    // Reports the spend by copyInfo.type rather than by the PassUIScene.passType
                    // that chose the price.
                    ProfileDataTool(copyInfo.type);
                    break;
            }
        }
        else
        {
            Destroy(gameObject);
            ExtraHelper.ToRecharge("鑽石不足,請儲值", ToRechrgeCloseHandler);
        }
    }
    /// <summary>
    /// Types other than the three listed are not reported.
    /// </summary>
    private void ProfileDataTool(int type)
    {
        switch (type)
        {
            case Const.ONE_WORLD_ENUM:
                ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtPuTTs), diamondNum);
                break;
            case Const.WORLD_UNDERWORLD_ENUM:
                ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtJQTs), diamondNum);
                break;
            case Const.NETWORK_COPY_ENUM:
                ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtXJTs), diamondNum);
                break;
        }
    }
    //取消按钮
    private void PromptCancelOnClick(UISceneWidget widget)
    {
        // Cancel only hides the box; no request is sent and no diamonds change.
        SetVisible(false);
    }

    /// <summary>
    /// Runs on every hide, including after a purchase, so a later food price uses canAttNum 1
    /// unless it is set again.
    /// </summary>
    void OnDisable()
    {
        //取消屯田
        BattleUIScene.isYeplore = false;
        BattleUIScene.canAttNum = 1;
    }

    //socket返回时调用
    protected override void ResponseHandler(SCPackage package)
    {
        // Applies the purchase on the client, using buyType as it stands when the reply arrives.
        switch (buyType)
        {
            case 1:
                // Adds the full rounded-up amount, e.g. 300 rather than the 250 shortfall.
                GameManager.Instance.UserInfo.food += buyCount;
                break;

            case 2:
                //探索次数重置
                switch (PassUIScene.passType)
                {
                    // Only these two modes count purchases; one-world resets are priced from
                    // PassData and need no counter.
                    case Const.WORLD_UNDERWORLD_ENUM:
                        BattleUIScene.storyAttBuyNum++;
                        break;

                    case Const.NETWORK_COPY_ENUM:
                        BattleUIScene.worldOuterAttBuyNum++;
                        break;
                }

                // With no explorations used, the remaining count shown below equals everyAttNum.
                copyInfo.attnum = 0;

                int everyAttNum = DataManager.Instanta.AnyListCopyData.Find(p => p.id == copyInfo.id).everyAttNum;

                BattleUIScene battleScene = UIManager.Instance.GetUI<BattleUIScene>("Panel_Battle");
                if (battleScene)
                {
                    battleScene.mLabel_ExploerCount.text = "剩余次數 " + (everyAttNum - copyInfo.attnum);
                    battleScene.mButton_Explore.GetComponent<UISprite>().spriteName = "200100";
                    battleScene.mButton_Explore.GetComponent<BoxCollider>().enabled = true;
                    battleScene.mButton_YetExplore.GetComponent<UISprite>().spriteName = "200100";
                    battleScene.mButton_YetExplore.GetComponent<BoxCollider>().enabled = true;
                    // Turning the battle panel off and on again reruns its Unity disable and
                    // enable callbacks after the reset.
                    battleScene.gameObject.SetActive(false);
                    battleScene.gameObject.SetActive(true);
                }

                DefenseInfoUIScene securityUI = UIManager.Instance.GetUI<DefenseInfoUIScene>("Panel_DefenseInfo");
                if (securityUI)
                {
                    DefendItemInfo item = securityUI.curItem;
                    // The defense panel's current item recomputes its remaining count from its own
                    // passData and copyInfo.
                    item.label_SurpExploreCount.text = (item.passData.everyAttNum - item.copyInfo.attnum).ToString();
                }
                break;
        }

        // Deducts the price set at enable time for both purchase kinds, then refreshes the wealth
        // display if that panel exists.
        GameManager.Instance.UserInfo.diamond -= diamondNum;
        SetVisible(false);
        WealthInfoUIScene wealth = UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo");

        if (wealth)
        {
            wealth.RefreshWealthLabel();
        }
    }

    void OnDestroy()
    {
        mButton_Buy = null;
        mButton_Cancel = null;
        mLabel_Message = null;
        mLabel_ConvertNum = null;
        mLabel_DiamondUse = null;
        convertGo = null;
        Sprite_foodIcon = null;
    }
}
