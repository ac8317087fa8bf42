/*
 * Protobuf message with eight optional fields, id, name, lv, job, res, combatval, online and
 * heronum, at tags 1 to 8. Each property is a plain backing-field accessor. protobuf-net reads the
 * tags from the attributes and omits any value equal to its default: 0, 0U or the empty string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneMember")]
	public class OneMember : IExtensible
	{
		private int _id = 0;
		private string _name = string.Empty;
		private int _lv = 0;
		private int _job = 0;
		private int _res = 0;
		private int _combatval = 0;
		private int _online = 0;
		/// <summary>
		/// The only unsigned field in the message; as a varint a uint never needs more than five
		/// bytes, so values above int.MaxValue still encode compactly.
		/// </summary>
		private uint _heronum = 0U;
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

		/// <summary>
		/// Encoded as a length-prefixed UTF-8 string; an empty name equals the default and is
		/// skipped.
		/// </summary>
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

		[ProtoMember(4, IsRequired = false, Name = "job", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int job
		{
			get
			{
				return this._job;
			}
			set
			{
				this._job = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "res", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(6, IsRequired = false, Name = "combatval", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int combatval
		{
			get
			{
				return this._combatval;
			}
			set
			{
				this._combatval = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "online", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int online
		{
			get
			{
				return this._online;
			}
			set
			{
				this._online = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "heronum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0U)]
		public uint heronum
		{
			get
			{
				return this._heronum;
			}
			set
			{
				this._heronum = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
