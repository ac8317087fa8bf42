/*
 * A protobuf wrapper holding one optional SCAuctionBroadcast in field 1, so the broadcast data
 * arrives as a length-prefixed nested message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCAuctionRsp")]
	public class SCAuctionRsp : IExtensible
	{
		/// <summary>
		/// Null until set or decoded; check it before reading lefttime or shop.
		/// </summary>
		private SCAuctionBroadcast _auctionbroadcast = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "auctionbroadcast", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCAuctionBroadcast auctionbroadcast
		{
			get
			{
				return this._auctionbroadcast;
			}
			set
			{
				this._auctionbroadcast = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
