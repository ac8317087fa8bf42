namespace JalbeRex.Interface
{
    /// <summary>
    /// 组件接口
    /// </summary>
    public interface IComponent
    {
        /// <summary>
        /// 初始化自身对象
        /// </summary>
        void InitObject();

        /// <summary>
        /// 结束销毁自身对象
        /// </summary>
        void RemoveObject();
    }
}
