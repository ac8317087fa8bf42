/*
 * Protobuf-net message with roomid and passwardflag as varints under tags 1 and 2, and passward as
 * a length-prefixed string under tag 3. All three are optional and are omitted when equal to their
 * defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamSetRoomPasswardReq")]
	public class CSTeamSetRoomPasswardReq : IExtensible
	{
		private int _roomid = 0;
		private int _passwardflag = 0;
		private string _passward = string.Empty;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "roomid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int roomid
		{
			get
			{
				return this._roomid;
			}
			set
			{
				this._roomid = value;
			}
		}

		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name = "passwardflag", DataFormat = DataFormat.TwosComplement)]
		public int passwardflag
		{
			get
			{
				return this._passwardflag;
			}
			set
			{
				this._passwardflag = value;
			}
		}

		/// <summary>
		/// Starts as string.Empty rather than null, and with DefaultValue("") an empty string is
		/// not written, so a reader that finds no tag 3 still sees an empty string.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name = "passward", DataFormat = DataFormat.Default)]
		public string passward
		{
			get
			{
				return this._passward;
			}
			set
			{
				this._passward = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
