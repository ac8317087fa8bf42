/*
 * Shows one quest row with its reward icons and a claim button, and its subclasses add a progress
 * label on top. SetItem parses the reward string into id and amount arrays, hands them to the
 * payment activity scene for layout, and then calls FlushState. Clicking the button registers this
 * row with the scene and requests the quest's reward.
 */
using UnityEngine;
using System.Collections.Generic;
using warprotocol;

public class QuestBasicItem : MonoBehaviour {

    public OneQuest quest;
    private SCQuestProperty property;
    private PayActivityUIScene payActiInstance;
    public List<int[]> listProp = new List<int[]>(); 

    protected void Start()
    {
        // Assignment replaces any handler already on the button instead of adding another.
        Global.FindChild<UISceneWidget>(transform, "Btn_Get").OnMouseClick = GetOnClick;
    }
    public virtual void SetItem(SCQuestProperty property, OneQuest quest, float propInterval,
                                                                        PayActivityUIScene payInstance)
    {
        // A null property or quest returns before anything is stored, leaving the row's previous
        // content as it was.
        if (property == null || quest == null) { return; }
        this.payActiInstance = payInstance;
        this.property = property;
        this.quest = quest;
        
        listProp.Clear();
        string[] allProps = DataManager.Instanta.TrimEnd(property.reward, '|');
        foreach (string propStr in allProps) {
            int[] propitem =  DataManager.Instanta.StrConvertInts(propStr, ':');
            listProp.Add(propitem);
        }
		Transform tra = Global.FindChild<Transform>(transform, "Props");
		// The scene lays out the icons, and icon presses come back through PropOnPress with this
		// row's reward list.
		payActiInstance.LoadProp (tra, listProp, propInterval, PropOnPress);
        FlushState();
    }

    public virtual void FlushState()
    {
        GameObject yetDrawLb = Global.FindChild(transform, "Label_YetDrwd");
        GameObject noReachLb = Global.FindChild(transform, "Label_NoReach");
        GameObject getBtn = Global.FindChild(transform, "Btn_Get");
        // Checks run in order: flag 1 means the reward was already claimed, which wins even if
        // progress is complete, then progress of val at least needval shows the button, and
        // otherwise the not-reached label is shown.
        if (quest.flag == 1)
        {
            getBtn.SetActive(false);
            yetDrawLb.SetActive(true);
            noReachLb.SetActive(false);
        }
        else if (quest.val >= quest.needval)
        {
            getBtn.SetActive(true);
            yetDrawLb.SetActive(false);
            noReachLb.SetActive(false);
        }
        else
        {
            getBtn.SetActive(false);
            yetDrawLb.SetActive(false);
            noReachLb.SetActive(true);
        }
    }

    protected virtual void GetOnClick(UISceneWidget widget)
    {
        // The scene is told which row made the claim before the request goes out; MissionFlag is
        // set to the quest type just before the single-quest reward request is sent.
        payActiInstance.questItem = this;
        List<int> requestQuestIDList = new List<int>();
        requestQuestIDList.Add(quest.questid);
        payActiInstance.SendRequest();
        MissionFlagExecu.MissionFlag = quest.type;
        GameManager.Instance.NetworkManager.SendGetMissionRewardReq(requestQuestIDList);
    }

    protected virtual void PropOnPress(UISceneWidget widget, bool isDown)
    {
        payActiInstance.PropOnPress(widget, isDown,listProp);
    }
}
