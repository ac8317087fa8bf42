/// <summary>
/// 客户端版本与平台信息, 创建渠道时使用
/// </summary>
public class VersionInfo
{
    /// <summary>
    /// Uses the same codes as ChannelManager.platform: 1 for Android, 2 for iPhone.
    /// </summary>
    public int platform;
    public int channelID;
    public int versionBigCode;
    public int versionSmallCode;
}
