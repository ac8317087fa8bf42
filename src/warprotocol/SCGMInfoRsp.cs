/*
 * Declares a protobuf-net message with no fields; any received fields are kept only in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCGMInfoRsp")]
	public class SCGMInfoRsp : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
