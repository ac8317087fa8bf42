/*
 * Carries a key code string with two signed 32-bit values, channel and serverid, under tags 1 to
 * 3; every field is optional and is omitted while it equals its default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSKeyCode")]
	public class CSKeyCode : IExtensible
	{
		/// <summary>
		/// Sent as UTF-8 with a length prefix; the empty default writes nothing, so an empty code
		/// and an absent one decode alike.
		/// </summary>
		private string _keycode = string.Empty;
		private int _channel = 0;
		private int _serverid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "keycode", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string keycode
		{
			get
			{
				return this._keycode;
			}
			set
			{
				this._keycode = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "channel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int channel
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

		[ProtoMember(3, IsRequired = false, Name = "serverid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int serverid
		{
			get
			{
				return this._serverid;
			}
			set
			{
				this._serverid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
