/*
 * Provides a channel in which register, login and quick login send no request of their own and
 * instead hand the typed account and password to ChannelManager as a successful login. After that
 * success it sends the server login using the account and platform stored in UserInfo. Recharge
 * only shows a "not open" notice, and quitting asks for confirmation first. The config load and
 * the "SDKWaitConnect" wait match the other channel's setup, except that the platform comes from
 * the channel id.
 */
using UnityEngine;
using Common;
using GameData;
using XTool;
using Battle;
using System;
using GameTool;
using UnityNetwork;
using Common.Audio;
namespace ChannelSystem
{
    public class LoLChannel : Channel
    {
        public LoLChannel(string url, VersionInfo versionInfo)
        {
            this.ChannelID = versionInfo.channelID;
            this.ChannelUrl = url;
        }
        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="data"></param>
        public override void Pay(ChannelData data)
        {
            // Each purchase attempt only shows the recharge-not-open notice; no order is built.
            Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtRechargeIsnotOpen));
        }

        public override void InitLoginEnv()
        {
            LaunchManager.Instance.LoadCfgFile();
        }

        public override void InitLoginEnvOver()
        {
            // The platform here is the channel id from the version info, not a fixed number.
            GameManager.Instance.UserInfo.platform = this.ChannelID;
            if (GameManager.Instance.NetworkManager != null)
            {
                Action waitHandler = () =>
                {
                    if (LogInPanelMgr.mInstance != null)
                    {
                        LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", true);
                        Debug.Log("LogInPanel active");
                    }
                    // The done flag is set even when no login panel manager exists.
                    NetworkManager._isDone = true;
                    GameManager.Instance.NetworkManager.RemoveHandler("SDKWaitConnect");
                };

                GameManager.Instance.NetworkManager.AddHandler("SDKWaitConnect", new NetworkManager.OnReceive((NetPacket a) =>
                { 
                    if (waitHandler != null)
                    {
                        waitHandler();
                    }
                }));
            }
        }

        public override void RegisterUser(string accout, string password)
        {
            // Account and password fill the first two of six slots, and the other four are null.
            ChannelManager.Instance.HandlerSuccessLogin(new string[] { accout, password,null, null, null, null });
        }

        public override void Login(string accout, string passwd)
        {
            LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", false);
            ChannelManager.Instance.HandlerSuccessLogin(new string[] { accout, passwd, null, null, null, null });
        }

        public override void QuitlyLogin(string accout, string passwd)
        {
            LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", false);
            ChannelManager.Instance.HandlerSuccessLogin(new string[] { accout, passwd,null, null, null, null });
        }

        public override void HandlerSuccessLogin(string[] msgs)
        {
            // msgs is not read. The account sent is whatever UserInfo already holds, with an empty
            // third argument.
            GameManager.Instance.NetworkManager.SendLoginServer(GameManager.Instance.UserInfo.account, GameManager.Instance.UserInfo.platform,String.Empty);
            ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.LoginSuccess);
        }

        /// <summary>
        /// 退出游戏
        /// </summary>
        public override void Logout()
        {
            Action rightOnlick = () =>
            {
                // Both buttons restore the time scale: 1.5 when BattleSpeed is 1, otherwise 1.
                Time.timeScale = Config.BattleSpeed == 1 ? 1.5f : 1f;
                Application.Quit();
            };

            Action leftOnlick = () =>
            {
                Time.timeScale = Config.BattleSpeed == 1 ? 1.5f : 1f;
                ChannelManager.Instance.escKeyListening.ResetKeyValue();
            };
            // The left button is labelled No and resumes play after resetting the escape key
            // state. The right button is labelled OK and quits the application.
            Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtQuitGame), leftOnlick, rightOnlick);
        }

        public override void Reboot()
        {
            Debug.Log("Lol Channel Reboot");
            GameManager.Instance.reloadGame();
        }

        public override void HandlerSuccessPay(string msg)
        {
            Debug.Log("HandlerSuccessPay=" + msg);
            // Logs the message, then always shows the same recharge-success notice whatever msg
            // contains.
            Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtRechargeSuccess));
        }

        public override void HandlerFailPay()
        {
        }

        public override string GetDeviceInfo()
        {
            // Returns the same fixed device string on every device.
            return "iPhone10,3";
        }
    }
}
