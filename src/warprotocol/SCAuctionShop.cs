/*
 * A protobuf record of three varint integers, shopid, uid and dynamicprice, used as the item type
 * of the SCAuctionBroadcast shop list.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCAuctionShop")]
	public class SCAuctionShop : IExtensible
	{
		private int _shopid = 0;
		private int _uid = 0;
		private int _dynamicprice = 0;
		private IExtension extensionObject;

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

		[ProtoMember(2, IsRequired = false, Name = "uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}

		/// <summary>
		/// dynamicprice = 1000 encodes as key 0x18 then 0xE8 0x07; a price of 0 is dropped from the
		/// bytes and reads back as 0, the same as an unsent field.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "dynamicprice", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int dynamicprice
		{
			get
			{
				return this._dynamicprice;
			}
			set
			{
				this._dynamicprice = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
