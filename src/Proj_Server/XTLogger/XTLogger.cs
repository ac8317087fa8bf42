namespace XTool
{
    using System;

    [System.Flags]
    public enum LogLevel
    {
        NONE = 0,
        /// <summary>
        /// 调试
        /// </summary>
        DEBUG = (1 << 0),
        /// <summary>
        /// 信息
        /// </summary>
        INFO = (1 << 1),
        /// <summary>
        /// 警告
        /// </summary>
        WARNING = (1 << 2),
        /// <summary>
        /// 错误
        /// </summary>
        ERROR = (1 << 3),
        /// <summary>
        /// 异常
        /// </summary>
        EXCEPT = (1 << 4),
        /// <summary>
        /// 致命错误
        /// </summary>
        CRITICAL = (1 << 5),
    }
}
