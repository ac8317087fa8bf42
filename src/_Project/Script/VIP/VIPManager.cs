/*
 * Runs the VIP screen. It shows the player's VIP level and progress to the next one, the privilege
 * lines and gift pack for a browsed level, lets the player claim that gift, and shows the reward
 * popups. Start reads the user's level and the gift table, fills the progress widgets and calls
 * MakeVIPPrivilegeList, which rebuilds every level-dependent widget whenever currVipGrade changes.
 * GetBtn sends a claim request for currVipGrade. On success, onMessageSuccessCallback runs
 * RewardSort, which opens a hero popup for each hero reward and collects the other items. The
 * items then go to SetItemReward, either at once or after the hero popup's button is pressed.
 * SetItemReward both displays those items and adds them to the local user data.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using GameData;
using Common.Audio;
using GameTool;

public class VIPManager : GameBehaviour
{
    /// <summary>
    /// Template cloned under ScrollView once per privilege text line of the browsed level.
    /// </summary>
    public GameObject PrivilegeDescribeTextItem;
    /// <summary>
    /// Template instantiated under RewardItems once per entry in the browsed level's gift string.
    /// </summary>
    public GameObject FreeActivityRewardItme;

    private int missionId;
    //班师回朝获得整合在一起奖励池用于弹窗显示
    private List<warprotocol.OneItem> FreeActivityRewards;
    //班师回朝获得武将奖励只是武将
    private int FreeActivityRewardHeroId = 0;

    /// <summary>
    /// Only privilege lines are tracked here; gift icons are removed by walking the RewardItems
    /// children instead.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>(); //已创建物品清单

    private string refreshListStr = "Day1Btn";

    private bool day1Flag = true;
    private bool day2Flag = true;
    private bool day3Flag = true;
    private bool day4Flag = true;
    private bool day5Flag = true;

    /// <summary>
    /// Tooltip opened by a RewardItem click; while it exists, the next click destroys it. Unity's
    /// overloaded null check treats a destroyed object as null, so the click after that opens a new
    /// one.
    /// </summary>
    private Transform ContentDescribe;

    //当前vip等级
    private int currVipGrade;

    /// <summary>
    /// One entry per VIP level, looked up by Lv; Count - 1 is treated as the highest level
    /// throughout the class.
    /// </summary>
    private List<PBVipGiftProperty> VipGiftList;
    private List<PBVipProperty> VipList;

    /// <summary>
    /// currVipGrade must be set before MakeVIPPrivilegeList runs, since every level-dependent
    /// widget is built from it.
    /// </summary>
    private void Start()
    {
        VipGiftList = GameManager.Instance.LocalPBVipGift.VipGiftList;
        currVipGrade = GameManager.Instance.UserInfo.vipLv;
        // Hides the arrow that would step past either end: at level 0 the left arrow, at the top
        // level the right arrow.
        if (currVipGrade == 0)
        {
            transform.Find("FramePanel/FramePanel/SelectLeftBtn").gameObject.SetActive(false);
        }
        else if (currVipGrade == VipGiftList.Count - 1)
        {
            transform.Find("FramePanel/FramePanel/SelectRightBtn").gameObject.SetActive(false);
        }
        //当前Vip登记
        transform.Find("FramePanel/FramePanel/CurrVIPText").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.vipLv.ToString();
        //最大Vip登记不显示升级
        if (GameManager.Instance.UserInfo.vipLv < VipGiftList.Count - 1)
        {
            transform.Find("FramePanel/FramePanel/NextVIPText").GetComponent<UILabel>().text = (GameManager.Instance.UserInfo.vipLv + 1).ToString();

            // Needs a gift entry whose Lv is vipLv + 1. Example: next vipexp 500 and vipExp 320
            // give RMBText 180, bar value 0.64 and "320/500".
            int nextVipExp = VipGiftList.Find(x => x.Lv == GameManager.Instance.UserInfo.vipLv + 1).vipexp;
            transform.Find("FramePanel/FramePanel/RMBText").GetComponent<UILabel>().text = (nextVipExp - GameManager.Instance.UserInfo.vipExp).ToString();
            transform.Find("FramePanel/FramePanel/EXPBar").GetComponent<UISlider>().value = (float)GameManager.Instance.UserInfo.vipExp / nextVipExp;
            transform.Find("FramePanel/FramePanel/EXPBar/Value").GetComponent<UILabel>().text = string.Format("{0}/{1}", GameManager.Instance.UserInfo.vipExp, nextVipExp);
        }
        else
        {
            transform.Find("FramePanel/FramePanel/EXPBar").gameObject.SetActive(false);
            transform.Find("FramePanel/FramePanel/RMBText").gameObject.SetActive(false);
            transform.Find("FramePanel/FramePanel/NextVIPText").gameObject.SetActive(false);
        }

        // Privilege rows are ordered by Id, highest first, so they are laid out in that order from
        // the top down.
        VipList = GameManager.Instance.LocalPBVip.VipList.OrderByDescending(p => p.Id).ToList();

        MakeVIPPrivilegeList();

        // A PayBtnOnOff of 1 shows the recharge button; any other value hides it.
        if (GameManager.Instance.PayBtnOnOff == 1)
        {
            transform.Find("FramePanel/FramePanel/PayBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("FramePanel/FramePanel/PayBtn").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shared click handler for this panel and for the popups wired up in SetHeroReward and
    /// SetItemReward; it dispatches on the clicked object's name.
    /// </summary>
    public void OnClickButton(GameObject go)
    {
        // These four names either play their own sound below or play none.
        if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.name != "ReduceNum" && go.name != "RewardItem")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }

        // A LeftTab click only switches the highlighted Border when that tab is not already
        // selected; an already selected tab falls through to the switch, where its name matches
        // nothing.
        if (go.transform.parent.name == "LeftTab" && !go.transform.Find("Border").gameObject.activeSelf)
        {
            foreach (Transform _tranform in transform.Find("FramePanel/FramePanel/LeftTab"))
            {
                _tranform.Find("Border").gameObject.SetActive(false);
            }
            go.transform.Find("Border").gameObject.SetActive(true);
            refreshListStr = go.name;
        }
        else
        {
            switch (go.name)
            {
                case "PayBtn":
                    // Opens the recharge panel under the first UIRoot, sets the main city as its
                    // return target, then destroys this VIP panel.
                    GameObject Recharge = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform);
                    var RechargeControl = Recharge.GetComponent<RechargeSystem.RechargeUIControl>();
                    GameObject uiMyInfo = UIManager.Instance.LoadPrefab(global::RESOURCES_LOAD_PREFABS.MainCityManarge, null);
                    RechargeControl.SetReturnPanel(uiMyInfo);
                    Destroy(this.gameObject);
                    break;
                case "SelectLeftBtn":
                    // The level changes before the rebuild. When the left arrow reaches level 0 it
                    // hides itself and returns; otherwise it makes sure the right arrow is visible
                    // again.
                    currVipGrade--;
                    MakeVIPPrivilegeList();
                    if (currVipGrade == 0)
                    {
                        go.SetActive(false);
                        return;
                    }
                    else if (!go.transform.parent.Find("SelectRightBtn").gameObject.activeSelf)
                    {
                        go.transform.parent.Find("SelectRightBtn").gameObject.SetActive(true);
                    }
                    break;
                case "SelectRightBtn":
                    // Mirror of SelectLeftBtn, bounded by the highest level, VipGiftList.Count -
                    // 1.
                    currVipGrade++;
                    MakeVIPPrivilegeList();
                    if (currVipGrade == VipGiftList.Count - 1)
                    {
                        go.SetActive(false);
                        return;
                    }
                    else if (!go.transform.parent.Find("SelectLeftBtn").gameObject.activeSelf)
                    {
                        go.transform.parent.Find("SelectLeftBtn").gameObject.SetActive(true);
                    }
                    break;
                case "GetBtn":
                    // The response handler, onMessageSuccessCallback, picks the gift to grant from
                    // currVipGrade.
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendGetVIPRewardReq(currVipGrade);
                    break;
                case "RewardItem":
                    // An empty description opens nothing. Otherwise each click toggles the
                    // tooltip, which is placed above the item inside the FramePanel of the object
                    // tagged CarnivalManager.
                    int nameLength = go.transform.Find("DescribeText").GetComponent<UILabel>().text.Length;

                    if (nameLength == 0)
                    {
                        return;
                    }
                    if (ContentDescribe == null)
                    {
                        ContentDescribe = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.ContentDescribe], GameObject.FindGameObjectWithTag("CarnivalManager").transform.Find("FramePanel")).transform;
                        ContentDescribe.name = "ContentDescribe";
                        ContentDescribe.localPosition = new Vector2(go.transform.localPosition.x, go.transform.parent.localPosition.y + (go.transform.parent.parent.localPosition.y + 100));
                        ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().text = go.transform.Find("DescribeText").GetComponent<UILabel>().text;
                        // Names shorter than 12 characters shrink the label and its base sprite to
                        // 30 + 25 per character (5 characters gives 155); longer names keep the
                        // prefab width.
                        if (nameLength < 12)
                        {
                            ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().width = nameLength * 25;
                            UISprite nameSprite = ContentDescribe.Find("ContentDescribeText/Base").GetComponent<UISprite>();
                            int personalWidth = 30 + nameLength * 25;
                            ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().width = personalWidth;
                            nameSprite.width = personalWidth;
                        }
                    }
                    else
                    {
                        Destroy(ContentDescribe.gameObject);
                    }
                    break;
                case "CloseBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    // The button's parent is the popup, so the whole popup is removed.
                    Destroy(go.transform.parent.gameObject);
                    break;
                case "ReturnBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
                    LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, this.gameObject);
                    break;
                case "GetRewardHeroBtn":
                    // Closes the hero popup. It then shows the deferred item popup if RewardSort
                    // collected any non-hero items; otherwise it clears the hero id.
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    Destroy(go.transform.parent.gameObject);
                    if (FreeActivityRewards.Count == 0)
                    {
                        FreeActivityRewardHeroId = 0;
                    }
                    else
                    {
                        SetItemReward(FreeActivityRewards, LanguageMgr.Get(R.Strings.txtItemJLi));
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Rebuilds the privilege list, gift icons, next-level text, claim state and scroll position
    /// for currVipGrade. It is called on open, on each arrow click and after a successful claim.
    /// </summary>
    public void MakeVIPPrivilegeList()
    {
        DestroyGameObject();
        int toalGo = 0;
        // Rows step down 40 units from y = 95, so they sit at 95, 55, 15 and so on.
        int VIPPrivilege_y = 95;
        foreach (var _VipProperty in VipList)
        {
            if (_VipProperty.Lv == currVipGrade && _VipProperty.Content.Length > 0)
            {
                GameObject newRewardItem = NGUITools.AddChild(transform.Find("FramePanel/FramePanel/ScrollView").gameObject, PrivilegeDescribeTextItem);
                newRewardItem.GetComponent<UILabel>().text = _VipProperty.Content;
                newRewardItem.transform.localPosition = new Vector3(-285, VIPPrivilege_y, 0);
                VIPPrivilege_y -= 40;
                goList.Add(newRewardItem);
                toalGo++;
            }
        }
        transform.Find("FramePanel/FramePanel/CurrVIPDescribeText").GetComponent<UILabel>().text = string.Format("VIP{0} 特權", currVipGrade);
        transform.Find("FramePanel/FramePanel/CurrVIPRewardDescribeText").GetComponent<UILabel>().text = string.Format("VIP{0} 特權禮包包含以下獎勵", currVipGrade);
        foreach (Transform _transform in transform.Find("FramePanel/FramePanel/RewardItems"))
        {
            Destroy(_transform.gameObject);
        }
        // The gift string is "id:count" pairs split on '|'. Empty segments, such as one after a
        // trailing '|', are skipped. For example, "1:500|2:20|" gives icons at x = -320 and -210.
        string[] Item = VipGiftList.Find(x => x.Lv == currVipGrade).Item.Split('|');
        int go_x = -320;
        for (int i = 0; i < Item.Length; i++)
        {
            if (Item[i].Length > 0)
            {
                int Key = int.Parse(Item[i].Substring(0, Item[i].IndexOf(':')));
                string Value = Item[i].Substring(Item[i].IndexOf(':') + 1);

                GameObject newRewardItem = UnityEngine.Object.Instantiate(FreeActivityRewardItme);
                newRewardItem.name = "FreeActivityRewardItme";
                newRewardItem.transform.parent = transform.Find("FramePanel/FramePanel/RewardItems");
                newRewardItem.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                // Keys strictly between 110000 and 120000 are read from the generals table, drawn
                // from the generals atlas and given the hero effect; all others come from the item
                // table. A key missing from the chosen dictionary throws KeyNotFoundException.
                if (Key > 110000 && Key < 120000)
                {
                    PBGeneralsProperty _PBGeneralsProperty = GameManager.Instance.LocalPBGeneralsDictionary[Key];
                    newRewardItem.GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/GeneralsAtlas/GeneralsAtlas", typeof(UIAtlas)) as UIAtlas;
                    newRewardItem.GetComponent<UISprite>().spriteName = _PBGeneralsProperty.Resources.ToString();
                    newRewardItem.transform.Find("DescribeText").GetComponent<UILabel>().text = _PBGeneralsProperty.Description;
                    GameObject fly = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.VIPHeroRewardEffect], newRewardItem.transform);
                    fly.transform.localPosition = Vector3.zero;
                }
                else
                {
                    PBItemProperty _PBItemProperty = GameManager.Instance.LocalPBItemDictionary[Key];
                    newRewardItem.GetComponent<UISprite>().spriteName = _PBItemProperty.Icon;
                    newRewardItem.transform.Find("DescribeText").GetComponent<UILabel>().text = _PBItemProperty.Description;
                }
                newRewardItem.transform.Find("NumText").GetComponent<UILabel>().text = Value;

                newRewardItem.transform.localPosition = new Vector2(go_x, 0);
                go_x += 110;
            }
        }
        transform.Find("FramePanel/FramePanel/TotalValueText").GetComponent<UILabel>().text = VipGiftList.Find(x => x.Lv == currVipGrade).Describe.ToString();
        // Updates the next-level text only when browsing at or above the player's own level and
        // below the top. RMBText stays based on the player's actual vipExp. Example: vipExp 320
        // while browsing level 4, whose next level needs 900, gives 580.
        if (GameManager.Instance.UserInfo.vipLv <= currVipGrade && currVipGrade < VipGiftList.Count - 1)
        {

            transform.Find("FramePanel/FramePanel/NextVIPText").GetComponent<UILabel>().text = (currVipGrade + 1).ToString();
            int nextVipExp = VipGiftList.Find(x => x.Lv == currVipGrade + 1).vipexp;
            transform.Find("FramePanel/FramePanel/RMBText").GetComponent<UILabel>().text = (nextVipExp - GameManager.Instance.UserInfo.vipExp).ToString();
        }
        // A level above the player's shows the not-finished state. At or below it, a vipgiftinfo
        // entry for the level means the gift was claimed; with no entry, GetBtn is shown.
        if (GameManager.Instance.UserInfo.vipLv < currVipGrade)
        {
            transform.Find("FramePanel/FramePanel/GetBtn").gameObject.SetActive(false);
            transform.Find("FramePanel/FramePanel/RewardState/Label").GetComponent<UILabel>().text = "未完成";
            transform.Find("FramePanel/FramePanel/RewardState").gameObject.SetActive(true);
        }
        else
        {
            if (GameManager.Instance.UserInfo.vipgiftinfo.Find(x => x.viplv == currVipGrade) == null)
            {
                transform.Find("FramePanel/FramePanel/GetBtn").gameObject.SetActive(true);
                transform.Find("FramePanel/FramePanel/RewardState").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("FramePanel/FramePanel/GetBtn").gameObject.SetActive(false);
                transform.Find("FramePanel/FramePanel/RewardState/Label").GetComponent<UILabel>().text = "已領取";
                transform.Find("FramePanel/FramePanel/RewardState").gameObject.SetActive(true);
            }
        }
        // With fewer than 6 privilege rows, dragging is disabled. Every rebuild then resets the
        // drag amount, clip offset and position so the list starts at the top.
        if (toalGo < 6)
        {
            transform.Find("FramePanel/FramePanel/ScrollView").GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            transform.Find("FramePanel/FramePanel/ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
        transform.Find("FramePanel/FramePanel/ScrollView").GetComponent<UIScrollView>().SetDragAmount(0f, 0f, false);
        transform.Find("FramePanel/FramePanel/ScrollView").GetComponent<UIPanel>().clipOffset = Vector2.zero;
        transform.Find("FramePanel/FramePanel/ScrollView").transform.localPosition = new Vector2(30, -7);
    }

    /// <summary>
    /// Clears goList after destroying its objects so the next rebuild starts empty.
    /// </summary>
    private void DestroyGameObject()
    {
        foreach (GameObject _GameObject in goList)
        {
            Destroy(_GameObject);
        }
        goList.Clear();
    }

    /// <summary>
    /// Handles a successful VIP gift claim. It re-parses the gift for currVipGrade and records the
    /// claim locally before rebuilding, so the rebuilt page shows the claimed state.
    /// </summary>
    protected override void onMessageSuccessCallback(warprotocol.SCPackage packet)
    {
        XTool.XDebug.Log("xxxx成功接受消息处理" + packet.head.cmd);
        switch (packet.head.cmd)
        {
            case warprotocol.CS_CMD.CS_REQ_CMD_VIP_GIFT_REQ:
                string[] Item = VipGiftList.Find(x => x.Lv == currVipGrade).Item.Split('|');
                RewardSort(Item);
                // When a hero was found, the item popup waits until GetRewardHeroBtn is pressed.
                if(FreeActivityRewardHeroId==0)
                {
                    SetItemReward(FreeActivityRewards, LanguageMgr.Get(R.Strings.txtVipLvJL));
                }
                warprotocol.SCVIPGiftInfo _SCVIPGiftInfo1 = new warprotocol.SCVIPGiftInfo();
                _SCVIPGiftInfo1.viplv = currVipGrade;
                GameManager.Instance.UserInfo.vipgiftinfo.Add(_SCVIPGiftInfo1);
                MakeVIPPrivilegeList();
                break;
            default:
                break;
        }
    }


    //奖励排序
    private void RewardSort(string[] rewards)
    {
        // Replaced on every claim. Hero detection here uses ContainsKey on the generals table
        // rather than the key range used for display. Each hero found opens its own popup and
        // overwrites FreeActivityRewardHeroId.
        FreeActivityRewards = new List<warprotocol.OneItem>();
        for (int i = 0; i < rewards.Length; i++)
        {
            if (rewards[i].Length > 0)
            {
                int Key = int.Parse(rewards[i].Substring(0, rewards[i].IndexOf(':')));
                string Value = rewards[i].Substring(rewards[i].IndexOf(':') + 1);
                if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(Key))
                {
                    FreeActivityRewardHeroId = Key;
                    SetHeroReward(Key, false);
                }
                else
                {
                    warprotocol.OneItem _OneItem = new warprotocol.OneItem();
                    _OneItem.id = Key;
                    _OneItem.num = int.Parse(Value);
                    FreeActivityRewards.Add(_OneItem);
                }
            }
        }
    }

    //初始化武将数据
    private void SetHeroReward(int heroItemId, bool isWinningIndex = false)
    {
        // With isWinningIndex false, the only value passed in this class, CloseBtn is renamed
        // GetRewardHeroBtn so its click runs the deferred item popup path. The atlas index is (id
        // % 11000) / 10; for 110123 that is 123 / 10 = 12, giving "HeroActionAtlas12".
        GameObject newHero = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardHero], transform);
        if (isWinningIndex)
        {
            UIEventListener.Get(newHero.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
        }
        else
        {
            newHero.transform.Find("CloseBtn").name = "GetRewardHeroBtn";
            UIEventListener.Get(newHero.transform.Find("GetRewardHeroBtn").gameObject).onClick = OnClickButton;
        }
        newHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + ((heroItemId % 11000) / 10), typeof(UIAtlas)) as UIAtlas;
        newHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().spriteName = heroItemId + "_U_Pose_00_0001";
        newHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().enabled = true;
        newHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = heroItemId.ToString();
        newHero.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
        // A hero the player already owns becomes its GeneralsSoul "itemId:count" pair. The label
        // shows the count, the icon comes from the item table and the item is granted. Otherwise
        // the hero itself is granted.
        if (GameManager.Instance.HeroDictionary.ContainsKey(heroItemId))
        {
            newHero.transform.Find("SoulNumText").gameObject.SetActive(true);
            var _ss = GameManager.Instance.LocalPBGeneralsDictionary[heroItemId].GeneralsSoul.Split(':');
            newHero.transform.Find("SoulNumText").GetComponent<UILabel>().text =string.Format( "該武將已獲得,轉換為{0}個", _ss[1]);
            newHero.transform.Find("SoulNumText/SoulIcon").GetComponent<UISprite>().spriteName =GameManager.Instance.LocalPBItemDictionary[int.Parse(_ss[0])].Icon;
            GameManager.Instance.InstantaItem(int.Parse(_ss[0]), int.Parse(_ss[1]));
            ChannelManager.Instance.profilerTool.GiveItemBonus(int.Parse(_ss[0]), int.Parse(_ss[1]));
        }
        else
        {
            GameManager.Instance.InstantaHero(heroItemId);
        }
    }

    private void SetItemReward(List<warprotocol.OneItem> OnlineGiftRewards, string reason = "")
    {
        // Opens the reward popup and also applies each item to the local user data; for an empty
        // list it shows the popup with no items.
        GameObject newReward = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Reward], transform.Find("FramePanel"));
        UIEventListener.Get(newReward.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;

        // Centres the row: the start is (n - 1) * -70 with steps of 140, so 3 items land at -140,
        // 0 and 140.
        int go_x = (OnlineGiftRewards.Count - 1) * -70;
        foreach (var _OneItem in OnlineGiftRewards)
        {
            int Key = _OneItem.id;
            int Value = _OneItem.num;
            GameObject newRewardItem = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], newReward.transform);
            PBItemProperty _PBItemProperty = GameManager.Instance.LocalPBItemDictionary[Key];
            newRewardItem.name = "RewardItem";
            newRewardItem.transform.Find("NameText").GetComponent<UILabel>().text = _PBItemProperty.Name;
            newRewardItem.transform.Find("NumText").GetComponent<UILabel>().text = Value.ToString();
            newRewardItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = _PBItemProperty.Icon;
            // Ids 1, 2 and 6 add directly to gold, diamond and food, and id 5 adds exp. Ids 151001
            // to 158006 go through ExtraHelper.PutItem, and everything else goes through
            // InstantaItem.
            if (Key == 1)
            {
                GameManager.Instance.UserInfo.gold += Value;

                ChannelManager.Instance.profilerTool.GiveCoinBonus(Value);
            }
            else if (Key == 2)
            {
                GameManager.Instance.UserInfo.diamond += Value;
                ChannelManager.Instance.profilerTool.GiveDiamonBonus(Value, reason);
            }
            else if (Key == 5)//Exp
            {
                GameManager.Instance.UserInfo.exp += Value;
                PBUser _UserInfo = GameManager.Instance.UserInfo;
                int nextExp = 0;
                // LvByExp recomputes the level from the new exp total and writes the next
                // threshold into nextExp.
                _UserInfo.lv = GameManager.Instance.LvByExp(_UserInfo.exp, ref nextExp, "UserExp");
                _UserInfo.nextExp = nextExp;
            }
            else if (Key == 6)
            {
                GameManager.Instance.UserInfo.food += Value;
                ChannelManager.Instance.profilerTool.GiveFoodBonus(Value);
            }
            else if (Key >= 151001 && Key <= 158006)
            {
                int[] _item = { Key, Value };
                ExtraHelper.PutItem(_item, false, string.Empty);
            }
            else
            {
                GameManager.Instance.InstantaItem(Key, Value);
                ChannelManager.Instance.profilerTool.GiveItemBonus(Key, Value);
            }

            newRewardItem.transform.localPosition = new Vector2(go_x, 0);
            go_x += 140;
        }
        // Resetting here lets the next claim's hero check start from zero.
        FreeActivityRewardHeroId = 0;
    }

    /// <summary>
    /// Releases held references before unloading unused assets, so assets referenced only by this
    /// panel can be unloaded.
    /// </summary>
    private void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }


    #region 資源清理

    // 清理持有的資料
    private void ClearAll()
    {
        goList = null;
        FreeActivityRewards = null;
        ContentDescribe = null;
        PrivilegeDescribeTextItem = null;
        FreeActivityRewardItme = null;
        VipGiftList = null;
        VipList = null;
        // Stops any Invoke calls scheduled on this behaviour.
        CancelInvoke();
    }

    #endregion

}
