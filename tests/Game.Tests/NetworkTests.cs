/*
 * Tests NetworkManager's TCP peer against a loopback TcpListener that plays the server. Each test
 * calls initNetWork, accepts the connection, then polls GetPacket through Collect and checks the
 * marks of the packets the peer queued. Connect events arrive as packets ahead of any data. The
 * static constructor puts a GameManager instance in place before any test runs. Frames are built
 * with NetPacket.buildProtoPacket, so the bytes written are what the peer expects to parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityNetwork;
using warprotocol;
using Xunit;

namespace Game.Tests
{
	public class NetworkTests
	{
		// TCPPeer reads GameManager.Instance.isResetLogin to name its connect event; a bare instance is enough here.
		static NetworkTests()
		{
			if (GameManager.Instance == null)
			{
				// GetUninitializedObject runs no constructor, so no game setup happens; reflection
				// then stores the object in the private static m_Instance.
				typeof(GameManager).GetField("m_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
					.SetValue(null, RuntimeHelpers.GetUninitializedObject(typeof(GameManager)));
			}
		}

		// Packets the peer hands to NetworkManager, until `until` holds or 5 s pass.
		static List<NetPacket> Collect(NetworkManager manager, Func<List<NetPacket>, bool> until)
		{
			var packets = new List<NetPacket>();
			DateTime end = DateTime.Now.AddSeconds(5);
			// The condition is checked before each poll, so one already met returns at once; after
			// 5 s the partial list is returned and the caller's asserts fail on it.
			while (!until(packets) && DateTime.Now < end)
			{
				NetPacket packet = manager.GetPacket();
				// Null means nothing is queued yet, so the loop waits 10 ms rather than spinning.
				if (packet == null)
					Thread.Sleep(10);
				else
					packets.Add(packet);
			}
			return packets;
		}

		static byte[] Frame(int seq)
		{
			var packet = new NetPacket();
			// Only seq differs between frames, which lets the test check that both arrive and in
			// order.
			packet.buildProtoPacket(new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_REQ_CMD_SVRLIST, seq = seq, uid = 42 } });
			return packet.bytes;
		}

		[Fact]
		public void PacketSplitAcrossReadsArrivesWhole()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var manager = new NetworkManager();
			manager.initNetWork("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			using (TcpClient server = listener.AcceptTcpClient())
			{
				NetworkStream stream = server.GetStream();
				byte[] first = Frame(7), second = Frame(8);
				// one byte of the length, then the rest of it with part of the body, then the rest with a whole second frame
				foreach (byte[] piece in new[] { first.Take(1), first.Skip(1).Take(3), first.Skip(4).Concat(second) }.Select(p => p.ToArray()))
				{
					stream.Write(piece, 0, piece.Length);
					stream.Flush();
					// The pause gives the peer time to read each piece on its own, so its
					// reassembly across reads is exercised.
					Thread.Sleep(50);
				}
				// The two connect packets also sit in the list, so the wait counts only received
				// ones.
				List<NetPacket> packets = Collect(manager, p => p.Count(x => x.mark == TCPPeer.ReceiveMark) == 2);

				Xunit.Assert.Equal(new[] { "OnConnected", "SDKWaitConnect", TCPPeer.ReceiveMark, TCPPeer.ReceiveMark }, packets.Select(p => p.mark));
				SCPackage[] answers = packets.Skip(2).Select(p => NetPacket.Deserialize<SCPackage>(p.bodyBytes)).ToArray();
				Xunit.Assert.Equal(new[] { 7, 8 }, answers.Select(a => a.head.seq));
				Xunit.Assert.All(answers, a => Xunit.Assert.Equal(CS_CMD.CS_REQ_CMD_SVRLIST, a.head.cmd));
			}
			listener.Stop();
		}

		[Fact]
		public void ConnectionErrorsReachTheGamesHandlers()
		{
			// nothing listens: the connect fails
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			// The port was just free and now nothing listens, so the connect is refused.
			listener.Stop();
			var refused = new NetworkManager();
			refused.initNetWork("127.0.0.1", port);
			Xunit.Assert.Equal("OnConnectFailed", Collect(refused, p => p.Count == 1).Single().mark);

			// the server closes the connection: lost; closing it ourselves is not
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var lost = new NetworkManager();
			lost.initNetWork("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			// Closing straight after accept makes the peer see the server end the connection after
			// its two connect packets.
			listener.AcceptTcpClient().Close();
			Xunit.Assert.Equal(new[] { "OnConnected", "SDKWaitConnect", "OnLost" }, Collect(lost, p => p.Count == 3).Select(p => p.mark));

			var closed = new NetworkManager();
			closed.initNetWork("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			TcpClient server = listener.AcceptTcpClient();
			// Waiting for both connect packets first keeps them from being taken for events after
			// the disconnect.
			Xunit.Assert.Equal(2, Collect(closed, p => p.Count == 2).Count);
			closed.disconnectNetwork();
			server.Close();
			Thread.Sleep(300);
			// After our own disconnect, the server's close must queue nothing, not even OnLost.
			Xunit.Assert.Null(closed.GetPacket());
			listener.Stop();
		}
	}
}
