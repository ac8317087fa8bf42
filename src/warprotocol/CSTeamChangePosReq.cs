/*
 * Single-field protobuf-net message: askerpos is tag 1, encoded as a plain varint and omitted when
 * 0, so sending 0 and sending nothing decode the same way.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamChangePosReq")]
	public class CSTeamChangePosReq : IExtensible
	{
		private int _askerpos = 0;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "askerpos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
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
