/*
 * Models an info request with one string and three signed 32-bit fields under tags 1 to 4. All are
 * optional and are left off the wire when they equal their defaults, an empty string or zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSGetInfoReq")]
	public class CSGetInfoReq : IExtensible
	{
		/// <summary>
		/// Initialised to an empty string, so reading it yields null only if a caller assigns null.
		/// </summary>
		private string _accountid = string.Empty;
		/// <summary>
		/// Zero means absent on the wire: setting flag to 0 writes no bytes for tag 2.
		/// </summary>
		private int _flag = 0;
		private int _login = 0;
		private int _moduleid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "accountid", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string accountid
		{
			get
			{
				return this._accountid;
			}
			set
			{
				this._accountid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(3, IsRequired = false, Name = "login", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int login
		{
			get
			{
				return this._login;
			}
			set
			{
				this._login = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "moduleid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int moduleid
		{
			get
			{
				return this._moduleid;
			}
			set
			{
				this._moduleid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
