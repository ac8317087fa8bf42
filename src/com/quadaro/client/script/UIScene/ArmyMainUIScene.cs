/*
 * Runs the army main screen: it shows the army's name and icon, wires the feature buttons, and
 * keeps the lock state and red dots of five welfare buttons in step with shared game data. On each
 * enable it first recomputes the army level into the static armyTmepLv through PrompWelfareFlush,
 * then greys out welfares above that level; click handlers read the resulting unlock labels to
 * refuse locked ones. The static members let other code ask for the red-dot state and feed
 * army-info responses through ArmyResponse. That method fills the shared member lists and, except
 * on the first response after start-up, opens this screen.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using warprotocol;
using GameData;
using PVPSystem;

public class ArmyMainUIScene : UIScene
{

    private UILabel Label_ArmyName;
    private UISprite armyIcon;

    /// <summary>
    /// Read by position in IsWelfarePrompt, so entry i must hold the used count for welfare type i,
    /// with at least as many entries as the largest type asked for plus one.
    /// </summary>
    public static List<OneNum> listOneNum;

    #region
    protected override void AwakeInit()
    {
        SmoothSuction scrollView = Global.FindChild<SmoothSuction>(transform, "Smooth");
        scrollView.applyCamera = Global.FindChild<Camera>(UIRoot.list[0].transform, "Camera");
        // Half the overflow of the item width beyond the screen width, truncated: itemSize 1600 on
        // a 1280-wide screen gives 320, so the scope is 160.
        int score = (int)scrollView.itemSize - UIManager.Instance.ScreenRealWidth;
        int area = score / 2;
        scrollView.deviationScoreScope = area;

        // List.Find yields null when the user's uid is not among the members, so myMember can be
        // null.
        ArmyMemberListUIScene.myMember = ArmyMemberListUIScene.listMenber.Find((p) => { return p.id == GameManager.Instance.UserInfo.uid; });
        Label_ArmyName = Global.FindChild<UILabel>(transform, "Label_ArmyName");
        armyIcon = Global.FindChild<UISprite>(transform, "Sprite_ArmyIcon");

        GetWidget("Btn_Close").OnMouseClick = Close;

        GetWidget("Texture_Discuss").OnMouseClick = DiscussOnClick;

        GetWidget("Texture_GreatGenerals").OnMouseClick = GreatGeneralsOnClick;

        GetWidget("Texture_Store").OnMouseClick = StoreOnClick;

        GetWidget("Btn_ArmyMember").OnMouseClick = MemberListOnClick;
        GetWidget("Btn_ArmySort").OnMouseClick = ArmySortOnClick;


        GetWidget("Btn_GoodLuck").OnMouseClick = GoodLuckOnClick;
        GetWidget("Btn_GodOfWealth").OnMouseClick = GodOfWealthOnClick;
        GetWidget("Btn_Feast").OnMouseClick = FeastOnClick;
        GetWidget("Btn_Bumper").OnMouseClick = BumperOnClick;
        GetWidget("Btn_Explore").OnMouseClick = ExploreOnClick;

        // Runs after the widget fields above are found, since it writes into them.
        SetArmyBasicInfo();
    }

    void Start()
    {
        // Deactivating and reactivating fires OnDisable and OnEnable again, so the badge and lock
        // refresh in OnEnable runs once more here.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        base.SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);

        Transform parentTra = Global.FindChild<Transform>(transform, "Smooth");
        AdaptScreen(parentTra);

    }
    #endregion


    void OnEnable()
    {
        // FlushPromp goes first because it recomputes armyTmepLv, the level that IsWelfarePrompt
        // compares against.
        FlushPromp();
        FlushWelfareState();
    }

    #region
    private void FlushPromp()
    {
        PrompWelfareFlush();
        FlushApprovePromp();
    }


    #region
    public void Close(UISceneWidget widget = null)
    {
        CloseOnClick(widget);
    }
    #endregion
    /// <summary>
    /// Shows the red dot on the member button when the member list reports a pending join request.
    /// </summary>
    public void FlushApprovePromp()//軍團--入团审核
    {
        GameObject go = Global.FindChild(transform, "Logic/Top/Btn_ArmyMember/Sprite_Red");
        go.SetActive(ArmyMemberListUIScene.ApprovePropm());
    }
    /// <summary>
    /// Static, so it uses whatever armyTmepLv was last stored by PrompWelfareFlush, or 1 if that
    /// never ran.
    /// </summary>
    public static bool IsPrompt()
    {

        if (GameManager.Instance.UserInfo.isHaveArmy == false)
        {
            return false;
        }

        return ArmyWelfareIsPromp() || ArmyMemberListUIScene.ApprovePropm();
    }

    /// <summary>
    /// Expects an entry for each type 0 through 4 in ArmyactiveList; each entry's levels is the
    /// army level that unlocks the matching button.
    /// </summary>
    void FlushWelfareState()
    {
        PBArmyactiveProperty p0 = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => { return p.type == 0; });
        PBArmyactiveProperty p1 = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => { return p.type == 1; });
        PBArmyactiveProperty p2 = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => { return p.type == 2; });
        PBArmyactiveProperty p3 = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => { return p.type == 3; });
        PBArmyactiveProperty p4 = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => { return p.type == 4; });
        Transform parTransform = Global.FindChild<Transform>(transform, "Sprite_23074");

        // A plain assignment replaces any earlier handler, so repeated enables do not stack click
        // handlers.
        GetWidget("Toggle_Welfare").OnMouseClick = Toggle_WelfareTweenPlayOnClick;

        GameObject go = Global.FindChild(parTransform, "Btn_GoodLuck");
        GameObject go1 = Global.FindChild(parTransform, "Btn_GodOfWealth");
        GameObject go2 = Global.FindChild(parTransform, "Btn_Feast");//军团宴
        GameObject go3 = Global.FindChild(parTransform, "Btn_Bumper");

        GameObject go4 = Global.FindChild(parTransform, "Btn_Explore");//探索

        GameObject Obj_ChallengeBoss = Global.FindChild(parTransform, "Btn_ChallengeBoss");

        bool isHighestLevel;
        int lv = ExtraHelper.ComputeLvByExp(GameManager.Instance.UserInfo.armyInfo.exp, out isHighestLevel, p => { return p.Legionlv; });


        // A welfare is open when its unlock level is at or below the current level: levels 3 with
        // lv 3 is open, levels 4 is not.
        NoOpenWelfare(go, p0.levels, p0.levels <= lv);
        NoOpenWelfare(go1, p1.levels, p1.levels <= lv);
        NoOpenWelfare(go2, p2.levels, p2.levels <= lv);
        NoOpenWelfare(go3, p3.levels, p3.levels <= lv);
        NoOpenWelfare(go4, p4.levels, p4.levels <= lv);
    }

    /// <summary>
    /// Sets the unlock label's visibility, which IsActi later reads to block clicks, so this must
    /// run before a welfare button can be used.
    /// </summary>
    void NoOpenWelfare(GameObject go, int openLv, bool isOpen)
    {
        UILabel Label_Unlock = Global.FindChild<UILabel>(go.transform, "Label_Unlock");


        UILabel Label_B = Global.FindChild<UILabel>(go.transform, "Label_B");
        UISprite Sprite = Global.FindChild<UISprite>(go.transform, "Sprite");
        UISprite colSprte = go.GetComponent<UISprite>();
        GameObject Sprite_Red = Global.FindChild(go.transform, "Sprite_Promp");

        if (isOpen == true)
        {
            Label_Unlock.gameObject.SetActive(false);

            Label_B.color = Color.white;
            Sprite.color = Color.white;
            colSprte.color = Color.white;
        }
        else
        {
            // 122/255 is about 0.478, a mid grey applied equally to the label, the inner sprite
            // and the button sprite.
            float color = 122f / 255f;
            Color col = new Color(color, color, color);

            Label_Unlock.gameObject.SetActive(true);

            Label_B.color = col;
            Sprite.color = col;
            colSprte.color = col;
            // With openLv 5 the label reads 軍團5級開啟.
            Label_Unlock.text = "軍團" + openLv + "級開啟";
        }
    }

    /// <summary>
    /// A zero icon id or one absent from LocalPBEquipDictionary is overwritten with the default id
    /// in the shared armyInfo itself, so the fallback persists for later readers.
    /// </summary>
    void SetArmyBasicInfo()
    {
        Label_ArmyName.text = GameManager.Instance.UserInfo.armyInfo.armygroupname;
        if (GameManager.Instance.UserInfo.armyInfo.icon == 0)
        {
            GameManager.Instance.UserInfo.armyInfo.icon = 130004;
        }

        if (!GameManager.Instance.LocalPBEquipDictionary.ContainsKey(GameManager.Instance.UserInfo.armyInfo.icon))
        {
            GameManager.Instance.UserInfo.armyInfo.icon = 130004;
        }
        armyIcon.spriteName = GameManager.Instance.LocalPBEquipDictionary[GameManager.Instance.UserInfo.armyInfo.icon].Resources;
    }

    public void PrompWelfareFlush()
    {
        bool isHighestLevel;
        // Stored in a static so the static prompt checks use the same level; this is the only
        // place in the shown code that updates it.
        armyTmepLv = ExtraHelper.ComputeLvByExp(GameManager.Instance.UserInfo.armyInfo.exp, out isHighestLevel, p => { return p.Legionlv; });

        Transform parTransform = Global.FindChild<Transform>(transform, "Logic/Top/Sprite_23074");
        PrompWelfare(Global.FindChild(parTransform, "Btn_GoodLuck"), 0);
        PrompWelfare(Global.FindChild(parTransform, "Btn_GodOfWealth"), 1);
        PrompWelfare(Global.FindChild(parTransform, "Btn_Feast"), 2);
        PrompWelfare(Global.FindChild(parTransform, "Btn_Bumper"), 3);
        PrompWelfare(Global.FindChild(parTransform, "Btn_Explore"), 4);


        GameObject warfareRed = Global.FindChild(transform, "Logic/Top/Welfare_red");
        // The summary dot on the welfare toggle is lit when any of types 0 through 4 has a prompt.
        warfareRed.SetActive(ArmyWelfareIsPromp());
    }

    void PrompWelfare(GameObject go, int type)
    {
        GameObject prompObj = Global.FindChild(go.transform, "Sprite_Promp");
        prompObj.SetActive(IsWelfarePrompt(type));
    }

    static bool ArmyWelfareIsPromp()
    {
        return IsWelfarePrompt(0) || IsWelfarePrompt(1) || IsWelfarePrompt(2)
            || IsWelfarePrompt(3) || IsWelfarePrompt(4);
    }

    static int armyTmepLv = 1;
    /// <summary>
    /// Returns true when uses remain and the army level is high enough. The cap is the table's num
    /// plus the VIP bonus; type 5 gets no bonus. Example: num 3, bonus 2 gives cap 5; with 4 used,
    /// an unlock level of 2 and armyTmepLv 3, the result is true.
    /// </summary>
    public static bool IsWelfarePrompt(int type)
    {
        PBArmyactiveProperty activeProperty = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => { return p.type == type; });
        PBVipProperty vipPro = ExtraHelper.GetVipForLvProper(19);
        // Repeats the same lookup as activeProperty.
        int maxNum = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find((PBArmyactiveProperty p) => { return p.type == type; }).num;
        if (type != 5)
        {
            maxNum += (int)vipPro.Num;
        }

        int num = listOneNum[type].num;

        return num < maxNum && (armyTmepLv >= activeProperty.levels);
    }
    #endregion


    #region UIScene
    private void DiscussOnClick(UISceneWidget widget)
    {
        UIManager.Instance.SetVisible("Panel_ArmyDiscuss");
    }

    private void GreatGeneralsOnClick(UISceneWidget widget)
    {
        ArmyWelfareUIScene tempScene = UIManager.Instance.SetVisible<ArmyWelfareUIScene>("Panel_ArmyWelfare");
        // Flag 5 is the type that IsWelfarePrompt exempts from the VIP bonus.
        tempScene.welfareFlag = 5;

    }

    private void StoreOnClick(UISceneWidget widget)
    {
        ArmyStoreUIScene storeScene = UIManager.Instance.SetVisible<ArmyStoreUIScene>("Panel_ArmyStore");
        // The panel is made visible before ArmyStore is called on it.
        storeScene.ArmyStore();
    }

    private void ArmyFoodOnClick(UISceneWidget widget)
    {
        // Shows the quick prompt panel with an in-development message.
        QuickPromptUIScene qpus = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt");
        qpus.msg = "正在研發中...";
    }

    private void SmallGameOnClick(UISceneWidget widget)//小游戏
    {
        QuickPromptUIScene qpus = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt");
        qpus.msg = "正在研發中...";
    }

    private void GoodLuckOnClick(UISceneWidget widget)
    {
        // A visible unlock label means NoOpenWelfare marked this welfare locked, so the click is
        // ignored.
        if (IsActi(widget.transform))
        {
            return;
        }
        ArmyWelfareUIScene tempScene = UIManager.Instance.SetVisible<ArmyWelfareUIScene>("Panel_ArmyWelfare");
        // welfareFlag 0 to 4 in these handlers match the welfare types used in FlushWelfareState
        // and IsWelfarePrompt.
        tempScene.welfareFlag = 0;
    }

    private void GodOfWealthOnClick(UISceneWidget widget)
    {
        if (IsActi(widget.transform))
        {
            return;
        }
        ArmyWelfareUIScene tempScene = UIManager.Instance.SetVisible<ArmyWelfareUIScene>("Panel_ArmyWelfare");
        tempScene.welfareFlag = 1;
    }
    private void FeastOnClick(UISceneWidget widget)
    {
        if (IsActi(widget.transform))
        {
            return;
        }
        ArmyWelfareUIScene tempScene = UIManager.Instance.SetVisible<ArmyWelfareUIScene>("Panel_ArmyWelfare");
        tempScene.welfareFlag = 2;
    }
    private void BumperOnClick(UISceneWidget widget)
    {
        if (IsActi(widget.transform))
        {
            return;
        }
        ArmyWelfareUIScene tempScene = UIManager.Instance.SetVisible<ArmyWelfareUIScene>("Panel_ArmyWelfare");
        tempScene.welfareFlag = 3;
    }

    private void ExploreOnClick(UISceneWidget widget)
    {
        if (IsActi(widget.transform))
        {
            return;
        }
        ArmyWelfareUIScene tempScene = UIManager.Instance.SetVisible<ArmyWelfareUIScene>("Panel_ArmyWelfare");
        tempScene.welfareFlag = 4;
    }

    /// <summary>
    /// True means locked: it reports the active state of the unlock label that NoOpenWelfare shows
    /// only for locked welfares.
    /// </summary>
    bool IsActi(Transform btn)
    {
        GameObject Label_Unlock = Global.FindChild(btn, "Label_Unlock");

        return Label_Unlock.activeSelf;
    }

    private void MemberListOnClick(UISceneWidget widget)
    {
        UIManager.Instance.SetVisible("Panel_ArmyMemberList");
    }
    private void ArmySortOnClick(UISceneWidget widget)
    {
        SendRequest();
        // The reply arrives as CS_REQ_CMD_ARMY_GROUP_LIST_REQ in ResponseHandler, which opens the
        // ranking panel with the list.
        GameManager.Instance.NetworkManager.SendReqArmyList();
    }

    /// <summary>
    /// Starts false, so the first toggle click plays the tweens in reverse; each click then flips
    /// the direction.
    /// </summary>
    bool forward;
    private void Toggle_WelfareTweenPlayOnClick(UISceneWidget widget)
    {
        TweenRotation tweenRotation = widget.GetComponent<TweenRotation>();
        TweenScale tweenScale = Global.FindChild<TweenScale>(transform, "Sprite_23074");
        // The scale and position tweens sit on the same welfare panel object, while the rotation
        // sits on the toggle itself.
        TweenPosition tweenPosition = (tweenScale).GetComponent<TweenPosition>();

        if (forward)
        {
            tweenRotation.PlayForward();
            tweenScale.PlayForward();
            tweenPosition.PlayForward();
        }
        else
        {
            tweenRotation.PlayReverse();
            tweenScale.PlayReverse();
            tweenPosition.PlayReverse();
        }

        forward = !forward;

    }
    #endregion

    #region UIManager
    protected override void ResponseHandler(warprotocol.SCPackage package)
    {
        // Only the army list reply is handled; other commands reaching this scene are ignored.
        CS_CMD command = package.head.cmd;
        switch (command)
        {
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_LIST_REQ:
                List<SCArmyGroupInfo> listArmyInfo = package.body.armygrouprsq.listreq.list;
                ArmyRankingUIScene armyRankingScene = UIManager.Instance.SetVisible<ArmyRankingUIScene>("Panel_ArmyRanking");
                armyRankingScene.listArmyInfo = listArmyInfo;
                break;

        }
    }


    /// <summary>
    /// Destroys each army sub-panel that still exists; Unity's object truth test is false for both
    /// null and destroyed objects, so absent panels are skipped.
    /// </summary>
    void OnDestroy()
    {
        UIScene tempScene = UIManager.Instance.GetUI("Panel_ArmyMemberList");

        if (tempScene)
        {
            Destroy(tempScene.gameObject);
        }

        tempScene = UIManager.Instance.GetUI("Panel_ArmyRanking");

        if (tempScene)
        {
            Destroy(tempScene.gameObject);
        }

        tempScene = UIManager.Instance.GetUI("Panel_ArmyStore");

        if (tempScene)
        {
            Destroy(tempScene.gameObject);
        }

        tempScene = UIManager.Instance.GetUI("Panel_ArmyWelfare");

        if (tempScene)
        {
            Destroy(tempScene.gameObject);
        }

        tempScene = UIManager.Instance.GetUI("Panel_ArmyGreatGenerals");

        if (tempScene)
        {
            Destroy(tempScene.gameObject);
        }

        tempScene = UIManager.Instance.GetUI("Panel_ArmyDiscuss");

        if (tempScene)
        {
            Destroy(tempScene.gameObject);
        }



    }
    /// <summary>
    /// Starts true, so the first info response only stores data; every later one also opens the
    /// main army screen.
    /// </summary>
    public static bool isAutoGetInfo = true;
    public static void ArmyResponse(warprotocol.SCPackage package)
    {
        warprotocol.CS_CMD command = package.head.cmd;
        switch (command)
        {
            case warprotocol.CS_CMD.CS_REQ_CMD_ARMY_GROUP_INFO_REQ:
                // The lists are cleared before the null checks, so a reply without myselfinfo
                // leaves them empty and leaves isHaveArmy and isAutoGetInfo unchanged.
                ArmyMemberListUIScene.listMenber.Clear();
                ArmyMemberListUIScene.listApplyMenber.Clear();
                if (package.body == null || package.body.armygrouprsq == null || package.body.armygrouprsq.myselfinfo == null)
                {
                    return;
                }
                warprotocol.SCArmyGroupMyselfInfo myselfInfo = package.body.armygrouprsq.myselfinfo;
                GameManager.Instance.UserInfo.armyInfo = (myselfInfo).info;
                ArmyMemberListUIScene.listApplyMenber = (myselfInfo).applyMember;
                ArmyMemberListUIScene.listMenber = (myselfInfo).hasMember;
                // The job sort runs after the level sort, so job order takes precedence.
                CollectionHelper.Sort<OneMember>(ArmyMemberListUIScene.listMenber, (p1, p2) => { return p1.lv >= p2.lv; });
                CollectionHelper.Sort<OneMember>(ArmyMemberListUIScene.listMenber, (p1, p2) => { return p1.job >= p2.job; });
                if (package.body.armygrouprsq.shop != null)
                {
                    // Replaced only when the reply carries shop data; otherwise the previous store
                    // list is kept.
                    listArenaStore = ArmyStoreUIScene.ArmyStoreDataConvert(package.body.armygrouprsq.shop.info);
                }
                if (isAutoGetInfo == false)
                {
                    // The main city object under the UI camera is then hidden, and
                    // LoadNetwork(false) is called after the screen opens.
                    UIManager.Instance.SetVisible<ArmyMainUIScene>("Panel_ArmyMain").SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    Transform mainTran = UIRoot.list[0].transform.Find("Camera/MainCityManarge");
                    if (mainTran)
                    {
                        mainTran.gameObject.SetActive(false);
                    }

                    UIManager.Instance.LoadNetwork(false);
                }


                GameManager.Instance.UserInfo.isHaveArmy = true;
                // Set after the check above, so only the first reply after start-up skips opening
                // the screen.
                isAutoGetInfo = false;
                DataManager.Instanta.YVLoginArmy();
                break;

        }
    }

    #endregion

    public static int armyMoney;

    public static List<UIArenaShopData> listArenaStore;
}
