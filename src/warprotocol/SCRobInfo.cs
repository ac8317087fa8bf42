/*
 * Holds a protobuf-net message of five scalar fields (tags 1 to 5) followed by four repeated lists
 * (tags 6 to 9). The scalars have setters and keep their initial value when their tag is absent.
 * The lists are readonly and exposed by getter only, so callers fill them with Add and the
 * deserializer adds into them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCRobInfo")]
	public class SCRobInfo : IExtensible
	{
		private string _sign = string.Empty;
		private int _flushnum = 0;
		private int _robnum = 0;
		private int _autoaddnumtime = 0;
		private int _nowtime = 0;
		/// <summary>
		/// Each list is created with the object and never reassigned. Merging a second message into
		/// the same instance, for example with Serializer.Merge, adds to what is already there
		/// rather than replacing it.
		/// </summary>
		private readonly List<SCCityDefTime> _citydeftime = new List<SCCityDefTime>();
		private readonly List<SCCityDefPosInfo> _citydefposinfo = new List<SCCityDefPosInfo>();
		private readonly List<SCRobReport> _attreport = new List<SCRobReport>();
		private readonly List<SCRobReport> _defreport = new List<SCRobReport>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "sign", DataFormat = DataFormat.Default)]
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

		[ProtoMember(2, IsRequired = false, Name = "flushnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int flushnum
		{
			get
			{
				return this._flushnum;
			}
			set
			{
				this._flushnum = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "robnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int robnum
		{
			get
			{
				return this._robnum;
			}
			set
			{
				this._robnum = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "autoaddnumtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int autoaddnumtime
		{
			get
			{
				return this._autoaddnumtime;
			}
			set
			{
				this._autoaddnumtime = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "nowtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int nowtime
		{
			get
			{
				return this._nowtime;
			}
			set
			{
				this._nowtime = value;
			}
		}

		[ProtoMember(6, Name = "citydeftime", DataFormat = DataFormat.Default)]
		public List<SCCityDefTime> citydeftime
		{
			get
			{
				return this._citydeftime;
			}
		}

		[ProtoMember(7, Name = "citydefposinfo", DataFormat = DataFormat.Default)]
		public List<SCCityDefPosInfo> citydefposinfo
		{
			get
			{
				return this._citydefposinfo;
			}
		}

		/// <summary>
		/// attreport and defreport share the SCRobReport type and differ only by tag, 8 against 9.
		/// The tag alone decides which list an entry lands in.
		/// </summary>
		[ProtoMember(8, Name = "attreport", DataFormat = DataFormat.Default)]
		public List<SCRobReport> attreport
		{
			get
			{
				return this._attreport;
			}
		}

		[ProtoMember(9, Name = "defreport", DataFormat = DataFormat.Default)]
		public List<SCRobReport> defreport
		{
			get
			{
				return this._defreport;
			}
		}

		/// <summary>
		/// Unknown tags are kept in a lazily made extension object, so they survive a read and
		/// rewrite.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
