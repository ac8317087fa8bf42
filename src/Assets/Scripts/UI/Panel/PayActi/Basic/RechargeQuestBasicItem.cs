/*
 * Adds a recharge progress label to the quest row, with a diamond icon placed to its right.
 */
using UnityEngine;
using warprotocol;

public class RechargeQuestBasicItem : QuestBasicItem {

    public override void SetItem(SCQuestProperty property, OneQuest quest, float propInterval,
                                                                        PayActivityUIScene payInstance)
    {
        base.SetItem(property, quest, propInterval, payInstance);
        UILabel numLabel = Global.FindChild<UILabel>(transform, "DiamondNum");
		UnityEngine.Transform spriteDiamond = Global.FindChild<UnityEngine.Transform>(transform, "Sprite_Diamond");
		int width = 15;
        // An unfinished quest of type 24 shows 0 instead of its current value.
        if (quest.type == 24 && quest.val < quest.needval)
        {
            numLabel.text = 0 + "/" + quest.needval;
        }
        else
        {
            numLabel.text = quest.val + "/" + quest.needval;
			
        }
		if (numLabel.width > 158) {
            numLabel.fontSize = 20;
        }

		// For example, a label at x 0 with width 100 moves to x -15, and the diamond is placed at
		// 0 + 15 + 50 = 65.
		int labelXdif = numLabel.width / 2;
        Vector3 oldPos = numLabel.transform.localPosition;
        numLabel.transform.localPosition = new Vector3(oldPos.x - width , oldPos.y, oldPos.z);
        spriteDiamond.transform.localPosition = new Vector3(oldPos.x + width + labelXdif, oldPos.y, oldPos.z); 
    }
}
