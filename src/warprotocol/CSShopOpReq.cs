/*
 * Wraps a single optional CSShopBuyReq at tag 1; while buy stays null the message encodes to
 * nothing, and a receiver tests buy for null to see whether it was sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSShopOpReq")]
	public class CSShopOpReq : IExtensible
	{
		private CSShopBuyReq _buy = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "buy", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSShopBuyReq buy
		{
			get
			{
				return this._buy;
			}
			set
			{
				this._buy = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
