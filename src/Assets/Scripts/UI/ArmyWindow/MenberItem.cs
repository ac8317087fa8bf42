/*
 * Drives one row of the army member list: it fills the row's labels for one member and decides
 * which action buttons the viewer gets in that row's drop-down panel. Awake caches the child
 * widgets and the list scene. Start reads the scene's drag area to get the lowest Y the panel may
 * reach, so it must run before the panel is first opened. SetMenberItemInfo hides every button,
 * then shows a set chosen by the viewer's job value and the target's job value, and sizes the
 * panel background. OperationOnClick toggles the panel through two static fields shared by all
 * rows. Each action handler calls SendRequest, sends its network message and usually calls
 * OperationOnClick again to close the panel.
 */
using UnityEngine;
using warprotocol;

public class MenberItem : MonoBehaviour {

    private UISprite Sprite_PlayerHeadIcon;
    private UILabel Label_Name;
    private UILabel Label_Lv;
    private UILabel Label_Job;
    private UILabel Label_State;
    private UILabel Label_BattleForce;
    public  UISprite Sprite_btns;
    private UIButton btn_1;
    private UIButton btn_ChangeJob1;
    private UIButton btn_ChangeJob2;
    private UIButton Btn_ConvertArmy;
    private UIButton btn_AddFriend;
    private GameObject Btn_Operation;
    /// <summary>
    /// Lowest local Y, in Sprite_DragTrans space, that the panel's bottom edge may reach. It is set
    /// in Start and read by OperationOnClick.
    /// </summary>
    private float btns_DragDownLimit_Y; //按鈕拉回界線     

    public OneMember menber;    //此項代表的成員信息
    private OneMember myMember; //我的信息

    ArmyMemberListUIScene armyMemberInfo;

    /// <summary>
    /// Static, so one value is shared by every row. It holds the Btns object of whichever row
    /// opened its panel last, so OperationOnClick can close that panel before another row opens its
    /// own.
    /// </summary>
    public static GameObject operationBtn;//正在顯示操作按鈕的物體
    /// <summary>
    /// Static partner of operationBtn: the Btn_Operation sprite of the last row that was toggled,
    /// so that row's sprite can be set back when another row opens.
    /// </summary>
    public static UISprite sprite_operation;//操作按鈕父類Sprite
    /// <summary>
    /// Local position, relative to this row, where the panel is placed each time it opens, before
    /// any upward shift.
    /// </summary>
    Vector3 btnsPos = new Vector3(559, 41, 0);

    void Awake() {
        Sprite_PlayerHeadIcon = Global.FindChild<UISprite>(transform, "Sprite_PlayerHeadIcon");
        Label_Name = Global.FindChild<UILabel>(transform, "Label_Name");
        Label_Lv = Global.FindChild<UILabel>(transform, "Label_Lv");
        Label_Job = Global.FindChild<UILabel>(transform, "Label_Job");
        Label_State = Global.FindChild<UILabel>(transform, "Label_State");
        Label_BattleForce = Global.FindChild<UILabel>(transform, "Label_BattleForce");
        Sprite_btns = Global.FindChild<UISprite>(transform, "Btns");

        Btn_Operation = Global.FindChild(transform, "Btn_Operation");
        UIButton Btn_opration = Global.FindChild<UIButton>(transform, "Btn_Operation");
        Btn_opration.onClick.Add(new EventDelegate(OperationOnClick));
        // With no tween target, NGUI's UIButton does not tint anything on hover or press.
        // OperationOnClick sets this button's spriteName directly instead.
        Btn_opration.tweenTarget = null;


        btn_1 = Global.FindChild<UIButton>(Sprite_btns.transform, "Btn_1");
        btn_ChangeJob1 = Global.FindChild<UIButton>(Sprite_btns.transform, "Btn_ChangeJob1");
        btn_ChangeJob2 = Global.FindChild<UIButton>(Sprite_btns.transform, "Btn_ChangeJob2");
        Btn_ConvertArmy = Global.FindChild<UIButton>(Sprite_btns.transform, "Btn_ConvertArmy");
        btn_AddFriend = Global.FindChild<UIButton>(Sprite_btns.transform, "Btn_AddFriend");
        btn_AddFriend.onClick.Add(new EventDelegate(AddFriendOnClick));

        // Looked up once here and reused by Start and by every handler that calls SendRequest.
        armyMemberInfo = UIManager.Instance.GetUI<ArmyMemberListUIScene>("Panel_ArmyMemberList");

    }
    // Use this for initialization
    void Start() {
        // The collider is treated as centered on the drag area, so the bottom edge is the center
        // minus half the height. For example, a collider 400 high at local y 0 gives a limit of
        // -200.
        float colliderHaifH = armyMemberInfo.Sprite_DragTrans.GetComponent<BoxCollider>().size.y / 2;
        btns_DragDownLimit_Y = armyMemberInfo.Sprite_DragTrans.localPosition.y - colliderHaifH;//最低限制值
    }

