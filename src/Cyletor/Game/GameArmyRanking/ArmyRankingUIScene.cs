/*
 * Shows a ranked list of army groups. Start sorts listArmyInfo, hands it to gridBuffer with
 * SetArmyInfo as the per-row callback, then fills in the player's own rank and row. SetBasicInfo
 * fills the fields that list rows and the player's row share. listArmyInfo must be set before
 * Start runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameData;
using warprotocol;

public class ArmyRankingUIScene : UIScene {

    /// <summary>
    /// Start reorders this list in place, so each row's rank comes from its position here.
    /// </summary>
    public List<SCArmyGroupInfo> listArmyInfo;

    GridBuffer gridBuffer;

    void Start()
    {
        //关闭界面按钮
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        gridBuffer = Global.FindChild<GridBuffer>(transform, "Logic/ListInfo/Sprite_Drag/Scroll View/Grid_Army");
        gridBuffer.prefabGo = Global.FindChild(transform, "Logic/ListInfo/Sprite_Drag/ArmyItem");  
        // Compares exp first and looks at num only when exp is equal.
        CollectionHelper.Sort(listArmyInfo, (p1, p2) => { return p1.exp > p2.exp || (p1.exp == p2.exp && p1.num > p2.num); });
        gridBuffer.SetListData(listArmyInfo, SetArmyInfo);
        //自己的排名
        UILabel labelMyArmyIndex = Global.FindChild<UILabel>(transform, "Logic/ListInfo/Label_ArmySort");
        int myArmyId = GameManager.Instance.UserInfo.armyInfo.id;
        // FindIndex returns -1 when the player's army is absent, so the label then shows 0.
        int myIndex = listArmyInfo.FindIndex(p => p.id == myArmyId);
        labelMyArmyIndex.text = (myIndex + 1).ToString();
        Transform itemTransfor = Global.FindChild(transform, "Logic/ListInfo/MyArmyItem").transform;
        SetBasicInfo(itemTransfor, GameManager.Instance.UserInfo.armyInfo);
        AdaptScreen();
    }

void SetArmyInfo(object data, Transform trans)
    {

        SCArmyGroupInfo army = data as SCArmyGroupInfo;
        // The rank is the row's position in the sorted list; if one object is listed twice,
        // IndexOf returns the first.
        int index = listArmyInfo.IndexOf(army);

        UISprite sprite_rank = trans.GetComponent<UISprite>();
        UISprite sprite_sort = Global.FindChild<UISprite>(trans, "Sprite_NameSort");
        UILabel label_sort = Global.FindChild<UILabel>(trans, "Label_NameSort");
        sprite_sort.gameObject.SetActive(index < 3);
        label_sort.gameObject.SetActive(index >= 3);
        //改变底板
        if (index < 3)
        {
            sprite_rank.spriteName = (23034 + index).ToString();
            sprite_sort.spriteName = (23044 + index).ToString();
        }
        else
        {
            sprite_rank.spriteName = 23037.ToString();
            label_sort.text = (index + 1).ToString();
        }

        SetBasicInfo(trans, army);
    }

    void SetBasicInfo(Transform trans,SCArmyGroupInfo armyInfo) {
        UILabel labelLv = Global.FindChild<UILabel>(trans, "Label_ArmyLv");
        UILabel armyName = Global.FindChild<UILabel>(trans, "Label_ArmyName");
        UILabel initiateName = Global.FindChild<UILabel>(trans, "Label_ArmyInitiate");
        UILabel personSum = Global.FindChild<UILabel>(trans, "Label_ArmyPersonSum");
        bool isPEQ;
        labelLv.text = "LV " + ExtraHelper.ComputeLvByExp(armyInfo.exp, out isPEQ, p => p.Legionlv);
        armyName.text = armyInfo.armygroupname;
        initiateName.text = armyInfo.name;
        personSum.text = armyInfo.num.ToString();
        UISprite iconSprite = Global.FindChild<UISprite>(trans, "Sprite_Icon");
        // A zero or unknown icon id is replaced by a default before the dictionary lookup, so that
        // lookup doesn't fail on a missing key; the change is written back into armyInfo.
        if (armyInfo.icon == 0)
        {
            armyInfo.icon = 130004;
        }
        if (!GameManager.Instance.LocalPBEquipDictionary.ContainsKey(armyInfo.icon))
        {
            armyInfo.icon = 130004;
        }
        iconSprite.spriteName = GameManager.Instance.LocalPBEquipDictionary[armyInfo.icon].Resources;
    }
void OnDestroy()
    {
        gridBuffer = null;
    }

}
