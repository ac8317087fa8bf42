using System.IO;
using ProtoBuf;
using warprotocol;
using Xunit;


namespace Game.Tests
{
	public class ProtocolTests
	{
		[Fact]
		public void ErrorIdEnumRoundTripsThroughProtobuf()
		{
			var ms = new MemoryStream();
			Serializer.Serialize(ms, new CSPackageHead { msgid = CS_MSGID.CS_REQ_MSGID_REG });
			ms.Position = 0;
			Xunit.Assert.Equal(CS_MSGID.CS_REQ_MSGID_REG, Serializer.Deserialize<CSPackageHead>(ms).msgid);
		}
	}
}
