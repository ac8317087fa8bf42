/*
 * Protobuf-net message holding an int videoid and four strings, attname, attarmyname, defname and
 * defarmyname, at tags 1 to 5. Each member is dropped from the output when it equals its default
 * of 0 or the empty string. Each string starts empty rather than null, so reading a decoded
 * message never hits null for a field that was absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPointReportBroad")]
	public class SCPointReportBroad : IExtensible
	{
		private int _videoid = 0;
		private string _attname = string.Empty;
		private string _attarmyname = string.Empty;
		private string _defname = string.Empty;
		private string _defarmyname = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "videoid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int videoid
		{
			get
			{
				return this._videoid;
			}
			set
			{
				this._videoid = value;
			}
		}

		/// <summary>
		/// Strings are length-prefixed in bytes, not characters. Three characters that each take
		/// three bytes in UTF-8 are sent with a length prefix of 9.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "attname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string attname
		{
			get
			{
				return this._attname;
			}
			set
			{
				this._attname = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "attarmyname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string attarmyname
		{
			get
			{
				return this._attarmyname;
			}
			set
			{
				this._attarmyname = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "defname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string defname
		{
			get
			{
				return this._defname;
			}
			set
			{
				this._defname = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "defarmyname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string defarmyname
		{
			get
			{
				return this._defarmyname;
			}
			set
			{
				this._defarmyname = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
