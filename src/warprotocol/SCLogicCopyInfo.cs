/*
 * Describes one record with seven optional integer fields under tags 1 to 7: id, type, star,
 * attnum, opennum, heroid and time. Each is a varint skipped when 0, so an all-zero instance
 * writes nothing beyond any retained unknown fields. The class holds values only and does not
 * relate attnum to opennum or bound star.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCLogicCopyInfo")]
	public class SCLogicCopyInfo : IExtensible
	{
		private int _id = 0;
		private int _type = 0;
		/// <summary>
		/// Any int is accepted; a star of 3 is written as key 0x18 then 0x03.
		/// </summary>
		private int _star = 0;
		private int _attnum = 0;
		private int _opennum = 0;
		private int _heroid = 0;
		/// <summary>
		/// The key byte for tag 7 is 0x38. A negative time costs ten varint bytes, because this
		/// field uses two's complement rather than zigzag encoding.
		/// </summary>
		private int _time = 0;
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

		[ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(3, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int star
		{
			get
			{
				return this._star;
			}
			set
			{
				this._star = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "attnum", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(5, IsRequired = false, Name = "opennum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int opennum
		{
			get
			{
				return this._opennum;
			}
			set
			{
				this._opennum = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "heroid", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(7, IsRequired = false, Name = "time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int time
		{
			get
			{
				return this._time;
			}
			set
			{
				this._time = value;
			}
		}

		/// <summary>
		/// The same extension hook as the other messages: the store is made on demand and keeps
		/// fields with unknown tags across a decode and re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