    /// <summary>
    /// 設置滾動項的信息文本
    /// myMenber 我
    /// </summary>
    public void SetMenberItemInfo(OneMember menber, OneMember myMenber) {
        myMember = myMenber;
        // The panel starts collapsed each time the row is bound.
        Sprite_btns.gameObject.SetActive(false);
        // For the viewer's own row, level and name come from the local user info and are written
        // into the passed member object itself.
        if (menber.id == GameManager.Instance.UserInfo.uid) {//如果是自己
            menber.lv = GameManager.Instance.UserInfo.lv;//重設下等級
            menber.name = GameManager.Instance.UserInfo.name;
        }
        Sprite_PlayerHeadIcon.spriteName = menber.res.ToString();
        Label_Name.text = menber.name;
        Label_Lv.text = menber.lv.ToString();
        Label_Job.text = ArmyMemberListUIScene.GetJobByType(menber.job);
        Label_BattleForce.text = menber.combatval.ToString();
        // Chooses the friend button's sprite by whether the member's id is already in the friend
        // list.
        bool isFriend = FriendUIScene.listFriend.FindIndex(p => p.uid == menber.id) != -1;
        btn_AddFriend.GetComponent<UISprite>().spriteName = isFriend ? "200305" : "200593";

        // An online value of 0 selects the green "online" text. Any other value is formatted by
        // Global.GetDateTime and shown in red.
        if (menber.online == 0) {
            Label_State.text = "在線";
            Label_State.color = new Color(4 / 255f, 98 / 255f, 4 / 255f);
        } else {
            Label_State.text = Global.GetDateTime(menber.online) + "前登錄";
            Label_State.color = new Color(141 / 255f, 0, 0);
        }
        this.menber = menber;
        //隱藏所有 需要的再展開
        HideAnyBtn();
        // Dispatch on the viewer's job. Values 3, 2 and 1 each get their own method; any other
        // value falls to SelfMember.
        if (myMenber.job == 3) {//大將軍
            SelfJobArmyOld(menber, myMenber);
        } else if (myMenber.job == 2) {//副將軍
            SelfCopyArmy(menber, myMenber);
        } else if (myMenber.job == 1) {//總督
            SelfHeadman(menber, myMenber);
        } else {
            SelfMember(menber, myMenber);
        }
    }

    //自己的軍團地位為 普通成員（兵勇）
    private void SelfMember(OneMember menber, OneMember myMenber) {
        if (menber.id == myMenber.id) {//查看自己  無操作
            // Passing 0 removes the operation button, so the viewer's own row has no menu.
            BtnsBgHeightAdapt(0);
        } else {//高度自動適配
            // For viewers with job 0 or 1, other members' rows show only the add-friend button at
            // y -90, on a background sized for 2.
            GlobalBtnShow();
            BtnsBgHeightAdapt(2);
        }
    }

    //自己的軍團地位為 總督
    private void SelfHeadman(OneMember menber, OneMember myMenber) {
        if (menber.id == myMenber.id) {//查看自己  無操作
            BtnsBgHeightAdapt(0);
        } else {//高度自動適配
            GlobalBtnShow();
            BtnsBgHeightAdapt(2);
        }

    }

