/*
 * Protobuf-net message with two int fields, pos (1) and shoptype (2). It is used as field 4 of
 * CSArenaOpReq and as field 13 of CSCityOpReq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArenaShopBuy")]
	public class CSArenaShopBuy : IExtensible
	{
		private int _pos = 0;
		private int _shoptype = 0;
		private IExtension extensionObject;

		/// <summary>
		/// Zero equals DefaultValue, so pos 0 is not written and a receiver gets 0 from the
		/// initializer; the sender and the receiver cannot tell an explicit 0 from an absent field.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}

		/// <summary>
		/// Encoded as a plain varint, so a negative shoptype takes ten bytes on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "shoptype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int shoptype
		{
			get
			{
				return this._shoptype;
			}
			set
			{
				this._shoptype = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
