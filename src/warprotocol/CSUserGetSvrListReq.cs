/*
 * Describes one message of eight scalar fields at tags 1 to 8: five strings (user, channel, token,
 * ver, userbind) and three integers (platform, svrid, svrver). Each starts at its default, empty
 * or 0, and a field left at that default is not written, so the receiver sees an absent field and
 * a default one as the same value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSUserGetSvrListReq")]
	public class CSUserGetSvrListReq : IExtensible
	{
		/// <summary>
		/// Strings go out as a length prefix followed by UTF-8 bytes, so a five-character ASCII
		/// user takes one key byte, one length byte and five data bytes.
		/// </summary>
		private string _user = string.Empty;
		/// <summary>
		/// The integers use plain varints, so a value of 2 costs one byte after its key, while a
		/// negative value costs ten.
		/// </summary>
		private int _platform = 0;
		private string _channel = string.Empty;
		private string _token = string.Empty;
		private string _ver = string.Empty;
		private int _svrid = 0;
		private int _svrver = 0;
		private string _userbind = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "user", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string user
		{
			get
			{
				return this._user;
			}
			set
			{
				this._user = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "platform", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int platform
		{
			get
			{
				return this._platform;
			}
			set
			{
				this._platform = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "channel", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string channel
		{
			get
			{
				return this._channel;
			}
			set
			{
				this._channel = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "token", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string token
		{
			get
			{
				return this._token;
			}
			set
			{
				this._token = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "ver", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string ver
		{
			get
			{
				return this._ver;
			}
			set
			{
				this._ver = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "svrid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int svrid
		{
			get
			{
				return this._svrid;
			}
			set
			{
				this._svrid = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "svrver", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int svrver
		{
			get
			{
				return this._svrver;
			}
			set
			{
				this._svrver = value;
			}
		}

		/// <summary>
		/// userbind at tag 8 comes last; its key, (8 &lt;&lt; 3) | 2 = 66, still fits in one byte,
		/// as does the key of every tag up to 15.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name = "userbind", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string userbind
		{
			get
			{
				return this._userbind;
			}
			set
			{
				this._userbind = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