    //自己的軍團地位為 副將軍
    private void SelfCopyArmy(OneMember menber, OneMember myMenber) {
        if (menber.id == myMenber.id) {//查看自己  無操作
            BtnsBgHeightAdapt(0);
        } else {//高度自動適配
            GlobalBtnShow();
            // Buttons are stacked 50 units apart: add friend at -90, kick at -140, first job
            // change at -190. The job-3 viewer also gets the second job change at -240 and the
            // transfer at -290.
            KitOutArmyBtnShow(-140);
            btn_ChangeJob1.gameObject.SetActive(true);
            btn_ChangeJob1.transform.localPosition = new Vector3(6, -190, 0);
            // Listeners are cleared before adding one, so rebinding the row never leaves two
            // handlers on the button.
            btn_ChangeJob1.onClick.Clear();
            if (menber.job == 0) {
                Global.FindChild<UILabel>(btn_ChangeJob1.transform, "Label_F").text = "提為總督";
                btn_ChangeJob1.onClick.Add(new EventDelegate(UpgradeToHeadmanOnClick));
                BtnsBgHeightAdapt(4);
            } else if (menber.job == 1) {
                Global.FindChild<UILabel>(btn_ChangeJob1.transform, "Label_F").text = "降為兵勇";
                btn_ChangeJob1.onClick.Add(new EventDelegate(DropToArmsOnClick));
                BtnsBgHeightAdapt(4);

            } else {
                // For a target with job 2 or higher, this viewer may not kick or change the job,
                // so those buttons are hidden again and only add friend remains.
                btn_1.gameObject.SetActive(false);
                btn_ChangeJob1.gameObject.SetActive(false);
                BtnsBgHeightAdapt(2);
            }
        }
    }

    //自己的軍團地位為 大將軍
    private void SelfJobArmyOld(OneMember menber, OneMember myMenber) {
        // A job-3 viewer gets all five buttons on any other member's row. The two job-change
        // labels and handlers depend on the target's job: 2 can be lowered to 1 or 0, 1 can be
        // raised to 2 or lowered to 0, and any other value can be raised to 2 or 1.
        if (menber.id != myMenber.id) {//非本人操作
            GlobalBtnShow();//加好友
            KitOutArmyBtnShow(-140);//踢出軍團
            btn_ChangeJob1.gameObject.SetActive(true);
            btn_ChangeJob1.transform.localPosition = new Vector3(6, -190, 0);
            btn_ChangeJob1.onClick.Clear();

            //轉職業按鈕2
            btn_ChangeJob2.gameObject.SetActive(true);
            btn_ChangeJob2.transform.localPosition = new Vector3(6, -240, 0);
            btn_ChangeJob2.onClick.Clear();
            if (menber.job == 2) {//操作對象是  副將軍
                Global.FindChild<UILabel>(btn_ChangeJob1.transform, "Label_F").text = "降為總督";
                btn_ChangeJob1.onClick.Add(new EventDelegate(DropToHeadmanOnClick));

                Global.FindChild<UILabel>(btn_ChangeJob2.transform, "Label_F").text = "降為兵勇";
                btn_ChangeJob2.onClick.Add(new EventDelegate(DropToArmsOnClick));
            } else if (menber.job == 1) {//操作對象是  總督
                Global.FindChild<UILabel>(btn_ChangeJob1.transform, "Label_F").text = "提為副將軍";
                btn_ChangeJob1.onClick.Add(new EventDelegate(UpgradeToCopyArmyOnClick));

                Global.FindChild<UILabel>(btn_ChangeJob2.transform, "Label_F").text = "降為兵勇";
                btn_ChangeJob2.onClick.Add(new EventDelegate(DropToArmsOnClick));
            } else {//操作對象是其他
                Global.FindChild<UILabel>(btn_ChangeJob1.transform, "Label_F").text = "提為副將軍";
                btn_ChangeJob1.onClick.Add(new EventDelegate(UpgradeToCopyArmyOnClick));

                Global.FindChild<UILabel>(btn_ChangeJob2.transform, "Label_F").text = "提為總督";
                btn_ChangeJob2.onClick.Add(new EventDelegate(UpgradeToHeadmanOnClick));
            }
            ConvertArmyBtnShow();//轉讓
            BtnsBgHeightAdapt(6);
        } else {//本人操作
            BtnsBgHeightAdapt(0);
        }
    }

