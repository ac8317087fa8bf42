namespace ChannelSystem
{
    public enum ChannelCode
    {
        /// <summary>
        /// 公司渠道
        /// </summary>
        MyCompany = 1010,
        /// <summary>
        /// UC渠道
        /// </summary>
        UC = 1014,
        /// <summary>
        /// TW公司强制选这个
        /// </summary>
        TW = 1031,
        /// <summary>
        /// Iphone
        /// </summary>
        iphone = 1021,

        /// <summary>
        /// Iphone
        /// </summary>
        TWiphone = 2000,

        /// <summary>
        /// 亿节(安卓渠道)
        /// </summary>
        YiJieAndroid = 10000,

        /// <summary>
        /// 亿节(IPhone渠道)
        /// </summary>
        YiJieIPhone= 10001,
    }

    [System.Serializable]
    public enum ChannelType
    {
        /// <summary>
        /// 公司渠道
        /// </summary>
        Internal = 1,
        /// <summary>
        /// 安卓应用市场渠道
        /// </summary>
        AndroidMarket = 2,
        /// <summary>
        /// Iphone渠道
        /// </summary>
        Iphone = 3,
        /// <summary>
        /// 越狱包不走支付
        /// </summary>
        CrackIphone = 4
    }


    [System.Serializable]
    public enum NetType
    {
        /// <summary>
        /// 公司内网
        /// </summary>
        InternalIP,
        /// <summary>
        /// 公司外网
        /// </summary>
        ExternalIP,
        /// <summary>
        /// 本地配置(Resources/Config)
        /// </summary>
        Debug
    }

    public enum KeyCode
    {
        /// <summary>
        /// 默认
        /// </summary>
        MoRen = 1,
        /// <summary>
        /// 当乐
        /// </summary>
        DangLe = 2,

        /// <summary>
        /// 亿节
        /// </summary>
        YiJie = 3,

        /// <summary>
        /// 安卓
        /// </summary>
        android = 4
    }
}
