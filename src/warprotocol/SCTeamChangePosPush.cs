/*
 * Protobuf-net message with a single optional int, senderuid at tag 1. It is left off the wire
 * when 0, and unknown tags from the sender are kept in the extension store.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamChangePosPush")]
	public class SCTeamChangePosPush : IExtensible
	{
		private int _senderuid = 0;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "senderuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int senderuid
		{
			get
			{
				return this._senderuid;
			}
			set
			{
				this._senderuid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
