/*
 * Holds roomid and randnum as optional varints under tags 1 and 3, and teamplayerlist as a
 * repeated OneTeamPlayer message field under tag 2. The list is created once and exposed without a
 * setter, so protobuf-net and callers fill it in place; zero-valued ints are not written.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamStartCombatBroadcast")]
	public class SCTeamStartCombatBroadcast : IExtensible
	{
		private int _roomid = 0;
		private readonly List<OneTeamPlayer> _teamplayerlist = new List<OneTeamPlayer>();
		private int _randnum = 0;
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

		[ProtoMember(2, Name = "teamplayerlist", DataFormat = DataFormat.Default)]
		public List<OneTeamPlayer> teamplayerlist
		{
			get
			{
				return this._teamplayerlist;
			}
		}

		[DefaultValue(0)]
		[ProtoMember(3, IsRequired = false, Name = "randnum", DataFormat = DataFormat.TwosComplement)]
		public int randnum
		{
			get
			{
				return this._randnum;
			}
			set
			{
				this._randnum = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
