/*
 * Two optional int fields, senderpos (tag 1) and askerpos (tag 2), are sent as protobuf-net
 * varints. Because each is omitted at its default of 0, a decoded message reports 0 for any
 * position not sent, which is indistinguishable from a real position 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamChangePosBroadcast")]
	public class SCTeamChangePosBroadcast : IExtensible
	{
		private int _senderpos = 0;
		private int _askerpos = 0;
		private IExtension extensionObject;
		[DefaultValue(0)]
		[ProtoMember(1, IsRequired = false, Name = "senderpos", DataFormat = DataFormat.TwosComplement)]
		public int senderpos
		{
			get
			{
				return this._senderpos;
			}
			set
			{
				this._senderpos = value;
			}
		}

		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name = "askerpos", DataFormat = DataFormat.TwosComplement)]
		public int askerpos
		{
			get
			{
				return this._askerpos;
			}
			set
			{
				this._askerpos = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
