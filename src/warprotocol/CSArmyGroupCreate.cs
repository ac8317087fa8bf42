/*
 * Protobuf-net message with two strings, name (1) and str (3), and two ints, icon (2) and type
 * (4). It is carried as field 1 of CSArmyGroupOpReq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArmyGroupCreate")]
	public class CSArmyGroupCreate : IExtensible
	{
		/// <summary>
		/// String fields start as string.Empty, not null, so reading them on a fresh instance never
		/// yields null.
		/// </summary>
		private string _name = string.Empty;
		private int _icon = 0;
		private string _str = string.Empty;
		private int _type = 0;
		private IExtension extensionObject;

		/// <summary>
		/// An empty string equals DefaultValue("") and is not written; non-empty text goes out as
		/// length-prefixed UTF-8.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		/// <summary>
		/// icon is an int varint, skipped on the wire when 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "icon", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int icon
		{
			get
			{
				return this._icon;
			}
			set
			{
				this._icon = value;
			}
		}

		/// <summary>
		/// Same string handling as name, under field number 3.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "str", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string str
		{
			get
			{
				return this._str;
			}
			set
			{
				this._str = value;
			}
		}

		/// <summary>
		/// type is skipped when 0 like icon; field number 4 follows str even though the private
		/// fields are declared in a different order.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
