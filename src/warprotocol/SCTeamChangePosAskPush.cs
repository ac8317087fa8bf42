/*
 * One optional int, askuid under tag 1, carried as a protobuf-net varint. A value of 0 is not
 * written, so receivers cannot tell an explicit 0 from an absent field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamChangePosAskPush")]
	public class SCTeamChangePosAskPush : IExtensible
	{
		private int _askuid = 0;
		private IExtension extensionObject;
		[DefaultValue(0)]
		[ProtoMember(1, IsRequired = false, Name = "askuid", DataFormat = DataFormat.TwosComplement)]
		public int askuid
		{
			get
			{
				return this._askuid;
			}
			set
			{
				this._askuid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
