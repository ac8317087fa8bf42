/*
 * Carries six optional protobuf-net fields: four ints as varints under tags 1 to 4 and two
 * length-prefixed strings under tags 5 and 6. Each field is dropped from the output when it equals
 * its DefaultValue, so a decoded instance reports 0 or an empty string for anything not sent.
 * Instances are the elements of the list in SCTeamFlushInfoRsq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneRoomInfo")]
	public class OneRoomInfo : IExtensible
	{
		private int _roomid = 0;
		private int _copyid = 0;
		private int _passwardflag = 0;
		private int _playernum = 0;
		private string _roomowner = string.Empty;
		private string _roomname = string.Empty;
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
		[ProtoMember(2, IsRequired = false, Name = "copyid", DataFormat = DataFormat.TwosComplement)]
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

		[DefaultValue(0)]
		[ProtoMember(3, IsRequired = false, Name = "passwardflag", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(4, IsRequired = false, Name = "playernum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int playernum
		{
			get
			{
				return this._playernum;
			}
			set
			{
				this._playernum = value;
			}
		}

		/// <summary>
		/// Both string fields start as string.Empty, not null, so reading roomowner or roomname
		/// from a fresh or decoded instance gives an empty string when tag 5 or 6 is absent.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "roomowner", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string roomowner
		{
			get
			{
				return this._roomowner;
			}
			set
			{
				this._roomowner = value;
			}
		}

		[DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name = "roomname", DataFormat = DataFormat.Default)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
