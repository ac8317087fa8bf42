/*
 * A protobuf record of six fields, groupid, name, lv, res, owner and allhp, with the integers sent
 * as varints and the two strings as length-prefixed UTF-8.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBossGroupRank")]
	public class SCBossGroupRank : IExtensible
	{
		private int _groupid = 0;
		/// <summary>
		/// name and owner are initialised to empty strings, so reading them after decoding a
		/// message without those fields does not yield null.
		/// </summary>
		private string _name = string.Empty;
		private int _lv = 0;
		private int _res = 0;
		private string _owner = string.Empty;
		private int _allhp = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "groupid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int groupid
		{
			get
			{
				return this._groupid;
			}
			set
			{
				this._groupid = value;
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

		/// <summary>
		/// res is a plain int with no range check here; any value, negative included, is stored as
		/// given.
		/// </summary>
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

		[ProtoMember(5, IsRequired = false, Name = "owner", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string owner
		{
			get
			{
				return this._owner;
			}
			set
			{
				this._owner = value;
			}
		}

		/// <summary>
		/// allhp is a signed 32-bit int capped at 2147483647; a total of 100000 needs three varint
		/// bytes, 0xA0 0x8D 0x06, after key 0x30.
		/// </summary>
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
