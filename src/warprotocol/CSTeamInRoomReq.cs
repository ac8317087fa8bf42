/*
 * Sends one integer, roomid, at tag 1 as a varint; a roomid of 0 equals the default and is
 * dropped, so it decodes the same as an absent field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamInRoomReq")]
	public class CSTeamInRoomReq : IExtensible
	{
		private int _roomid = 0;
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
