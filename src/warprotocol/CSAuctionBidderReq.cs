/*
 * Protobuf-net message with two int fields, shopid (1) and price (2), carried inside CSAuctionReq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSAuctionBidderReq")]
	public class CSAuctionBidderReq : IExtensible
	{
		private int _shopid = 0;
		private int _price = 0;
		private IExtension extensionObject;

		/// <summary>
		/// A shopid of 0 is not written and reads back as 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "shopid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int shopid
		{
			get
			{
				return this._shopid;
			}
			set
			{
				this._shopid = value;
			}
		}

		/// <summary>
		/// price is a signed varint: 500 takes two bytes, while a negative price takes ten.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "price", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int price
		{
			get
			{
				return this._price;
			}
			set
			{
				this._price = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
