/*
 * Element type of SCTeamStartCombatBroadcast.teamplayerlist, holding three nested protobuf-net
 * messages (playerinfo, onehero, onesoldier), an int pos and a repeated armytech list. Tag numbers
 * do not follow field order: armytech is declared second but is serialized under tag 5.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneTeamPlayer")]
	public class OneTeamPlayer : IExtensible
	{
		/// <summary>
		/// Nested message fields start null and stay null after decoding when their tag is absent,
		/// so readers must check them before dereferencing.
		/// </summary>
		private SCPlayerInfo _playerinfo = null;
		private readonly List<OneTechVal> _armytech = new List<OneTechVal>();
		private OneHero _onehero = null;
		private OneSoldier _onesoldier = null;
		private int _pos = 0;
		private IExtension extensionObject;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name = "playerinfo", DataFormat = DataFormat.Default)]
		public SCPlayerInfo playerinfo
		{
			get
			{
				return this._playerinfo;
			}
			set
			{
				this._playerinfo = value;
			}
		}



		[ProtoMember(2, IsRequired = false, Name = "onehero", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneHero onehero
		{
			get
			{
				return this._onehero;
			}
			set
			{
				this._onehero = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "onesoldier", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneSoldier onesoldier
		{
			get
			{
				return this._onesoldier;
			}
			set
			{
				this._onesoldier = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}


		/// <summary>
		/// Getter only: protobuf-net fills the list created in the field initializer, and callers
		/// add items to it rather than replace it; an empty list writes nothing.
		/// </summary>
		[ProtoMember(5, Name = "armytech", DataFormat = DataFormat.Default)]
		public List<OneTechVal> armytech
		{
			get
			{
				return this._armytech;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
