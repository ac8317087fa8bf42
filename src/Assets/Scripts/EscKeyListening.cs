/*
 * Each frame, a second Escape release within two seconds of the first pauses the game and logs
 * out; ResetKeyValue re-arms the check afterwards.
 */
using UnityEngine;

public class EscKeyListening:MonoBehaviour
{
    private int pressCount;     //按下ESC的次数
    private float firstTime;    //按下ESC的第一次
    private bool isShow;        //防止用户二次点击ESC，导致触发退出登陆的方法

    private void Update()
    {
        ListenEscKey();
    }

    public void ResetKeyValue()
    {
        pressCount = 0;
        isShow = false;
    }

    private void ListenEscKey()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !isShow)
        {
            pressCount++;
            if (pressCount == 1)
            {
                firstTime = Time.realtimeSinceStartup;
            }
            if (pressCount >= 2)
            {
                float diff = Time.realtimeSinceStartup - firstTime;
                if (diff < 2f)
                {
                    isShow = true;
                    // ResetKeyValue leaves the time scale at zero.
                    Time.timeScale = 0;
                    ChannelManager.Instance.mChannel.Logout();
                }
                else
                {
                    // A late second press is dropped, not kept as a new first press: presses at 0s
                    // and 3s need two more presses.
                    pressCount = 0;
                    isShow = false;
                }
            }
        }
    }


}