    /// <summary>
    /// 根據按鈕開啟情況自動適配出背景高度
    /// </summary>
    private void BtnsBgHeightAdapt(int num) {
        if (num == 0) {
            Btn_Operation.SetActive(false);
            return;
        }
        // Height is 52 per unit plus 10. For example, 2 gives 114 and 6 gives 322.
        Sprite_btns.height = 52 * num + 10;
        Btn_Operation.SetActive(true);
    }

    /// <summary>
    /// 顯示轉讓軍團按鈕
    /// </summary>
    void ConvertArmyBtnShow() {
        Btn_ConvertArmy.transform.localPosition = new Vector3(6, -290, 0);
        Btn_ConvertArmy.gameObject.SetActive(true);
        Btn_ConvertArmy.onClick.Clear();
        Btn_ConvertArmy.onClick.Add(new EventDelegate(ConvertArmyOnClick));
    }
    /// <summary>
    /// 顯示踢出軍團按鈕
    /// </summary>
    /// <param name="pos">軍團按鈕開始Y值</param>
    private void KitOutArmyBtnShow(float pos) {
        btn_1.gameObject.SetActive(true);
        btn_1.transform.localPosition = new Vector3(6, pos, 0);
        Global.FindChild<UILabel>(btn_1.transform, "Label_F").text = "踢出軍團";
        btn_1.onClick.Clear();
        btn_1.onClick.Add(new EventDelegate(MenberItemKickOnClick));
    }
    /// <summary>
    /// 加好友按鈕顯示
    /// </summary>
    void GlobalBtnShow() {
        btn_AddFriend.gameObject.SetActive(true);
        btn_AddFriend.transform.localPosition = new Vector3(6, -90, 0);
    }
    private void HideAnyBtn() {
        btn_1.gameObject.SetActive(false);
        btn_ChangeJob1.gameObject.SetActive(false);
        btn_ChangeJob2.gameObject.SetActive(false);
        Btn_ConvertArmy.gameObject.SetActive(false);
        btn_AddFriend.gameObject.SetActive(false);
    }
    /// <summary>
    /// 操作按鈕響應事件
    /// </summary>
    private void OperationOnClick() {
        //判斷當前按鈕是否被展開   如果有且不是點擊的這個
        if (operationBtn && operationBtn != Sprite_btns.gameObject) {
            operationBtn.SetActive(false);
        }
        //還原箭頭
        if (sprite_operation && sprite_operation.transform != Btn_Operation.transform) {
            sprite_operation.spriteName = "200601";//箭頭
        }
        //記錄操作過的按鈕
        operationBtn = Sprite_btns.gameObject;
        var temp = Btn_Operation.GetComponent<UISprite>();
        sprite_operation = temp;

        // Swaps Btn_Operation between its two sprite names on every call, open or close.
        if (temp.spriteName == "200601") {//當前按鈕狀態是展開
            temp.spriteName = "200600";//切換成伸縮按鈕
        } else {
            temp.spriteName = "200601";//箭頭
        }


        bool flag = Sprite_btns.gameObject.activeSelf;
        // Toggles the panel. The placement below runs only when the panel is opening.
        Sprite_btns.gameObject.SetActive(!flag);
        if (!flag) {//設置按鈕展開式 出現位置
            // The position is set while the panel is still this row's child, so btnsPos is
            // row-relative.
            Sprite_btns.transform.localPosition = btnsPos;
            int bgHeight = Sprite_btns.height;
            // Changing parent keeps the world position, so after the reparent localPosition is in
            // drag-area space and can be compared with the limit.
            Sprite_btns.transform.parent = armyMemberInfo.Sprite_DragTrans;
            Vector3 btnpos = Sprite_btns.transform.localPosition;
            // The code treats y minus height as the panel's bottom edge. With a limit of -200, y
            // -150 and height 114, the bottom is -264, so the panel moves up by 64 to y -86.
            if (btns_DragDownLimit_Y > btnpos.y - bgHeight) {//底部超出界限了
                float overNum = btns_DragDownLimit_Y - (btnpos.y - bgHeight);//超出數
                btnpos = new Vector3(btnpos.x, btnpos.y + overNum, btnpos.z);//向上移動超出數
                Sprite_btns.transform.localPosition = btnpos;
            }
            // The panel goes back under the row and keeps the shifted world position.
            Sprite_btns.transform.parent = transform;
        }

    }
    /// <summary>
    /// 轉讓軍團長響應事件
    /// </summary>
    void ConvertArmyOnClick() {
        RechargeBox rb = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox", true, false);
        rb.CommonPromptBox();
        rb.Content.text = "是否轉讓大將軍職位?";
        // The transfer is sent only from TwoPromptConvert, assigned here as the box's
        // commonHandler, not on the first click.
        rb.commonHandler = TwoPromptConvert;
    }
    /// <summary>
    /// 二次轉讓事件
    /// </summary>
    void TwoPromptConvert() {
        armyMemberInfo.SendRequest();
        // Sends job value 3 for the target member. Unlike the other actions, this path does not
        // call OperationOnClick.
        GameManager.Instance.NetworkManager.SendChanegJob(menber.id, 3);
    }
    /// <summary>
    /// 降為兵勇響應事件
    /// </summary>
    private void DropToArmsOnClick() {
        armyMemberInfo.SendRequest();
        GameManager.Instance.NetworkManager.SendChanegJob(menber.id, 0);
        // This row's panel is the open one, so calling OperationOnClick again closes it and swaps
        // the sprite back.
        OperationOnClick();
    }
    /// <summary>
    /// 降為總督響應事件
    /// </summary>
    private void DropToHeadmanOnClick() {
        armyMemberInfo.SendRequest();
        GameManager.Instance.NetworkManager.SendChanegJob(menber.id, 1);
        OperationOnClick();
    }
    /// <summary>
    /// 提升為總督響應事件
    /// </summary>
    private void UpgradeToHeadmanOnClick() {
        // Checked against the static member list: with 5 or more members already at job 1, a
        // prompt is shown and no request is sent.
        var pList = ArmyMemberListUIScene.listMenber.FindAll(p => p.job == 1);
        if (pList.Count >= 5) {
            QuickPromptUIScene quick = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false);
            quick.msg = "已經有5位總督啦!";
            return;
        }

