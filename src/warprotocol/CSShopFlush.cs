/*
 * Sends one integer, shoptype, at tag 1 as a plain varint; 0 is the default and is left out, while
 * 3 encodes as the key byte 8 followed by the byte 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSShopFlush")]
	public class CSShopFlush : IExtensible
	{
		private int _shoptype = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "shoptype", DataFormat = DataFormat.TwosComplement)]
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
