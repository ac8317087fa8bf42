/*
 * Runs a tabbed pay-activity panel. Each button under Scroll View/Buttons shows a red dot worked
 * out from the quest and gift-activity state held in GameManager. The first click on a button
 * builds its module by calling the matching Init method by name. Modules are created on demand
 * from Resources prefabs and attached to their button's UIToggledObjects. Clicks check diamonds,
 * VIP level or claim state locally, store which reward is pending in rewardFlag, vipRewardFlag or
 * MissionFlagExecu.MissionFlag, and then send a request. ResponseHandler reads those flags to
 * update local user data, refresh the module and its red dot, and show an Obtain popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameData;
using GameTool;
using UnityEngine;
using warprotocol;

public class PayActivityUIScene : UIScene
{
    /// <summary>
    /// Static, so it outlives the panel. It blocks a second grow-fund purchase and picks the buy
    /// button label. The purchase response sets it to true.
    /// </summary>
    public static bool isBuyGrowFund;

    /// <summary>
    /// Weekly badge count, compared against each type-5 gift's val. The quest-27 reward response
    /// adds that quest's needval to it.
    /// </summary>
    public static int badgeNum;

    /// <summary>
    /// Shown unchanged in ExtendPeople/Label_ExtendId.
    /// </summary>
    public static string extendCode;

    /// <summary>
    /// Once true, the bind button ignores clicks and shows its Label_H state. The bind response
    /// sets it.
    /// </summary>
    public static bool isExtendBind;

    /// <summary>
    /// Added to falseBuyNum to give the displayed grow-fund purchase count. Each successful
    /// purchase response adds one.
    /// </summary>
    public static int buyGrowtFundNum = 0;

    /// <summary>
    /// Server quest properties for the type-20 quests, in listMission order but skipping quests
    /// that have no property. arrRewardRecord and arrCanReward use the same indexes.
    /// </summary>
    private List<SCQuestProperty> listEveryRecharge;

    /// <summary>
    /// The type-20 (every-recharge) quests from GameManager.Instance.MissionList, filled in
    /// AwakeInit.
    /// </summary>
    private List<OneQuest> listMission;

    /// <summary>
    /// Type-2 gifts in table order. Draws go through this list in order, and lotteryRecordindex
    /// points into it.
    /// </summary>
    private List<PBGiftActivityProperty> listLotteryGift;

    /// <summary>
    /// Type-1 gifts, reordered by SortGiftActi so already-bought gifts come last.
    /// </summary>
    private List<PBGiftActivityProperty> listLotGift;

    /// <summary>
    /// Type-5 gifts for the weekly badge boxes. A box's sibling index in the grid is its index in
    /// this list, and both the click handler and the response rely on that.
    /// </summary>
    private List<SCGiftActivityProperty> listGiftActiEveryWeekly;

    /// <summary>
    /// listIndex[i] is the plate slot (child of lotteryProps) that shows gift i. RandomIndex builds
    /// it as a random permutation.
    /// </summary>
    private List<int> listIndex;

    /// <summary>
    /// One flag per child of Scroll View/Buttons, indexed by sibling index. It makes sure each
    /// module's Init runs only once.
    /// </summary>
    private bool[] actiInitFlag;

    /// <summary>
    /// The every-recharge day whose rewards SetBoxReward is showing, and whose id a claim sends.
    /// </summary>
    private SCQuestProperty curEveryQuestProper;

    /// <summary>
    /// Read as a LotItem when the gift-activity response arrives with rewardFlag 1.
    /// </summary>
    public object handleItem;

    /// <summary>
    /// The quest row whose reward response QuestHandler and the type 25/27 cases update.
    /// </summary>
    public QuestBasicItem questItem;

    /// <summary>
    /// Static tooltip object shared by both PropOnPress overloads. It is re-parented on each press.
    /// </summary>
    public static GameObject tipsGo;

    private Transform lotteryProps;

    /// <summary>
    /// Subtracted from local diamonds and reported to the profiler when a lot purchase response
    /// arrives.
    /// </summary>
    public int lotCostDiamond;

    /// <summary>
    /// Index in listLotteryGift of the next gift to draw. It equals the list count once every gift
    /// has been drawn.
    /// </summary>
    private int lotteryRecordindex;

    /// <summary>
    /// Cost of the draw in progress. The spin coroutine subtracts it from local diamonds after the
    /// wheel stops.
    /// </summary>
    private int lotteryCostDiamond;

    /// <summary>
    /// Diamond cost of one gold-touch use, parsed in initDotGoldHand. It is checked on click and
    /// subtracted on response.
    /// </summary>
    private int dotGoldHandCostDiamond;

    private int growFundBuyDiamond;

    private int growFundNeedVipLv;

    /// <summary>
    /// Index into listEveryRecharge, and into listMission in the response, of the day shown by
    /// SetBoxReward.
    /// </summary>
    private int showDayReward;

    /// <summary>
    /// Taken from const para 49 when that key exists, otherwise left at 0. It is added to the real
    /// purchase count in the label.
    /// </summary>
    private int falseBuyNum;

    /// <summary>
    /// Which card claim is pending: 0 month card, 1 long card, 2 weekly card. The month-card
    /// response branches on it.
    /// </summary>
    private int vipRewardFlag;

    /// <summary>
    /// Static. Once every reached day has been claimed, it decides whether the every-recharge
    /// button shows the come-back-tomorrow state or the recharge state.
    /// </summary>
    public static bool toDayIsRecharge;

    /// <summary>
    /// Per day: true when the day's quest flag is 1 (already claimed).
    /// </summary>
    private bool[] arrRewardRecord;

    /// <summary>
    /// Per day: true when the quest's val has reached needval.
    /// </summary>
    private bool[] arrCanReward;

    /// <summary>
    /// Seconds left on the every-consume countdown. FlushEveryConsumDownTime lowers it by one each
    /// second.
    /// </summary>
    private int surTime;

    private GameObject itemStateGo;

    private UILabel Label_DownCountTime;

    /// <summary>
    /// The weekly badge box that was clicked. The response uses its sibling index to find the gift
    /// again.
    /// </summary>
    private GameObject weeklyBoxOnClickGo;

    /// <summary>
    /// Pending gift-activity reward kind: 0 lottery, 1 lot item, 3 weekly badge box, -1 none. The
    /// response resets it to -1.
    /// </summary>
    public int rewardFlag = -1;

    /// <summary>
    /// False while the lottery wheel spins. That blocks further draws and closing the panel.
    /// </summary>
    private bool clickActivity = true;

    /// <summary>
    /// Grow-fund rows kept for RefreshItemListUI. CreateGameObj and InitGrowFund clear it.
    /// </summary>
    private BetterList<GrowFundItem> itemlist = new BetterList<GrowFundItem>();

    /// <summary>
    /// Parsed {itemId, count} pairs of the shown every-recharge day. The claim response passes them
    /// to Obtain.
    /// </summary>
    private List<int[]> listEveryReward = new List<int[]>();

    /// <summary>
    /// Collects the every-recharge quests, refreshes every red dot, and hooks each tab button to
    /// InitBtnOnClick.
    /// </summary>
    protected override void AwakeInit()
    {
        listMission = GameManager.Instance.MissionList.FindAll((OneQuest p) => p.type == 20);
        listEveryRecharge = new List<SCQuestProperty>();
        for (int i = 0; i < listMission.Count; i++)
        {
            // Find runs at once inside the loop, so the captured i still holds the current index.
            SCQuestProperty item = GameManager.Instance.listSCQuestProperty.Find((SCQuestProperty p) => p.id == listMission[i].questid);
            if (item != null)
            {
                listEveryRecharge.Add(item);
            }
        }

        tipsGo = Global.FindChild(base.transform, "Panel_Tips");
        lotteryProps = Global.FindChild<Transform>(base.transform, "Lottery/Sprite_plate/Props");
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        // Init runs RedShow for each module, which also shows or hides each button by whether its
        // activity is open.
        Init();
        Transform transform = Global.FindChild<Transform>(base.transform, "Scroll View/Buttons");
        int childCount = transform.childCount;
        // Sized to the button count so that InitBtnOnClick can index it by sibling index.
        actiInitFlag = new bool[childCount];
        for (int j = 0; j < childCount; j++)
        {
            transform.GetChild(j).GetComponent<UISceneWidget>().OnMouseClick += InitBtnOnClick;
        }
    }

    private void Start()
    {
        Transform prefab = Global.FindChild<Transform>(base.transform, "Bg");
        AdaptScreen(prefab, 1);
        // The first tab is selected one frame later, after every button has run its Awake and
        // Init.
        StartCoroutine(SetFirstBtnToggleAction());
    }

    /// <summary>
    /// Selects and builds the first tab, then lets the tab strip scroll only when there are enough
    /// visible buttons.
    /// </summary>
    private IEnumerator SetFirstBtnToggleAction()
    {
        // Waits one frame so that the active states set by Init are in place before buttons are
        // counted.
        yield return 0;
        Transform butsTrans = Global.FindChild(transform, "Scroll View/Buttons").transform;
        butsTrans.transform.GetChild(0).GetComponent<UIToggle>().value = true;
        UISceneWidget widget = butsTrans.transform.GetChild(0).GetComponent<UISceneWidget>();
        // Called directly because setting the toggle value does not go through the OnMouseClick
        // handler.
        InitBtnOnClick(widget);
        int count = 0;
        for (int i = 0; i < butsTrans.childCount; i++)
        {
            if (butsTrans.GetChild(i).gameObject.activeSelf)
            {
                count++;
            }
        }

        // With four or fewer active buttons, scrolling stays off. For example, three open
        // activities give a fixed strip.
        butsTrans.parent.GetComponent<UIScrollView>().enabled = count >= 5;
    }

    private void SumRechargeRed()
    {
        // Each *Red method pairs a claimable test with an open test for one button. The quest type
        // numbers here match those used by the Init methods and ResponseHandler.
        RedShow("SumRecharge", CanMisstionOperation(8), ExtraHelper.IsQuestActiOpening(8));
    }

    private void SingleRechargeRed()
    {
        RedShow("SingleRecharge", CanMisstionOperation(24), ExtraHelper.IsQuestActiOpening(24));
    }

    private void LottryRed()
    {
        // Passes false for isOpen, so RedShow hides the Lottery button whenever this runs.
        RedShow("Lottery", CanOperationLottery(), false);
    }

    private void VipRed()
    {
        RedShow("VIP_GiftBag", CanOperationVip(), true);
    }

    private void GrowFundRed()
    {
        RedShow("GrowFund", CanMisstionOperation(21), true);
    }

    private void EveryRechargeRed()
    {
        RedShow("EveryRecharge", CanMisstionOperation(20), ExtraHelper.IsQuestActiOpening(20));
    }

    private void LotRed()
    {
        RedShow("Lot", CanOperationLot(), true);
    }

    private void DotGoldRed()
    {
        // The button shows only while activity 7 is open. The dot shows only when uses are also
        // left today.
        RedShow("DotGoldHand", IsDotholdOpening() && CanDotGold(), IsDotholdOpening());
    }

    private void WeeklyCardRed()
    {
        RedShow("WeeklyCard", WeeklyCarOperation(), ExtraHelper.IsAcitiOpening(10));
    }

    private void SumConsumRed()
    {
        RedShow("SumConsum", CanMisstionOperation(26), ExtraHelper.IsQuestActiOpening(26));
    }

    private void EveryConsumRed()
    {
        RedShow("EveryConsum", CanMisstionOperation(25), ExtraHelper.IsQuestActiOpening(25));
    }

    private void EveryWeeklyRed()
    {
        RedShow("EveryWeekly", EveryWeeklyOperation(), ExtraHelper.IsQuestActiOpening(27));
    }

    private void ExtendPeopleRed()
    {
        RedShow("ExtendPeople", CanMisstionOperation(28), ExtraHelper.IsQuestActiOpening(28));
    }

    /// <summary>
    /// Shows or hides the button Btn_&lt;activityName&gt;. The red dot is only touched when the
    /// button is shown. The name must match the child name under Scroll View/Buttons.
    /// </summary>
    private void RedShow(string activityName, bool isShow, bool isOpen)
    {
        GameObject gameObject = Global.FindChild<Transform>(base.transform, "Scroll View/Buttons/Btn_" + activityName).gameObject;
        gameObject.SetActive(isOpen);
        if (!isOpen)
        {
            return;
        }

        GameObject gameObject2 = Global.FindChild(gameObject.transform, "Sprite_Red");
        gameObject2.SetActive(isShow);
    }

    /// <summary>
    /// Static summary check, true when any activity in the panel has something to claim or buy.
    /// Unlike the per-button methods, it checks opening only for types 24, 8 and 20 and for the
    /// lottery.
    /// </summary>
    public static bool IsCanOperation()
    {
        return (CanMisstionOperation(24) && ExtraHelper.IsQuestActiOpening(24)) || (CanMisstionOperation(8) && ExtraHelper.IsQuestActiOpening(8)) || (CanMisstionOperation(21) || (CanMisstionOperation(20) && IsEveRechAcitiTime())) || (CanOperationLottery() && ExtraHelper.IsAcitiOpening(6)) || (CanOperationVip() || CanOperationLot() || (IsDotholdOpening() && CanDotGold()) || CanMisstionOperation(26) || CanMisstionOperation(25) || CanMisstionOperation(28) || EveryWeeklyOperation() || WeeklyCarOperation());
    }

    /// <summary>
    /// True when at least one quest of this type is finished but unclaimed (flag 0 and val &gt;=
    /// needval). For example, val 500 and needval 300 with flag 0 counts; flag 1 never counts.
    /// </summary>
    private static bool CanMisstionOperation(int type)
    {
        List<OneQuest> list = GameManager.Instance.MissionList.FindAll((OneQuest p) => p.type == type);
        foreach (OneQuest item in list)
        {
            if (item.flag == 0 && item.val >= item.needval)
            {
                return true;
            }
        }

        return false;
    }

    private static bool EveryWeeklyOperation()
    {
        OneQuest oneQuest = GameManager.Instance.MissionList.Find((OneQuest p) => p.type == 27);
        // Weekly needs attention when a weekly quest is claimable, or when a type-27 quest exists
        // and a badge box can be opened.
        return CanMisstionOperation(27) || (oneQuest != null && BadgePrompt());
    }

    private static bool WeeklyCarOperation()
    {
        bool flag = GameManager.Instance.UserInfo.monthCard > 0;
        bool isBuyLongCard = GameManager.Instance.UserInfo.isBuyLongCard;
        bool flag2 = IsObtainVipReward(GameManager.Instance.UserInfo.weekmonthlasttime);
        // The weekly card reward needs a long card, an active month card (monthCard > 0) and a
        // claim window given by IsObtainVipReward on weekmonthlasttime.
        return isBuyLongCard && flag && flag2;
    }

    /// <summary>
    /// True when some undrawn type-2 gift costs less than the player's diamonds. The comparison is
    /// strict, as in LotteryOnClick.
    /// </summary>
    private static bool CanOperationLottery()
    {
        List<PBGiftActivityProperty> list = GameManager.Instance.LocalPBGiftActivity.GiftActivityList.FindAll((PBGiftActivityProperty p) => p.type == 2);
        for (int i = 0; i < list.Count; i++)
        {
            int id = list[i].id;
            int num = GameManager.Instance.UserInfo.listActivityRecord.FindIndex((OneActivityId p) => p.id == id);
            if (num != -1)
            {
                continue;
            }

            PBGiftActivityProperty pBGiftActivityProperty = list[i];
            string cost = pBGiftActivityProperty.cost;
            // Cost strings hold '|'-separated entries of "id:amount". Only the first entry is
            // read, and its second number is the diamond price.
            string[] array = DataManager.Instanta.TrimEnd(cost, '|');
            int[] array2 = DataManager.Instanta.StrConvertInts(array[0], ':');
            int num2 = array2[1];
            // Strictly greater: with 100 diamonds, a gift costing 100 is not counted.
            if (GameManager.Instance.UserInfo.diamond > num2)
            {
                return true;
            }
        }

        return false;
    }

    private static bool CanOperationVip()
    {
        // The long card is checked first. Either card with a claim available is enough.
        if (GameManager.Instance.UserInfo.isBuyLongCard && IsObtainVipReward(GameManager.Instance.UserInfo.lastLongCardGetTime))
        {
            return true;
        }

        if (GameManager.Instance.UserInfo.monthCard > 0 && IsObtainVipReward(GameManager.Instance.UserInfo.monthCardTime))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when some type-1 gift not yet in listActivityRecord costs at most the player's
    /// diamonds. Equality counts here, unlike the lottery check.
    /// </summary>
    private static bool CanOperationLot()
    {
        List<PBGiftActivityProperty> listLot = GameManager.Instance.LocalPBGiftActivity.GiftActivityList.FindAll((PBGiftActivityProperty p) => p.type == 1);
        int num = GameManager.Instance.UserInfo.diamond;
        for (int i = 0; i < listLot.Count; i++)
        {
            string cost = listLot[i].cost;
            string[] array = DataManager.Instanta.TrimEnd(cost, '|');
            int[] array2 = DataManager.Instanta.StrConvertInts(array[0], ':');
            // A gift whose id is already in the activity record has been bought and is skipped.
            int num2 = GameManager.Instance.UserInfo.listActivityRecord.FindIndex((OneActivityId p) => p.id == listLot[i].id);
            if (num2 != -1)
            {
                continue;
            }

            if (num >= array2[1])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Refreshes every button's visibility and red dot. The lottery button is not refreshed here.
    /// </summary>
    private void Init()
    {
        SumRechargeRed();
        SingleRechargeRed();
        VipRed();
        LotRed();
        DotGoldRed();
        GrowFundRed();
        EveryRechargeRed();
        WeeklyCardRed();
        SumConsumRed();
        EveryConsumRed();
        EveryWeeklyRed();
        ExtendPeopleRed();
    }

    /// <summary>
    /// Quest-list modules share InitQuest. The last argument is the spacing between reward icons in
    /// each row.
    /// </summary>
    private void InitSumRecharge()
    {
        InitQuest(8, "SumRecharge", 75f);
    }

    private void InitSingleRecharge()
    {
        InitQuest(24, "SingleRecharge", 75f);
    }

    private void InitSumConsum()
    {
        InitQuest(26, "SumConsum", 75f);
    }

    /// <summary>
    /// Module prefabs are looked up by module name, so the name must match both the prefab and the
    /// toggle button suffix.
    /// </summary>
    private GameObject LoadActivityPrefab(string moduleName)
    {
        return Resources.Load<GameObject>("cyletor/NewPrefabs/PayActivity/Module/" + moduleName);
    }

    private void SetToggleObj(GameObject go)
    {
        UIToggledObjects uIToggledObjects = Global.FindChild<UIToggledObjects>(base.transform, "Scroll View/Buttons/Btn_" + go.name);
        uIToggledObjects.activate.Add(go);
    }

    /// <summary>
    /// Builds a quest-list module: one row per quest of this type that has a property, sorted
    /// claimable first and claimed last. Grid child 0 is the template row.
    /// </summary>
    private void InitQuest(int type, string moduleName, float interval)
    {
        Transform transform = CreateGameObj(moduleName);
        ActiTime(type, moduleName);
        List<OneQuest> listQuest = GameManager.Instance.MissionList.FindAll((OneQuest p) => p.type == type);
        List<SCQuestProperty> list = new List<SCQuestProperty>();
        // Only the first quest's id chooses the table. Ids of 100000 or more are looked up in the
        // server list, and lower ids in the local quest table. The code reads listQuest[0], so it
        // needs at least one quest of this type.
        int questid = listQuest[0].questid;
        // Walks backwards and inserts at the front so that list keeps listQuest's order. Quests
        // with no property are removed, which keeps the two lists index-aligned.
        for (int num = listQuest.Count - 1; num >= 0; num--)
        {
            if (questid >= 100000)
            {
                SCQuestProperty item = GameManager.Instance.listSCQuestProperty.Find((SCQuestProperty p) => p.id == listQuest[num].questid);
                if (item != null)
                {
                    list.Insert(0, item);
                }
                else
                {
                    listQuest.RemoveAt(num);
                }
            }
            else
            {
                PBQuestProperty pBQuestProperty = GameManager.Instance.LocalPBMission.QuestList.Find((PBQuestProperty p) => p.id == listQuest[num].questid);
                if (pBQuestProperty != null)
                {
                    list.Insert(0, PBConvertSCQuestProperty(pBQuestProperty));
                }
                else
                {
                    listQuest.RemoveAt(num);
                }
            }
        }

        // Must run before rows are built, because rows take list[i] and listQuest[i] by index
        // after sorting.
        OrderSort(listQuest, list);
        UIGrid component = Global.FindChild<UIGrid>(transform, "Scroll View/Grid");
        GameObject gameObject = component.GetChild(0).gameObject;
        GameObject parent = gameObject.transform.parent.gameObject;
        QuestBasicItem questBasicItem = gameObject.GetComponent<QuestBasicItem>();
        // Clones start at index 1 because the template row itself shows index 0.
        for (int i = 1; i < list.Count; i++)
        {
            QuestBasicItem component2 = NGUITools.AddChild(parent, gameObject).GetComponent<QuestBasicItem>();
            component2.SetItem(list[i], listQuest[i], interval, this);
        }

        if (list.Count == 0)
        {
            // With no quests, the template row is removed rather than left showing stale data.
            UnityEngine.Object.Destroy(questBasicItem.gameObject);
        }
        else
        {
            questBasicItem.SetItem(list[0], listQuest[0], interval, this);
        }

        // Drag limits are recomputed after rows are added, before the grid lays them out.
        component.GetComponent<DragScrollLimit>().ReViewLimit();
        component.Reposition();
    }

    /// <summary>
    /// Reorders two parallel lists in place. First, claimed quests (flag 1) move to the back with
    /// their relative order kept. Then claimable ones move to the front. Example flags A1,B0,C1,D0
    /// become B,D,A,C after the first pass. If D is claimable, the second pass gives D,B,A,C.
    /// </summary>
    private void OrderSort(List<OneQuest> listQuest, List<SCQuestProperty> listSumRechargeProperty)
    {
        int num = 0;
        for (int i = 0; i < listQuest.Count; i++)
        {
            // num is the slot being examined. After a rotation, the next element has slid into
            // num, so num-- followed by num++ checks the same slot again.
            if (listQuest[num].flag == 1)
            {
                OneQuest item = listQuest[num];
                SCQuestProperty item2 = listSumRechargeProperty[num];
                for (int j = num + 1; j < listQuest.Count; j++)
                {
                    listQuest[j - 1] = listQuest[j];
                    listSumRechargeProperty[j - 1] = listSumRechargeProperty[j];
                }

                listQuest[listQuest.Count - 1] = item;
                listSumRechargeProperty[listSumRechargeProperty.Count - 1] = item2;
                num--;
            }

            num++;
        }

        // The second pass scans from the back. A moved item shifts everything before it right by
        // one, so num++ then num-- keeps the scan on the same slot.
        num = listQuest.Count - 1;
        for (int num2 = listQuest.Count - 1; num2 >= 0; num2--)
        {
            if (listQuest[num].val >= listQuest[num].needval && listQuest[num].flag != 1)
            {
                OneQuest item3 = listQuest[num];
                SCQuestProperty item4 = listSumRechargeProperty[num];
                for (int num3 = num - 1; num3 >= 0; num3--)
                {
                    listQuest[num3 + 1] = listQuest[num3];
                    listSumRechargeProperty[num3 + 1] = listSumRechargeProperty[num3];
                }

                listQuest[0] = item3;
                listSumRechargeProperty[0] = item4;
                num++;
            }

            num--;
        }
    }

    /// <summary>
    /// Lays out the lottery plate: each type-2 gift goes to its random slot, and already-drawn
    /// gifts get a marker. The diamond cost of the next draw is shown last.
    /// </summary>
    private void InitLottery()
    {
        bool flag = ExtraHelper.IsAcitiOpening(6);
        GameObject gameObject = Global.FindChild(base.transform, "Buttons/Btn_Lottery");
        gameObject.SetActive(flag);
        if (!flag)
        {
            return;
        }

        listLotteryGift = GameManager.Instance.LocalPBGiftActivity.GiftActivityList.FindAll((PBGiftActivityProperty p) => p.type == 2);
        GetWidget("Btn_Rotation").OnMouseClick = LotteryOnClick;
        // The slot layout is random each time the module is built, so gift positions change
        // between openings.
        listIndex = RandomIndex(listLotteryGift);
        for (int i = 0; i < listIndex.Count; i++)
        {
            int num = listIndex[i];
            PBGiftActivityProperty giftProperty = listLotteryGift[i];
            Transform transform = lotteryProps.GetChild(num);
            List<int[]> list = PasertListProp(giftProperty);
            int[] array = list[0];
            transform.GetComponent<UISprite>().spriteName = giftProperty.icon.ToString();
            Global.FindChild<UILabel>(transform, "Label_B").text = array[1].ToString();
            // A gift counts as drawn when its id is in listActivityRecord. Setting the index to
            // i+1 means the next draw is the gift after the last drawn one in table order.
            if (GameManager.Instance.UserInfo.listActivityRecord.FindIndex((OneActivityId p) => p.id == giftProperty.id) != -1)
            {
                Global.FindChild(transform, "Sprite").SetActive(true);
                lotteryRecordindex = i + 1;
            }
        }

        SetLotteryCost();
    }

    /// <summary>
    /// Fills the month-card box. A player without the card sees a buy button. Otherwise the button
    /// shows a claim state or a claimed state, chosen by IsObtainVipReward on monthCardTime, and
    /// the remaining days are shown.
    /// </summary>
    private void InitVIP_GiftBag()
    {
        CreateGameObj("VIP_GiftBag");
        GameObject gameObject = Global.FindChild(base.transform, "VIP_GiftBag/Sprite_Month/Btn_Get");
        gameObject.GetComponent<UISceneWidget>().OnMouseClick = VIPBagOnClick;
        UISprite component = gameObject.GetComponent<UISprite>();
        UILabel uILabel = Global.FindChild<UILabel>(gameObject.transform, "Label_F");
        UILabel uILabel2 = Global.FindChild<UILabel>(gameObject.transform, "Label_h");
        uILabel.gameObject.SetActive(false);
        uILabel2.gameObject.SetActive(false);
        // Recharge entry 1001 supplies the price and name shown here. The response also reads its
        // Goods as the month-card payout.
        PBRechargeProperty pBRechargeProperty = GameManager.Instance.LocalPBRecharge.RechargeList.Find((PBRechargeProperty p) => p.ID == 1001);
        PBConstParaProperty pBConstParaProperty = GameManager.Instance.LocalPBConstPara.ConstParaList.Find((PBConstParaProperty p) => p.id == 33);
        PBConstParaProperty pBConstParaProperty2 = GameManager.Instance.LocalPBConstPara.ConstParaList.Find((PBConstParaProperty p) => p.id == 34);
        UILabel uILabel3 = Global.FindChild<UILabel>(base.transform, "Sprite_Month/Label_SurpDay");
        UILabel uILabel4 = Global.FindChild<UILabel>(base.transform, "Sprite_Month/Sprite/Label_RewardNum");
        // Const para 33 gives the reward amount displayed.
        uILabel4.text = pBConstParaProperty.num.ToString();
        UILabel uILabel5 = Global.FindChild<UILabel>(base.transform, "VIP_GiftBag/Sprite_Month/Label_Price");
        uILabel5.text = "NT " + pBRechargeProperty.NewPrice.ToString();
        // The lifelong-card label is shown only when the long card has not been bought.
        if (!GameManager.Instance.UserInfo.isBuyLongCard)
        {
            UILabel uILabel6 = Global.FindChild<UILabel>(base.transform, "VIP_GiftBag/Sprite_LifeLong/Label_Sudden");
            uILabel6.gameObject.SetActive(true);
        }

        if (GameManager.Instance.UserInfo.monthCard > 0)
        {
            if (!IsObtainVipReward(GameManager.Instance.UserInfo.monthCardTime))
            {
                uILabel2.gameObject.SetActive(true);
                uILabel2.text = "已領取";
                component.spriteName = "200602";
            }
            else
            {
                uILabel.gameObject.SetActive(true);
                uILabel.text = "領取";
                component.spriteName = "200600";
            }

            uILabel3.text = GameManager.Instance.UserInfo.monthCard + "天";
        }
        else
        {
            UILabel uILabel7 = Global.FindChild<UILabel>(base.transform, "VIP_GiftBag/Sprite_Month/Label_Sudden");
            uILabel7.gameObject.SetActive(true);
            uILabel7.text = pBRechargeProperty.Name;
            uILabel3.text = "未購買";
            uILabel.gameObject.SetActive(true);
            uILabel.text = "購買";
            component.spriteName = "200600";
        }
    }

    /// <summary>
    /// Returns the module root named moduleName. If it does not exist yet, it loads the prefab,
    /// adds it to the panel and registers it with its tab toggle, so each module is created once.
    /// </summary>
    private Transform CreateGameObj(string moduleName)
    {
        // Clears the grow-fund row list on every module init, so RefreshItemListUI only sees rows
        // from the latest InitGrowFund.
        itemlist.Release();
        Transform transform = Global.FindChild<Transform>(base.transform, moduleName);
        if (!transform)
        {
            GameObject original = LoadActivityPrefab(moduleName);
            GameObject gameObject = NGUITools.AddChild(base.transform.gameObject, original);
            // Removing "(Clone)" lets later lookups such as "GrowFund/..." and OnDestroy's texture
            // paths find the instance.
            gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
            // The toggle is found through "Btn_" + go.name, so this must run after the rename.
            SetToggleObj(gameObject);
            return gameObject.transform;
        }

        return transform;
    }

    /// <summary>
    /// Builds one LotItem row per type-1 gift, with bought gifts last. The template row shows the
    /// first gift and is hidden when there are none.
    /// </summary>
    private void InitLot()
    {
        CreateGameObj("Lot");
        listLotGift = GameManager.Instance.LocalPBGiftActivity.GiftActivityList.FindAll((PBGiftActivityProperty p) => p.type == 1);
        SortGiftActi(listLotGift);
        UIGrid component = Global.FindChild<UIGrid>(base.transform, "Lot/Scroll View/Grid");
        GameObject gameObject = component.GetChild(0).gameObject;
        for (int i = 1; i < listLotGift.Count; i++)
        {
            LotItem component2 = NGUITools.AddChild(component.gameObject, gameObject).GetComponent<LotItem>();
            component2.SetItem(listLotGift[i], this);
        }

        if (listLotGift.Count != 0)
        {
            gameObject.GetComponent<LotItem>().SetItem(listLotGift[0], this);
        }
        else
        {
            gameObject.SetActive(false);
        }

        component.GetComponent<DragScrollLimit>().ReViewLimit();
        component.Reposition();
    }

    /// <summary>
    /// Moves each bought gift (id in the activity record) to the end, keeping relative order, in
    /// the same way as the first pass of OrderSort.
    /// </summary>
    private void SortGiftActi(List<PBGiftActivityProperty> listGift)
    {
        int num = 0;
        for (int i = 0; i < listGift.Count; i++)
        {
            bool flag = isLotBuy(listGift[num].id);
            if (flag)
            {
                PBGiftActivityProperty item = listGift[num];
                for (int j = num + 1; j < listGift.Count; j++)
                {
                    listGift[j - 1] = listGift[j];
                }

                listGift[listGift.Count - 1] = item;
                num--;
            }

            num++;
        }
    }

    private static bool IsDotholdOpening()
    {
        return ExtraHelper.IsAcitiOpening(7);
    }

    /// <summary>
    /// Compares today's uses in ArmyMainUIScene.listOneNum[6] with the daily maximum of the type-6
    /// army-active entry. For example, a maximum of 10 with 10 used gives false.
    /// </summary>
    private static bool CanDotGold()
    {
        int num = ArmyMainUIScene.listOneNum[6].num;
        PBArmyactiveProperty pBArmyactiveProperty = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => p.type == 6);
        return pBArmyactiveProperty.num > num;
    }

    private void InitDotGoldHand()
    {
        initDotGoldHand();
    }

    /// <summary>
    /// Rebuilds the gold-touch module. The response calls it again after each use, so both the
    /// remaining count and the button state are recomputed.
    /// </summary>
    private void initDotGoldHand()
    {
        CreateGameObj("DotGoldHand");
        DotGoldActiTime();
        GetWidget("Btn_Dot").OnMouseClick = DotGoldHandOnClick;
        GameObject gameObject = Global.FindChild(base.transform, "DotGoldHand");
        UILabel lab = Global.FindChild<UILabel>(gameObject.transform, "Label_SurpNum");
        PBArmyactiveProperty pBArmyactiveProperty = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => p.type == 6);
        // Remaining uses are the maximum minus used. For example, 10 - 3 shows 7.
        lab.text = "今日剩余的点金次数" + (pBArmyactiveProperty.num - ArmyMainUIScene.listOneNum[6].num);
        UISprite component = Global.FindChild<UISprite>(gameObject.transform, "Btn_Dot");
        // clickActivity is set only when uses remain. The out-of-uses branch leaves it unchanged.
        if (ArmyMainUIScene.listOneNum[6].num < pBArmyactiveProperty.num)
        {
            clickActivity = true;
            component.spriteName = "200601";
            Global.FindChild(gameObject.transform, "Btn_Dot/Label_F").SetActive(true);
            Global.FindChild(gameObject.transform, "Btn_Dot/Label_h").SetActive(false);
        }
        else
        {
            component.spriteName = "200602";
            Global.FindChild(gameObject.transform, "Btn_Dot/Label_F").SetActive(false);
            Global.FindChild(gameObject.transform, "Btn_Dot/Label_h").SetActive(true);
        }

        // Cost and item strings both use the "id:amount|" form. The first entry's amount is the
        // diamond cost and the gold reward shown.
        string item = pBArmyactiveProperty.item;
        string cost = pBArmyactiveProperty.cost;
        string text = DataManager.Instanta.TrimEnd(cost, '|')[0];
        int[] array = DataManager.Instanta.StrConvertInts(text, ':');
        string text2 = DataManager.Instanta.TrimEnd(item, '|')[0];
        int[] array2 = DataManager.Instanta.StrConvertInts(text2, ':');
        dotGoldHandCostDiamond = array[1];
        Global.FindChild<UILabel>(gameObject.transform, "Label_DiamondNun").text = dotGoldHandCostDiamond.ToString();
        Global.FindChild<UILabel>(gameObject.transform, "Label_GoldNun").text = array2[1].ToString();
    }

    /// <summary>
    /// Builds the grow-fund module: buy info from the const-para table and one GrowFundItem row per
    /// type-21 quest with a local property, sorted by OrderSort and remembered in itemlist.
    /// </summary>
    private void InitGrowFund()
    {
        CreateGameObj("GrowFund");
        // Key 40 is read as the required VIP level and key 41 as the diamond price. Both keys are
        // indexed directly, so both must be present.
        PBConstParaProperty pBConstParaProperty = GameManager.Instance.LocalPBConstParaProperty[40];
        PBConstParaProperty pBConstParaProperty2 = GameManager.Instance.LocalPBConstParaProperty[41];
        if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(49))
        {
            falseBuyNum = (int)GameManager.Instance.LocalPBConstParaProperty[49].num;
        }

        growFundBuyDiamond = (int)pBConstParaProperty2.num;
        growFundNeedVipLv = (int)pBConstParaProperty.num;
        GetWidget("Btn_BuyGrow").OnMouseClick = GrowFundBuyOnClick;
        UILabel uILabel = Global.FindChild<UILabel>(base.transform, "GrowFund/Sprite_Buy/Label_BuyNumber");
        UILabel uILabel2 = Global.FindChild<UILabel>(base.transform, "GrowFund/Sprite_Buy/Label_VipCondition");
        UILabel uILabel3 = Global.FindChild<UILabel>(base.transform, "GrowFund/Label_BuyUseDiamond");
        UILabel uILabel4 = Global.FindChild<UILabel>(GetWidget("Btn_BuyGrow").transform, "Label_F");
        uILabel4.text = (isBuyGrowFund ? "已購買" : "購買");
        // Displayed count = falseBuyNum + buyGrowtFundNum. For example, 120 from the table plus 1
        // purchase this session shows 121.
        uILabel.text = (falseBuyNum + buyGrowtFundNum).ToString();
        uILabel2.text = "VIP" + growFundNeedVipLv;
        uILabel3.text = growFundBuyDiamond.ToString();
        List<OneQuest> listQuest = GameManager.Instance.MissionList.FindAll((OneQuest p) => p.type == 21);
        List<SCQuestProperty> list = new List<SCQuestProperty>();
        // Grow-fund quests are looked up only in the local quest table. Unlike InitQuest, there is
        // no id-based switch here.
        for (int num = listQuest.Count - 1; num >= 0; num--)
        {
            PBQuestProperty pBQuestProperty = GameManager.Instance.LocalPBMission.QuestList.Find((PBQuestProperty p) => p.id == listQuest[num].questid);
            if (pBQuestProperty != null)
            {
                list.Insert(0, PBConvertSCQuestProperty(pBQuestProperty));
            }
            else
            {
                listQuest.RemoveAt(num);
            }
        }

        OrderSort(listQuest, list);
        UIGrid component = Global.FindChild<UIGrid>(base.transform, "GrowFund/Scroll View/Grid");
        GameObject gameObject = component.GetChild(0).gameObject;
        GameObject parent = gameObject.transform.parent.gameObject;
        // Cleared again here so that a rebuild after CreateGameObj returns an existing module does
        // not leave old rows in the list.
        itemlist.Release();
        GrowFundItem growFundItem = gameObject.GetComponent<GrowFundItem>();
        for (int i = 1; i < list.Count; i++)
        {
            GrowFundItem component2 = NGUITools.AddChild(parent, gameObject).GetComponent<GrowFundItem>();
            component2.SetItem(list[i], listQuest[i], 75f, this);
            itemlist.Add(component2);
        }

        // The template row is added to itemlist last, so it ends up after the clones in that list.
        if (list.Count != 0)
        {
            growFundItem.SetItem(list[0], listQuest[0], 75f, this);
            itemlist.Add(growFundItem);
        }
        else
        {
            growFundItem.gameObject.SetActive(false);
        }

        component.GetComponent<DragScrollLimit>().ReViewLimit();
        component.Reposition();
    }

    /// <summary>
    /// Copies the shared fields of a local quest row into the server quest type so both sources can
    /// feed the same row widgets. Null in gives null out.
    /// </summary>
    private SCQuestProperty PBConvertSCQuestProperty(PBQuestProperty property)
    {
        if (property == null)
        {
            return null;
        }

        SCQuestProperty sCQuestProperty = new SCQuestProperty();
        sCQuestProperty.id = property.id;
        sCQuestProperty.type = property.type;
        sCQuestProperty.condval = property.condval;
        sCQuestProperty.Description = property.Description;
        sCQuestProperty.Endtime = property.Endtime;
        sCQuestProperty.Startime = property.Startime;
        sCQuestProperty.reward = property.reward;
        sCQuestProperty.icon = property.icon;
        return sCQuestProperty;
    }

    /// <summary>
    /// Builds the daily-recharge box strip and progress bar from the reached and claimed state of
    /// each day, then shows the current day's rewards through SetBoxReward.
    /// </summary>
    private void InitEveryRecharge()
    {
        CreateGameObj("EveryRecharge");
        int count = listEveryRecharge.Count;
        arrRewardRecord = new bool[count];
        arrCanReward = new bool[count];
        for (int i = 0; i < listEveryRecharge.Count; i++)
        {
            // Pairs each property with its quest by id, not by index, because listEveryRecharge
            // can skip quests from listMission.
            OneQuest oneQuest = listMission.Find((OneQuest p) => p.questid == listEveryRecharge[i].id);
            arrRewardRecord[i] = oneQuest.flag == 1;
            arrCanReward[i] = oneQuest.val >= oneQuest.needval;
        }

        // Counts reached days for the slider. For example, 3 reached out of 7 gives 3/7 ≈ 0.43.
        int num = 0;
        for (int j = 0; j < arrCanReward.Length; j++)
        {
            if (arrCanReward[j])
            {
                num++;
            }
        }

        EveryRechargeActivityTime();
        GetWidget("Btn_GetReward").OnMouseClick = EveryRechargeRewardOnClick;
        UISlider uISlider = Global.FindChild<UISlider>(base.transform, "EveryRecharge/Slider_Foward");
        UIGrid uIGrid = Global.FindChild<UIGrid>(base.transform, "EveryRecharge/Panel/Grid_Box");
        UISprite component = uISlider.GetComponent<UISprite>();
        UISprite uISprite = Global.FindChild<UISprite>(uISlider.transform, "Bg");
        GameObject gameObject = uIGrid.GetChild(0).gameObject;
        uISlider.value = (float)num / (float)count;
        // The bar spans from the first box to the last at 110 units per gap. For example, 7 days
        // gives 6 × 110 = 660.
        int num2 = (count - 1) * 110;
        component.width = num2;
        uISprite.width = num2;
        int childCount = uIGrid.transform.childCount;
        // When the grid already has one box per day (a rebuild after a claim), existing boxes are
        // reused instead of cloned.
        bool flag = childCount == count;
        string text = null;
        GameObject gameObject2 = null;
        // Box k shows day k + 1. The template at index 0 is filled after the loop as day 1.
        for (int k = 1; k < count; k++)
        {
            if (flag)
            {
                gameObject2 = uIGrid.GetChild(k).gameObject;
            }
            else
            {
                gameObject2 = NGUITools.AddChild(uIGrid.gameObject, gameObject);
            }

            SCQuestProperty sCQuestProperty = listEveryRecharge[k];
            text = sCQuestProperty.icon.TrimEnd('|');
            SetBoxInfo(gameObject2, k + 1, arrRewardRecord[k], arrCanReward[k], text);
        }

        if (count == 0)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        else
        {
            SCQuestProperty sCQuestProperty2 = listEveryRecharge[0];
            text = sCQuestProperty2.icon.TrimEnd('|');
            SetBoxInfo(gameObject, 1, arrRewardRecord[0], arrCanReward[0], text);
        }

        // The reward row depends on arrCanReward and arrRewardRecord, so it must be filled after
        // the loop above.
        SetBoxReward();
        uIGrid.Reposition();
    }

    /// <summary>
    /// Fills the weekly-card module. A month card switches between the bought and not-bought
    /// widgets. Claiming also needs the long card and a claim window from weekmonthlasttime.
    /// </summary>
    private void InitWeeklyCard()
    {
        CreateGameObj("WeeklyCard");
        PBRechargeProperty pBRechargeProperty = GameManager.Instance.LocalPBRecharge.RechargeList.Find((PBRechargeProperty p) => p.ID == 1001);
        GameObject gameObject = Global.FindChild(base.transform, "WeeklyCard/Sprite_Month/Btn_Get");
        GameObject gameObject2 = Global.FindChild(gameObject.transform.parent, "Sprite_YetBuy");
        gameObject.GetComponent<UISceneWidget>().OnMouseClick = GotoRechargeOnClick;
        GameObject gameObject3 = Global.FindChild(base.transform, "WeeklyCard/Sprite_Month/Label_ActiState");
        GameObject gameObject4 = Global.FindChild(base.transform, "WeeklyCard/Sprite_Month/Label_NoActiState");
        UILabel uILabel = Global.FindChild<UILabel>(base.transform, "WeeklyCard/Sprite_Month/Label_Price");
        UILabel uILabel2 = Global.FindChild<UILabel>(base.transform, "WeeklyCard/Label_ActiTime");
        UILabel uILabel3 = Global.FindChild<UILabel>(base.transform, "WeeklyCard/Label_RewardNum");
        UILabel uILabel4 = Global.FindChild<UILabel>(base.transform, "WeeklyCard/Label_RewardNumDes");
        SCActivityTime sCActivityTime = GameManager.Instance.listActivityTime.Find((SCActivityTime p) => p.id == 10);
        if (sCActivityTime != null)
        {
            uILabel2.text = GetActiTimeFormat(sCActivityTime.begintime, sCActivityTime.endtime);
        }

        // Const para 52 is the reward amount shown in both labels. The response also uses it as
        // the payout.
        if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(52))
        {
            PBConstParaProperty pBConstParaProperty = GameManager.Instance.LocalPBConstParaProperty[52];
            uILabel4.text = ((int)pBConstParaProperty.num).ToString();
            uILabel3.text = ((int)pBConstParaProperty.num).ToString();
        }

        UISceneWidget widget = GetWidget("WeeklyCard/Btn_GetReward");
        widget.OnMouseClick = WeeklyCardReward;
        uILabel.text = "NT " + pBRechargeProperty.NewPrice.ToString();
        UISprite component = widget.GetComponent<UISprite>();
        BoxCollider component2 = widget.GetComponent<BoxCollider>();
        GameObject gameObject5 = Global.FindChild(widget.transform, "Label_F");
        GameObject gameObject6 = Global.FindChild(widget.transform, "Label_H");
        bool flag = GameManager.Instance.UserInfo.monthCard > 0;
        gameObject2.SetActive(flag);
        gameObject.SetActive(!flag);
        gameObject3.SetActive(flag);
        gameObject4.SetActive(!flag);
        // When claiming is not possible, the collider is turned off so the greyed button cannot
        // send a request.
        if (GameManager.Instance.UserInfo.isBuyLongCard && flag)
        {
            bool flag2 = IsObtainVipReward(GameManager.Instance.UserInfo.weekmonthlasttime);
            component2.enabled = flag2;
            component.spriteName = ((!flag2) ? "200602" : "200600");
            gameObject5.SetActive(flag2);
            gameObject6.SetActive(!flag2);
        }
        else
        {
            component2.enabled = false;
            component.spriteName = "200602";
            gameObject5.SetActive(false);
            gameObject6.SetActive(true);
            gameObject6.GetComponent<UILabel>().text = "领 取";
        }
    }

    /// <summary>
    /// Called once per second by InvokeRepeating from InitEveryConsum. It shows surTime and then
    /// counts it down.
    /// </summary>
    private void FlushEveryConsumDownTime()
    {
        Label_DownCountTime.text = "剩餘時間:" + Global.GetDateTime(surTime);
        surTime--;
    }

    /// <summary>
    /// Every-consume has two fixed rows, Item1 and Item2. Quests beyond the second are not shown,
    /// and unused rows are hidden.
    /// </summary>
    private void InitEveryConsum()
    {
        int type = 25;
        CreateGameObj("EveryConsum");
        List<OneQuest> listQuest = GameManager.Instance.MissionList.FindAll((OneQuest p) => p.type == type);
        List<SCQuestProperty> list = new List<SCQuestProperty>();
        for (int i = 0; i < listQuest.Count; i++)
        {
            SCQuestProperty item = GameManager.Instance.listSCQuestProperty.Find((SCQuestProperty p) => p.id == listQuest[i].questid);
            if (item != null)
            {
                list.Add(item);
            }
        }

        Transform transform = Global.FindChild<Transform>(base.transform, "EveryConsum");
        Label_DownCountTime = Global.FindChild<UILabel>(base.transform, "Label_DownCountTime");
        // Seconds from now until the next reset point given by GetSurpTime with argument 3. The
        // repeating call starts immediately and runs every second until the object goes away.
        surTime = cyletor.Tool.GetSurpTime(System.DateTime.Now, 3);
        InvokeRepeating("FlushEveryConsumDownTime", 0f, 1f);
        QuestBasicItem component = Global.FindChild<QuestBasicItem>(transform, "Item1");
        QuestBasicItem component2 = Global.FindChild<QuestBasicItem>(transform, "Item2");
        if (list.Count == 2)
        {
            component.SetItem(list[0], listQuest[0], 120f, this);
            component2.SetItem(list[1], listQuest[1], 120f, this);
        }
        else if (list.Count == 1)
        {
            component.SetItem(list[0], listQuest[0], 120f, this);
            component2.gameObject.SetActive(false);
        }
        else
        {
            component.gameObject.SetActive(false);
            component2.gameObject.SetActive(false);
        }

        UILabel uILabel = Global.FindChild<UILabel>(transform, "Label_ActiTime");
        ActiTime(type, "EveryConsum");
    }

    /// <summary>
    /// The weekly page combines a quest list with a row of badge boxes.
    /// </summary>
    private void InitEveryWeekly()
    {
        InitQuest(27, "EveryWeekly", 88f);
        InitEveryWeeklyBadgeBox();
    }

    /// <summary>
    /// Builds or refreshes the badge boxes for type-5 gifts and shows the current badgeNum. The
    /// response to a weekly quest claim calls it again.
    /// </summary>
    private void InitEveryWeeklyBadgeBox()
    {
        Transform transform = Global.FindChild<Transform>(base.transform, "EveryWeekly");
        UILabel uILabel = Global.FindChild<UILabel>(transform, "Label_CurBadgeNum");
        uILabel.text = badgeNum.ToString();
        listGiftActiEveryWeekly = GameManager.Instance.listSCGiftActiProperty.FindAll((SCGiftActivityProperty p) => p.type == 5);
        UIGrid component = Global.FindChild<UIGrid>(transform, "Scroll View2/Grid");
        GameObject gameObject = Global.FindChild(component.transform, "Box");
        gameObject.SetActive(true);
        int count = listGiftActiEveryWeekly.Count;
        // When there is already one box per gift, each box is refreshed in place. That is the
        // rebuild path after a claim.
        if (count == component.transform.childCount)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject gameObject2 = component.GetChild(i).gameObject;
                SetBadgeBoxInfo(gameObject2, listGiftActiEveryWeekly[i]);
            }

            return;
        }

        // The template "Box" is used for gift 0, and clones are added for the rest.
        for (int j = 1; j < count; j++)
        {
            GameObject go = NGUITools.AddChild(component.gameObject, gameObject);
            SetBadgeBoxInfo(go, listGiftActiEveryWeekly[j]);
        }

        if (count == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            SetBadgeBoxInfo(gameObject, listGiftActiEveryWeekly[0]);
        }

        component.Reposition();
        component.GetComponent<DragScrollLimit>().ReViewLimit();
    }

    /// <summary>
    /// Sets a badge box's progress label, sprite and highlight, and hooks the tooltip and claim
    /// handlers. A box is reached when badgeNum &gt;= val and claimed when its id is in the
    /// activity record.
    /// </summary>
    private void SetBadgeBoxInfo(GameObject go, SCGiftActivityProperty proper)
    {
        UILabel uILabel = Global.FindChild<UILabel>(go.transform, "BadgeNum");
        UILabel uILabel2 = Global.FindChild<UILabel>(go.transform, "Label_DesStr");
        GameObject prefab = Global.FindChild(go.transform, "Sprite_Light");
        UISprite component = go.GetComponent<UISprite>();
        UISceneWidget component2 = go.GetComponent<UISceneWidget>();
        component2.OnMousePress = PropOnPress;
        component2.OnMouseClick = EveryWeeklyBoxOnClick;
        uILabel2.text = proper.describe;
        bool flag = badgeNum >= proper.val;
        bool flag2 = isLotBuy(proper.id);
        uILabel.applyGradient = flag;
        // The highlight marks a box that is reached but unclaimed. EveryWeeklyBoxOnClick only
        // sends a request while it is active.
        prefab.SetActive(flag && !flag2);
        if (flag)
        {
            if (flag2)
            {
                // A claimed box uses the sprite whose number is icon + 2.
                component.spriteName = (proper.icon + 2).ToString();
            }
            else
            {
                component.spriteName = proper.icon.ToString();
            }

            // A reached box shows full progress, for example "(50/50)". An unreached one shows the
            // current count, for example badgeNum 30 against val 50 shows "(30/50)".
            uILabel.text = "(" + proper.val + "/" + proper.val + ")";
        }
        else
        {
            component.spriteName = proper.icon.ToString();
            uILabel.text = "(" + badgeNum + "/" + proper.val + ")";
        }
    }

    /// <summary>
    /// True when some type-5 gift has been reached by badgeNum and is still unclaimed. The same
    /// condition lights a box in SetBadgeBoxInfo.
    /// </summary>
    private static bool BadgePrompt()
    {
        List<SCGiftActivityProperty> list = GameManager.Instance.listSCGiftActiProperty.FindAll((SCGiftActivityProperty p) => p.type == 5);
        if (list.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (badgeNum >= list[i].val && !isLotBuy(list[i].id))
            {
                return true;
            }
        }

        return false;
    }

    private bool IsOpenActityGift(int type)
    {
        return GameManager.Instance.listSCGiftActiProperty.Find((SCGiftActivityProperty p) => p.type == type) != null;
    }

    /// <summary>
    /// Builds the referral quest list, then shows the player's own code and the bind button state.
    /// </summary>
    private void InitExtendPeople()
    {
        InitQuest(28, "ExtendPeople", 100f);
        Transform transform = Global.FindChild<Transform>(base.transform, "ExtendPeople");
        UILabel uILabel = Global.FindChild<UILabel>(transform, "Label_ExtendId");
        uILabel.text = extendCode;
        ExtendBindState();
    }

    /// <summary>
    /// The F and H labels and the sprite switch on isExtendBind. The handler is reassigned on every
    /// refresh.
    /// </summary>
    private void ExtendBindState()
    {
        UISceneWidget widget = GetWidget("Btn_Bind");
        Global.FindChild(widget.transform, "Label_F").SetActive(!isExtendBind);
        Global.FindChild(widget.transform, "Label_H").SetActive(isExtendBind);
        widget.OnMouseClick = ExtendCodeBindOnClick;
        widget.GetComponent<UISprite>().spriteName = (isExtendBind ? "200602" : "200600");
    }

    private static bool IsEveRechAcitiTime()
    {
        return ExtraHelper.IsQuestActiOpening(20);
    }

    /// <summary>
    /// Fills one daily-recharge box: a "第N天" label, a tooltip listing the day's rewards, and a
    /// sprite for claimed or unclaimed. Boxes whose icon is "2006043" use their own sprite pair and
    /// may glow; other boxes are shrunk.
    /// </summary>
    private void SetBoxInfo(GameObject go, int day, bool isGet, bool isCanGet, string icon)
    {
        Global.FindChild<UILabel>(go.transform, "Label_Day").text = "第" + day + "天";
        UISprite component = go.GetComponent<UISprite>();
        UILabel uILabel = Global.FindChild<UILabel>(go.transform, "Sprite_Tips/Label_Des");
        GameObject prefab = Global.FindChild(go.transform, "Sprite_Light");
        go.GetComponent<UISceneWidget>().OnMousePress = EveryBoxOnPrees;
        // Only boxes with icon "2006043" glow, and only when reached but not yet claimed.
        prefab.SetActive(!isGet && isCanGet && icon == "2006043");
        component.MakePixelPerfect();
        string text = string.Empty;
        // day is 1-based, so day - 1 indexes listEveryRecharge.
        string[] array = DataManager.Instanta.TrimEnd(listEveryRecharge[day - 1].reward, '|');
        for (int i = 0; i < array.Length; i++)
        {
            int[] array2 = DataManager.Instanta.StrConvertInts(array[i], ':');
            // Each "id:count" entry becomes "<name> <count>、" using GetIconById's second element.
            // The trailing separator is trimmed below.
            text = text + ExtraHelper.GetIconById(array2[0])[1] + " " + array2[1] + "、";
        }

        uILabel.text = text.TrimEnd('、');
        if (icon == "2006043")
        {
            if (isGet)
            {
                component.spriteName = "2006045";
            }
            else
            {
                component.spriteName = "2006043";
            }
        }
        else
        {
            // Both sizes come from the width. For example, a 100-wide sprite becomes 80 × 64,
            // because the height uses the already-reduced width.
            component.width = (int)((float)component.width * 0.8f);
            component.height = (int)((float)component.width * 0.8f);
            if (isGet)
            {
                component.spriteName = "2006042";
            }
            else
            {
                component.spriteName = "2006040";
            }
        }
    }

    /// <summary>
    /// Picks which day's rewards to show and sets the claim button. The first reached but unclaimed
    /// day gets the claim label. Otherwise the button leads past the last reached day. The label
    /// strings set here are matched exactly in EveryRechargeRewardOnClick.
    /// </summary>
    private void SetBoxReward()
    {
        if (listEveryRecharge.Count == 0)
        {
            return;
        }

        UILabel uILabel = Global.FindChild<UILabel>(base.transform, "Btn_GetReward/Label_F");
        UISprite uISprite = Global.FindChild<UISprite>(base.transform, "Btn_GetReward");
        UIGrid component = Global.FindChild<UIGrid>(base.transform, "EveryRecharge/Grid_Reward");
        GameObject gameObject = component.GetChild(0).gameObject;
        int childCount = component.transform.childCount;
        // Removes every reward icon except the template so repeated calls do not pile up copies.
        for (int num = childCount - 1; num >= 1; num--)
        {
            UnityEngine.Object.Destroy(component.GetChild(num).gameObject);
        }

        component.repositionNow = true;
        showDayReward = 0;
        // Ends on the last reached day, unless an unclaimed reached day comes first and stops the
        // loop. For example, reached [T,T,F] with claimed [T,F,F] stops at day index 1.
        for (int i = 0; i < arrCanReward.Length; i++)
        {
            if (arrCanReward[i])
            {
                showDayReward = i;
                if (!arrRewardRecord[i])
                {
                    uILabel.text = "領 取";
                    uISprite.spriteName = "200600";
                    break;
                }

                if (toDayIsRecharge)
                {
                    uILabel.text = "明日再來";
                    uISprite.spriteName = "200602";
                }
                else
                {
                    uILabel.text = "儲 值";
                    uISprite.spriteName = "200600";
                }
            }
        }

        // Every reached day is claimed, so the next day's rewards are shown. If none remain, the
        // all-claimed sprite appears, the button hides, and the index steps back to the last day.
        if (uILabel.text == "明日再來" || uILabel.text == "儲 值")
        {
            showDayReward++;
            if (showDayReward >= arrCanReward.Length)
            {
                Global.FindChild(base.transform, "EveryRecharge/Sprite_YetReward").SetActive(true);
                uISprite.gameObject.SetActive(false);
                showDayReward--;
            }
        }
        else if (!arrCanReward[showDayReward])
        {
            uILabel.text = "儲 值";
            uISprite.spriteName = "200600";
        }

        listEveryReward.Clear();
        // The reward strings are read with index showDayReward, which is clamped to the list range
        // above.
        curEveryQuestProper = listEveryRecharge[showDayReward];
        string[] array = DataManager.Instanta.TrimEnd(curEveryQuestProper.reward, '|');
        int[] array2 = DataManager.Instanta.StrConvertInts(array[0], ':');
        listEveryReward.Add(array2);
        SetProp(gameObject, array2);
        for (int j = 1; j < array.Length; j++)
        {
            array2 = DataManager.Instanta.StrConvertInts(array[j], ':');
            listEveryReward.Add(array2);
            GameObject go = NGUITools.AddChild(component.gameObject, gameObject);
            SetProp(go, array2);
        }

        component.Reposition();
    }

    /// <summary>
    /// Shows a reward icon: the count in Label_Num and the sprite from the first element of
    /// GetIconById.
    /// </summary>
    private void SetProp(GameObject go, int[] props)
    {
        UILabel uILabel = Global.FindChild<UILabel>(go.transform, "Label_Num");
        UISprite component = go.GetComponent<UISprite>();
        uILabel.text = props[1].ToString();
        string[] iconById = ExtraHelper.GetIconById(props[0]);
        component.spriteName = iconById[0];
    }

    /// <summary>
    /// Static check shared with other code: an id counts as bought or claimed when it appears in
    /// the player's activity record.
    /// </summary>
    public static bool isLotBuy(int id)
    {
        return GameManager.Instance.UserInfo.listActivityRecord.FindIndex((OneActivityId p) => p.id == id) != -1;
    }

    /// <summary>
    /// Shows the time span of the first type-20 quest. It needs at least one such quest.
    /// </summary>
    private void EveryRechargeActivityTime()
    {
        UILabel uILabel = Global.FindChild<UILabel>(base.transform, "EveryRecharge/Label_ActivityTime");
        OneQuest oneQuest = GameManager.Instance.MissionList.Find((OneQuest p) => p.type == 20);
        uILabel.text = GetActiTimeFormat(oneQuest.begintime, oneQuest.endtime);
    }

    /// <summary>
    /// Turns two timestamps into a "活動時間:" label with each end as year年month月day日, joined by " - ".
    /// </summary>
    public static string GetActiTimeFormat(int begintime, int endtime)
    {
        System.DateTime time = Tool.GetTime(begintime);
        System.DateTime time2 = Tool.GetTime(endtime);
        string text = string.Empty;
        text = text + time.Year + "年";
        text = text + time.Month + "月";
        text = text + time.Day + "日 - ";
        text = text + time2.Year + "年";
        text = text + time2.Month + "月";
        text = text + time2.Day + "日";
        return "活動時間:" + text;
    }

    /// <summary>
    /// Sets the module's time label from the first quest of the type. It does nothing when the
    /// module has no Label_ActiTime.
    /// </summary>
    private void ActiTime(int tpye, string moduleName)
    {
        UILabel uILabel = Global.FindChild<UILabel>(base.transform, moduleName + "/Label_ActiTime");
        if (uILabel == null)
        {
            return;
        }

        OneQuest oneQuest = GameManager.Instance.MissionList.Find((OneQuest p) => p.type == tpye);
        uILabel.text = GetActiTimeFormat(oneQuest.begintime, oneQuest.endtime);
    }

    /// <summary>
    /// Reads activity 7's timing, which must be present in listActivityTime.
    /// </summary>
    private void DotGoldActiTime()
    {
        UILabel uILabel = Global.FindChild<UILabel>(base.transform, "DotGoldHand/Label_ActiTime");
        SCActivityTime sCActivityTime = GameManager.Instance.listActivityTime.Find((SCActivityTime p) => p.id == 7);
        uILabel.text = GetActiTimeFormat(sCActivityTime.begintime, sCActivityTime.endtime);
    }

    /// <summary>
    /// Passes the last claim time, the current server time and a fixed reference time to
    /// cyletor.Tool.IsCanFree. Callers treat true as "a claim is available now".
    /// </summary>
    private static bool IsObtainVipReward(int lastTime)
    {
        System.DateTime time = Tool.GetTime(lastTime);
        System.DateTime time2 = Tool.GetTime(BZListUIScene.nowTime);
        System.DateTime currentRefoTime = new System.DateTime(2015, 1, 1, 3, 0, 0);
        return cyletor.Tool.IsCanFree(time, time2, currentRefoTime);
    }

    /// <summary>
    /// Shows the cost of the next draw. Once all draws are done, the last gift's cost stays shown,
    /// so the index never goes out of range.
    /// </summary>
    private void SetLotteryCost()
    {
        string text = string.Empty;
        if (lotteryRecordindex == listLotteryGift.Count)
        {
            text = listLotteryGift[lotteryRecordindex - 1].cost;
        }
        else
        {
            text = listLotteryGift[lotteryRecordindex].cost;
        }

        string[] array = DataManager.Instanta.TrimEnd(text, '|');
        int[] array2 = DataManager.Instanta.StrConvertInts(array[0], ':');
        string[] iconById = ExtraHelper.GetIconById(array2[0]);
        UISprite component = Global.FindChild<UISprite>(base.transform, "Lottery/Sprite_Diamond");
        Global.FindChild<UILabel>(component.transform, "Label_B").text = array2[1].ToString();
    }

    /// <summary>
    /// Random permutation of 0..count-1 by retrying. A value already drawn repeats the step through
    /// i--. For example, 12 gifts give 12 distinct slots.
    /// </summary>
    private List<int> RandomIndex(List<PBGiftActivityProperty> listLotteryGift)
    {
        List<int> list = new List<int>();
        int count = listLotteryGift.Count;
        for (int i = 0; i < listLotteryGift.Count; i++)
        {
            int item = UnityEngine.Random.Range(0, count);
            if (list.Contains(item))
            {
                i--;
            }
            else
            {
                list.Add(item);
            }
        }

        return list;
    }

    /// <summary>
    /// Shows the day's reward tooltip while the box is held down.
    /// </summary>
    private void EveryBoxOnPrees(UISceneWidget widget, bool isDown)
    {
        Global.FindChild(widget.transform, "Sprite_Tips").SetActive(isDown);
    }

    /// <summary>
    /// Runs Init&lt;suffix&gt; on the first click of a button, found by name. For example,
    /// Btn_GrowFund calls InitGrowFund. Renaming a button or an Init method breaks this without a
    /// compile error.
    /// </summary>
    private void InitBtnOnClick(UISceneWidget widget)
    {
        int siblingIndex = widget.transform.GetSiblingIndex();
        bool flag = actiInitFlag[siblingIndex];
        if (!flag)
        {
            actiInitFlag[siblingIndex] = true;
            string text = widget.name.Replace("Btn_", string.Empty);
            // Invoke uses a zero delay, so the module builds through Unity's invoke path rather
            // than inside this click call.
            Invoke("Init" + text, 0f);
        }
    }

    /// <summary>
    /// With a month card, it claims the daily reward when available and does nothing otherwise.
    /// Without one, it closes this panel and opens the recharge panel, which returns to the main
    /// city prefab.
    /// </summary>
    private void VIPBagOnClick(UISceneWidget widget)
    {
        if (GameManager.Instance.UserInfo.monthCard > 0)
        {
            if (IsObtainVipReward(GameManager.Instance.UserInfo.monthCardTime))
            {
                vipRewardFlag = 0;
                SendRequest();
                GameManager.Instance.NetworkManager.SendMonth(0);
            }

            return;
        }

        UnityEngine.Object.Destroy(base.gameObject);
        RechargeSystem.RechargeUIControl component = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
        GameObject v_object = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
        component.SetReturnPanel(v_object);
    }

    /// <summary>
    /// Same flow for the long card: vipRewardFlag 1 and SendMonth(1) when a claim is available, or
    /// the recharge panel if it was never bought.
    /// </summary>
    private void VIPLongBagOnClick(UISceneWidget widget)
    {
        if (GameManager.Instance.UserInfo.isBuyLongCard)
        {
            if (IsObtainVipReward(GameManager.Instance.UserInfo.lastLongCardGetTime))
            {
                vipRewardFlag = 1;
                SendRequest();
                GameManager.Instance.NetworkManager.SendMonth(1);
            }
        }
        else
        {
            GotoRechargeOnClick(widget);
        }
    }

    /// <summary>
    /// Destroys this panel before opening the recharge panel, and sets the main-city prefab as the
    /// place to return to.
    /// </summary>
    private void GotoRechargeOnClick(UISceneWidget widget)
    {
        UnityEngine.Object.Destroy(base.gameObject);
        RechargeSystem.RechargeUIControl component = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
        GameObject v_object = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
        component.SetReturnPanel(v_object);
    }

    /// <summary>
    /// Starts a draw of the gift at lotteryRecordindex. Nothing happens while the wheel spins or
    /// when every gift has been drawn. The spin itself starts only when the server response
    /// arrives.
    /// </summary>
    private void LotteryOnClick(UISceneWidget widget)
    {
        if (!clickActivity || listLotteryGift.Count == lotteryRecordindex)
        {
            return;
        }

        PBGiftActivityProperty pBGiftActivityProperty = listLotteryGift[lotteryRecordindex];
        string cost = pBGiftActivityProperty.cost;
        string[] array = DataManager.Instanta.TrimEnd(cost, '|');
        int[] array2 = DataManager.Instanta.StrConvertInts(array[0], ':');
        lotteryCostDiamond = array2[1];
        // Diamonds must be strictly more than the cost, matching CanOperationLottery. Otherwise a
        // recharge prompt is shown, whose callback destroys this panel.
        if (GameManager.Instance.UserInfo.diamond > lotteryCostDiamond)
        {
            rewardFlag = 0;
            int id = pBGiftActivityProperty.id;
            SendRequest();
            GameManager.Instance.NetworkManager.SendGetActiveGiftRewardReq(id);
            return;
        }

        ExtraHelper.ToRecharge("鑽石不足,請儲值", delegate
        {
            UnityEngine.Object.Destroy(base.gameObject);
        });
    }

    /// <summary>
    /// Closing is ignored while a lottery spin is running.
    /// </summary>
    protected override void CloseOnClick(UISceneWidget widget)
    {
        if (clickActivity)
        {
            base.CloseOnClick(widget);
        }
    }

    /// <summary>
    /// Uses gold touch when daily uses remain and diamonds cover the cost. Counters and diamonds
    /// change only in the response.
    /// </summary>
    private void DotGoldHandOnClick(UISceneWidget widget)
    {
        PBArmyactiveProperty pBArmyactiveProperty = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => p.type == 6);
        if (ArmyMainUIScene.listOneNum[6].num >= pBArmyactiveProperty.num)
        {
            return;
        }

        if (GameManager.Instance.UserInfo.diamond >= dotGoldHandCostDiamond)
        {
            SendRequest();
            GameManager.Instance.NetworkManager.SendArmyActive(6, 0);
        }
        else
        {
            ExtraHelper.ToRecharge("鑽石不足,請儲值", delegate
            {
                UnityEngine.Object.Destroy(base.gameObject);
            });
        }
    }

    /// <summary>
    /// Checks run in order: already bought, VIP level, then diamonds. The request is sent only
    /// after the player confirms in the RechargeBox.
    /// </summary>
    private void GrowFundBuyOnClick(UISceneWidget widget)
    {
        if (isBuyGrowFund)
        {
            return;
        }

        if (GameManager.Instance.UserInfo.vipLv < growFundNeedVipLv)
        {
            ExtraHelper.ToRecharge("VIP等級不夠", delegate
            {
                UnityEngine.Object.Destroy(base.gameObject);
            });
            return;
        }

        if (GameManager.Instance.UserInfo.diamond < growFundBuyDiamond)
        {
            ExtraHelper.ToRecharge("鑽石不足,請儲值", delegate
            {
                UnityEngine.Object.Destroy(base.gameObject);
            });
            return;
        }

        RechargeBox rechargeBox = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox");
        rechargeBox.CommonPromptBox();
        rechargeBox.Content.text = "是否花費" + growFundBuyDiamond + "鑽石購買成長基金?";
        rechargeBox.commonHandler = delegate
        {
            SendRequest();
            GameManager.Instance.NetworkManager.SendBuyGrowFund();
        };
    }

    /// <summary>
    /// The action follows the button's current label text. It claims the shown day's quest, tagging
    /// the response as that quest's type, or opens recharge. Any other label (come back tomorrow)
    /// does nothing.
    /// </summary>
    private void EveryRechargeRewardOnClick(UISceneWidget widget)
    {
        string text = Global.FindChild<UILabel>(widget.transform, "Label_F").text;
        if (text == "領 取")
        {
            if (curEveryQuestProper == null)
            {
                return;
            }

            MissionFlagExecu.MissionFlag = curEveryQuestProper.type;
            List<int> list = new List<int>();
            list.Add(curEveryQuestProper.id);
            SendRequest();
            GameManager.Instance.NetworkManager.SendGetMissionRewardReq(list);
        }
        else if (text == "儲 值")
        {
            UnityEngine.Object.Destroy(base.gameObject);
            ExtraHelper.OpenRecharge();
        }
    }

    /// <summary>
    /// Asks for the weekly-card reward. The button's collider is on only when InitWeeklyCard found
    /// a claim possible.
    /// </summary>
    private void WeeklyCardReward(UISceneWidget widget)
    {
        vipRewardFlag = 2;
        SendRequest();
        GameManager.Instance.NetworkManager.SendMonth(2);
    }

    /// <summary>
    /// Claims a badge box only when it is highlighted and its sibling index is within the gift
    /// list. The box is remembered for the response.
    /// </summary>
    private void EveryWeeklyBoxOnClick(UISceneWidget widget)
    {
        GameObject gameObject = Global.FindChild(widget.transform, "Sprite_Light");
        if (!gameObject.activeSelf)
        {
            return;
        }

        if ((object)listGiftActiEveryWeekly == null)
        {
            return;
        }

        int siblingIndex = widget.transform.GetSiblingIndex();
        if (listGiftActiEveryWeekly.Count <= siblingIndex)
        {
            return;
        }

        weeklyBoxOnClickGo = widget.gameObject;
        rewardFlag = 3;
        SendRequest();
        GameManager.Instance.NetworkManager.SendGetActiveGiftRewardReq(listGiftActiEveryWeekly[siblingIndex].id);
    }

    /// <summary>
    /// Sends a referral bind only when not yet bound and the input parses as an int. Empty or
    /// non-numeric input is ignored.
    /// </summary>
    private void ExtendCodeBindOnClick(UISceneWidget widget)
    {
        if (isExtendBind)
        {
            return;
        }

        UIInput uIInput = Global.FindChild<UIInput>(base.transform, "ExtendPeople/CodeInput");
        if (string.IsNullOrEmpty(uIInput.value))
        {
            return;
        }

        int num = 0;
        if (!int.TryParse(uIInput.value, out num))
        {
            return;
        }

        SendRequest();
        GameManager.Instance.NetworkManager.SendExtendCodeBind(num);
    }

    /// <summary>
    /// Tooltip for badge boxes. It copies the box's description into tipsGo.
    /// </summary>
    private void PropOnPress(UISceneWidget widget, bool isDown)
    {
        tipsGo.SetActive(isDown);
        if (isDown)
        {
            UILabel uILabel = Global.FindChild<UILabel>(widget.transform, "Label_DesStr");
            string text = uILabel.text;
            Global.FindChild<UILabel>(tipsGo.transform, "Label_Des").text = text;
            // Parents tipsGo to the widget to place it 80 units above, then moves it back under
            // the panel. Setting Transform.parent keeps world position, so the tip stays there.
            tipsGo.transform.parent = widget.transform;
            tipsGo.transform.localPosition = new Vector3(0f, 80f, 0f);
            tipsGo.transform.parent = UIManager.Instance.GetUI("Panel_PayActivity").transform;
        }
    }

    /// <summary>
    /// Spins the wheel after the server approves a draw. The target angle falls inside the slot's
    /// 30-degree sector, 6–24 degrees in. The wheel makes five turns (1800) plus that angle,
    /// slowing each frame.
    /// </summary>
    private IEnumerator LotteryRotation()
    {
        PBGiftActivityProperty giftActivity = listLotteryGift[lotteryRecordindex];
        int pos = listIndex[lotteryRecordindex];
        float recordSum = 0f;
        Transform Rotation = Global.FindChild(transform, "Lottery/Sprite_plate/Btn_Rotation/Rotation").transform;
        int finalAngle = UnityEngine.Random.Range(pos * 30 + 6, pos * 30 + 24);
        int sumRotationAngle = 1800 + finalAngle;
        float angleRatio = (float)finalAngle / 360f;
        float partReduceAmount = angleRatio * 0.075f;
        // Larger target angles slow down less per frame, so more distance is covered at speed. For
        // slot 2 with a 72-degree target, the step shrinks by 0.435 per frame, covering about 1859
        // degrees before reaching zero.
        float ReduceAmount = 0.45f - partReduceAmount;
        float basicSpeed = 40f;
        while (recordSum > (float)(-sumRotationAngle))
        {
            Rotation.localEulerAngles = new Vector3(0f, 0f, recordSum);
            if (basicSpeed > 0f)
            {
                recordSum -= basicSpeed;
            }
            else
            {
                // Once the speed runs out, the wheel creeps at 0.75 degrees per frame until the
                // total is reached. In the 72-degree case, that is the last ~13 degrees.
                recordSum -= 0.75f;
            }

            basicSpeed -= ReduceAmount;
            yield return null;
        }

        // The draw is recorded locally only after the animation. lotteryRecordindex and clicks are
        // updated after a further one-second pause.
        GameManager.Instance.UserInfo.listActivityRecord.Add(new OneActivityId
        {
            id = giftActivity.id
        });
        Transform trans = lotteryProps.GetChild(pos);
        Global.FindChild(trans, "Sprite").SetActive(true);
        // Snaps to the exact target, because the last frame step can overshoot it.
        Rotation.localEulerAngles = new Vector3(0f, 0f, -finalAngle);
        yield return new WaitForSeconds(1f);
        lotteryRecordindex++;
        SetLotteryCost();
        clickActivity = true;
        List<int[]> listProps = PasertListProp(giftActivity);
        LottryRed();
        // Diamonds are deducted locally here rather than in ResponseHandler, using the cost set in
        // LotteryOnClick.
        GameManager.Instance.UserInfo.diamond -= lotteryCostDiamond;
        UIManager.Instance.SetVisible<Obtain>("Obtain").ShowItem(listProps, false, LanguageMgr.Get(R.Strings.txtActiveJL));
    }

    /// <summary>
    /// Splits a gift's item string into {itemId, count} pairs, one per '|' entry.
    /// </summary>
    private List<int[]> PasertListProp(PBGiftActivityProperty giftActivity)
    {
        string[] array = DataManager.Instanta.TrimEnd(giftActivity.item, '|');
        List<int[]> list = new List<int[]>();
        for (int i = 0; i < array.Length; i++)
        {
            list.Add(DataManager.Instanta.StrConvertInts(array[i], ':'));
        }

        return list;
    }

    /// <summary>
    /// Lays out reward icons in a row. Child 0 of trans is the template and keeps its own position.
    /// Each clone sits at x = i × interval, for example 75 and 150 for an interval of 75.
    /// </summary>
    public void LoadProp(Transform trans, List<int[]> listProp, float interval, UISceneWidget.onMousePress PropOnPress)
    {
        GameObject gameObject = trans.GetChild(0).gameObject;
        Vector3 localPosition = gameObject.transform.localPosition;
        float num = 0f;
        float num2 = interval;
        for (int i = 0; i < listProp.Count; i++)
        {
            if (i == 0)
            {
                Setprop(gameObject, listProp[i]);
                Global.FindChild<UISceneWidget>(gameObject.transform, "Sprite_Icon").OnMousePress = PropOnPress;
                Global.FindChild<UISceneWidget>(gameObject.transform, "Sprite_HeroIcon").OnMousePress = PropOnPress;
            }
            else
            {
                GameObject gameObject2 = NGUITools.AddChild(trans.gameObject, gameObject);
                gameObject2.transform.localPosition = new Vector3(num, localPosition.y, localPosition.z);
                Setprop(gameObject2, listProp[i]);
                Global.FindChild<UISceneWidget>(gameObject2.transform, "Sprite_Icon").OnMousePress = PropOnPress;
                Global.FindChild<UISceneWidget>(gameObject2.transform, "Sprite_HeroIcon").OnMousePress = PropOnPress;
            }

            num += num2;
        }
    }

    /// <summary>
    /// Ids 110001–119999 use the hero icon and show no count. Any other id uses the item icon and
    /// writes the count into the UILabel on go.
    /// </summary>
    private void Setprop(GameObject go, int[] propValue)
    {
        string[] iconById = ExtraHelper.GetIconById(propValue[0]);
        UISprite uISprite = Global.FindChild<UISprite>(go.transform, "Sprite_Icon");
        UISprite uISprite2 = Global.FindChild<UISprite>(go.transform, "Sprite_HeroIcon");
        UILabel component = go.GetComponent<UILabel>();
        if (propValue[0] >= 110001 && propValue[0] <= 119999)
        {
            uISprite2.gameObject.SetActive(true);
            uISprite.gameObject.SetActive(false);
            uISprite2.spriteName = iconById[0];
        }
        else
        {
            uISprite2.gameObject.SetActive(false);
            uISprite.gameObject.SetActive(true);
            component.text = propValue[1].ToString();
            uISprite.spriteName = iconById[0];
        }
    }

    /// <summary>
    /// Reward tooltip. The icon's parent sibling index picks the entry in listProp. Ids
    /// 110001–119999 are described from the generals table and others from the item table. An
    /// out-of-range index leaves the text empty.
    /// </summary>
    public void PropOnPress(UISceneWidget widget, bool isDown, List<int[]> listProp)
    {
        tipsGo.SetActive(isDown);
        if (isDown)
        {
            int siblingIndex = widget.transform.parent.GetSiblingIndex();
            string empty = string.Empty;
            if (siblingIndex < listProp.Count)
            {
                int[] array = listProp[siblingIndex];
                if (array[0] >= 110001 && array[0] <= 119999)
                {
                    empty = GameManager.Instance.LocalPBGeneralsDictionary[array[0]].Description;
                }
                else
                {
                    empty = GameManager.Instance.LocalPBItemDictionary[array[0]].Description;
                }
            }

            Global.FindChild<UILabel>(tipsGo.transform, "Label_Des").text = empty;
            tipsGo.transform.parent = widget.transform;
            tipsGo.transform.localPosition = new Vector3(0f, 80f, 0f);
            tipsGo.transform.parent = UIManager.Instance.GetUI("Panel_PayActivity").transform;
        }
    }

    /// <summary>
    /// Handles server replies for this panel. Each case relies on the flag stored before its
    /// request to know which module to update.
    /// </summary>
    protected override void ResponseHandler(SCPackage package)
    {
        switch (package.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_GET_MONTH_CARD:
            {
                int num = 0;
                // vipRewardFlag was set by the click handler. The matching claim time becomes the
                // current server time, so IsObtainVipReward then reports no claim available.
                if (vipRewardFlag == 1)
                {
                    GameManager.Instance.UserInfo.lastLongCardGetTime = BZListUIScene.nowTime;
                    num = GameManager.Instance.LocalPBRecharge.RechargeList.Find((PBRechargeProperty p) => p.ID == 1002).Goods;
                    InitVIP_GiftBag();
                    VipRed();
                }
                else if (vipRewardFlag == 0)
                {
                    GameManager.Instance.UserInfo.monthCardTime = BZListUIScene.nowTime;
                    num = GameManager.Instance.LocalPBRecharge.RechargeList.Find((PBRechargeProperty p) => p.ID == 1001).Goods;
                    InitVIP_GiftBag();
                    VipRed();
                }
                else if (vipRewardFlag == 2)
                {
                    GameManager.Instance.UserInfo.weekmonthlasttime = BZListUIScene.nowTime;
                    if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(52))
                    {
                        PBConstParaProperty pBConstParaProperty = GameManager.Instance.LocalPBConstParaProperty[52];
                        num = (int)pBConstParaProperty.num;
                    }

                    InitWeeklyCard();
                }

                OneItem oneItem = new OneItem();
                oneItem.id = 2;
                // The card payout is shown as item id 2 with the amount chosen above, or 0 when no
                // branch matched.
                oneItem.num = num;
                List<OneItem> list = new List<OneItem>();
                list.Add(oneItem);
                UIManager.Instance.SetVisible<Obtain>("Obtain").ShowItem(list, LanguageMgr.Get(R.Strings.txtMonthCardJl));
                break;
            }
            case CS_CMD.CS_REQ_CMD_ACTIVITY_GET_REQ:
                // A lottery approval starts the spin, and clicks and closing stay blocked until it
                // ends.
                if (rewardFlag == 0)
                {
                    clickActivity = false;
                    StartCoroutine(LotteryRotation());
                }
                else if (rewardFlag == 1)
                {
                    // Lot purchase: it records the gift, refreshes the row, moves it to the end to
                    // match SortGiftActi's order, deducts diamonds and shows the items.
                    LotItem lotItem = handleItem as LotItem;
                    if (lotItem != null)
                    {
                        GameManager.Instance.UserInfo.listActivityRecord.Add(new OneActivityId
                        {
                            id = lotItem.giftActivity.id
                        });
                        lotItem.JudgeButtonActivity();
                        lotItem.transform.SetAsLastSibling();
                        lotItem.GetComponentInParent<UIGrid>().Reposition();
                        GameManager.Instance.UserInfo.diamond -= lotCostDiamond;
                        Obtain.ShowItemOrHero(lotItem.listProp, null, string.Empty);
                        LotRed();
                        ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtXianLiBao), lotCostDiamond);
                    }
                }
                else if (rewardFlag == 3)
                {
                    // The box's sibling index matches its index in listGiftActiEveryWeekly, as in
                    // EveryWeeklyBoxOnClick.
                    int siblingIndex = weeklyBoxOnClickGo.transform.GetSiblingIndex();
                    SCGiftActivityProperty sCGiftActivityProperty = listGiftActiEveryWeekly[siblingIndex];
                    GameManager.Instance.UserInfo.listActivityRecord.Add(new OneActivityId
                    {
                        id = sCGiftActivityProperty.id
                    });
                    SetBadgeBoxInfo(weeklyBoxOnClickGo, sCGiftActivityProperty);
                    EveryWeeklyRed();
                    string[] array = DataManager.Instanta.TrimEnd(sCGiftActivityProperty.item, '|');
                    List<int[]> list2 = new List<int[]>();
                    for (int i = 0; i < array.Length; i++)
                    {
                        int[] item = DataManager.Instanta.StrConvertInts(array[i], ':');
                        list2.Add(item);
                    }

                    Obtain.ShowItemOrHero(list2, null, string.Empty);
                }

                // Reset so that a later reply without a pending click does nothing.
                rewardFlag = -1;
                break;
            case CS_CMD.CS_REQ_CMD_QUEST_GET_REWARD_REQ:
                // MissionFlag holds the quest type of the claim. Most types update questItem
                // through QuestHandler. Type 20 rebuilds the whole daily-recharge module instead.
                switch (MissionFlagExecu.MissionFlag)
                {
                    case 8:
                        QuestHandler(LanguageMgr.Get(R.Strings.txtLeiJiCZ));
                        SumRechargeRed();
                        break;
                    case 24:
                        QuestHandler(LanguageMgr.Get(R.Strings.txtDanBiCZ));
                        SingleRechargeRed();
                        break;
                    case 20:
                        Obtain.ShowItemOrHero(listEveryReward, null, LanguageMgr.Get(R.Strings.txtMeiRICZ));
                        // Marks the shown day claimed locally so that InitEveryRecharge's rebuild
                        // shows the new state.
                        listMission[showDayReward].flag = 1;
                        InitEveryRecharge();
                        EveryRechargeRed();
                        break;
                    case 21:
                        QuestHandler(LanguageMgr.Get(R.Strings.txtChengcJJin));
                        GrowFundRed();
                        break;
                    case 25:
                        Obtain.ShowItemOrHero(questItem.listProp, null, LanguageMgr.Get(R.Strings.txtMeiRiXH));
                        questItem.quest.flag = 1;
                        questItem.FlushState();
                        EveryConsumRed();
                        break;
                    case 26:
                        QuestHandler(LanguageMgr.Get(R.Strings.txtLeijiXH));
                        SumConsumRed();
                        break;
                    case 27:
                        // Completing a weekly quest adds its needval to badgeNum before the boxes
                        // are refreshed.
                        badgeNum += questItem.quest.needval;
                        QuestHandler(LanguageMgr.Get(R.Strings.txtMeiZHD));
                        EveryWeeklyRed();
                        InitEveryWeeklyBadgeBox();
                        break;
                    case 28:
                        QuestHandler(LanguageMgr.Get(R.Strings.txtTuiGY));
                        ExtendPeopleRed();
                        break;
                }

                break;
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_ACTIVE_REQ:
            {
                List<OneItem> oneitem = package.body.armygrouprsq.active.oneitem;
                // Counts one more gold-touch use before rebuilding, so the remaining count and
                // button reflect it.
                ArmyMainUIScene.listOneNum[6].num++;
                initDotGoldHand();
                UIManager.Instance.SetVisible<Obtain>("Obtain").ShowItem(oneitem, string.Empty);
                GameManager.Instance.UserInfo.diamond -= dotGoldHandCostDiamond;
                ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtDianJinS), dotGoldHandCostDiamond);
                break;
            }
            case CS_CMD.CS_REQ_CMD_BUY_GROWTH_PLAN_REQ:
                // Updates the static purchase state and both labels directly, without rebuilding
                // the module.
                isBuyGrowFund = true;
                buyGrowtFundNum++;
                GameManager.Instance.UserInfo.diamond -= growFundBuyDiamond;
                Global.FindChild<UILabel>(GetWidget("Btn_BuyGrow").transform, "Label_F").text = "已購買";
                Global.FindChild<UILabel>(base.transform, "GrowFund/Sprite_Buy/Label_BuyNumber").text = (falseBuyNum + buyGrowtFundNum).ToString();
                ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtChengcJJin), growFundBuyDiamond);
                break;
            case CS_CMD.CS_REQ_CMD_FRIEND_CODE_REQ:
                {
                    // A successful bind flips the button and shows a single reward item with id
                    // 123153.
                    isExtendBind = true;
                    ExtendBindState();
                    OneItem oneItem2 = new OneItem();
                    oneItem2.id = 123153;
                    oneItem2.num = 1;
                    List<OneItem> list3 = new List<OneItem>();
                    list3.Add(oneItem2);
                    Obtain.ShowItemOrHero(list3, null, string.Empty);
                    break;
                }
        }
    }

    /// <summary>
    /// Shows the claimed quest's rewards, marks it claimed locally, refreshes its row and moves the
    /// row to the end of its grid, matching OrderSort. It does nothing when no row was set.
    /// </summary>
    private void QuestHandler(string reason = "")
    {
        if (questItem == null)
        {
            return;
        }

        Obtain.ShowItemOrHero(questItem.listProp, null, reason);
        questItem.quest.flag = 1;
        questItem.FlushState();
        questItem.transform.SetAsLastSibling();
        questItem.GetComponentInParent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Refreshes the state of every grow-fund row built by the latest InitGrowFund.
    /// </summary>
    public void RefreshItemListUI()
    {
        Debug.Log("---------> " + itemlist.size);
        for (int i = 0; i < itemlist.size; i++)
        {
            itemlist[i].FlushState();
        }
    }

    /// <summary>
    /// Unloads the textures and atlases of each module. Modules are created lazily, so each lookup
    /// is checked before use. It also clears references and releases the panel prefab.
    /// </summary>
    private void OnDestroy()
    {
        UITexture uITexture = Global.FindChild<UITexture>(base.transform, "SumRecharge/Texture");
        UITexture uITexture2 = Global.FindChild<UITexture>(base.transform, "Lot/Texture");
        UITexture uITexture3 = Global.FindChild<UITexture>(base.transform, "Lottery/Texture");
        UITexture uITexture4 = Global.FindChild<UITexture>(base.transform, "VIP_GiftBag/Texture");
        UITexture uITexture5 = Global.FindChild<UITexture>(base.transform, "DotGoldHand/Texture");
        UITexture uITexture6 = Global.FindChild<UITexture>(base.transform, "GrowFund/Texture");
        UITexture uITexture7 = Global.FindChild<UITexture>(base.transform, "EveryRecharge/Texture");
        UITexture uITexture8 = Global.FindChild<UITexture>(base.transform, "SingleRecharge/Texture");
        UITexture uITexture9 = Global.FindChild<UITexture>(base.transform, "WeeklyCard/Texture");
        UITexture uITexture10 = Global.FindChild<UITexture>(base.transform, "EveryConsum/Texture");
        UITexture uITexture11 = Global.FindChild<UITexture>(base.transform, "SumConsum/Texture");
        UITexture uITexture12 = Global.FindChild<UITexture>(base.transform, "EveryWeekly/Texture");
        UITexture uITexture13 = Global.FindChild<UITexture>(base.transform, "ExtendPeople/Texture");
        UISprite uISprite = Global.FindChild<UISprite>(base.transform, "Sprite_201020");
        UISprite uISprite2 = Global.FindChild<UISprite>(base.transform, "Sprite_200711");
        UISprite uISprite3 = Global.FindChild<UISprite>(base.transform, "Scroll View/Buttons/Btn_EveryRecharge");
        if ((bool)uISprite)
        {
            Resources.UnloadAsset(uISprite.atlas.texture);
        }

        if ((bool)uISprite2)
        {
            Resources.UnloadAsset(uISprite2.atlas.texture);
        }

        if ((bool)uISprite3)
        {
            Resources.UnloadAsset(uISprite3.atlas.texture);
        }

        if ((bool)uITexture)
        {
            Resources.UnloadAsset(uITexture.mainTexture);
        }

        if ((bool)uITexture2)
        {
            Resources.UnloadAsset(uITexture2.mainTexture);
        }

        if ((bool)uITexture3)
        {
            Resources.UnloadAsset(uITexture3.mainTexture);
        }

        if ((bool)uITexture4)
        {
            Resources.UnloadAsset(uITexture4.mainTexture);
        }

        if ((bool)uITexture5)
        {
            Resources.UnloadAsset(uITexture5.mainTexture);
        }

        if ((bool)uITexture6)
        {
            Resources.UnloadAsset(uITexture6.mainTexture);
        }

        if ((bool)uITexture7)
        {
            Resources.UnloadAsset(uITexture7.mainTexture);
        }

        if ((bool)uITexture8)
        {
            Resources.UnloadAsset(uITexture8.mainTexture);
        }

        if ((bool)uITexture9)
        {
            Resources.UnloadAsset(uITexture9.mainTexture);
        }

        if ((bool)uITexture10)
        {
            Resources.UnloadAsset(uITexture10.mainTexture);
        }

        if ((bool)uITexture11)
        {
            Resources.UnloadAsset(uITexture11.mainTexture);
        }

        if ((bool)uITexture12)
        {
            Resources.UnloadAsset(uITexture12.mainTexture);
        }

        if ((bool)uITexture13)
        {
            Resources.UnloadAsset(uITexture13.mainTexture);
        }

        lotteryProps = null;
        handleItem = null;
        questItem = null;
        UIManager.Instance.ReleasePrefab(RESOURCES_LOAD_PREFABS.Panel_PayActivity);
        GC.Collect();
        base.OnDestroy();
    }
}
