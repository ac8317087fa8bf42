/*
 * Protobuf message of ten optional fields at tags 1 to 10, holding id, name, pos, res, heroid,
 * herolv, herostar, soldierid, convertnum and ready. All of them except name are int varints; name
 * is a length-prefixed string. protobuf-net writes only fields that differ from their declared
 * default, so a freshly constructed instance serializes with no field bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OnePlayer")]
	public class OnePlayer : IExtensible
	{
		private int _id = 0;
		/// <summary>
		/// Starts as the empty string, matching DefaultValue(""), so name reads as empty rather
		/// than null unless a caller assigns null.
		/// </summary>
		private string _name = string.Empty;
		private int _pos = 0;
		private int _res = 0;
		private int _heroid = 0;
		private int _herolv = 0;
		private int _herostar = 0;
		private int _soldierid = 0;
		private int _convertnum = 0;
		private int _ready = 0;
		private IExtension extensionObject;

		/// <summary>
		/// The tags, not the property order, define the wire layout; renumbering any member breaks
		/// compatibility with peers built against the current numbers.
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

		[ProtoMember(3, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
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

		[ProtoMember(5, IsRequired = false, Name = "heroid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int heroid
		{
			get
			{
				return this._heroid;
			}
			set
			{
				this._heroid = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "herolv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int herolv
		{
			get
			{
				return this._herolv;
			}
			set
			{
				this._herolv = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "herostar", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int herostar
		{
			get
			{
				return this._herostar;
			}
			set
			{
				this._herostar = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "soldierid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int soldierid
		{
			get
			{
				return this._soldierid;
			}
			set
			{
				this._soldierid = value;
			}
		}

		[ProtoMember(9, IsRequired = false, Name = "convertnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int convertnum
		{
			get
			{
				return this._convertnum;
			}
			set
			{
				this._convertnum = value;
			}
		}

		/// <summary>
		/// The highest tag here is 10. Tags 1 to 15 encode their key in one byte, so a new member
		/// at tag 16 or above costs an extra key byte.
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name = "ready", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int ready
		{
			get
			{
				return this._ready;
			}
			set
			{
				this._ready = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
