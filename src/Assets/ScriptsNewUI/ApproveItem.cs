/*
 * One row in the army's join-application list: it shows an applicant and lets the viewer approve
 * or refuse them. Awake caches the child widgets by name and wires the two buttons, so it must run
 * before SetApproveItemInfo fills the row from a OneMember. Each click first checks that the
 * applicant is still in ArmyMemberListUIScene.listApplyMenber. If not, the row removes itself. If
 * so, it calls the list scene's SendRequest, sends the decision with NetworkManager.SendApprove,
 * and leaves itself in the scene's soonApprove field with the choice recorded in isAgree.
 */
using UnityEngine;

using System;
using GameData;
using warprotocol;

public class ApproveItem : MonoBehaviour
{
    private UISprite Sprite_PlayerHeadIcon;
    private UILabel Label_Name;
    private UILabel Label_Lv;
    private UILabel Label_Job;
    private UILabel Label_State;
    private UILabel Label_BattleForce;

    private UIButton onApproveBtn;
    private UIButton Refuse;

    /// <summary>
    /// Last decision sent from this row: true after approve (flag 0), false after refuse (flag 1).
    /// </summary>
    public bool isAgree;

    /// <summary>
    /// Applicant shown by this row; the click handlers use it for the list lookup and for the id
    /// they send.
    /// </summary>
    public OneMember menber;
	
	// Use this for initialization
	void Awake () {
        // Children are found by exact name under this transform, so renaming a prefab child leaves
        // its field null and fails on first use.
        Sprite_PlayerHeadIcon = Global.FindChild<UISprite>(transform, "Sprite_PlayerHeadIcon");
        Label_Name = Global.FindChild<UILabel>(transform, "Label_Name");
        Label_Lv = Global.FindChild<UILabel>(transform, "Label_Lv");
        Label_Job = Global.FindChild<UILabel>(transform, "Label_Job");
        Label_State = Global.FindChild<UILabel>(transform, "Label_State");
        Label_BattleForce = Global.FindChild<UILabel>(transform, "Label_BattleForce");
        onApproveBtn = Global.FindChild<UIButton>(transform, "Btn_OnApprove");
        onApproveBtn.onClick.Add(new EventDelegate(ApproveItemAgreeOnClick));
        Refuse = Global.FindChild<UIButton>(transform, "Btn_Refuse");
        Refuse.onClick.Add(new EventDelegate(ApproveItemRefuseOnClick));
        // The member-list panel is looked up once here, and both click handlers call into it.
        armyMemberInfo = UIManager.Instance.GetUI<ArmyMemberListUIScene>("Panel_ArmyMemberList");
	}

    public void SetApproveItemInfo(OneMember menber,OneMember myMember)
    {
        // For the logged-in user's own entry, level and name come from local UserInfo and are
        // written back into the passed object.
        if (menber.id == GameManager.Instance.UserInfo.uid) 
        { 
            menber.lv = GameManager.Instance.UserInfo.lv;
            menber.name = GameManager.Instance.UserInfo.name;
        }
        Sprite_PlayerHeadIcon.spriteName = menber.res.ToString();
        Label_Name.text = menber.name;
        Label_Lv.text = menber.lv.ToString();
        Label_Job.text = ArmyMemberListUIScene.GetJobByType(menber.job);
        Label_BattleForce.text = menber.combatval.ToString();
        // An online value of 0 shows a fixed status in green; any other value goes through
        // Global.GetDateTime with a suffix, in dark red.
        if (menber.online == 0)
        {
            Label_State.text = "在線";
            Label_State.color = new Color(0.015686275f, 0.38431373f, 0.015686275f);
        }
        else
        {
            Label_State.text = Global.GetDateTime(menber.online) + "前登錄";
            Label_State.color = new Color(0.5529412f, 0, 0);
        }
        this.menber = menber;
        // Only a viewer whose job is above 1 gets the buttons; for example job 2 sees both, job 1
        // or 0 sees neither.
        if (myMember.job > 1)
        {
            onApproveBtn.gameObject.SetActive(true);
            Refuse.gameObject.SetActive(true);
        }
        else
        {
            Refuse.gameObject.SetActive(false);
            onApproveBtn.gameObject.SetActive(false);
        }
        
        this.menber = menber;
    }

    ArmyMemberListUIScene armyMemberInfo;

    private void ApproveItemAgreeOnClick()
    {
        // The application was already handled elsewhere, so the row drops out instead of sending a
        // second decision.
        if (!ArmyMemberListUIScene.listApplyMenber.Contains(menber))
        {
            // The parent grid is fetched before Destroy; the null check covers a row that is not
            // under a UIGrid.
            UIGrid table = transform.parent.GetComponent<UIGrid>();
            Destroy(gameObject);
            if (table) { table.Reposition();}
            return;
        }
        // The list scene's SendRequest runs before the network send; flag 0 means approve.
        armyMemberInfo.SendRequest();
        GameManager.Instance.NetworkManager.SendApprove(menber.id, 0);
        armyMemberInfo.soonApprove = this;
        isAgree = true;
    }

    private void ApproveItemRefuseOnClick()
    {
        if (!ArmyMemberListUIScene.listApplyMenber.Contains(menber))
        {
            UIGrid table = transform.parent.GetComponent<UIGrid>();
            Destroy(gameObject);
            if (table) { table.Reposition(); }
            return;
        }
        armyMemberInfo.SendRequest();
        // Flag 1 means refuse; otherwise the steps are the same as for approve.
        GameManager.Instance.NetworkManager.SendApprove(menber.id, 1);
        armyMemberInfo.soonApprove = this;
        isAgree = false;
    }

    private void ApproveItemOnClick()
    {

    }

    /// <summary>
    /// Drops the cached widget references when the row is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        Sprite_PlayerHeadIcon = null;
        Label_BattleForce = null;
        Label_Name = null;
        Label_Lv = null;
        Label_Job = null;
        Label_State = null;
        onApproveBtn = null;
        Refuse = null;
    }
}
