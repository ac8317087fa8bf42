/*
 * Protobuf-net message with two optional int fields, askflag (tag 1) and senderuid (tag 2). A
 * field equal to its DefaultValue of 0 is left off the wire, and a missing field reads back as the
 * initializer's 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamChangePosAskReq")]
	public class CSTeamChangePosAskReq : IExtensible
	{
		private int _askflag = 0;
		private int _senderuid = 0;
		private IExtension extensionObject;
		[DefaultValue(0)]
		[ProtoMember(1, IsRequired = false, Name = "askflag", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(2, IsRequired = false, Name = "senderuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int senderuid
		{
			get
			{
				return this._senderuid;
			}
			set
			{
				this._senderuid = value;
			}
		}

		/// <summary>
		/// Holds tags this class does not declare when it is read; the store stays null until a
		/// call passes createIfMissing true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
