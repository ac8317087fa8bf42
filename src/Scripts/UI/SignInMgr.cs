/*
 * Drives the monthly sign-in panel. It lays out the current month's daily rewards as a grid, lets
 * the player claim the next day's cell, and tracks a cumulative reward tier that unlocks once
 * enough sign-ins have been made. A click on a cell or on GetRewardBtn stores what is needed,
 * calls LoadNetWork and sends a request through NetworkManager. onMessageSuccessCallback then
 * grants the reward into GameManager.Instance.UserInfo and the inventories, shows the reward popup
 * and refreshes the view through MakeGoodsList and SetRewardInfo. The field tran carries the
 * clicked cell from OnClickButton to the callback, so a sign-in reply must follow a GoodsItem
 * click.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using GameData;
using warprotocol;

/// <summary>
/// Derives from GameBehaviour; the onMessageSuccessCallback override below handles the daily
/// sign-in and cumulative-tier replies.
/// </summary>
public class SignInManager : GameBehaviour
{

    /// <summary>
    /// Grid cells created by MakeGoodsList. It is cleared together with the ScrollView children and
    /// its count decides whether scrolling is enabled.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>();
    private GameObject GoodsInfoManarge;
    /// <summary>
    /// Parent of the grid cells; every child is destroyed on each rebuild.
    /// </summary>
    public GameObject ScrollView;
    /// <summary>
    /// Template cloned once per sign-in day of the current month.
    /// </summary>
    public GameObject GoodsItem;
    /// <summary>
    /// ItemReward shows a tier with three or more reward entries, HeroReward a tier with fewer.
    /// They share a parent that also holds GetRewardBtn, and hiding that parent hides both.
    /// </summary>
    public GameObject ItemReward;
    public GameObject HeroReward;
    /// <summary>
    /// Item id read by PlusNumBtn and MaximumBtn; those cases return early when it is not a key in
    /// LocalPBItemDictionary.
    /// </summary>
    private int goodsId;
    private int goodsNum;
    /// <summary>
    /// Shared between a click and later calls. A GoodsItem click stores the clicked cell for the
    /// sign-in reply, while PlusNumBtn and MaximumBtn store the button's grandparent for ReduceNum.
    /// </summary>
    private Transform tran;
    /// <summary>
    /// Item definition of goodsId, cached by PlusNumBtn and MaximumBtn so ReduceNum can recompute
    /// the sell total.
    /// </summary>
    PBItemProperty PBItemProperty;

    //开始
    void Start()
    {
        // Sets the three currency labels once before the first Update; Update keeps them in step
        // afterwards.
        transform.Find("FramePanel/FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        transform.Find("FramePanel/FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        transform.Find("FramePanel/FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();
        //显示本月签到
        transform.Find("FramePanel/FramePanel/Goods/TitleText").GetComponent<UILabel>().text = string.Format("{0}月簽到介面", GameManager.Instance.UserInfo.month);
        // The pay button is shown only when PayBtnOnOff equals exactly 1; any other value hides
        // it.
        if (GameManager.Instance.PayBtnOnOff == 1)
        {
            transform.Find("FramePanel/FramePanel/Top/Gems/PayBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("FramePanel/FramePanel/Top/Gems/PayBtn").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the grid and the tier panel every time the panel is enabled; on first activation
    /// Unity runs this before Start.
    /// </summary>
    void OnEnable()
    {
        MakeGoodsList();
    }

    // Update is called once per frame
    void Update()
    {
        // Re-reads UserInfo every frame, so gold, diamonds and food added by a reward reply appear
        // without an explicit refresh.
        transform.Find("FramePanel/FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        transform.Find("FramePanel/FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        transform.Find("FramePanel/FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();
    }


    //设置签到累计奖励
    private void SetRewardInfo()
    {
        // signingetnum is the index of the next unclaimed cumulative tier. Once it reaches the
        // table's count, all tiers are claimed and the whole reward area, button included, is
        // hidden; with 4 tiers and signingetnum 4 the method returns here.
        if (GameManager.Instance.UserInfo.signingetnum >= GameManager.Instance.LocalPBSigninaddupictionary.Count)
        {
            ItemReward.transform.parent.gameObject.SetActive(false);
            return;
        }
        // A tier's Item string is a '|'-separated list of id:count entries; each parsed entry must
        // contain ':' or the Substring calls below throw.
        string[] rewards = GameManager.Instance.LocalPBSigninaddupictionary[GameManager.Instance.UserInfo.signingetnum].Item.Split('|');
        // The button is clickable only once the total sign-in count reaches the tier's Addupid
        // threshold. For example, signinnum 7 against Addupid 10 takes the else branch, which
        // turns the collider off.
        if (GameManager.Instance.UserInfo.signinnum >= GameManager.Instance.LocalPBSigninaddupictionary[GameManager.Instance.UserInfo.signingetnum].Addupid)
        {
            ItemReward.transform.parent.Find("GetRewardBtn/Background").GetComponent<UISprite>().spriteName = "200600";
            ItemReward.transform.parent.Find("GetRewardBtn").GetComponent<BoxCollider>().enabled = true;
            ItemReward.transform.parent.Find("GetRewardBtn/Label").GetComponent<UILabel>().effectColor = new Color(196/255f, 92/255f, 20/255f,128/255f);
            ItemReward.transform.parent.Find("GetRewardBtn/Label").GetComponent<UILabel>().color = new Color(250 / 255f, 232 / 255f, 196 / 255f);
        }
        else
        {
            ItemReward.transform.parent.Find("GetRewardBtn/Background").GetComponent<UISprite>().spriteName = "200602";
            ItemReward.transform.parent.Find("GetRewardBtn").GetComponent<BoxCollider>().enabled = false;
            ItemReward.transform.parent.Find("GetRewardBtn/Label").GetComponent<UILabel>().effectColor = new Color(38 / 255f, 38 / 255f, 38 / 255f, 128 / 255f);
            ItemReward.transform.parent.Find("GetRewardBtn/Label").GetComponent<UILabel>().color = new Color(216 / 255f, 216 / 255f, 216 / 255f);
        }
        // More than two entries selects the three-icon item layout; otherwise the first entry is
        // read as a general id and the hero layout is used.
        if (rewards.Length > 2)
        {
            ItemReward.SetActive(true);
            HeroReward.SetActive(false);
            // Shows progress as current count over threshold, for example 7/10.
            ItemReward.transform.Find("GetCount").GetComponent<UILabel>().text = string.Format("當前次數{0}/{1}", GameManager.Instance.UserInfo.signinnum, GameManager.Instance.LocalPBSigninaddupictionary[GameManager.Instance.UserInfo.signingetnum].Addupid);
            // Fills exactly three slots, GoodsIcon0 to GoodsIcon2, from the first three entries;
            // further entries are not shown, and each id must exist in LocalPBItemDictionary.
            for (int i = 0; i < 3; i++)
            {
                int id = int.Parse(rewards[i].Substring(0, rewards[i].IndexOf(':')));
                string num = rewards[i].Substring(rewards[i].IndexOf(':') + 1);
                ItemReward.transform.Find("GoodsIcon" + i).Find("Num").GetComponent<UILabel>().text = num;
                ItemReward.transform.Find("GoodsIcon" + i).GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[id].Icon;
                ItemReward.transform.Find("GoodsIcon" + i).Find("Name").GetComponent<UILabel>().text = GameManager.Instance.LocalPBItemDictionary[id].Name;
            }
        }
        else
        {
            HeroReward.SetActive(true);
            ItemReward.SetActive(false);
            HeroReward.transform.Find("GetCount").GetComponent<UILabel>().text = string.Format("當前次數{0}/{1}", GameManager.Instance.UserInfo.signinnum, GameManager.Instance.LocalPBSigninaddupictionary[GameManager.Instance.UserInfo.signingetnum].Addupid);
            // Only the first entry is used, and its id must be a key of LocalPBGeneralsDictionary.
            int id = int.Parse(rewards[0].Substring(0, rewards[0].IndexOf(':')));
            string num = rewards[0].Substring(rewards[0].IndexOf(':') + 1);
            PBGeneralsProperty pBGenerals = GameManager.Instance.LocalPBGeneralsDictionary[id];
            int heroLv = pBGenerals.Thetitle;

            Color tmpColor = new Color();
            // The gradient is switched off before the switch, so a gradient set for an earlier
            // title-6 hero does not stay on for a lower title.
            HeroReward.transform.Find("HeroName").GetComponent<UILabel>().applyGradient = false;
            // Title values 1 to 5 each pick a flat colour; 6 uses a white base with a vertical
            // gradient; any other value falls back to grey.
            switch (heroLv)
            {
                case 1:
                    tmpColor = new Color(158f / 255f, 236f / 255f, 93f / 255f, 1);
                    break;
                case 2:
                    tmpColor = new Color(70 / 255f, 196 / 255f, 1, 1);
                    break;
                case 3:
                    tmpColor = new Color(228 / 255f, 122 / 255f, 1, 1);
                    break;
                case 4:
                    tmpColor = new Color(1, 178 / 255f, 96 / 255f, 1);
                    break;
                case 5:
                    tmpColor = new Color(1, 0, 0, 1);
                    break;
                case 6:
                    tmpColor = Color.white;
                    Color _colorTop = new Color(1, 0, 1 * 0.68235294117647061f);
                    Color _colorBottom = new Color(1, (float)0.97254902f * 1, 0);
                    HeroReward.transform.Find("HeroName").GetComponent<UILabel>().applyGradient = true;
                    HeroReward.transform.Find("HeroName").GetComponent<UILabel>().gradientTop = _colorTop;
                    HeroReward.transform.Find("HeroName").GetComponent<UILabel>().gradientBottom = _colorBottom;
                    break;
                default:
                    tmpColor = new Color(0.68f, 0.68f, 0.68f, 1);
                    break;
            }
            HeroReward.transform.Find("HeroName").GetComponent<UILabel>().text = pBGenerals.Name;
            HeroReward.transform.Find("HeroName").GetComponent<UILabel>().color = tmpColor;
            HeroReward.transform.Find("HeroName").GetComponent<UILabel>().effectColor = new Color(0 , 0 , 0 , 60 / 255f);
            // The atlas name comes from the general id as id % 11000 / 10 with integer division,
            // so id 11023 gives 23 / 10 = 2 and loads AtlasPrefabs/HeroActionAtlas2. If the asset
            // is missing or is not a UIAtlas, the as-cast leaves atlas null.
            HeroReward.transform.Find("HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + pBGenerals.ID % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
            // The static first frame and the animation prefix are both built from the id, so the
            // sprite names in the atlas must start with it.
            HeroReward.transform.Find("HeroIcon").GetComponent<UISprite>().spriteName = pBGenerals.ID + "_U_Pose_00_0001";
            HeroReward.transform.Find("HeroIcon").GetComponent<UISprite>().enabled = true;
            HeroReward.transform.Find("HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = pBGenerals.ID + "";
            HeroReward.transform.Find("HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
            // The badge sprite is juewei followed by the title value, for example juewei3.
            HeroReward.transform.Find("JueWeiIcon").GetComponent<UISprite>().spriteName = string.Format("juewei{0}", pBGenerals.Thetitle);
            HeroReward.transform.Find("HeroAttribute/Label_HP").GetComponent<UILabel>().text = pBGenerals.Hp + "";
            HeroReward.transform.Find("HeroAttribute/Label_Att").GetComponent<UILabel>().text = pBGenerals.Attack + "";
            HeroReward.transform.Find("HeroAttribute/Label_Defend").GetComponent<UILabel>().text = pBGenerals.Defense + "";
            HeroReward.transform.Find("HeroAttribute/Label_Mentality").GetComponent<UILabel>().text = pBGenerals.Intelligence + "";
        }
    }
    //按钮
    public void OnClickButton(GameObject go)
    {
        // These three names skip the generic click sound; CloseBtn and ReturnBtn play their own
        // sounds below.
        if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.name != "ReduceNum")
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
        // Any button under RightTab is a tab. All five backgrounds are reset to TabNo, then the
        // clicked one gets TabYes, so exactly one tab looks selected.
        if (go.transform.parent.name == "RightTab")
        {
            go.transform.parent.Find("AllGoodsBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("GeneralSoulBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("MaterialBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("MedicineBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.parent.Find("OtherBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
            go.transform.Find("Background").GetComponent<UISprite>().spriteName = "TabYes";
        }
        XTool.XDebug.Log("xxxx" + go.name, true);
        // PlusBtn is told apart by its parent's name; only the Coins and Foods parents react, and
        // any other parent does nothing.
        if (go.name == "PlusBtn")
        {
            switch (go.transform.parent.name)
            {
                case "Coins":
                    // buyType is a static field set before the panel is shown, so the conversion
                    // panel can read it when it opens; the confirm handler is replaced with an
                    // empty one.
                    DiamondConvertUIScene.buyType = 1;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true, false)._confirmHandler = () => { };
                    break;
                case "Foods":
                    DiamondConvertUIScene.buyType = 6;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true, false)._confirmHandler = () => { };
                    break;
            }
        }
        else
        {
            switch (go.name)
            {
                case "PayBtn":
                    // The recharge panel is created under the first UIRoot and given a freshly
                    // loaded main city panel to return to. This panel then destroys itself, and
                    // OnDestroy clears its references.
                    RechargeSystem.RechargeUIControl recharge = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
                    GameObject go2 = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
                    recharge.SetReturnPanel(go2);
                    Destroy(gameObject);
                    break;
                case "GoodsItem":
                    // The clicked cell is kept in tran because the reply handler reads the won
                    // item from its Id and Num labels. Only the next unclaimed cell carries this
                    // listener, attached in MakeGoodsList.
                    tran = go.transform;
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendSignInReq();
                    break;
                case "GetRewardBtn":
                    // The tier reward is granted only in the reply handler; nothing changes
                    // locally when the request is sent.
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendSignInRewardReq();
                    break;
                case "PlusNumBtn":
                    if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
                    {
                        return;
                    }
                    PBItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
                    // The quantity widgets sit two levels above the button, under Content.
                    tran = go.transform.parent.parent;
                    int num = int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text);
                    tran.Find("Content/NumLabel").GetComponent<UILabel>().text = (++num).ToString();
                    // After the increment, the quantity is clamped to the owned amount in
                    // ItemDictionary; owning 5 with 5 shown, a click shows 6 and is then set back
                    // to 5.
                    if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) > GameManager.Instance.ItemDictionary[goodsId].num)
                    {
                        tran.Find("Content/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.ItemDictionary[goodsId].num.ToString();
                    }
                    // The sell total is SellPrice times the shown quantity, for example 20 × 3 =
                    // 60.
                    tran.Find("Content/GetCoinText").GetComponent<UILabel>().text = (PBItemProperty.SellPrice * int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
                    break;
                case "MaximumBtn":
                    if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(goodsId))
                    {
                        return;
                    }
                    PBItemProperty = GameManager.Instance.LocalPBItemDictionary[goodsId];
                    tran = go.transform.parent.parent;
                    // Jumps straight to the owned amount and recomputes the total the same way as
                    // PlusNumBtn.
                    tran.Find("Content/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.ItemDictionary[goodsId].num.ToString();
                    tran.Find("Content/GetCoinText").GetComponent<UILabel>().text = (PBItemProperty.SellPrice * int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
                    break;
                // Every tab rebuilds the same current-month list, because MakeGoodsList takes no
                // tab argument; only the highlight set above differs.
                case "AllGoodsBtn":
                    MakeGoodsList();
                    break;
                case "GeneralSoulBtn":
                    MakeGoodsList();
                    break;
                case "MaterialBtn":
                    MakeGoodsList();
                    break;
                case "MedicineBtn":
                    MakeGoodsList();
                    break;
                case "OtherBtn":
                    MakeGoodsList();
                    break;
                case "CloseBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Close01);
                    // Hides the button's parent rather than destroying it.
                    go.transform.parent.gameObject.SetActive(false);
                    break;
                case "ReturnBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Return);
                    XTool.XDebug.Log("xxxx返回上一层", true);
                    // Loads the main city panel through the inherited LoadPrefab, passing this
                    // panel's object as the second argument.
                    LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, this.gameObject);
                    break;
                default:
                    {
                        break;
                    }
            }
        }
    }

    //减少数量
    void ReduceNum()
    {
        // Decreases the quantity with a floor of 1: a label showing 1 becomes 0 and is set back to
        // 1. It relies on tran and PBItemProperty from an earlier PlusNumBtn or MaximumBtn click.
        tran.Find("Content/NumLabel").GetComponent<UILabel>().text = (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) - 1).ToString();
        if (int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text) < 1)
        {
            tran.Find("Content/NumLabel").GetComponent<UILabel>().text = "1";
        }
        tran.Find("Content/GetCoinText").GetComponent<UILabel>().text = (PBItemProperty.SellPrice * int.Parse(tran.Find("Content/NumLabel").GetComponent<UILabel>().text)).ToString();
    }

    /// <summary>
    /// 成功接受消息
    /// </summary>
    /// <param name="packet"></param>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        XTool.XDebug.Log("xxxx成功接受消息处理" + packet.head.cmd, true);
        // Dispatches on the command in the packet head; only the daily sign-in and cumulative-tier
        // replies are handled, and any other command falls through.
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_SIGN_IN_REQ:
                // Both counters advance: monthnum moves the claimable cell along the grid, and
                // signinnum feeds the cumulative tier threshold.
                GameManager.Instance.UserInfo.monthnum++;
                GameManager.Instance.UserInfo.signinnum++;
                // tran must still hold the cell from the GoodsItem click; its Id and Num labels,
                // written by MakeGoodsList, say what was won.
                int id = int.Parse(tran.transform.Find("Id").GetComponent<UILabel>().text);
                int num = int.Parse(tran.transform.Find("Num").GetComponent<UILabel>().text);
                // One RewardItem is spawned into the Reward container; the tier handler later
                // removes every child named RewardItem before adding its own.
                GameObject rewardItem = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], transform.Find("FramePanel/FramePanel/Reward"));
                PBItemProperty pbItem = GameManager.Instance.LocalPBItemDictionary[id];
                rewardItem.name = "RewardItem";
                rewardItem.transform.Find("NameText").GetComponent<UILabel>().text = pbItem.Name;
                rewardItem.transform.Find("NumText").GetComponent<UILabel>().text = num + "";
                rewardItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = pbItem.Icon;
                // The grant keys on id. Ids 1, 2, 5 and 6 add to gold, diamonds, exp and food in
                // UserInfo; ids from 151001 to 158006 inclusive go through ExtraHelper.PutItem;
                // every other id goes through InstantaItem. Gold, diamonds, food and the generic
                // items are also reported to profilerTool, but exp and PutItem items are not.
                if (id == 1)
                {
                    GameManager.Instance.UserInfo.gold += num;
                    ChannelManager.Instance.profilerTool.GiveCoinBonus(num);
                }
                else if (id == 2)
                {
                    GameManager.Instance.UserInfo.diamond += num;
                    ChannelManager.Instance.profilerTool.GiveDiamonBonus(num, LanguageMgr.Get(R.Strings.txtSignJL) + GameManager.Instance.UserInfo.signinnum);
                }
                else if (id == 5)
                {
                    GameManager.Instance.UserInfo.exp += num;
                    PBUser pBUser = GameManager.Instance.UserInfo;
                    int nextExp = 0;
                    // After exp grows, the level is recomputed from the total by LvByExp, which
                    // also returns the next threshold through the ref argument.
                    pBUser.lv = GameManager.Instance.LvByExp(pBUser.exp, ref nextExp, "UserExp");
                    pBUser.nextExp = nextExp;
                }
                else if (id == 6)
                {
                    GameManager.Instance.UserInfo.food += num;
                    ChannelManager.Instance.profilerTool.GiveFoodBonus(num);
                }
                else if (id >= 151001 && id <= 158006)
                {
                    int[] _itemData = new int[] { id, num };
                    ExtraHelper.PutItem(_itemData, false, string.Empty);
                }
                else
                {
                    GameManager.Instance.InstantaItem(id, num);
                    ChannelManager.Instance.profilerTool.GiveItemBonus(id, num);
                }
                // With isSignin cleared, the rebuilt grid attaches no click listener, so no second
                // claim is offered until isSignin is set again.
                GameManager.Instance.UserInfo.isSignin = false;
                transform.Find("FramePanel/FramePanel/Reward").gameObject.SetActive(true);
                // The popup is shown and the cell marked. MakeGoodsList then recreates the grid,
                // where the claimed day is marked through the increased monthnum.
                tran.transform.Find("IsGet").gameObject.SetActive(true);
                MakeGoodsList();
                break;
            case CS_CMD.CS_REQ_CMD_SIGN_IN_TOTAL_GET_REQ:
                // Reads the tier at the current signingetnum, which is incremented only at the end
                // of this case, so this is the tier the button showed.
                string[] rewards = GameManager.Instance.LocalPBSigninaddupictionary[GameManager.Instance.UserInfo.signingetnum].Item.Split('|');
                if (rewards.Length > 2)
                {
                    XTool.XDebug.Log("xxxxrewards长度" + rewards.Length, true);
                    int posX = 0;
                    // The starting x centres icons spaced 140 apart, and a trailing '|' leaves an
                    // empty last entry that is not counted. For example, '1:100|2:50|6:30|' splits
                    // into 4 parts with the last one empty, so posX = (4 - 2) × -70 = -140 and the
                    // icons land at -140, 0 and 140.
                    if (rewards[rewards.Length - 1].Length == 0)
                    {
                        posX = (rewards.Length - 2) * -70;
                    }
                    else
                    {
                        posX = (rewards.Length - 1) * -70;
                    }
                    XTool.XDebug.Log("xxxxrewards长度" + rewards.Length, true);
                    // Removes earlier popup icons, including the one from a daily sign-in, before
                    // adding this tier's icons; Unity's Destroy takes effect at the end of the
                    // frame.
                    foreach (Transform item in transform.Find("FramePanel/FramePanel/Reward"))
                    {
                        if (item.name == "RewardItem")
                        {
                            Destroy(item.gameObject);
                        }
                    }
                    // Unlike SetRewardInfo, every non-empty entry is shown and granted here, not
                    // just the first three, using the same id dispatch as the daily reward.
                    for (int i = 0; i < rewards.Length; i++)
                    {
                        if (rewards[i].Length > 0)
                        {
                            int _id = int.Parse(rewards[i].Substring(0, rewards[i].IndexOf(':')));
                            int _num = int.Parse(rewards[i].Substring(rewards[i].IndexOf(':') + 1));
                            GameObject _rewardItem = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], transform.Find("FramePanel/FramePanel/Reward"));
                            PBItemProperty _pbItem = GameManager.Instance.LocalPBItemDictionary[_id];
                            _rewardItem.name = "RewardItem";
                            _rewardItem.transform.Find("NameText").GetComponent<UILabel>().text = _pbItem.Name;
                            _rewardItem.transform.Find("NumText").GetComponent<UILabel>().text = _num + "";
                            _rewardItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = _pbItem.Icon;
                            XTool.XDebug.Log("xxxx" + _id + "---" + _num, true);
                            if (_id == 1)
                            {
                                GameManager.Instance.UserInfo.gold += _num;
                                ChannelManager.Instance.profilerTool.GiveCoinBonus(_num);
                            }
                            else if (_id == 2)
                            {
                                GameManager.Instance.UserInfo.diamond += _num;
                                ChannelManager.Instance.profilerTool.GiveDiamonBonus(_num , LanguageMgr.Get(R.Strings.txtSignJL) + GameManager.Instance.UserInfo.signinnum);
                            }
                            else if (_id == 5)
                            {
                                GameManager.Instance.UserInfo.exp += _num;
                                PBUser pBUser = GameManager.Instance.UserInfo;
                                int nextExp = 0;
                                pBUser.lv = GameManager.Instance.LvByExp(pBUser.exp, ref nextExp, "UserExp");
                                pBUser.nextExp = nextExp;
                            }
                            else if (_id == 6)
                            {
                                GameManager.Instance.UserInfo.food += _num;
                                ChannelManager.Instance.profilerTool.GiveFoodBonus(_num);
                            }
                            else if (_id >= 151001 && _id <= 158006)
                            {
                                int[] _itemData = new int[] { _id, _num };
                                ExtraHelper.PutItem(_itemData, false, string.Empty);
                            }
                            else
                            {
                                GameManager.Instance.InstantaItem(_id, _num);
                                ChannelManager.Instance.profilerTool.GiveItemBonus(_id, _num);
                            }
                            _rewardItem.transform.localPosition = new Vector2(posX, 0);
                            posX += 140;
                        }
                    }
                    transform.Find("FramePanel/FramePanel/Reward").gameObject.SetActive(true);
                }
                else
                {
                    // Hero tier: only the first entry's id is used, as the general to grant or to
                    // convert.
                    int id1 = int.Parse(rewards[0].Substring(0, rewards[0].IndexOf(':')));

                    // Uses the same atlas and sprite naming as the hero preview in SetRewardInfo.
                    transform.Find("FramePanel/FramePanel/RewardHero/HeroAction/HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + id1 % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
                    transform.Find("FramePanel/FramePanel/RewardHero/HeroAction/HeroIcon").GetComponent<UISprite>().spriteName = id1 + "_U_Pose_00_0001";
                    transform.Find("FramePanel/FramePanel/RewardHero/HeroAction/HeroIcon").GetComponent<UISprite>().enabled = true;
                    transform.Find("FramePanel/FramePanel/RewardHero/HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = id1 + "";
                    transform.Find("FramePanel/FramePanel/RewardHero/HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
                    // An already owned hero is converted instead. GeneralsSoul holds an
                    // itemId:count pair, and that many of the item are granted; for example,
                    // '10:30' grants 30 of item 10.
                    if (GameManager.Instance.HeroDictionary.ContainsKey(id1))
                    {
                        transform.Find("FramePanel/FramePanel/RewardHero/SoulNumText").gameObject.SetActive(true);
                        string[] temp = GameManager.Instance.LocalPBGeneralsDictionary[id1].GeneralsSoul.Split(':');
                        transform.Find("FramePanel/FramePanel/RewardHero/SoulNumText").GetComponent<UILabel>().text = string.Format("該武將已獲得,轉換為{0}個", temp[1]);
                        transform.Find("FramePanel/FramePanel/RewardHero/SoulNumText/SoulIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[int.Parse(temp[0])].Icon;
                        GameManager.Instance.InstantaItem(int.Parse(temp[0]), int.Parse(temp[1]));
                        ChannelManager.Instance.profilerTool.GiveItemBonus(int.Parse(temp[0]), int.Parse(temp[1]));
                    }
                    else
                    {
                        // A hero not yet owned is granted directly.
                        GameManager.Instance.InstantaHero(id1);
                    }
                    transform.Find("FramePanel/FramePanel/RewardHero").gameObject.SetActive(true);
                }
                // Advancing signingetnum before SetRewardInfo makes the panel show the next tier,
                // or hide itself once every tier is claimed.
                GameManager.Instance.UserInfo.signingetnum++;
                SetRewardInfo();
                break;
        }
    }

    private void DestroyGameObject()
    {
        // Destroys every child of ScrollView, not only the cells in goList. Unity removes them at
        // the end of the frame, so MakeGoodsList counts goList rather than the children.
        foreach (Transform item in ScrollView.transform)
        {
            Destroy(item.gameObject);
        }
        goList.Clear();
    }
    /// <summary>
    /// 生成本月签到物品列表
    /// </summary>
    public void MakeGoodsList()
    {
        // Starts from an empty grid, so repeated calls from OnEnable, the tabs and the sign-in
        // reply do not stack cells.
        DestroyGameObject();
        int goodsId = 0;
        XTool.XDebug.Log("xxxx" + GameManager.Instance.UserInfo.month + "物品列表" + GameManager.Instance.UserInfo.monthnum, true);
        // Reorders GameManager's shared ItemList by type, highest first, and stores the result
        // back; nothing else in this method reads it.
        GameManager.Instance.ItemList = GameManager.Instance.ItemList.OrderByDescending(p => p.type).ToList();
        int tempTime = 0;
        // Cells step 130 to the right from x = -265. When x reaches 385 after five cells (-265,
        // -135, -5, 125, 255), it wraps back and y drops by 160.
        int posX = -265;
        int posY = 160;
        foreach (PBSigninProperty item in GameManager.Instance.LocalPBSignin.SigninList)
        {
            // Only entries whose Month matches the player's current month become cells, in
            // SigninList order, and only the first id:count entry of each is shown.
            if (item.Month == GameManager.Instance.UserInfo.month)
            {
                GameObject item1 = NGUITools.AddChild(ScrollView, GoodsItem);
                item1.name = "GoodsItem";
                string temp = item.Item.Split('|')[0];
                int id = int.Parse(temp.Substring(0, temp.IndexOf(':')));
                string num = temp.Substring(temp.IndexOf(':') + 1);
                PBItemProperty pBItemProperty = GameManager.Instance.LocalPBItemDictionary[id];
                // Id and Num are kept on the cell as label text so the sign-in reply can read them
                // back through tran.
                item1.transform.Find("Id").GetComponent<UILabel>().text = id.ToString();
                item1.transform.Find("Num").GetComponent<UILabel>().text = num;
                item1.transform.Find("Name").GetComponent<UILabel>().text = pBItemProperty.Name;
                item1.transform.Find("GoodsIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[id].Icon;
                // tempTime is compared before it increments, so it is the cell's zero-based index;
                // cells with an index below monthnum are marked claimed. With monthnum 3, cells 0
                // to 2 show IsGet.
                if (tempTime++ < GameManager.Instance.UserInfo.monthnum)
                {
                    item1.transform.Find("IsGet").gameObject.SetActive(true);
                }
                // After the increment, tempTime is index + 1, so this picks the cell at index
                // monthnum, the first unclaimed one. It gets the click listener and highlight
                // sprite only while isSignin is true; with monthnum 3 that is cell 3.
                if(GameManager.Instance.UserInfo.isSignin && tempTime == GameManager.Instance.UserInfo.monthnum + 1)
                {
                    UIEventListener.Get(item1).onClick = OnClickButton;
                    item1.transform.Find("IsGet").gameObject.SetActive(false);
                    item1.GetComponent<UISprite>().spriteName = "200248";
                }
                item1.transform.localPosition = new Vector3(posX, posY, 0);
                goList.Add(item1);
                posX += 130;
                if (posX == 385)
                {
                    posX = -265;
                    posY -= 160;
                }
            }
        }
        // Scrolling is enabled only with 17 or more cells; 16 or fewer leave the scroll view
        // disabled.
        if (goList.Count < 17)
        {
            ScrollView.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            ScrollView.GetComponent<UIScrollView>().enabled = true;
        }
        this.goodsId = goodsId;
        // Refreshes the tier panel after every rebuild so it follows signinnum and signingetnum.
        SetRewardInfo();
    }

    void OnDestroy()
    {
        // Drops the references held by this panel, then asks Unity to unload assets that are no
        // longer referenced.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        GoodsInfoManarge = null;
        ScrollView = null;
        GoodsItem = null;
        goList = null;
        tran = null;
        ItemReward = null;
        HeroReward = null;
    }
}
