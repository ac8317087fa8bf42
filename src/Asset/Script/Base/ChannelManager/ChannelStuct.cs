/*
 * Holds one channel's configuration and a keystore's signing credentials as plain public fields;
 * ChannelFactory matches on id, resolves className and passes url on.
 */
namespace ChannelSystem
{
    /// <summary>
    /// 渠道配置
    /// </summary>
    public class ChannelStuct
    {
        public int id;
        public string name;
        public KeyCode keyCode;
        public string platform;
        public string appName;
        public bool isDanJie;
        public string macro;
        public string className;
        public string package;
        public string url;
    }

    /// <summary>
    /// 签名keystore
    /// </summary>
    public class KeyStoreInfo
    {
        public string storeName;
        public string storePass;
        public string aliasName;
        public string aliasPass;
    }
}
