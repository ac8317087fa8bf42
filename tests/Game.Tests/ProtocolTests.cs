/*
 * Round-trips a request and an answer through NetPacket framing and protobuf-net. Frame builds a
 * frame, checks its length header against the frame size and deserializes the body. Bytes
 * re-serializes both messages, so every field, nested lists included, must survive for the byte
 * arrays to match.
 */
using System;
using System.IO;
using System.Net;
using ProtoBuf;
using UnityNetwork;
using warprotocol;
using Xunit;

namespace Game.Tests
{
	public class ProtocolTests
	{
		// NetPacket's framing: a 2-byte big-endian length that counts itself, then the protobuf message.
		static T Frame<T>(T message)
		{
			var packet = new NetPacket();
			packet.buildProtoPacket(message);
			// The 2 bytes are read as Int16, swapped from network order, then cast to ushort so
			// lengths above 32767 stay positive; bytes 0x00 0x1E give 30.
			int length = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(packet.bytes, 0));
			Xunit.Assert.Equal(packet.bytes.Length, length);
			// The body starts after headLength bytes; the length header is not part of the
			// message.
			return NetPacket.Deserialize<T>(packet.bytes.AsSpan(NetPacket.headLength).ToArray());
		}

		static byte[] Bytes<T>(T message)
		{
			var ms = new MemoryStream();
			Serializer.Serialize(ms, message);
			return ms.ToArray();
		}

		[Fact]
		public void RequestWithNestedListSurvivesFraming()
		{
			var req = new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_CHANGE_POSITION, msgid = CS_MSGID.CS_REQ_MSGID_SG, seq = 7 }, body = new CSPackageBody() };
			req.body.cityOpReq = new CSCityOpReq { playerpos = new CSPlayerPos { combat = 1200, postype = 1 } };
			// Two entries, so the index 1 assert also checks that list order is kept.
			req.body.cityOpReq.playerpos.onepos.Add(new OnePos { pos = 0, heroid = 11001 });
			req.body.cityOpReq.playerpos.onepos.Add(new OnePos { pos = 4, heroid = 11002 });

			CSPackage back = Frame(req);

			Xunit.Assert.Equal(CS_CMD.CS_REQ_CMD_CHANGE_POSITION, back.head.cmd);
			Xunit.Assert.Equal(11002, back.body.cityOpReq.playerpos.onepos[1].heroid);
			// Comparing serialized bytes catches any field lost in framing, not only the ones
			// asserted above.
			Xunit.Assert.Equal(Bytes(req), Bytes(back));
		}

		[Fact]
		public void AnswerWithNestedListsSurvivesFraming()
		{
			var hero = new OneHero { id = 11001, exp = 350, starid = 2 };
			hero.heroskill.Add(new OneHeroSkill { id = 140001, lv = 3 });
			hero.heroequip.Add(new OneHeroEquip { id = 30001, lv = 5 });
			var info = new SCBaseInfo { playerinfo = new SCPlayerInfo { uid = 42, name = "tester", coin = 1000 } };
			info.heroinfo.Add(hero);
			info.playerinfo.activitytime.Add(new SCActivityTime { id = 3, begintime = 100, endtime = 200 });
			var answer = new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_REQ_CMD_ACTORLIST, errno = 0, seq = 7 }, body = new SCPackageBody { actorList = new SCActorList { baseInfo = info } } };

			SCPackage back = Frame(answer);

			Xunit.Assert.Equal("tester", back.body.actorList.baseInfo.playerinfo.name);
			Xunit.Assert.Equal(3, back.body.actorList.baseInfo.heroinfo[0].heroskill[0].lv);
			Xunit.Assert.Equal(200, back.body.actorList.baseInfo.playerinfo.activitytime[0].endtime);
			// Equal bytes mean every nested list (skills, equips, activity times) came back whole.
			Xunit.Assert.Equal(Bytes(answer), Bytes(back));
		}
	}
}
