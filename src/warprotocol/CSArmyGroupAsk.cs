/*
 * Protobuf-net message with two int fields, playerid (1) and askflag (2), carried as field 3 of
 * CSArmyGroupOpReq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArmyGroupAsk")]
	public class CSArmyGroupAsk : IExtensible
	{
		private int _playerid = 0;
		private int _askflag = 0;
		private IExtension extensionObject;

		/// <summary>
		/// Omitted when 0; a negative id is still accepted but is written as a ten-byte varint.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "playerid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int playerid
		{
			get
			{
				return this._playerid;
			}
			set
			{
				this._playerid = value;
			}
		}

		/// <summary>
		/// Like playerid, askflag is sent only when it is nonzero.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "askflag", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int askflag
		{
			get
			{
				return this._askflag;
			}
			set
			{
				this._askflag = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
