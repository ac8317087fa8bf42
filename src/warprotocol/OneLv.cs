/*
 * Protobuf message with a single optional int field, lv, at tag 1; a value of 0 is not written,
 * leaving the encoded message empty unless unknown fields were retained.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneLv")]
	public class OneLv : IExtensible
	{
		private int _lv = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "lv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lv
		{
			get
			{
				return this._lv;
			}
			set
			{
				this._lv = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
