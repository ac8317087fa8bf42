/*
 * Flat protobuf-net message of five ints and one string at tags 1 to 6. Each int is written as a
 * plain varint and left out whenever it equals its declared default of 0. The name is likewise
 * left out when it is the empty string, so a newly constructed instance encodes to zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCMonsterInfo")]
	public class SCMonsterInfo : IExtensible
	{
		private int _id = 0;
		private int _monsterid = 0;
		/// <summary>
		/// Starts as the empty string rather than null, so reading name on a decoded instance whose
		/// tag 3 was absent never yields null.
		/// </summary>
		private string _name = string.Empty;
		private int _hp = 0;
		private int _attnum = 0;
		private int _playerid = 0;
		private IExtension extensionObject;

		/// <summary>
		/// TwosComplement means a plain varint: 300 takes two bytes, while any negative value such
		/// as -1 is sign-extended to ten bytes.
		/// </summary>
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

		[ProtoMember(2, IsRequired = false, Name = "monsterid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int monsterid
		{
			get
			{
				return this._monsterid;
			}
			set
			{
				this._monsterid = value;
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

		[ProtoMember(4, IsRequired = false, Name = "hp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int hp
		{
			get
			{
				return this._hp;
			}
			set
			{
				this._hp = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "attnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int attnum
		{
			get
			{
				return this._attnum;
			}
			set
			{
				this._attnum = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "playerid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int playerid
		{
			get
			{
				return this._playerid;
			}
			set
			{
				this._playerid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
