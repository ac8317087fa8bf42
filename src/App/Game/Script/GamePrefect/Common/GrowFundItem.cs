/*
 * Shows a quest row whose grade label is the condition value plus a suffix. Claiming is blocked
 * with a quick prompt until the static growth-fund purchase flag on PayActivityUIScene is set, and
 * the early return keeps the base claim logic from running.
 */
using UnityEngine;
using warprotocol;

public class GrowFundItem : QuestBasicItem
{
    public void SetItem(SCQuestProperty property, OneQuest quest, float propInterval, PayActivityUIScene payInstance)
    {
        base.SetItem(property, quest, propInterval, payInstance);
        UILabel labelGradeStr = Global.FindChild<UILabel>(this.transform, "Label_Grade");
        labelGradeStr.text = property.condval.ToString() + "級";
    }


    protected override void GetOnClick(UISceneWidget widget)
    {
        if (!PayActivityUIScene.isBuyGrowFund)
        {
            UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true).msg = "需要購買成長基金";
            return;
        }
        base.GetOnClick(widget);
    }
}
