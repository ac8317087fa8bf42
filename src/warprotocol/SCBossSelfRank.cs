/*
 * Describes one row of the per-player ranking list carried in SCBossOpRsq.selfrank: an id, name,
 * level, res and fc integers, an allhp integer and a group name. All seven fields are optional
 * protobuf-net members under tags 1 to 7, and the integers are varints. Any field still equal to
 * its declared default is skipped when written, so a reader gets the same default back.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBossSelfRank")]
	public class SCBossSelfRank : IExtensible
	{
		private int _uid = 0;
		private string _name = string.Empty;
		private int _lv = 0;
		private int _res = 0;
		private int _fc = 0;
		/// <summary>
		/// A 32-bit int, so it holds values only up to 2147483647; larger ones cannot be carried by
		/// this field.
		/// </summary>
		private int _allhp = 0;
		private string _groupname = string.Empty;
		private IExtension extensionObject;

		/// <summary>
		/// Tag 1 with the varint wire type gives key byte 0x08, so a uid of 300 is sent as 0x08
		/// 0xAC 0x02.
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

		[ProtoMember(5, IsRequired = false, Name = "fc", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int fc
		{
			get
			{
				return this._fc;
			}
			set
			{
				this._fc = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "allhp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int allhp
		{
			get
			{
				return this._allhp;
			}
			set
			{
				this._allhp = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "groupname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string groupname
		{
			get
			{
				return this._groupname;
			}
			set
			{
				this._groupname = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
