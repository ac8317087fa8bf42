/*
 * Describes one list entry as a protobuf-net message. It has six scalar fields, ints and strings
 * under tags 1 to 6, then two repeated nested lists under tags 7 and 8. Strings start as
 * string.Empty, matching their DefaultValue of "", so an empty string is not written and an absent
 * one reads back as empty rather than null.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCRobPlayerListInfo")]
	public class SCRobPlayerListInfo : IExtensible
	{
		private int _uid = 0;
		private string _name = string.Empty;
		private int _lv = 0;
		private string _armyname = string.Empty;
		private string _sign = string.Empty;
		private int _safetime = 0;
		private readonly List<SCCityDefInfo> _citydefinfo = new List<SCCityDefInfo>();
		private readonly List<SCCityDefPosInfo> _citydefposinfo = new List<SCCityDefPosInfo>();
		private IExtension extensionObject;

		/// <summary>
		/// An int is written as a varint, and 0 is its default, so 0 is omitted.
		/// </summary>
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

		[ProtoMember(3, IsRequired = false, Name = "lv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lv
		{
			get
			{
				return this._lv;
			}
			set
			{
				this._lv = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "armyname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string armyname
		{
			get
			{
				return this._armyname;
			}
			set
			{
				this._armyname = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "sign", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string sign
		{
			get
			{
				return this._sign;
			}
			set
			{
				this._sign = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "safetime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int safetime
		{
			get
			{
				return this._safetime;
			}
			set
			{
				this._safetime = value;
			}
		}

		[ProtoMember(7, Name = "citydefinfo", DataFormat = DataFormat.Default)]
		public List<SCCityDefInfo> citydefinfo
		{
			get
			{
				return this._citydefinfo;
			}
		}

		/// <summary>
		/// This has the same element type as SCRobInfo.citydefposinfo, but it sits under tag 8 here
		/// rather than 7.
		/// </summary>
		[ProtoMember(8, Name = "citydefposinfo", DataFormat = DataFormat.Default)]
		public List<SCCityDefPosInfo> citydefposinfo
		{
			get
			{
				return this._citydefposinfo;
			}
		}

		/// <summary>
		/// Fields with undeclared tags are held here and re-emitted when the object is serialized.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
