/*
 * A global print switch plus a Log method that routes each message to Unity's error, warning or
 * normal log by level; LogError is Log at ERROR.
 */
namespace XTool
{
    /// <summary>
    /// 日志输出，经 UnityEngine.Debug 打印
    /// </summary>
    public static class XDebug
    {
        /// <summary>
        /// 是否打印日志（HotUpdataManager 按调试开关设置）
        /// </summary>
        public static bool _enablePrint = true;

        public static void Log(object message, bool isPrint = false, LogLevel level = LogLevel.DEBUG)
        {
            // isPrint forces output even while printing is switched off globally.
            if (!_enablePrint && !isPrint)
            {
                return;
            }
            // Every level ranked at or above ERROR goes to LogError, and only WARNING exactly goes
            // to LogWarning.
            if (level >= LogLevel.ERROR)
            {
                UnityEngine.Debug.LogError(message);
            }
            else if (level == LogLevel.WARNING)
            {
                UnityEngine.Debug.LogWarning(message);
            }
            else
            {
                UnityEngine.Debug.Log(message);
            }
        }

        public static void LogError(object message, bool isPrint = false)
        {
            Log(message, isPrint, LogLevel.ERROR);
        }
    }
}
