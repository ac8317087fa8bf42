/*
 * Describes using an item, with a signed type code under tag 1 and two optional nested payloads
 * under tags 2 and 3. The type and the payloads are stored independently, so nothing here ties a
 * given type to a given payload.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSItemUse")]
	public class CSItemUse : IExtensible
	{
		/// <summary>
		/// Zero is the default and is omitted, so a type of 0 decodes the same as no type.
		/// </summary>
		private int _type = 0;
		private CSItemHeroExp _heroexp = null;
		private CSItemOpen _open = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "heroexp", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSItemHeroExp heroexp
		{
			get
			{
				return this._heroexp;
			}
			set
			{
				this._heroexp = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "open", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSItemOpen open
		{
			get
			{
				return this._open;
			}
			set
			{
				this._open = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
