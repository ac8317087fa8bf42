/*
 * Fills a quest row after the base setup by writing the description and the bracketed progress, so
 * a val of 2 and a needval of 5 make the number label read (2/5).
 */
using UnityEngine;
using warprotocol;
using GameData;

public class ExtendPeopleItem : QuestBasicItem
{
    public override void SetItem(SCQuestProperty property,OneQuest quest,float propInterval, PayActivityUIScene payInstance)
    {
        base.SetItem(property, quest, propInterval, payInstance);

        UILabel labDes = Global.FindChild<UILabel>(this.transform, "Label_Des");
        UILabel labNumEnd = Global.FindChild<UILabel>(this.transform, "Label_Num");
        labNumEnd.text = "("+quest.val+"/"+quest.needval+")";
        labDes.text = property.Description;
    }
}
