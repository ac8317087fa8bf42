/*
 * Carries two strings, user and key at tags 1 and 2, and two integers, platform and serid at tags
 * 3 and 4. Every field starts at its default, empty or 0, and is omitted while it stays there, so
 * a message built with only user set holds just the tag 1 record.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSUserRegisterReq")]
	public class CSUserRegisterReq : IExtensible
	{
		private string _user = string.Empty;
		private string _key = string.Empty;
		private int _platform = 0;
		private int _serid = 0;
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

		[ProtoMember(2, IsRequired = false, Name = "key", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string key
		{
			get
			{
				return this._key;
			}
			set
			{
				this._key = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "platform", DataFormat = DataFormat.TwosComplement)]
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

		/// <summary>
		/// serid at tag 4 uses key byte 32, from (4 &lt;&lt; 3) | 0, followed by its varint value.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "serid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int serid
		{
			get
			{
				return this._serid;
			}
			set
			{
				this._serid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
