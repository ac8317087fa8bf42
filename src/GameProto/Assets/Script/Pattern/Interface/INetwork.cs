namespace JalbeRex.Interface
{
    /// <summary>
    /// 网络请求接口
    /// </summary>
    public interface INetwork
    {
        /// <summary>
        /// 网络请求成功
        /// </summary>
        void onMessageSuccessCallback();
        /// <summary>
        /// 网络请求失败
        /// </summary>
        void onMessageFailCallback();
    }
}
