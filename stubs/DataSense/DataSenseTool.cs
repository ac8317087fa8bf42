// Stand-in for the DataSense analytics service that ChannelManager reports to (no such service here): each event
// is only written to the game's log. Compiled into the game (src/Game.csproj links it), as it extends the game's ProfilerTool.
namespace ProfilerTools
{
    /// <summary>
    /// DataSense 统计渠道。本机没有该统计服务：事件只写入日志
    /// </summary>
    public class DataSenseTool : ProfilerTool
    {
        protected override void Report(string eventName, string detail)
        {
            XTool.XDebug.Log("[DataSense] " + eventName + ":" + detail);
        }
    }
}
