/*
 * Adds a plain "val/needval" progress label to the quest row.
 */
using UnityEngine;
using warprotocol;

public class SumConsumItem : QuestBasicItem
{
    public override void SetItem(SCQuestProperty property, OneQuest quest, float propInterval,
                                                                    PayActivityUIScene payInstance)
    {
        base.SetItem(property, quest, propInterval, payInstance);
        UILabel numLabel = Global.FindChild<UILabel>(transform, "DiamondNum");
        // The value is shown as it is, with no type-based override.
        numLabel.text = quest.val + "/" + quest.needval;
    }
}
