/*
 * Owns one TCP socket at a time and turns its traffic and state changes into NetPacket entries on
 * NetworkManager's queue. Connect starts a background thread for each new socket. That thread
 * connects, posts a connected mark, then reads length-prefixed frames until the stream ends or a
 * frame is cut short. Send writes on the caller's thread and arms a single timeout, which
 * ClearNetWorkObserver cancels. State changes are posted as marks such as OnLost or OnSendTimeOut
 * from whichever thread notices them.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace UnityNetwork
{
    /// <summary>
    /// TCP连接: 连接服务器, 按NetPacket的格式(2字节大端长度+protobuf包体)收发数据包,
    /// 后台线程读到的完整数据包交给NetworkManager, 由主线程处理
    /// </summary>
    public class TCPPeer
    {
        public const string ReceiveMark = "OnReceive";
        //请求发出后等待回包的时间(毫秒)
        private const int sendTimeOut = 15000;

        public Socket socket;
        private NetworkManager networkMgr;
        private string ip;
        private int port;
        private Timer sendTimer;
        private bool closed;

        public TCPPeer(NetworkManager networkMgr)
        {
            this.networkMgr = networkMgr;
        }

        public void Connect(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
            // Chosen on the calling thread at connect time, so a later change to isResetLogin does
            // not affect this attempt.
            string connectedMark = GameManager.Instance.isResetLogin ? "OnInitLogin" : "OnConnected";
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Each thread keeps its own socket s. Comparing s with the current socket field tells
            // an old thread that it has been replaced, so it posts nothing.
            socket = s;
            closed = false;
            Thread thread = new Thread(() => Run(s, connectedMark));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Reconnect()
        {
            // Marks the old connection closed and stops its timeout before a fresh socket and
            // thread are started for the same address.
            Disconnected();
            Connect(ip, port);
        }

        public void Disconnected()
        {
            ClearNetWorkObserver();
            closed = true;
            if (socket != null)
            {
                socket.Close();
            }
        }

        public void Send(Socket s, NetPacket packet, bool dontDelayTime)
        {
            try
            {
                s.Send(packet.bytes);
            }
            catch (Exception)
            {
                // A failed write on a socket that has since been replaced is ignored; only the
                // current socket reports OnLost.
                if (s == socket)
                {
                    PushEvent("OnLost");
                }
                return;
            }
            if (!dontDelayTime)
            {
                networkMgr.isSendSuccess = true;
                if (sendTimer != null)
                {
                    sendTimer.Dispose();
                }
                // Only one timeout is pending at a time. Each tracked send replaces the previous
                // timer, and if ClearNetWorkObserver does not run within 15000 ms, the timer
                // thread posts OnSendTimeOut.
                sendTimer = new Timer(delegate { PushEvent("OnSendTimeOut"); }, null, sendTimeOut, Timeout.Infinite);
            }
        }

        /// <summary>
        /// 收到回包: 停止超时计时, 允许发送下一个请求
        /// </summary>
        public void ClearNetWorkObserver()
        {
            if (sendTimer != null)
            {
                sendTimer.Dispose();
                sendTimer = null;
            }
            networkMgr.isSendSuccess = false;
        }

        private void Run(Socket s, string connectedMark)
        {
            try
            {
                s.Connect(ip, port);
            }
            catch (Exception)
            {
                // A failed connect is reported only for the current socket when no Disconnected
                // call has happened since.
                if (s == socket && !closed)
                {
                    PushEvent("OnConnectFailed");
                }
                return;
            }
            PushEvent(connectedMark);
            PushEvent("SDKWaitConnect");

            byte[] head = new byte[NetPacket.headLength];
            try
            {
                // The head buffer is reused for every frame, so it is cloned into each packet
                // before the next read overwrites it.
                while (Read(s, head, head.Length) == head.Length)
                {
                    NetPacket packet = new NetPacket();
                    packet.headBytes = (byte[])head.Clone();
                    // The two-byte big-endian length includes the header. For example, bytes 0x01
                    // 0x00 give a Length of 256 and a body of 256 minus headLength bytes.
                    packet.Length = (head[0] << 8) | head[1];
                    packet.bodyLength = packet.Length - NetPacket.headLength;
                    packet.bodyBytes = new byte[packet.bodyLength];
                    packet.readLength = Read(s, packet.bodyBytes, packet.bodyLength);
                    // A short body means the stream closed in the middle of a frame. The partial
                    // packet is dropped and the loop ends.
                    if (packet.readLength < packet.bodyLength)
                    {
                        break;
                    }
                    packet.socket = s;
                    packet.mark = ReceiveMark;
                    networkMgr.AddPacket(packet);
                }
            }
            catch (Exception)
            {
            }
            //主动断开的连接不再通知
            if (s == socket && !closed)
            {
                s.Close();
                PushEvent("OnLost");
            }
        }

        private static int Read(Socket s, byte[] buffer, int length)
        {
            int read = 0;
            while (read < length)
            {
                // Receive returns 0 when the peer closes the connection, so the loop stops early
                // and the caller sees fewer bytes than it asked for.
                int n = s.Receive(buffer, read, length - read, SocketFlags.None);
                if (n <= 0)
                {
                    break;
                }
                read += n;
            }
            return read;
        }

        private void PushEvent(string mark)
        {
            NetPacket packet = new NetPacket();
            packet.mark = mark;
            networkMgr.AddPacket(packet);
        }
    }
}
