/*
 * Shows the player's army member list and pending join applications, and keeps both in sync with
 * server broadcasts. The member and applicant lists are static, so they outlive the panel and are
 * shared by every instance. AwakeInit loads the row prefabs, finds the widgets and fills two
 * GridBuffers from those lists. While the panel is open, ResponseHandler changes each static list
 * together with its grid. When the panel is closed, the static ArmyResponse changes only the
 * lists, so the next opening builds its grids from current data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using GameData;
using warprotocol;

public class ArmyMemberListUIScene : UIScene {

    /// <summary>
    /// Members of the current army. It is static, so entries added while the panel is closed appear
    /// when it next opens. LeaveArmyMember clears it when the local player leaves.
    /// </summary>
    public static List<OneMember> listMenber = new List<OneMember>();
    /// <summary>
    /// Pending applicants. Both add paths skip an id that is already present, so one player has at
    /// most one entry.
    /// </summary>
    public static List<OneMember> listApplyMenber = new List<OneMember>();
    /// <summary>
    /// The local player's entry. When it is null, ApprovePropm fills it by matching the user's uid
    /// against listMenber.
    /// </summary>
    public static OneMember myMember;
    UIGrid Grid_Menber;
    GridBuffer menberGridBuffer;
    GridBuffer approveGridBuffer;
    /// <summary>
    /// The approval row waiting for a server reply. Both the ASK_REQ response and its error case
    /// read it.
    /// </summary>
    public ApproveItem soonApprove;
    GameObject menberItemPrefab;
    GameObject approveItemPrefab;
    public Transform Sprite_DragTrans;
    UISceneWidget widgetExit;
    UILabel Label_ArmyMenberSum;
    /// <summary>
    /// Stays 0 when constant 38 is missing, so the label then reads "n/0".
    /// </summary>
    int armyMaxMenberNumber;

    /// <summary>
    /// The grids must be found before LoadingMenberItem and LoadingApproveItem run, because both
    /// write prefabGo and data into them.
    /// </summary>
    protected override void AwakeInit() {

        menberItemPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/NewArmyGroup/MenberItem");
        approveItemPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/NewArmyGroup/ApproveItem");
        widgetExit = Global.FindChild<UISceneWidget>(transform, "Btn_ExitArmy");
        widgetExit.OnMouseClick = LeaveOnClick;
        
        Sprite_DragTrans = Global.FindChild<Transform>(transform, "Sprite_Drag");

        //滚动试图成员列表

        menberGridBuffer = Global.FindChild<GridBuffer>(transform, "Logic/MenberList/Sprite_Drag/Scroll View/Grid");
        Grid_Menber = menberGridBuffer.GetComponent<UIGrid>();

        //滚动试图成员申请列表

        approveGridBuffer = Global.FindChild<GridBuffer>(transform, "Logic/ApplyList/Sprite_Drag/Scroll View/Grid");
        Grid_Menber = menberGridBuffer.GetComponent<UIGrid>();

        //关闭界面按钮
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        Label_ArmyMenberSum = Global.FindChild<UILabel>(this.transform, "Logic/Label_MemberNum");
        // With 5 members and a constant value of 30, the label reads "5/30".
        if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(38))
        {
            armyMaxMenberNumber = (int)GameManager.Instance.LocalPBConstParaProperty[38].num;
        }
        Label_ArmyMenberSum.text = listMenber.Count + "/" + armyMaxMenberNumber.ToString();
        LoadingMenberItem();
        LoadingApproveItem();
        ApproveRedPrompt();
       
    }

    void Start()
    {

        AdaptScreen();
    }

    /// <summary>
    /// Copies the member list into a new ArrayList for SetListData. The prefab must be set before
    /// that call. After this, any member removed from listMenber must also be removed from
    /// menberGridBuffer.
    /// </summary>
    void LoadingMenberItem() {
        int count = listMenber.Count;
        //1.克隆对应数量的按钮
        ArrayList tempList = new ArrayList((ICollection)listMenber);
        menberGridBuffer.prefabGo = menberItemPrefab;
        menberGridBuffer.SetListData(tempList, SetMenberItemInfo);

    }

    /// <summary>
    /// Runs once per row. It gives the row its member together with myMember, the viewer's own
    /// entry.
    /// </summary>
    void SetMenberItemInfo(object data, Transform trans) {
        OneMember member = data as OneMember;
        //填充内容
        trans.GetComponent<MenberItem>().SetMenberItemInfo(member,myMember);

    }




    /// <summary>
    /// Same pattern as LoadingMenberItem, built from a copy of listApplyMenber.
    /// </summary>
    void LoadingApproveItem() {
        ArrayList tempList = new ArrayList();
        tempList.AddRange(listApplyMenber);
        //1.克隆对应数量的按钮
        approveGridBuffer.prefabGo = approveItemPrefab;
        approveGridBuffer.SetListData(tempList, SetApproveItemInfo);

    }

    void SetApproveItemInfo(object data, Transform trans)
    {
        //填充内容
        ApproveItem approveItems = trans.GetComponent<ApproveItem>();
        //find要处理的成员
        OneMember member = data as OneMember;
        approveItems.SetApproveItemInfo(member,myMember);
    }
    //审批红点
    public static bool ApprovePropm()
    {
        if (myMember == null)
        {
            myMember = listMenber.Find(p => p.id == GameManager.Instance.UserInfo.uid);
        }
        return listApplyMenber.Count > 0 && myMember.job > 1;
    }
  

    /// <summary>
    /// Sets the panel's own red dot from the same rule used elsewhere.
    /// </summary>
    void ApproveRedPrompt()
    {
        Global.FindChild(transform, "Logic/ApprovalRed").SetActive(ApprovePropm());
       
    }
    /// <summary>
    /// Chooses one of three paths by the player's own job. Any job other than 3 asks to leave. Job
    /// 3 as the only member asks to dismiss the army. Job 3 with other members only shows a prompt
    /// to transfer the role first. The request is sent only when the box's commonHandler fires.
    /// </summary>
    void LeaveOnClick(UISceneWidget widget)
    {
        //退出军团
        if (myMember.job != 3)
        {
            RechargeBox rb = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox");
            rb.CommonPromptBox();
            rb.Content.text = "您將退出軍團!";
            rb.commonHandler = ExitTwoPanelConfirm;
        }
        else if (listMenber.Count == 1)
        {
            RechargeBox rb = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox");
            rb.CommonPromptBox();
            rb.Content.text = "您將解散軍團!";
            rb.commonHandler = DismissTwoPanelConfirm;
        }
        else
        {
            QuickPromptUIScene qp = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt");
            qp.msg = "你可以轉讓給其他成員";
        }

    }
 
    /// <summary>
    /// Calls SendRequest before the leave packet is sent, then records a guild-exit event.
    /// </summary>
    private void ExitTwoPanelConfirm()
    {
        SendRequest();
        GameManager.Instance.NetworkManager.SendLeaveArmy();
		ChannelManager.Instance.profilerTool.GuildEventObserve (ProfilerTools.GuildType.GuildExitNum);
    }

    private void DismissTwoPanelConfirm()
    {
        SendRequest();
        GameManager.Instance.NetworkManager.SendArmyDismiss();
    }

    /// <summary>
    /// When uid is the local player, both lists are cleared, a fresh army list is requested and the
    /// user is marked as having no army. For another uid, the member is removed from both the list
    /// and the grid only if found, and the count label is always updated. Both paths mark the grid
    /// to be repositioned.
    /// </summary>
    void LeaveArmyMember(int uid)
    {
        if (uid == GameManager.Instance.UserInfo.uid)
        {
            listMenber.Clear();
            listApplyMenber.Clear();
            UIManager.Instance.LoadNetwork(true);
            GameManager.Instance.NetworkManager.SendReqArmyList();
            GameManager.Instance.UserInfo.isHaveArmy = false;
            GameManager.Instance.UserInfo.armyInfo = null;
        }
        else
        {
            OneMember tempMenber = listMenber.Find(p => p.id == uid);
            if (tempMenber != null)
            {
                listMenber.Remove(tempMenber);
                menberGridBuffer.Remove(tempMenber);
            }
            Label_ArmyMenberSum.text = listMenber.Count + "/" + armyMaxMenberNumber.ToString();
        }
        Grid_Menber.repositionNow = true;

    }

    /// <summary>
    /// Handles server replies and broadcasts while the panel is open. Each change is applied to the
    /// static list and to the matching grid together, so the two stay aligned.
    /// </summary>
    protected override void ResponseHandler(SCPackage package)
    {
        SCPackageHead head = package.head;
        switch (head.cmd)
        {
            // Only records an analytics event.
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_T_REQ:
			ChannelManager.Instance.profilerTool.GuildEventObserve (ProfilerTools.GuildType.GuildExistNum);
                break;
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_ASK_REQ:
                // Counts a join only when the pending approval was an agreement.
                if (soonApprove.isAgree)
                {
					ChannelManager.Instance.profilerTool.GuildEventObserve (ProfilerTools.GuildType.JoinGuildNum);
                }
                break;
            //自动退出军团
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_LEAVE_REQ:
                LeaveArmyMember(GameManager.Instance.UserInfo.uid);
                break;
            //加入请求广播
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_APPLY_BROAD:

                // Each level of the packet is checked in turn, and a broadcast with any missing
                // part is ignored.
                if (package.body == null)
                    break;
                if (package.body.armygrouprsq == null)
                    break;
                if (package.body.armygrouprsq.applybroad == null)
                    break;
                OneMember member = package.body.armygrouprsq.applybroad.onemember;
                if (member == null)
                    break;
                // A repeated broadcast for the same applicant adds nothing, but both red dots are
                // still refreshed.
                int exsit = listApplyMenber.FindIndex(p => p != null && p.id == member.id);
                if (exsit == -1)
                {
                    //缓存实体
                    listApplyMenber.Add(member);
                    approveGridBuffer.AddData(member);
                }
                UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain").FlushApprovePromp();
                ApproveRedPrompt();

                break;

            // Job-change broadcast. An aftjob of 3 means the top role moved: the old holder is set
            // to job 0, the new holder gets 3, and armyInfo.name is set to the new holder's name.
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_CREATE_BROAD:
                SCArmyGroupChangeBroad changeBroad = package.body.armygrouprsq.changebroad;
                int memberId = changeBroad.playerid;
               //更具游戏对象身上的member信息找镜像列表里面的member
                OneMember targetMenber = menberGridBuffer.Find<OneMember>(p => p.id == memberId);
                // Null when no row shows this member. The else branch then updates the list entry
                // directly.
                MenberItem menberItem = menberGridBuffer.GetGameGoByData<MenberItem>(targetMenber);
                if (menberItem != null)
                {
                    //修改数据
                    if (memberId == GameManager.Instance.UserInfo.uid)
                    {
                        //如果是大将军发来的转让消息
                        if (changeBroad.aftjob == 3)
                        {
                            listMenber.Find(p => p.job == 3).job = 0;
                            myMember.job = 3;
                            GameManager.Instance.UserInfo.armyInfo.name = myMember.name;
                        }
                        else//通用成员
                        {
                            myMember.job = changeBroad.aftjob;
                        }
                        // The local job changed, and rows are drawn against myMember, so both
                        // grids are redrawn and the approval dots are recomputed.
                        approveGridBuffer.FlushGridBuffer();
                        menberGridBuffer.FlushGridBuffer();
                        UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain").FlushApprovePromp();
                        ApproveRedPrompt();

                    }
                    else
                    {
                        if (changeBroad.aftjob == 3)
                        {
                            listMenber.Find(p => p.job == 3).job = 0;
                            menberItem.menber.job = changeBroad.aftjob;
                            GameManager.Instance.UserInfo.armyInfo.name = menberItem.menber.name;
                        }
                        else
                        {
                            menberItem.menber.job = changeBroad.aftjob;
                        }

                       
                    }
                    //界面刷新
                    menberItem.SetMenberItemInfo(menberItem.menber, myMember);
                }
                else
                {
                    listMenber.Find(p => p.id == changeBroad.playerid).job = changeBroad.aftjob;

                }

                break;
            //退出军团广播
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_T_BROAD:
                LeaveArmyMember(package.body.armygrouprsq.tplayerbroad.playerid);
                break;

            //加入军团广播
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_ENTER_BROAD:

                // An accepted applicant moves from the applicant list and grid to the member list
                // and grid. The count label is then updated.
                OneMember agreeMember = package.body.armygrouprsq.askbroad.onemember;
                listMenber.Add(agreeMember);
                //更新列表数据
                menberGridBuffer.AddData(agreeMember);
                OneMember refuseMenber = listApplyMenber.Find(p => p.id == agreeMember.id);
                // Remove returns false when no applicant matched (null), so the grid is touched
                // only for a real removal.
                if (listApplyMenber.Remove(refuseMenber))
                {
                    approveGridBuffer.Remove(refuseMenber);
                }
                Label_ArmyMenberSum.text = listMenber.Count + "/" + armyMaxMenberNumber.ToString();
                UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain").FlushApprovePromp();
                ApproveRedPrompt();

                break;
            //拒绝加入军团广播
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_NO_APPLY_BROAD:
                OneMember refuseMenber2 = package.body.armygrouprsq.askbroad.onemember;
                // The same index is used for the list and the grid. This relies on both always
                // being added to and removed from together, which keeps them in the same order.
                int remove_index = listApplyMenber.FindIndex(p => p.id == refuseMenber2.id);
                if (remove_index >= 0)
                {
                    listApplyMenber.RemoveAt(remove_index);
                    approveGridBuffer.RemoveAt(remove_index);
                }
                UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain").FlushApprovePromp();
                ApproveRedPrompt();

                break;

            //解散军团广播
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_LEAVE_BROAD:

                LeaveArmyMember(package.body.armygrouprsq.leavebroad.playerid);

                break;
            //解散军团
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_DEL_REQ:
                LeaveArmyMember(GameManager.Instance.UserInfo.uid);
                UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain").Close();
                break;
            case CS_CMD.CS_REQ_CMD_FRIEND_ADD_REQ:
                UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt").msg = "已發送好友請求...";
                break;
        }
    }


    /// <summary>
    /// If the server rejects an approval, the applicant is dropped from the list and the grid
    /// anyway, and the red dots are refreshed.
    /// </summary>
    protected override void ErrorCodeHandler(SCPackageHead head)
    {
        switch (head.cmd)
        {
            //审批请求，还在等着返回请求
            case CS_CMD.CS_REQ_CMD_ARMY_GROUP_ASK_REQ:
                if (soonApprove != null)
                {
                    listApplyMenber.Remove(soonApprove.menber);
                    approveGridBuffer.Remove(soonApprove.menber);                
                    UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain").FlushApprovePromp();
                    ApproveRedPrompt();
                }
                break;
        }
    }
    /// <summary>
    /// Returns the title for a job number. Any value other than 1, 2 or 3, including 0, returns 兵勇.
    /// </summary>
    public static string GetJobByType(int type)
    {
        string job = "兵勇";
        switch (type)
        {
            case 1:
                job = "總督";
                break;
            case 2:
                job = "副將軍";
                break;
            case 3:
                job = "大將軍";
                break;

        }
        return job;
    }

    /// <summary>
    /// Entry point for army packets. If the member-list panel is open, the package is handed to it.
    /// Otherwise only the static lists and user info are updated here.
    /// </summary>
    public static void ArmyResponse(SCPackage package) {
        ArmyMemberListUIScene armyMenberListPanel = UIManager.Instance.GetUI<ArmyMemberListUIScene>("Panel_ArmyMemberList");
        if (armyMenberListPanel!=null)
        {
            armyMenberListPanel.Response(package);
        }
        else {
            SCPackageHead head = package.head;
            switch (head.cmd)
            {
                case CS_CMD.CS_REQ_CMD_ARMY_GROUP_APPLY_BROAD:
                    if (package.body == null)
                        break;
                    if (package.body.armygrouprsq == null)
                        break;
                    if (package.body.armygrouprsq.applybroad == null)
                        break;
                    OneMember member = package.body.armygrouprsq.applybroad.onemember;
                    if (member == null)
                        break;
                    int exsit = listApplyMenber.FindIndex(p => p.id == member.id);
                    if (exsit == -1)
                    {
                        //缓存实体
                        listApplyMenber.Add(member);
                    }
                    break;

                // When no member has this id, the broadcast is ignored.
                case CS_CMD.CS_REQ_CMD_ARMY_GROUP_CREATE_BROAD:
                    SCArmyGroupChangeBroad changeBroad = package.body.armygrouprsq.changebroad;
                    OneMember changeMember = listMenber.Find(p => p.id == changeBroad.playerid);
                    if (changeMember == null)
                        break;
                    if (changeBroad.aftjob == 3) {
                        GameManager.Instance.UserInfo.armyInfo.name = changeMember.name;
                    }
                    changeMember.job = changeBroad.aftjob;

                    break;
                   
                case CS_CMD.CS_REQ_CMD_ARMY_GROUP_ENTER_BROAD:

                    // Adds the member and drops any matching applicant. With no grids, no index
                    // alignment is needed.
                    OneMember agreeMember = package.body.armygrouprsq.askbroad.onemember;
                    listMenber.Add(agreeMember);
                    OneMember refuseMenber = listApplyMenber.Find(p => p.id == agreeMember.id);
                    if (refuseMenber != null)
                    {
                        listApplyMenber.Remove(refuseMenber);
                    }
                    break;
                case CS_CMD.CS_REQ_CMD_ARMY_GROUP_NO_APPLY_BROAD:
                    OneMember refuseMenber2 = package.body.armygrouprsq.askbroad.onemember;
                    listApplyMenber.Remove(listApplyMenber.Find(p => p.id == refuseMenber2.id));
                    break;

                // Removes the kicked member. If it is the local player, the army flags are
                // cleared, the main panel is closed and any "TeamPanel(Clone)" object is
                // destroyed.
                case CS_CMD.CS_REQ_CMD_ARMY_GROUP_T_BROAD:
                   int playerId = package.body.armygrouprsq.tplayerbroad.playerid;
                   OneMember leaveMenber = listMenber.Find(p => p.id == playerId);
                   listMenber.Remove(leaveMenber);
                   if (playerId == GameManager.Instance.UserInfo.uid)
                   {

                      GameManager.Instance.UserInfo.isHaveArmy = false;
                      GameManager.Instance.UserInfo.armyInfo = null;
                       ArmyMainUIScene armyMain = UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain");
                        if (armyMain) {
                            armyMain.Close();
                        }
                        GameObject armyInvite = GameObject.Find("TeamPanel(Clone)");
                        if (armyInvite != null) {
                            UnityEngine.Object.Destroy(armyInvite);
                        }
                   }
                    break;
                // Removes the member whose id is in the leave broadcast. When no member matches,
                // nothing changes.
                case CS_CMD.CS_REQ_CMD_ARMY_GROUP_LEAVE_BROAD:
                    int leavePalyerId = package.body.armygrouprsq.leavebroad.playerid;
                    OneMember leavehMenber = listMenber.Find(p => p.id == leavePalyerId);
                    listMenber.Remove(leavehMenber);

                    break;
            }
            // Runs after the switch whatever the command, so the main panel's approval prompt
            // reflects the updated lists.
            ArmyMainUIScene armyMain2 = UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain");
            if (armyMain2)
            {
                armyMain2.FlushApprovePromp();
            }
        }
        
    }





    /// <summary>
    /// Clears only instance references. The static lists are kept for the next time the panel
    /// opens.
    /// </summary>
    void OnDestroy()
    {
        Grid_Menber = null;
        menberGridBuffer = null;
        approveGridBuffer = null;
        soonApprove = null;
        menberItemPrefab = null;
        approveItemPrefab = null;
        Sprite_DragTrans = null;
        widgetExit = null;
        Label_ArmyMenberSum = null;
    }

}
