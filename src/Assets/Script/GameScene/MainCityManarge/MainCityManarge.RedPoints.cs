/*
 * Computes the red-dot badges on the main city screen and lays out its bottom button groups.
 * Quest-based checks read GameManager.Instance.MissionList, and MainMissionPromptJudge re-sorts
 * that list by questid, which changes the order the freshman rule in MissionPromptJudge relies on.
 * The hero, shop and carnival checks compare owned items and gold against the local config
 * dictionaries. ShopPromptJudge also writes per-item flags to PlayerPrefs as it checks. The
 * clip-range animation methods are stopped by name with CancelInvoke, and ClearAll drops scene
 * references and the static event subscription.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using warprotocol;
using GameData;
/// <summary>
/// 主城界面
/// </summary>
public partial class MainCityManarge : GameBehaviour
{  
    public static int CityDefenceOpenLevle = 0;

    public void RefreshActivityGroupState()
    {
        // The activity badge is on if any source wants attention: the sign-in button's own badge,
        // the pay activity screen, the mission/activity check over the given type range, or an
        // unclaimed construction-to-growth quest.
        if (transform.Find("BottomGroup/ActivityGroup/SignInBtn/isCanHandle").gameObject.activeSelf ||
            PayActivityUIScene.IsCanOperation() || MissionPromptJudge((int)OpenActivityProgress.FirstPurchase, (int)OpenActivityProgress.ResourceDeploy) ||
            ActivityRedPointPromptJudge())
            transform.Find("BottomGroup/leftBtn/ActivityBtn/RedPoint").gameObject.SetActive(true);
        else
            transform.Find("BottomGroup/leftBtn/ActivityBtn/RedPoint").gameObject.SetActive(false);

        // Visible children except the background are placed in rows at x -75, 15 and 105, 90
        // apart. Reaching 105 wraps to x -75 on the second row at y -36.
        int x = -75;
        int y = 36;
        foreach (Transform go in transform.Find("BottomGroup/ActivityGroup"))
        {
            if (go.gameObject.activeSelf && go.name != "Bg")
            {
                go.localPosition = new Vector2(x, y);
                if (x == 105)
                {
                    x = -75;
                    y = -36;
                }
                else
                    x += 90;
            }
        }
    }
    public void MainMissionPromptJudge() { 
        // Sorting by questid fixes the list order that MissionPromptJudge's freshman counting
        // depends on, so it must run before that check.
        GameManager.Instance.MissionList = GameManager.Instance.MissionList.OrderBy(p => p.questid).ToList();

        if (MissionPromptJudge((int)OpenActivityProgress.StartTask, (int)QuestType.DAILY_TASK))
        {
            if (!transform.Find("BottomGroup/MenuBtnGroup/MissionBtn/RedPoint").gameObject.activeSelf)
                transform.Find("BottomGroup/MenuBtnGroup/MissionBtn/RedPoint").gameObject.SetActive(true);
        }
        else
        {
            if (transform.Find("BottomGroup/MenuBtnGroup/MissionBtn/RedPoint").gameObject.activeSelf)
                transform.Find("BottomGroup/MenuBtnGroup/MissionBtn/RedPoint").gameObject.SetActive(false);
        }

        // Every path ends here so the menu button group's state matches the new badge state.
        RefreshMenuBtnGroupState();
    }

    public bool WillPlatformPromptJudge()
    {
        // Returns true on the first hero with any possible upgrade: star, title, skill, equipment
        // level or equipment advance.
        foreach (Hero will in GameManager.Instance.HeroList)
        {         
            PBGeneralsProperty heroPBGeneralsProperty;
            heroPBGeneralsProperty = GameManager.Instance.LocalPBGeneralsDictionary[will.id];
            PBGeneralsProperty getHeroIdPBGeneralsProperty;
            getHeroIdPBGeneralsProperty = GameManager.Instance.LocalPBGeneralsDictionary[will.id];

            // A star-up is possible when the count of the hero's star item reaches the Prop of the
            // current star row and the star is below 10.
            if (GameManager.Instance.ItemDictionary[getHeroIdPBGeneralsProperty.Risingstar].num >= GameManager.Instance.LocalPBStargrowthDictionary[will.starid].Prop && GameManager.Instance.LocalPBStargrowthDictionary[will.starid].Star < 10)
                return true;

            // The title row key joins titleid and titlelv as text; for example, titleid 3 and
            // titlelv 2 give "32". The title can still rise while titlelv is below 5.
            if (will.titlelv < 5 && will.titleval >= GameManager.Instance.LocalPBThetitleDictionary[will.titleid + "" + will.titlelv].Feats)
                return true;


            bool SkillIsEnough = false;
            string[] str;
            // Heroes with convertnum above zero take their skill ids from ZS1Skill instead of
            // Skill; index i of this array matches heroskill[i].
            if (will.convertnum > 0)
                str = heroPBGeneralsProperty.ZS1Skill.Split('|');
            else
                str = heroPBGeneralsProperty.Skill.Split('|');

            for (int i = 0; i < will.heroskill.Count; i++)
            {
                // The key for the next skill level appends lv + 1 to the skill id text; for
                // example, id "1001" at level 2 looks up "10013". A missing key means the skill
                // has no further level and is skipped.
                if (GameManager.Instance.LocalPBSkillDictionary.ContainsKey(str[i] + (will.heroskill[i].lv + 1)))
                {
                    PBSkillProperty SkillPorp = GameManager.Instance.LocalPBSkillDictionary[str[i] + (will.heroskill[i].lv + 1)];
                    string[] SkillConsumption = SkillPorp.Consumption.Split('|');
                    for (int j = 0; j < SkillConsumption.Length && SkillConsumption[j].Length > 0; j++)
                    {
                        // Each cost entry is matched when its first character equals the gold type
                        // number; its amount is read from the third character onward. For example,
                        // an amount of 500 passes when gold is at least 500.
                        if (SkillConsumption[j].Substring(0, 1) == ((int)ConsumptionType.GoldType).ToString() && int.Parse(SkillConsumption[j].Substring(2, SkillConsumption[j].Length - 2)) <= GameManager.Instance.UserInfo.gold)
                        {
                            SkillIsEnough = true;
                            break;
                        }
                    }
                }
            }

            int SkillTotalLV = 0;
            // Sums the levels of the first four skills only.
            for (int i = 0; i < 4; i++)
            {
                SkillTotalLV += will.heroskill[i].lv;
            }

            // Skill points come from half the hero level with integer division, so level 21 gives
            // 10. With a skill total of 9 that leaves 1 spare, which is enough to count once gold
            // covers a next-level cost.
            if ((will.lv / 2 - SkillTotalLV) > 0 && SkillIsEnough)
                return true;

            for (int i = 0; i < 4; i++)
            {
                int heroequipid = will.heroequip[i].id;
                PBEquipProperty EquipProp = GameManager.Instance.LocalPBEquipDictionary[heroequipid];
                // The equipment level-up cost is read from the Consumption text after its first
                // two characters and compared with gold. This check only applies while the level
                // is below the equipment's Condition.
                if (will.heroequip[i].lv < EquipProp.Condition && int.Parse(GameManager.Instance.LocalPBEquipDictionary[heroequipid].Consumption.ToString().Substring(2)) <= GameManager.Instance.UserInfo.gold)
                    return true;
            }

            for (int i = 0; i < 4; i++)
            {
                int heroequipid = will.heroequip[i].id;
                // Prop is read as "id:count|id:count|…:gold": two material items and a gold amount
                // in the third part. An empty first part means the equipment has no advance.
                string[] str1 = GameManager.Instance.LocalPBEquipDictionary[heroequipid].Prop.Split('|');
                if (str1.Length > 0 && str1[0].Length > 0)
                {
                    int itemid1 = int.Parse(str1[0].Split(':')[0]);
                    int itemid2 = int.Parse(str1[1].Split(':')[0]);
                    // An advance needs the equipment level at or above Condition, both material
                    // counts and enough gold.
                    if (will.heroequip[i].lv >= GameManager.Instance.LocalPBEquipDictionary[heroequipid].Condition)
                    {
                        if (GameManager.Instance.ItemDictionary[itemid1].num >= int.Parse(str1[0].Split(':')[1]) &&
                           GameManager.Instance.ItemDictionary[itemid2].num >= int.Parse(str1[1].Split(':')[1]) &&
                                             int.Parse(str1[2].Split(':')[1]) <= GameManager.Instance.UserInfo.gold)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    public bool ShopPromptJudge()
    {
        // Returns true if at least one discounted item had not been flagged as seen.
        bool IsPrompt = false ;

        foreach(PBshopProperty goodsItem in GameManager.Instance.LocalPBshop.shopList){

            if (goodsItem.discount == null || goodsItem.discount.Length <= 0)
            {
                // Items without a discount reset their flag to "0", so a later discount on them
                // prompts again.
                PlayerPrefs.SetString("GoodsItem" + goodsItem.id, "0");
            }
            else if (PlayerPrefs.HasKey("GoodsItem" + goodsItem.id) && PlayerPrefs.GetString("GoodsItem" + goodsItem.id) == "1")
            {

            }
            else
            {
                // Marking the item seen here means the next call returns false for it, so the
                // prompt shows only once per discount.
                PlayerPrefs.SetString("GoodsItem" + goodsItem.id, "1");
                IsPrompt = true;
            }
        }
        return IsPrompt;
    }

    private bool ActivityRedPointPromptJudge()
    {
        foreach (OneQuest quest in GameManager.Instance.MissionList)
        {
            // Only accomplished, unclaimed quests whose type lies in the construction-to-growth
            // range count here.
            if (quest.finish == (int)QuestFinish.Accomplish && quest.val >= quest.needval && quest.flag == (int)QuestFlag.noGet &&
                quest.type >= (int)QuestType.CONSTRUCTION_QUEST  && quest.type <= (int)QuestType.GROWTH_QUEST)
                return true;
        }
        return false;
    }

    public bool CarnivalPromptJudge()
    {
        // Goes through the static Instance rather than this object, and is true if any of the ten
        // carnival slots is set.
        bool[] isPrompt = Instance.RedPointJudge();
        for (int i = 0; i < isPrompt.Length; i++)
        {
            if (isPrompt[i])
                return true;
        }
        return false;
    }

    //狂欢节红点提示判断
    public bool[] RedPointJudge()
    {
        // Each slot stands for one carnival quest type and starts false.
        bool[] isPrompt = new bool[10];
        // Whole days since the begin time of the activity with id 4; 1.9 days gives 1.
        int date = (GameManager.Instance.NowTime - GameManager.Instance.UserInfo.activitytime.Find(t=>t.id == 4).begintime) / 86400;//开启时间,第几天
        // From day 5 on, all ten slots stay false.
        if (date >= 5)
            return isPrompt;
        foreach (OneQuest quest in GameManager.Instance.MissionList)
        {
            if (quest.finish == (int)QuestFinish.Accomplish && quest.val >= quest.needval && quest.flag == (int)QuestFlag.noGet)
            {
                // Slots unlock by day: 0–1 on day 0, 2–3 on day 1, 4–5 on day 2, 6–7 on day 3 and
                // 8–9 on day 4. A slot is set by any accomplished, unclaimed quest of its type.
                if (quest.type == (int)CarnivalOpenType.CYCLE && date >= 0 && !isPrompt[0])
                {
                    isPrompt[0] = true;
                }
                else if (quest.type == (int)CarnivalOpenType.EQUIP && date >= 0 && !isPrompt[1])
                {
                    isPrompt[1] = true;
                }
                else if (quest.type == (int)CarnivalOpenType.GROWTH && date >= 1 && !isPrompt[2])
                {
                    isPrompt[2] = true;
                }
                else if (quest.type == (int)CarnivalOpenType.SKILL_1 && date >= 1 && !isPrompt[3])
                {
                    isPrompt[3] = true;
                }
                else if (quest.type == (int)CarnivalOpenType.TITLE && date >= 2 && !isPrompt[4])
                {
                    isPrompt[4] = true;
                }
                // This check is not part of the chain above, but since a quest has one type, at
                // most one slot is set per quest.
                if (quest.type == (int)CarnivalOpenType.STAR && date >= 2 && !isPrompt[5])
                {
                    isPrompt[5] = true;
                }
                else if (quest.type == (int)CarnivalOpenType.HERO && date >= 3 && !isPrompt[6])
                {
                    isPrompt[6] = true;
                }
                else if (quest.type == (int)CarnivalOpenType.SKILL_2 && date >= 3 && !isPrompt[7])
                {
                    isPrompt[7] = true;
                }
                else if (quest.type == (int)CarnivalOpenType.CONVERT && date >= 4 && !isPrompt[8])
                {
                    isPrompt[8] = true;
                }
                else if (quest.type == (int)CarnivalOpenType.SHUXING && date >= 4 && !isPrompt[9])
                {
                    isPrompt[9] = true;
                }
            }
        }

        return isPrompt;
    }

    public bool MissionPromptJudge(int minType, int maxType)
    {//这里处理小红点的显示,先显示主线任务中完成的任务,再显示开服活动
        // Type ranges above DAILY_TASK are handled as the activity check; all other ranges use
        // quests and active rewards.
        if (minType > (int)QuestType.DAILY_TASK)
        {
            // A free physical claim counts when today's uses are below the table's num and
            // FreeActivityTime has passed since the last use.
            if (GameManager.Instance.LocalPBActivityTableDictionary[(int)FreeActivityId.Physical].num - GameManager.Instance.UserInfo.todayactivitynum > 0
                && GameManager.Instance.FreeActivityTime < GameManager.Instance.NowTime - GameManager.Instance.UserInfo.todayactivitylasttime)
            {
                return true;
            }
            // index counts only monthly gift activities, in list order, so the first
            // activityBeginningDays of them are claimable. Any of those with no record prompts.
            int index = 0;
            foreach (PBGiftActivityProperty item in GameManager.Instance.localPBGiftActivity.GiftActivityList)
            {
                if (item.type == (int)GiftActivityTypeEnum.TheMonthlyActivity)
                {
                    if (index < GameManager.Instance.UserInfo.activityBeginningDays && GameManager.Instance.UserInfo.activityrecord.Find(x => x.id == item.id) == null)
                        return true;
                    index++;
                }
            }
            return TreeFreeActivityContains.IsPrompt();
        }

        // activitycount is the number of unclaimed freshman quests met so far in list order.
        int activitycount = 0;
        foreach (OneQuest quest in GameManager.Instance.MissionList)
        {
            if (quest.type == (int)SevenDayType.FRESHMAN && quest.flag == (int)QuestFlag.noGet)
                activitycount++;

            if (quest.type >= minType && quest.type <= maxType
                && quest.finish == (int)QuestFinish.Accomplish && quest.val >= quest.needval && quest.flag == (int)QuestFlag.noGet)
            {
                // A completed freshman quest only counts when it is the first unclaimed freshman
                // quest in the sorted list. Later ones are skipped until it is claimed.
                if (quest.type == (int)SevenDayType.FRESHMAN && activitycount > 1)
                    continue;
                return true;
            }
        }
        
        // Checks the first FifthActive activity thresholds; reward index i is recorded as i + 1 in
        // activereceive.
        for (int i = 0; i < (int)ActiveType.FifthActive; i++)
        {
            if (GameManager.Instance.UserInfo.activenum >= GameManager.Instance.LocalPBActive.ActiveList[i].num
                && GameManager.Instance.UserInfo.activereceive.Find(x => x.index == i + 1) == null)
            {
                return true;
            }
        }

        return false;
    }

    public void TweenTransitionLoadingFinishing()
    {
        // Loads the plunder prefab as a child of this object once the loading transition finishes.
        LoadPrefab(RESOURCES_LOAD_PREFABS.PlunderManager, gameObject);
    }

    private void InitRedPointUI()
    {
        // Must run before UpdateRedPointInfo, which writes to this label.
        mailRedPoint = transform.Find("BottomGroup/MenuBtnGroup/EMailBtn/RedPoint").GetComponent<UILabel>();
    }

    public void UpdateRedPointInfo()
    {
        mailRedPoint.text = MailSystem.MailPageHelper.NewMailNum.ToString();
        // The mail badge shows the new-mail count and is hidden when the count is zero.
        mailRedPoint.gameObject.SetActive(MailSystem.MailPageHelper.NewMailNum == 0 ? false : true);
        RefreshMenuBtnGroupState();
    }

    #region 按钮点击

    /// <summary>
    /// 微信分享
    /// </summary>
    /// <param name="shareContext"></param>
    private void WeChatShare(string shareContext)
    {//分享到微信

        PBUser pBInterst = GameManager.Instance.UserInfo;
        // Only Android calls into the Java activity; on other platforms nothing is shared.
        if ((int)Application.platform == (int)RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Calls the WeChatShare method of the current Unity activity, passing the text.
                jo.Call("WeChatShare", shareContext);
            }
        }
    }
    /// <summary>
    /// 活动按钮组打开
    /// </summary>
    private void MeleePlayGroupOpenAnim()
    {
        // Each call moves the clip range 15 units right. At 0 it is clamped, the button's collider
        // is re-enabled and the repeated invoke is cancelled; for example, opening from -420 takes
        // 28 calls.
        Vector4 clipRange = BottomGroup.Find("MeleePlayGroup").GetComponent<UIPanel>().clipRange;
        clipRange.x += 15;
        if (clipRange.x >= 0)
        {
            clipRange.x = 0;
            BottomGroup.Find("leftBtn/MeleePlayBtn").GetComponent<BoxCollider>().enabled = true;
            CancelInvoke("MeleePlayGroupOpenAnim");
        }
        BottomGroup.Find("MeleePlayGroup").GetComponent<UIPanel>().clipRange = clipRange;
    }
    /// <summary>
    /// 活动按钮组关闭
    /// </summary>
    private void MeleePlayGroupCloseAnim()
    {
        Vector4 clipRange = BottomGroup.Find("MeleePlayGroup").GetComponent<UIPanel>().clipRange;
        // The new clip range is written before the limit check, so the last step is kept when the
        // group is hidden at -420.
        clipRange.x -= 15;
        BottomGroup.Find("MeleePlayGroup").GetComponent<UIPanel>().clipRange = clipRange;
        if (clipRange.x <= -420)
        {
            BottomGroup.Find("MeleePlayGroup").gameObject.SetActive(false);
            CancelInvoke("MeleePlayGroupCloseAnim");
        }
    }
    /// <summary>
    /// 活动按钮组打开
    /// </summary>
    private void ActivityGroupOpenAnim()
    {
        Vector4 clipRange = BottomGroup.Find("ActivityGroup").GetComponent<UIPanel>().clipRange;
        // Same stepping as the melee group: 15 per call, clamped at 0, after which the activity
        // button accepts clicks again.
        clipRange.x += 15;
        if (clipRange.x >= 0)
        {
            clipRange.x = 0;
            BottomGroup.Find("leftBtn/ActivityBtn").GetComponent<BoxCollider>().enabled = true;
            CancelInvoke("ActivityGroupOpenAnim");
        }
        BottomGroup.Find("ActivityGroup").GetComponent<UIPanel>().clipRange = clipRange;
    }
    /// <summary>
    /// 活动按钮组关闭
    /// </summary>
    private void ActivityGroupCloseAnim()
    {
        Vector4 clipRange = BottomGroup.Find("ActivityGroup").GetComponent<UIPanel>().clipRange;
        clipRange.x -= 15;
        BottomGroup.Find("ActivityGroup").GetComponent<UIPanel>().clipRange = clipRange;
        // The activity group closes at -325, a shorter travel than the melee group's -420.
        if (clipRange.x <= -325)
        {
            BottomGroup.Find("ActivityGroup").gameObject.SetActive(false);
            CancelInvoke("ActivityGroupCloseAnim");
        }
    }

    /// <summary>
    /// 菜单按钮组打开动画结束
    /// </summary>
    public void MenuBtnGroupOpenFinishing()
    {
        TweenTransform tweenTransform = BottomGroup.Find("MenuBtnGroup").GetComponent<TweenTransform>();
        // The tween's ends are swapped on each finish so the next play runs the other way.
        if (tweenTransform.from == BottomGroup.Find("TransformA"))
        {
            tweenTransform.from = BottomGroup.Find("TransformB");
            tweenTransform.to = BottomGroup.Find("TransformA");
        }
        else
        {
            // When the tween that started at TransformB finishes, the group is hidden and the
            // centre scroll view is re-enabled.
            tweenTransform.from = BottomGroup.Find("TransformA");
            tweenTransform.to = BottomGroup.Find("TransformB");
            BottomGroup.Find("MenuBtnGroup").gameObject.SetActive(false);
            transform.Find("CenterPanel/CenterScrollView").GetComponent<UIScrollView>().enabled = true;
        }

    }

    #endregion

    #region View Delegation
    public void ClickButtonCallback(GameObject go)
    {
        // The clicked object is ignored; any click goes to the immediate-upgrade confirmation.
        actionR_ImmediatelyUpgradeAffirm();
    }

    #endregion

    private void ClearAll()
    {
        MainCityUpgradeUI = null;
        CityDefenceUpgradeUI = null;
        BarracksUpgradeUI = null;
        GoldOreUpgradeUI = null;
        GranaryUpgradeUI = null;
        MainCityInfoUI = null;
        CityDefenceInfoUI = null;
        BarracksInfoUI = null;
        GoldOreInfoUI = null;
        GranaryInfoUI = null;
        OptionsUI = null;
        MainCity = null;
        Granary = null;
        Barracks = null;
        GoldOre = null;
        CityDefence = null;
        Pub = null;
        Shop = null;
        WillPlatform = null;
        ArmyGroup = null;
        Handle = null;
        goList = null;
        mailRedPoint = null;
        BottomGroup = null;
        FootGroup = null;
        ContentDescribe = null;
        OnlineGiftRewards = null;
        UpgradeFinishQueue = null;
        CashGiftBagUI = null;
        RandomNameUI = null;
        StrongholdBattleUI = null;
        WeChatShareUI = null;
        // Removing the handler from the static event stops it from holding this object after the
        // scene closes.
        DeityAnimalUIScene.eventHandler -= ShowHolyBeast;
        CoinsNumLabel = null;
        GemsNumLabel = null;
        FoodsNumLabel = null;
        // Runs after all references are cleared so the assets they held can be freed.
        Resources.UnloadUnusedAssets();
    }
}
