/*
 * Implements the Channel hooks for an iOS-named login and payment path, driving everything through
 * the GameManager, ChannelManager, LogInPanelMgr and NetworkManager singletons. InitLoginEnvOver
 * writes the platform code into the shared UserInfo and waits for an SDKWaitConnect packet before
 * showing the login panel. RegisterUser, Login and QuitlyLogin send that platform code with their
 * requests, so InitLoginEnvOver should run before them. After login, UserBind and
 * HandlerSuccessLogin move on to server selection. InitPayData turns the local recharge table into
 * ChannelData rows for the shop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GameTool;
using GameData;
using Common;
using Common.Audio;

namespace ChannelSystem
{
    public class IphoneChanel : Channel
    {
        /// <summary>
        /// versionInfo is dereferenced for its channel ID, so it must not be null; url is stored as
        /// given.
        /// </summary>
        public IphoneChanel(string url, VersionInfo versionInfo)
        {
            ChannelID = versionInfo.channelID;
            ChannelUrl = url;
        }

        public override void InitLoginEnv()
        {
            LaunchManager.Instance.LoadCfgFile();
        }

        public override void InitLoginEnvOver()
        {
            // RegisterUser, Login and QuitlyLogin each read this value from UserInfo and pass it
            // to their network requests.
            GameManager.Instance.UserInfo.platform = 1021;
            // With no NetworkManager, no handler is registered and this path never shows the login
            // panel.
            if (GameManager.Instance.NetworkManager != null)
            {
                // Runs when an SDKWaitConnect packet arrives. It removes its own handler
                // afterwards, so later packets with that name do nothing here. The handler is
                // removed even when the panel manager is null and nothing was shown.
                Action netManagerReady = delegate
                {
                    if (LogInPanelMgr.mInstance != null)
                    {
                        UnityNetwork.NetworkManager._isDone = true;
                        LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", true);
                        LogInPanelMgr.mInstance.SetActive<Component>("btnNotice", true);
                        Debug.Log("LogInPanel active");
                    }
                    GameManager.Instance.NetworkManager.RemoveHandler("SDKWaitConnect");
                };
                GameManager.Instance.NetworkManager.AddHandler("SDKWaitConnect", delegate(UnityNetwork.NetPacket package)
                {
                    if (netManagerReady != null)
                        netManagerReady();
                });
            }
        }

        /// <summary>
        /// 注册新账号
        /// </summary>
        /// <param name="accout"></param>
        /// <param name="password"></param>
        public override void RegisterUser(string accout, string password)
        {
            // The loading view appears before the request goes out.
            ChannelManager.Instance.LoadLoading();
            GameManager.Instance.NetworkManager.SendRegisterUserByIphone(accout, password, GameManager.Instance.UserInfo.platform);
            // The registration event is recorded as soon as the request is sent, without waiting
            // for the server's reply.
            ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.NewRegisterAccout);

        }

        /// <summary>
        /// 账号登录
        /// </summary>
        /// <param name="accout"></param>
        /// <param name="passwd"></param>
        public override void Login(string accout, string passwd)
        {
            ChannelManager.Instance.LoadLoading();
            GameManager.Instance.NetworkManager.SendLoginrByIphone(accout, passwd, GameManager.Instance.UserInfo.platform);
        }

        /// <summary>
        /// 快速登入
        /// </summary>
        public override void QuitlyLogin(string accout, string passwd)
        {
            //快速登入
            GameManager.Instance.UserInfo.account = accout.Replace("-", String.Empty);
            GameManager.Instance.UserInfo.password = passwd;
            if (GameManager.Instance.UserInfo.account.Length > 32)
                GameManager.Instance.UserInfo.account.Substring(31, GameManager.Instance.UserInfo.account.Length - 31);

            // The logged and sent account is the dash-stripped form, so "ab-cd" becomes "abcd".
            XTool.XDebug.Log("快速登入成功：账号:" + GameManager.Instance.UserInfo.account + ",platform:" + GameManager.Instance.UserInfo.platform);
            // mInstance is used without a null check, so the login panel manager must already
            // exist.
            LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", false);

            ChannelManager.Instance.LoadLoading();
            // Quick login sends only the account and platform; the stored password is not part of
            // this request.
            GameManager.Instance.NetworkManager.SendLoginServer(GameManager.Instance.UserInfo.account, GameManager.Instance.UserInfo.platform);

        }
        public override void UserBind(int isbind)
        {
            // Only isbind == 0 asks the player first. Any other value goes straight to server
            // selection.
            if (isbind == 0)
            {
                // Opens the bind page and does not request a server.
                Action action1 = delegate
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                    LogInPanelMgr.mInstance.SetActive<BindUserPage>("BindUserPanel", true);
                };
                // Skips binding and sends the same server selection as the non-zero branch, with
                // the loading view shown.
                Action action2 = delegate
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                    ChannelManager.Instance.LoadLoading();
                    GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
                };
                GameTool.Tool.CreateWarnTwoView(
                    LanguageMgr.Get(R.Strings.warnTitle)
                    , LanguageMgr.Get(R.Strings.btnOK)
                    , LanguageMgr.Get(R.Strings.btnNo)
                    , LanguageMgr.Get(R.Strings.txtIphoneBindAccout)
                    , action1
                    , action2
                    );
            }
            else
                GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);

        }
        /// <summary>
        /// 登入游戏成功
        /// </summary>
        /// <param name="msgs"></param>
        public override void HandlerSuccessLogin(string[] msgs)
        {
            // The login panel is hidden before server selection is requested, and the success
            // event is recorded after the request is sent.
            LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", false);
            GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
            ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.LoginSuccess);
        }

        public override void Reboot()
        {
            GameManager.Instance.reloadGame();
        }

        /// <summary>
        /// The caller's list is cleared and refilled in place, one row per recharge entry in table
        /// order. Any earlier contents are discarded.
        /// </summary>
        public override void InitPayData(ref List<ChannelData> localMoneyDataList)
        {
            List<PBRechargeProperty> PBRechargePropertyList = GameManager.Instance.LocalPBRecharge.RechargeList;
            localMoneyDataList.Clear();
            for (int i = 0; i < PBRechargePropertyList.Count; i++)
            {
                ChannelData data = new ChannelData();
                data.ID = PBRechargePropertyList[i].ID;
                data.Name = PBRechargePropertyList[i].Name;
                data.Diamon = PBRechargePropertyList[i].Goods;
                data.Give = PBRechargePropertyList[i].Goods2;
                data.DefaultPrice = PBRechargePropertyList[i].DefaultPrice;
                data.NewPrice = PBRechargePropertyList[i].NewPrice;
                data.Icon = PBRechargePropertyList[i].Icon.ToString();
                data.Type = PBRechargePropertyList[i].Type;
                data.ProductId = PBRechargePropertyList[i].productid;
                data.PayUrl = PBRechargePropertyList[i].payurl;
                data.VipExp = PBRechargePropertyList[i].Exp;
                // isHave depends on Type. For Type 4 it is true when the ID is in
                // FristRechargeInfo, so ID 3 with [1, 3] gives true. For Type 1 it is true when
                // monthCard is above 0. For Type 2 it copies isBuyLongCard. Any other type keeps
                // the value the new ChannelData started with.
                if (data.Type == 4)
                {
                    data.isHave = GameManager.Instance.FristRechargeInfo.FindIndex(a => a == data.ID) >= 0 ? true : false;
                }
                else if (data.Type == 1)
                {
                    data.isHave = GameManager.Instance.UserInfo.monthCard > 0 ? true : false;
                }
                else if (data.Type == 2)
                {
                    data.isHave = GameManager.Instance.UserInfo.isBuyLongCard;
                }
                localMoneyDataList.Add(data);
                // Each row is logged as it is added.
                XTool.XDebug.Log(data.ToString());
            }
        }

        public override void Pay(ChannelData data)
        {
            PBUser user = GameManager.Instance.UserInfo;//角色
            long timestamp = Tool.DateTimeToUnixTimestamp(DateTime.Now);
            string productID = data.ProductId;
            string payUrl = data.PayUrl;
            string payUrl1 =
                string.Format("{0}orderId={1}&serverid={2}&uid={3}&mid={4}",
                payUrl,
                    user.uid.ToString() + timestamp.ToString(),
                    user.serverID,//角色所在区
                    user.uid,//角色ID
                    user.account//账户                    
                    );
        }
    }
}
