/*
 * Plays a scrolling text banner: each call to FinishMarqueePush shows one string, taking one-off
 * queued messages first and otherwise stepping through the looping list. When the looping list
 * runs out, it waits a cooldown, then resets the index and starts again. The lists and the index
 * are static, so every instance shares them.
 */
using UnityEngine;
using System.Collections.Generic;
public class MarqueePanelControl : MonoBehaviour
{//跑马灯界面的挂载脚本

    public static List<string> MarqueeContentQueue = new List<string>();//插队报跑马灯的数据队列
    public static List<string> CirculationMarqueeContentQueue = new List<string>();//循环播放跑马灯的数据队列
    private static int circulationIndex;//循环条目指针
    private static int circulationTime;
    public void FinishMarqueePush()
    {//跑马灯完成一次传送后触发的函数
        if (MarqueeContentQueue.Count > 0)
        {
            #region 插队处理
            // Cancels any scheduled FinishMarqueePush call so the queued message plays now.
            if (IsInvoking("FinishMarqueePush"))
                CancelInvoke("FinishMarqueePush");
            #endregion
            // Moves the index back to the start if the looping list has shrunk or has been fully
            // played.
            if (circulationIndex >= CirculationMarqueeContentQueue.Count)
                circulationIndex = 0;
            string content = MarqueeContentQueue[0];

            MarqueeCirculationPlay(content)
                ;
            MarqueeContentQueue.RemoveAt(0);
        }
        else if (CirculationMarqueeContentQueue.Count > 0&& circulationIndex < CirculationMarqueeContentQueue.Count)
        {
            string content = CirculationMarqueeContentQueue[circulationIndex];
            MarqueeCirculationPlay(content);
            circulationIndex++;
        }
        else if (CirculationMarqueeContentQueue.Count > 0 && circulationIndex >= CirculationMarqueeContentQueue.Count)
        {
            // After the last looping entry, waits MarqueeCirculationCD seconds before restarting
            // from the first entry.
            Invoke("RecoverMarqueeCirculation",GameManager.Instance.MarqueeCirculationCD);
        }
    }

    private void RecoverMarqueeCirculation()
    {
        circulationIndex = 0;
        FinishMarqueePush();        
    }
   
    private void MarqueeCirculationPlay(string content)
    {
        // Allows 21 units per character, so 10 characters give a width of 210 and a tween end x of
        // -440.
        int contentLength = content.Length*21;
        transform.Find("ContentText").GetComponent<UILabel>().width = contentLength;
        transform.Find("ContentText").GetComponent<UILabel>().text = content;
        transform.Find("ContentText").GetComponent<TweenPosition>().to = new Vector3(-230 - contentLength, 0, 0);
        // Distance divided by 115 keeps the speed constant; from x 0 to -440 takes about 3.83
        // seconds.
        transform.Find("ContentText").GetComponent<TweenPosition>().duration = Mathf.Abs(transform.Find("ContentText").GetComponent<TweenPosition>().to.x - transform.Find("ContentText").GetComponent<TweenPosition>().from.x) / 115;
        transform.Find("ContentText").GetComponent<TweenPosition>().enabled = true;
        transform.Find("ContentText").GetComponent<TweenPosition>().ResetToBeginning();
    }

    void OnDisable()
    {
        // Drops pending restarts so they cannot fire while disabled.
        CancelInvoke();
    }
    void OnDestroy()
    {
        CancelInvoke();
    }
}
