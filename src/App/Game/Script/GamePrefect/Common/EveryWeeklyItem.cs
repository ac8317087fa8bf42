/*
 * Fills one weekly quest row: after the base setup, it shows the quest's description and its
 * progress as current value over needed value, for example 3/7.
 */
using UnityEngine;
using GameData;
using warprotocol;

public class EveryWeeklyItem : QuestBasicItem
{
     public override void SetItem(SCQuestProperty property,OneQuest quest,float propInterval, PayActivityUIScene payInstance)
    {
        base.SetItem(property, quest, propInterval, payInstance);
        UILabel labelDes = Global.FindChild<UILabel>(this.transform, "Label_Des");
        labelDes.text = property.Description;
        UILabel labelLoginDay = Global.FindChild<UILabel>(this.transform,"DiamondNum");
        labelLoginDay.text = quest.val + "/" + quest.needval;
    }
}
