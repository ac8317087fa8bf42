/*
 * Wraps two optional sub-requests, buy and flush, as nested messages under tags 1 and 2. Each
 * stays null unless set, a null one is not written, and a receiver must null-check both.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSHouseOpReq")]
	public class CSHouseOpReq : IExtensible
	{
		/// <summary>
		/// Holds a CSHouseBuy, whose only content is a position.
		/// </summary>
		private CSHouseBuy _buy = null;
		private CSHouseFlush _flush = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "buy", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHouseBuy buy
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

		[ProtoMember(2, IsRequired = false, Name = "flush", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHouseFlush flush
		{
			get
			{
				return this._flush;
			}
			set
			{
				this._flush = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
