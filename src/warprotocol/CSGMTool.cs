/*
 * Declares no fields of its own, so it encodes as an empty message, and any received tags land in
 * the extension object.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSGMTool")]
	public class CSGMTool : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
