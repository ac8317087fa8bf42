/*
 * Protobuf message wrapping one optional nested SCActivityItemInfo at tag 1. The default is null,
 * so the field is absent when not set, and the property reads null after decoding a message that
 * lacks it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCActivityOpRsq")]
	public class SCActivityOpRsq : IExtensible
	{
		private SCActivityItemInfo _iteminfo = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "iteminfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCActivityItemInfo iteminfo
		{
			get
			{
				return this._iteminfo;
			}
			set
			{
				this._iteminfo = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
