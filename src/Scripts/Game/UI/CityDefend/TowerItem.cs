/*
 * Caches the widgets of one tower row in TowerBuildUIScene's grid, finding each one by child path
 * in Awake. That scene fills the labels, sets the button's click handler and writes towerId, which
 * its click handler reads back.
 */
using UnityEngine;

public class TowerItem : MonoBehaviour
{
    public UILabel cityName;
    public UISprite icon;
    public UILabel label_att;
    public UILabel label_HP;
    public UILabel label_defend;
    public UILabel label_arrow;
    public UILabel Label_UnlockLv;
    public UILabel label_useGold;
    public UIButton btn_tower;
    public GameObject noUnlock;

    public int towerId;

    void Awake()
    {
        icon = Global.FindChild<UISprite>(transform, "Sprite_TowerIcon");
        cityName = Global.FindChild<UILabel>(transform, "Label_TowerName");
        label_att = Global.FindChild<UILabel>(transform, "Sprite_Att/Label");
        label_HP = Global.FindChild<UILabel>(transform, "Sprite_HP/Label");
        label_defend = Global.FindChild<UILabel>(transform, "Sprite_Defend/Label");
        label_arrow = Global.FindChild<UILabel>(transform, "Sprite_DefendArrow/Label");
        label_useGold = Global.FindChild<UILabel>(transform, "Label_GoldNum");
        btn_tower = GetComponent<UIButton>();

        // Label_UnlockLv is looked up under Sprite_IsUnlock, so that child must exist first.
        noUnlock = Global.FindChild(transform, "Sprite_IsUnlock");
        Label_UnlockLv = Global.FindChild<UILabel>(noUnlock.transform,"Label_UnlockLv");
    }

    /// <summary>
    /// Drops the widget references when the row is destroyed.
    /// </summary>
    void OnDestroy()
    {
        icon = null;
        cityName = null;
        label_att = null;
        label_HP = null;
        label_defend = null;
        label_arrow = null;
        Label_UnlockLv = null;
        label_useGold = null;
        btn_tower = null;
        noUnlock = null;
    }
}
