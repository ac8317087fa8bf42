/*
 * Carries either or both of two item operations, use and sell, as nested messages under tags 1 and
 * 2; unset members are null and are omitted on write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSItemOpReq")]
	public class CSItemOpReq : IExtensible
	{
		/// <summary>
		/// CSItemUse holds a type code plus its own optional sub-messages.
		/// </summary>
		private CSItemUse _itemuse = null;
		private CSItemSell _itemsell = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "itemuse", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSItemUse itemuse
		{
			get
			{
				return this._itemuse;
			}
			set
			{
				this._itemuse = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "itemsell", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSItemSell itemsell
		{
			get
			{
				return this._itemsell;
			}
			set
			{
				this._itemsell = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
