/*
 * Pairs a roomid varint (tag 1) with one nested OnePlayer message (tag 2), both optional under
 * protobuf-net. oneplayer starts null and remains null when tag 2 is missing, while roomid falls
 * back to 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamInRoomBroadcast")]
	public class SCTeamInRoomBroadcast : IExtensible
	{
		private int _roomid = 0;
		private OnePlayer _oneplayer = null;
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

		[ProtoMember(2, IsRequired = false, Name = "oneplayer", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OnePlayer oneplayer
		{
			get
			{
				return this._oneplayer;
			}
			set
			{
				this._oneplayer = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
