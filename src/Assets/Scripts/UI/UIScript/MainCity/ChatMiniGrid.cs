/*
 * Stacks the chat items downward from y 0 in child order and stores the final offset in offseY.
 */
using UnityEngine;

/// <summary>
/// 主城小聊天框的格子：按聊天项高度自上而下排列
/// </summary>
public class ChatMiniGrid : MonoBehaviour
{
    [HideInInspector]
    public float offseY = 0;
    public float basicInvalter = 40;

    public void Reposition()
    {
        float forceY = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            MainCityChatItem item = child.GetComponent<MainCityChatItem>();
            child.localPosition = new Vector3(child.localPosition.x, forceY, 0);
            bool isText = item.chatData.type == 2 || item.chatData.type == 4;
            // Types 2 and 4 add their label height before the gap. Example: a text item with
            // height 60 followed by a type 1 item puts them at 0 and -100, and offseY ends at
            // -140.
            forceY -= (isText ? item.Label_Context.height : 0) + basicInvalter;
        }
        offseY = forceY;
    }
}
