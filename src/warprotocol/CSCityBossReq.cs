/*
 * Protobuf-net message with no fields of its own; with no extension data it serializes to zero
 * bytes, and any fields received for it are kept only in the extension object.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSCityBossReq")]
	public class CSCityBossReq : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
