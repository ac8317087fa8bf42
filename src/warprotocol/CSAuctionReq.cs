/*
 * Protobuf-net message wrapping one optional CSAuctionBidderReq as field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSAuctionReq")]
	public class CSAuctionReq : IExtensible
	{
		private CSAuctionBidderReq _auctionbidderreq = null;
		private IExtension extensionObject;

		/// <summary>
		/// Null by default and then omitted; when set, the bidder request's shopid and price are
		/// nested inside this field.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "auctionbidderreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSAuctionBidderReq auctionbidderreq
		{
			get
			{
				return this._auctionbidderreq;
			}
			set
			{
				this._auctionbidderreq = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
