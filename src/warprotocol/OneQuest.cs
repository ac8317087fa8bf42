/*
 * Protobuf message of eight optional int fields at tags 1 to 8: questid, type, val, needval, flag,
 * finish, begintime and endtime. Each property only stores and returns its backing field. Nothing
 * here relates val to needval or checks begintime against endtime, so any combination of values is
 * accepted.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneQuest")]
	public class OneQuest : IExtensible
	{
		private int _questid = 0;
		private int _type = 0;
		private int _val = 0;
		private int _needval = 0;
		private int _flag = 0;
		private int _finish = 0;
		/// <summary>
		/// begintime and endtime are plain ints; negative values are allowed, but each takes ten
		/// bytes as a TwosComplement varint.
		/// </summary>
		private int _begintime = 0;
		private int _endtime = 0;
		/// <summary>
		/// Holds fields this class has no member for, so a message decoded and written again keeps
		/// them.
		/// </summary>
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "questid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int questid
		{
			get
			{
				return this._questid;
			}
			set
			{
				this._questid = value;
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

		[ProtoMember(3, IsRequired = false, Name = "val", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int val
		{
			get
			{
				return this._val;
			}
			set
			{
				this._val = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "needval", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int needval
		{
			get
			{
				return this._needval;
			}
			set
			{
				this._needval = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int flag
		{
			get
			{
				return this._flag;
			}
			set
			{
				this._flag = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "finish", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int finish
		{
			get
			{
				return this._finish;
			}
			set
			{
				this._finish = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "begintime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int begintime
		{
			get
			{
				return this._begintime;
			}
			set
			{
				this._begintime = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "endtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int endtime
		{
			get
			{
				return this._endtime;
			}
			set
			{
				this._endtime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
