/*
 * Lays child chat items out top to bottom, each aligned to the first child's x, and stores the
 * total downward (negative) offset in offseY.
 */
using UnityEngine;
/// <summary>
/// 重新整理ItemView计算
/// </summary>
public class ChatGrid : MonoBehaviour
{
    [HideInInspector]
    public float offseY = 0;
    public float basicInvalter = 40;

    void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        float forceY = 0;
        float forceX = 0;
        int childCount = transform.childCount;
        if (childCount > 0)
        {
            forceX = transform.GetChild(0).localPosition.x;
        }
        for (int i = 0; i < childCount; i++)//从0位置开始编码
        {
            Transform child = transform.GetChild(i);

            ChatItem item = child.GetComponent<ChatItem>();

            child.localPosition = new Vector3(forceX, forceY, 0);
            // Channel -1 items take height + gap - 50, type 3 items a fixed 50 + gap, and the rest
            // height + gap. For example, two items of height 100 with a gap of 40 sit at 0 and
            // -140, giving an offseY of -280.
            if (item.chatData.channel == -1)
            {
                forceY -= item.Sprite_ContentView.height + basicInvalter - 50;
            }
            else if (item.chatData.type == 3)
            {
                forceY -= 50 + basicInvalter;
            }
            else
            {
                forceY -= item.Sprite_ContentView.height + basicInvalter;
            }
        }
        offseY = forceY;
    }
}
