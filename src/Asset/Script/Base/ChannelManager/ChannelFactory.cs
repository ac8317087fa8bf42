/*
 * Scans the configured channels and builds the first one whose id equals versionInfo.channelID and
 * whose className resolves to a ChannelSystem type; it returns null when none matches.
 */
using System;

namespace ChannelSystem
{
    /// <summary>
    /// 按渠道号创建渠道: ChannelInfo里该渠道的className
    /// </summary>
    public static class ChannelFactory
    {
        public static Channel InitChannel(ChannelType channelType, VersionInfo versionInfo)
        {
            foreach (ChannelStuct item in new ChannelInfo().dict.Values)
            {
                // With a bare name, Type.GetType searches only the calling assembly and mscorlib,
                // so an unresolved name gives null and that entry is skipped.
                Type type = Type.GetType("ChannelSystem." + item.className);
                if (item.id == versionInfo.channelID && type != null)
                {
                    return (Channel)Activator.CreateInstance(type, item.url, versionInfo);
                }
            }
            return null;
        }
    }
}
