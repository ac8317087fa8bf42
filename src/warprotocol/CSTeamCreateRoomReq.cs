/*
 * Bundles four scalar fields at tags 1 to 4: two integers, copyid and passwardflag, and two
 * strings, roomname and passward, each starting at its default of 0 or empty. Any field still at
 * its default is left out, so a message with only copyid 5 encodes as key byte 8 followed by 5.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamCreateRoomReq")]
	public class CSTeamCreateRoomReq : IExtensible
	{
		private int _copyid = 0;
		private string _roomname = string.Empty;
		private int _passwardflag = 0;
		private string _passward = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "copyid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int copyid
		{
			get
			{
				return this._copyid;
			}
			set
			{
				this._copyid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "roomname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string roomname
		{
			get
			{
				return this._roomname;
			}
			set
			{
				this._roomname = value;
			}
		}

		/// <summary>
		/// passwardflag and passward are separate fields; nothing in the class ties the value of
		/// one to the other.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "passwardflag", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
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

		[ProtoMember(4, IsRequired = false, Name = "passward", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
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
