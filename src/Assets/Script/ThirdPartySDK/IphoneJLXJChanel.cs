/*
 * Implements the login, account binding and recharge-list steps for one channel by overriding
 * Channel hooks and passing the work to the shared GameManager, NetworkManager, ChannelManager and
 * LogInPanelMgr singletons. InitLoginEnv loads the config file. InitLoginEnvOver then fixes the
 * platform id and waits for an "SDKWaitConnect" packet before it shows the login panel.
 * RegisterUser, Login and QuitlyLogin each send a request to the server, and HandlerSuccessLogin
 * and UserBind move on to server selection. InitPayData rebuilds the caller's product list from
 * the local recharge table, and Pay builds an order URL from the chosen entry.
 */
using System.Collections.Generic;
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
    public class IphoneJLXJChanel : Channel
    {
        /// <summary>
        /// Copies the channel id from the version info and keeps the given url; no other state is
        /// set here.
        /// </summary>
        public IphoneJLXJChanel(string url, VersionInfo versionInfo)
        {
            this.ChannelID = versionInfo.channelID;
            this.ChannelUrl = url;
        }

        /// <summary>
        /// 初始化登陆前所需准备的登陆数据
        /// </summary>
        public override void InitLoginEnv()
        {
            LaunchManager.Instance.LoadCfgFile();
        }

        public override void InitLoginEnvOver()
        {
            // The platform id is a fixed value for this channel. RegisterUser, Login and
            // QuitlyLogin all read it back from UserInfo, so it has to be set before any of them
            // run.
            GameManager.Instance.UserInfo.platform = 1021;
            if (GameManager.Instance.NetworkManager != null)
            {
                // Handles the first packet only. It marks the network as done and shows the login
                // panel and notice button, but only when the login panel manager exists. It then
                // unregisters the handler.
                Action waitHandler = () =>
                {
                    if (LogInPanelMgr.mInstance != null)
                    {
                        NetworkManager._isDone = true;
                        LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", true);
                        LogInPanelMgr.mInstance.SetActive<Component>("btnNotice", true);
                        Debug.Log("LogInPanel active");
                    }
                    GameManager.Instance.NetworkManager.RemoveHandler("SDKWaitConnect");
                };

                // Nothing is registered when NetworkManager is null, and in that case this path
                // never shows the login panel.
                GameManager.Instance.NetworkManager.AddHandler("SDKWaitConnect", (NetPacket a) =>
                {
                    if (waitHandler != null)
                    {
                        waitHandler();
                    }
                });
            }
        }

        public override void RegisterUser(string accout, string password)
        {
            ChannelManager.Instance.LoadLoading();
            // Shows the loading screen before sending, then records a registration event with the
            // profiler.
            GameManager.Instance.NetworkManager.SendRegisterUserByIphone(accout, password, GameManager.Instance.UserInfo.platform);
            ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.NewRegisterAccout);
        }

        public override void Login(string accout, string passwd)
        {
            ChannelManager.Instance.LoadLoading();
            GameManager.Instance.NetworkManager.SendLoginrByIphone(accout, passwd, GameManager.Instance.UserInfo.platform);
        }

        public override void QuitlyLogin(string accout, string passwd)
        {
            // Hyphens are stripped from the account before it is stored and sent, so "ab-12-cd"
            // becomes "ab12cd". The password is stored unchanged.
            GameManager.Instance.UserInfo.account = accout.Replace("-", String.Empty);
            GameManager.Instance.UserInfo.password = passwd;
            XDebug.Log("快速登入成功：账号:" + GameManager.Instance.UserInfo.account + ",platform:" + GameManager.Instance.UserInfo.platform);
            LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", false);
            ChannelManager.Instance.LoadLoading();
            GameManager.Instance.NetworkManager.SendLoginServer(GameManager.Instance.UserInfo.account, GameManager.Instance.UserInfo.platform, String.Empty);
        }

        public override void UserBind(int isbind)
        {
            // Zero opens a two-button prompt: left (OK) opens the bind page, right (No) shows
            // loading and selects the server. Any other value selects the server at once, with no
            // loading screen.
            if (isbind == 0)
            {
                Action leftOnlickCall = () =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);

                    LogInPanelMgr.mInstance.SetActive<BindUserPage>("BindUserPanel", true);
                };
                Action rightOnlickCall = () =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                    ChannelManager.Instance.LoadLoading();
                    GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
                };

                Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.txtIphoneBindAccout), leftOnlickCall, rightOnlickCall);
            }
            else
            {
                GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
            }
        }

        public override void HandlerSuccessLogin(string[] msgs)
        {
            // msgs is not read. The panel is hidden and server selection uses the UserInfo already
            // stored.
            LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", false);
            GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
            ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.LoginSuccess);
        }

        public override void Reboot()
        {
            GameManager.Instance.reloadGame();
        }

        public override void InitPayData(ref List<ChannelData> localMoneyDataList)
        {
            List<PBRechargeProperty> rechargeList = GameManager.Instance.LocalPBRecharge.RechargeList;
            // The caller's list is cleared and refilled in place, with one entry per recharge item
            // in table order. Each entry takes the item's productid2 and payurl2 fields.
            localMoneyDataList.Clear();
            for (int i = 0; i < rechargeList.Count; i++)
            {
                ChannelData channelData = new ChannelData();
                channelData.ID = rechargeList[i].ID;
                channelData.Name = rechargeList[i].Name;
                channelData.Diamon = rechargeList[i].Goods;
                channelData.Give = rechargeList[i].Goods2;
                channelData.DefaultPrice = rechargeList[i].DefaultPrice;
                channelData.NewPrice = rechargeList[i].NewPrice;
                channelData.Icon = rechargeList[i].Icon.ToString();
                channelData.Type = rechargeList[i].Type;
                channelData.ProductId = rechargeList[i].productid2;
                channelData.PayUrl = rechargeList[i].payurl2;
                channelData.VipExp = rechargeList[i].Exp;
                // The owned flag depends on the item type. Type 4 is owned when its ID appears in
                // the first-recharge list, type 1 when monthCard is above zero, and type 2 follows
                // isBuyLongCard. Any other type keeps whatever a new ChannelData holds.
                if (channelData.Type == 4)
                {
                    channelData.isHave = GameManager.Instance.FristRechargeInfo.FindIndex((int a) =>
                    {
                        return a == channelData.ID;
                    }) >= 0 ? true : false;
                }
                else if (channelData.Type == 1)
                {
                    channelData.isHave = GameManager.Instance.UserInfo.monthCard > 0 ? true : false;
                }
                else if (channelData.Type == 2)
                {
                    channelData.isHave = GameManager.Instance.UserInfo.isBuyLongCard;
                }
                localMoneyDataList.Add(channelData);
                XDebug.Log(channelData.ToString());
            }
        }

        public override void Pay(ChannelData data)
        {
            // The bonus is 0 when the item is already owned, otherwise its Give value.
            var args = data.isHave ? 0 : data.Give;
            var user = GameManager.Instance.UserInfo;
            long unix = Tool.DateTimeToUnixTimestamp(DateTime.Now);
            string productId = data.ProductId;
            string url = data.PayUrl;
            // The order id joins the uid and the current Unix timestamp as text, so uid 57 at
            // timestamp 1000 gives orderId=571000. The query fields are appended straight after
            // the stored pay URL, with no separator added.
            string payUrl = string.Format("{0}orderId={1}&serverid={2}&uid={3}&mid={4}", url, user.uid.ToString() + unix.ToString(), user.serverID, user.uid, user.account);
        }
    }
}
