/*
 * Declares a message with no fields of its own; only undeclared fields, kept through the extension
 * object, travel with it.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSServerMng")]
	public class CSServerMng : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
