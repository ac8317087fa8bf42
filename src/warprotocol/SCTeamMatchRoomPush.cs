/*
 * Pairs an int under tag 1 with a repeated list of OnePlayer under tag 2 in a protobuf-net
 * message.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamMatchRoomPush")]
	public class SCTeamMatchRoomPush : IExtensible
	{
		private int _roomid = 0;
		private readonly List<OnePlayer> _oneplayer = new List<OnePlayer>();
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
		/// In this getter-only list, entries keep the order they arrive in, and an empty list sends
		/// nothing.
		/// </summary>
		[ProtoMember(2, Name = "oneplayer", DataFormat = DataFormat.Default)]
		public List<OnePlayer> oneplayer
		{
			get
			{
				return this._oneplayer;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
