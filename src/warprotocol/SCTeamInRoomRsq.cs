/*
 * Protobuf-net message with four optional int fields (roomid, copyid, lefttime and ownerid at tags
 * 1, 2, 4 and 5) and a repeated OnePlayer list at tag 3. Ints equal to 0 are omitted on write and
 * read back as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamInRoomRsq")]
	public class SCTeamInRoomRsq : IExtensible
	{
		private int _roomid = 0;
		private int _copyid = 0;
		private readonly List<OnePlayer> _oneplayer = new List<OnePlayer>();
		private int _lefttime = 0;
		private int _ownerid = 0;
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

		[ProtoMember(2, IsRequired = false, Name = "copyid", DataFormat = DataFormat.TwosComplement)]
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

		/// <summary>
		/// No setter: decoding appends each OnePlayer into the readonly list created with the
		/// object, so merging a second message into the same instance adds to the entries already
		/// there rather than replacing them.
		/// </summary>
		[ProtoMember(3, Name = "oneplayer", DataFormat = DataFormat.Default)]
		public List<OnePlayer> oneplayer
		{
			get
			{
				return this._oneplayer;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "lefttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lefttime
		{
			get
			{
				return this._lefttime;
			}
			set
			{
				this._lefttime = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "ownerid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int ownerid
		{
			get
			{
				return this._ownerid;
			}
			set
			{
				this._ownerid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
