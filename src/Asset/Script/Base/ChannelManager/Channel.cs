/*
 * Defines the contract that every channel class fills in. The abstract members cover the login
 * setup, register, login, success handling, reboot and pay steps, and each subclass must override
 * them. The virtual members do nothing or return an empty string, so a subclass overrides only
 * what its channel supports. ChannelFactory builds a subclass by reflection, passing the channel
 * url and the VersionInfo to its constructor.
 */
using System.Collections.Generic;

namespace ChannelSystem
{
    /// <summary>
    /// 渠道基类: 登录、支付等按渠道不同的操作, 由ChannelFactory按渠道号创建
    /// </summary>
    public abstract class Channel
    {
        /// <summary>
        /// 渠道号
        /// </summary>
        public int ChannelID { get; set; }

        /// <summary>
        /// 渠道支付地址
        /// </summary>
        public string ChannelUrl { get; set; }

        /// <summary>
        /// 初始化登陆前所需准备的登陆数据
        /// </summary>
        public abstract void InitLoginEnv();

        /// <summary>
        /// 登陆数据准备完成, 网络已创建
        /// </summary>
        public abstract void InitLoginEnvOver();

        public abstract void RegisterUser(string accout, string password);

        public abstract void Login(string accout, string passwd);

        public abstract void QuitlyLogin(string accout, string passwd);

        public abstract void HandlerSuccessLogin(string[] msgs);

        public abstract void Reboot();

        public abstract void Pay(ChannelData data);

        public virtual void UserBind(int isbind) { }

        /// <summary>
        /// The list is passed by ref, so an override may replace the whole list and not just edit
        /// its items; the base leaves it unchanged.
        /// </summary>
        public virtual void InitPayData(ref List<ChannelData> localMoneyDataList) { }

        public virtual void Logout() { }

        public virtual void HandlerSuccessPay(string msg) { }

        public virtual void HandlerFailPay() { }

        public virtual string GetDeviceInfo()
        {
            return string.Empty;
        }

        /// <summary>
        /// 向渠道提交角色数据
        /// </summary>
        public virtual void SendUserData(string data) { }

        public virtual void PushLevel() { }

        public virtual void PushCreateRole() { }

        public virtual void SetYiJieLoginData(string[] msgs) { }

        public virtual void OnDestroy() { }
    }
}