        armyMemberInfo.SendRequest();
        GameManager.Instance.NetworkManager.SendChanegJob(menber.id, 1);
        OperationOnClick();
    }
    /// <summary>
    /// 提升為副將軍響應事件
    /// </summary>
    private void UpgradeToCopyArmyOnClick() {
        // Same guard for job 2, with a cap of 2.
        var pList = ArmyMemberListUIScene.listMenber.FindAll(p => p.job == 2);
        if (pList.Count >= 2) {
            QuickPromptUIScene quick = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false);
            quick.msg = "已經有2位副將軍啦!";
            return;
        }

        armyMemberInfo.SendRequest();
        GameManager.Instance.NetworkManager.SendChanegJob(menber.id, 2);
        OperationOnClick();
    }
    /// <summary>
    /// 踢出軍團響應事件
    /// </summary>
    private void MenberItemKickOnClick() {
        armyMemberInfo.SendRequest();
        // Kicks the member by id, then closes the panel the same way as the job changes.
        GameManager.Instance.NetworkManager.SendKickOut(menber.id);
        OperationOnClick();
    }
    void ChatOnClick() {
        ChatUIScene.PrivateChat(menber.name);
    }
    /// <summary>
    /// 加好友
    /// </summary>
    void AddFriendOnClick() {
        // Checked again at click time against the current friend list, since the list can change
        // after the row was bound. A member already there gets a prompt and no request.
        bool isFriend = FriendUIScene.listFriend.FindIndex(p => p.uid == menber.id) != -1;
        if (isFriend) {
            UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false).msg = "對方已在好友列表";
            return;
        }
        ArmyMemberListUIScene armyScene = UIManager.Instance.GetUI<ArmyMemberListUIScene>("Panel_ArmyMemberList");
        armyScene.SendRequest();
        GameManager.Instance.NetworkManager.SendReqAddFriend(menber.id);
        OperationOnClick();
    }
    void OnDestroy() {
        btn_AddFriend= null;
        Btn_ConvertArmy= null;
        btn_ChangeJob2= null;
        btn_ChangeJob1= null;
        btn_1= null;
        Sprite_btns=null;
        Label_BattleForce=null;
        Label_State=null;
        Label_Job=null;
        Label_Lv=null;
        Label_Name=null;
        Sprite_PlayerHeadIcon=null;
    }
}
