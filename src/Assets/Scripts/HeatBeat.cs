/*
 * Sends a heartbeat through a network manager on a repeating timer, and handles lost connectivity
 * by stopping that timer and showing a warning whose OK button reloads the game. Init schedules
 * beginTheHeatBeat every HeatBeat_Interval seconds (90 by default) with no initial delay, and each
 * call sends the current user's uid. checkSelfNetwork reads Unity's reachability and calls
 * lostConnect only for NotReachable. networkManager must be assigned before Init, since the first
 * send is scheduled with zero delay.
 */
using Common.Audio;
using GameTool;
using System;
using UnityEngine;
using XTool;

public class HeatBeat : GameBehaviour
{
    public static float HeatBeat_Interval = 90f;

    public static float HeatBeat_Once = 5f;

    public static float Reachability_Interval = 30f;

    [HideInInspector]
    public UnityNetwork.NetworkManager networkManager;

    [SerializeField]
    private float _heatBeatTimer;

    private static Action bar;

    public void Init()
    {
        // The method is looked up by its name string, so renaming beginTheHeatBeat breaks both
        // this call and the CancelInvoke in lostConnect.
        base.InvokeRepeating("beginTheHeatBeat", 0f, HeatBeat.HeatBeat_Interval);
    }

    private void checkSelfNetwork()
    {
        XDebug.Log("网络检测:" + Application.internetReachability.ToString(), true, 0);
        switch (Application.internetReachability)
        {
            case NetworkReachability.NotReachable:
                XDebug.Log("网络不稳定", true, 0);
                this.lostConnect();
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                break;
            default:
                return;
        }
    }

    private void lostConnect()
    {
        // Cancelling first stops further heartbeats from being sent while the warning dialog is
        // up.
        base.CancelInvoke("beginTheHeatBeat");
        XDebug.Log("LoseSever", true, 0);
        Action action = delegate
        {
            // Runs only when the dialog's OK button is pressed; the reload is the sole way out of
            // the lost-connection state shown here.
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
            GameManager.Instance.reloadGame();
        };
        Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.warnText_NetworkDiscnt), action);
    }

    public void beginTheHeatBeat()
    {
        string message = string.Format("Send-[HeatBeat]:" + this.networkManager, new object[0]);
        XDebug.Log(message, true, 0);
        this.networkManager.SendHeatBeat(GameManager.Instance.UserInfo.uid);
    }

    public void ResetHeatBeatTimer()
    {
        this._heatBeatTimer = 0f;
    }
}
