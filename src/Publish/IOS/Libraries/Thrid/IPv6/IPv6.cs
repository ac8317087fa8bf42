/*
 * Chooses the server address and address family a socket should use. getIPType starts from the
 * given host with InterNetwork and switches to InterNetworkV6 only when the lookup string has the
 * form "address&&ipv6". The managed GetIPv6 always returns the host tagged "&&ipv4", so getIPType
 * returns the input host unchanged with InterNetwork.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Net.Sockets;


public class IPv6
{
    /// <summary>
    /// ios用来解析ipv4和ipv6地址
    /// </summary>
    /// <param name="mHost"></param>
    /// <param name="mPort"></param>
    /// <returns></returns>
	[DllImport ("__Internal")]
	private static extern string getIPv6(string mHost, string mPort);

    private static string GetIPv6(string mHost, string mPort)
    {
        return mHost+ "&&ipv4";
    }

    /// <summary>
    /// 获取服务器连接ip及类型
    /// </summary>
    /// <param name="serverIp"></param>
    /// <param name="serverPorts"></param>
    /// <param name="newServerIp">返回连接IP</param>
    /// <param name="mIPType">返回IP类型</param>
    public static void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
    {
        // Both out values are set first so they are assigned on every path, including an empty
        // lookup string or one without "&&".
        mIPType = AddressFamily.InterNetwork;
        newServerIp = serverIp;
        string mIPv6 = GetIPv6(serverIp, serverPorts);
        if (!String.IsNullOrEmpty(mIPv6))
        {
            // The first piece is the address to connect to and the second the type tag. Any tag
            // other than "ipv6" keeps the defaults.
            string[] mStrTab = System.Text.RegularExpressions.Regex.Split(mIPv6, "&&");
            if (mStrTab != null && mStrTab.Length >= 2)
            {
                string getType = mStrTab[1];
                if (getType == "ipv6")
                {
                    newServerIp = mStrTab[0];
                    mIPType = AddressFamily.InterNetworkV6;
                }
            }
        } 
    }
}
