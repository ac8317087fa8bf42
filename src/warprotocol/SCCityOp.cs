/*
 * Wraps two optional sub-messages in one protobuf-net message: a OneNum under tag 1 and an
 * SCShopInfo under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCCityOp")]
	public class SCCityOp : IExtensible
	{
		/// <summary>
		/// Both references start null. A null one is not written, so a receiver must null-check
		/// each before reading it.
		/// </summary>
		private OneNum _citycollect = null;
		private SCShopInfo _shop = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "citycollect", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneNum citycollect
		{
			get
			{
				return this._citycollect;
			}
			set
			{
				this._citycollect = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "shop", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCShopInfo shop
		{
			get
			{
				return this._shop;
			}
			set
			{
				this._shop = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
