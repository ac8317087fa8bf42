/*
 * A protobuf message with a lefttime integer and a repeated list of SCAuctionShop entries, itself
 * nested inside SCAuctionRsp.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCAuctionBroadcast")]
	public class SCAuctionBroadcast : IExtensible
	{
		/// <summary>
		/// lefttime = 0 is not written, so a receiver cannot tell it from a missing field.
		/// </summary>
		private int _lefttime = 0;
		private readonly List<SCAuctionShop> _shop = new List<SCAuctionShop>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "lefttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lefttime
		{
			get
			{
				return this._lefttime;
			}
			set
			{
				this._lefttime = value;
			}
		}

		/// <summary>
		/// Each shop is a separate field-2 entry with key byte 0x12.
		/// </summary>
		[ProtoMember(2, Name = "shop", DataFormat = DataFormat.Default)]
		public List<SCAuctionShop> shop
		{
			get
			{
				return this._shop;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
