/*
 * A protobuf message describing one entry with an id, two name strings, an icon, a num count, an
 * exp value and a str text; it is the item type of SCArmyGroupList and the info field of
 * SCArmyGroupMyselfInfo.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupInfo")]
	public class SCArmyGroupInfo : IExtensible
	{
		private int _id = 0;
		/// <summary>
		/// Strings start empty rather than null, matching DefaultValue(""), so an unset name is not
		/// written and is still empty after decoding.
		/// </summary>
		private string _armygroupname = string.Empty;
		private string _name = string.Empty;
		private int _icon = 0;
		private uint _num = 0U;
		private int _exp = 0;
		private string _str = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "armygroupname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string armygroupname
		{
			get
			{
				return this._armygroupname;
			}
			set
			{
				this._armygroupname = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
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

		[ProtoMember(4, IsRequired = false, Name = "icon", DataFormat = DataFormat.TwosComplement)]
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
		/// num is a uint, for which TwosComplement is a plain varint, so values up to 4294967295
		/// fit and 127 still takes a single byte.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "num", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0U)]
		public uint num
		{
			get
			{
				return this._num;
			}
			set
			{
				this._num = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		/// <summary>
		/// Field 7 is length-prefixed UTF-8: str = "abc" becomes 0x3A 0x03 followed by the three
		/// bytes.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name = "str", DataFormat = DataFormat.Default)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
