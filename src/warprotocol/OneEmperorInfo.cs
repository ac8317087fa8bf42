/*
 * Holds six fields at tags 1 to 6: the integers uid, level, res and maxpower, and the strings name
 * and groupinfo. All start at 0 or empty, and any field left there is dropped from the wire, so a
 * decoded object shows 0 or empty both for fields that were not sent and for fields sent at those
 * values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneEmperorInfo")]
	public class OneEmperorInfo : IExtensible
	{
		private int _uid = 0;
		private string _name = string.Empty;
		private int _level = 0;
		private int _res = 0;
		/// <summary>
		/// maxpower is a 32-bit int, so its largest value, 2147483647, takes five varint bytes.
		/// </summary>
		private int _maxpower = 0;
		/// <summary>
		/// groupinfo is sent as a length-prefixed string at tag 6, with key byte 50 from (6
		/// &lt;&lt; 3) | 2.
		/// </summary>
		private string _groupinfo = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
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

		[ProtoMember(3, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "res", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int res
		{
			get
			{
				return this._res;
			}
			set
			{
				this._res = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "maxpower", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int maxpower
		{
			get
			{
				return this._maxpower;
			}
			set
			{
				this._maxpower = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "groupinfo", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string groupinfo
		{
			get
			{
				return this._groupinfo;
			}
			set
			{
				this._groupinfo = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
