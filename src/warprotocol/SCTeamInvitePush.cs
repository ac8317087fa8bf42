/*
 * Carries two ints and a string (tags 1 to 3) as a protobuf-net message. Each field defaults to 0
 * or "" and is omitted on the wire at that value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamInvitePush")]
	public class SCTeamInvitePush : IExtensible
	{
		private int _roomid = 0;
		private int _inviter = 0;
		private string _invitername = string.Empty;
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

		/// <summary>
		/// Because defaults are not written, an inviter of 0 cannot be told apart on the wire from
		/// no inviter at all. The same holds for roomid and an empty invitername.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "inviter", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int inviter
		{
			get
			{
				return this._inviter;
			}
			set
			{
				this._inviter = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "invitername", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string invitername
		{
			get
			{
				return this._invitername;
			}
			set
			{
				this._invitername = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
