/*
 * One row in the list of armies a player can apply to join. Awake caches the row's labels, icon
 * and join button, and looks up the ArmyList panel. SetArmyItemInfo then fills the row from an
 * SCArmyGroupInfo and keeps it for the click. A join click is ignored if the army's id is already
 * in ArmyListUIScene.listApplyFlag. Otherwise it calls the panel's SendRequest, stores this row in
 * applyArmyItem and sends the application.
 */
using UnityEngine;

using warprotocol;
using GameData;

public class ArmyItem : MonoBehaviour
{
    private UILabel Label_ArmyName;
    private UILabel Label_ArmyInitiate;//军团发起人
    private UILabel Label_ArmyLv;
    private UILabel Label_ArmyPersonSum;//军团长（玩家），人数
    private UISprite armyIcon;
    public UILabel joinBtn_Label;
    /// <summary>
    /// Set by SetArmyItemInfo; JointOnClick reads its id, so a row must be filled before it can be
    /// clicked.
    /// </summary>
    public SCArmyGroupInfo _armyItemInfo;
    ArmyListUIScene armyGroupUIscene;
	// Use this for initialization
	void Awake () {
        Label_ArmyName = Global.FindChild<UILabel>(transform, "Label_ArmyName");
        Label_ArmyInitiate = Global.FindChild<UILabel>(transform, "Label_ArmyInitiate");
        Label_ArmyLv = Global.FindChild<UILabel>(transform, "Label_ArmyLv");
        Label_ArmyPersonSum = Global.FindChild<UILabel>(transform, "Label_ArmyPersonSum");
        armyIcon = Global.FindChild<UISprite>(transform, "Sprite_Icon");
        armyGroupUIscene = UIManager.Instance.GetUI<ArmyListUIScene>("Panel_ArmyList");
        joinBtn_Label = Global.FindChild<UILabel>(transform, "JoinBtn/Label_F");
        Global.FindChild<UIButton>(transform, "JoinBtn").onClick.Add(new EventDelegate(JointOnClick));
	}

    public void SetArmyItemInfo(SCArmyGroupInfo armyItemInfo)
    {
        bool isMax = false;
        _armyItemInfo = armyItemInfo;
        Label_ArmyName.text = armyItemInfo.armygroupname;
        Label_ArmyInitiate.text = armyItemInfo.name;
        // Level is derived from the army's exp by ComputeLvByExp, which reads each
        // PBUpgradeProperty's Legionlv; the isMax result is not used.
        Label_ArmyLv.text = "LV " + (ExtraHelper.ComputeLvByExp(armyItemInfo.exp, out isMax, delegate (PBUpgradeProperty p) { return p.Legionlv; })).ToString();
        Label_ArmyPersonSum.text = armyItemInfo.num.ToString();
        // An icon of 0, or one missing from LocalPBEquipDictionary, is replaced by 130004 and
        // written back into the passed info object. The lookup below relies on that key existing.
        if (armyItemInfo.icon == 0)
        {
            armyItemInfo.icon = 130004;
        }
        if (!GameManager.Instance.LocalPBEquipDictionary.ContainsKey(armyItemInfo.icon))
        {
            armyItemInfo.icon = 130004;
        }
        armyIcon.spriteName = GameManager.Instance.LocalPBEquipDictionary[armyItemInfo.icon].Resources;
        // The button text reflects whether this army's id is already in the shared applied set.
        if (ArmyListUIScene.listApplyFlag.Contains(_armyItemInfo.id))
        {
            joinBtn_Label.text = "已申请";
        }
        else { joinBtn_Label.text = "申请"; }
    }

    private void JointOnClick()
    {
        // An army that was already applied to does nothing on click; otherwise the request is sent
        // with this army's id.
        if (ArmyListUIScene.listApplyFlag.Contains(_armyItemInfo.id)) { return; }
        armyGroupUIscene.SendRequest();
        armyGroupUIscene.applyArmyItem = this;
        GameManager.Instance.NetworkManager.SendArmyApply(_armyItemInfo.id);
    }

    private void OnDestroy()
    {
        Label_ArmyName = null;
        Label_ArmyInitiate = null;
        Label_ArmyLv = null;
        Label_ArmyPersonSum = null;
        armyIcon = null;
        joinBtn_Label = null;
    }
}
