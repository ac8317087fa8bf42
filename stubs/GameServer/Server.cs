// Stand-in for the game's server (shared/DESIGN.md, "The game server stand-in"): not a game server, it lets the
// client's code run. It listens on 127.0.0.1, reads the client's frames as UnityNetwork.NetPacket builds them (a
// 2-byte big-endian length that counts itself, then a protobuf warprotocol.CSPackage) and answers each request with
// what the world file (World.cs) holds for it, framed the same way. Requests the world has no answer for go
// unanswered, as with a server that doesn't know them; the log (standard error) names them.
//   dotnet run --project stubs/GameServer -- WORLD.json [PORT]     (PORT: 9340 by default, 0 for any free port)
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityNetwork;
using warprotocol;

namespace GameServer
{
    public class Server : IDisposable
    {
        readonly World world;
        readonly TcpListener listener;
        readonly List<Socket> clients = new List<Socket>();

        public Server(World world, int port)
        {
            this.world = world;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        void Accept()
        {
            while (true)
            {
                Socket client;
                try { client = listener.AcceptSocket(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(Socket client)
        {
            Console.Error.WriteLine("[server] client connected");
            try
            {
                foreach (SCPackage push in world.connect) Send(client, push);
                byte[] head = new byte[NetPacket.headLength];
                while (Read(client, head))
                {
                    byte[] body = new byte[((head[0] << 8) | head[1]) - NetPacket.headLength];
                    if (!Read(client, body)) break;
                    CSPackage request = NetPacket.Deserialize<CSPackage>(body);
                    List<SCPackage> answer = world.Answer(request);
                    Console.Error.WriteLine("[server] <- {0} {1} seq {2}{3}", request.head.cmd, request.head.msgid, request.head.seq,
                        answer == null ? ": no answer in the world" : "");
                    if (answer != null) foreach (SCPackage package in answer) Send(client, package);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            lock (clients) clients.Remove(client);
            client.Close();
            Console.Error.WriteLine("[server] client gone");
        }

        static void Send(Socket client, SCPackage package)
        {
            NetPacket packet = new NetPacket();
            packet.buildProtoPacket<SCPackage>(package);
            client.Send(packet.bytes);
            Console.Error.WriteLine("[server] -> {0} errno {1} seq {2}", package.head.cmd, package.head.errno, package.head.seq);
        }

        static bool Read(Socket client, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = client.Receive(buffer, read, buffer.Length - read, SocketFlags.None)) <= 0) return false;
            return true;
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients) foreach (Socket client in clients) client.Close();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: GameServer WORLD.json [PORT]");
                return 2;
            }
            Server server = new Server(World.Load(args[0]), args.Length > 1 ? int.Parse(args[1]) : 9340);
            Console.Error.WriteLine("[server] {0} on 127.0.0.1:{1}", args[0], server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
