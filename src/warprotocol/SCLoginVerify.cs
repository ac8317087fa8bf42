/*
 * Protobuf-net message that declares no fields, so it encodes to zero bytes; any fields received
 * are kept as extension data.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCLoginVerify")]
	public class SCLoginVerify : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
