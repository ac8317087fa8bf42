/*
 * After the base state refresh, this hides the diamond count and the diamond sprite when the quest
 * flag is 1, and shows them for any other flag.
 */
using UnityEngine;
using GameData;
using warprotocol;

public class EveryConsumeItem : RechargeQuestBasicItem
{
    public override void FlushState()
    {
        base.FlushState();
        GameObject diamondNumGo = Global.FindChild(this.transform, "DiamondNum");
        GameObject giftGo = Global.FindChild(this.transform, "Sprite_Diamond");
        diamondNumGo.SetActive(quest.flag != 1);
        giftGo.SetActive(quest.flag != 1);
    }
      
}
