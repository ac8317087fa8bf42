namespace SceneManager
{
    /// <summary>
    /// 场景加载的枚举
    /// </summary>
    public enum SceneLoadName : byte
    {
        Null,
        /// <summary>
        /// 登陆场景
        /// </summary>
        Login,
        /// <summary>
        /// 第一次进入登陆场景
        /// </summary>
        FirstLoadLogin,
        /// <summary>
        /// 第一次进入登陆场景结束
        /// </summary>
        FirstLoadLoginEnd,
        /// <summary>
        /// 副本战场
        /// </summary>
        FBBattle,
        /// <summary>
        /// pvp战场
        /// </summary>
        PVPBattle,
        Plunder,
        /// <summary>
        /// 据点
        /// </summary>
        StrongholdBattleScene,
        /// <summary>
        /// 王座
        /// </summary>
        ThroneScene,
        /// <summary>
        /// 主城
        /// </summary>
        MainCity,
        /// <summary>
        /// 加载场景
        /// </summary>
        Loading,

        /// <summary>
        /// 副本界面
        /// </summary>
        UICopy
    }
}
