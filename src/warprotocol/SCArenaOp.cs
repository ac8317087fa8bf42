/*
 * Protobuf message bundling seven optional nested messages at tags 1 to 7: arena info, player
 * list, rank info, all-hero combat ranking, report info, shop info and start-combat info. Each
 * starts null and has null as its default, so only the parts a sender assigns are written, and a
 * reader sees null for every part that was absent. Nothing here limits how many parts are set at
 * once, so any mix may arrive.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArenaOp")]
	public class SCArenaOp : IExtensible
	{
		/// <summary>
		/// Nested messages are written length-prefixed. A part whose own fields are all default
		/// still appears as an empty entry, so it decodes to a non-null object.
		/// </summary>
		private SCArenaInfo _arenainfo = null;
		private SCArenaPlayerList _playerlist = null;
		private SCArenaRankInfo _rankinfo = null;
		private SCAllHeroComabtRankInfo _allherocombat = null;
		private SCArenaReportInfo _reportinfo = null;
		private SCArenaShopInfo _shopinfo = null;
		private SCArenaStartInfo _startcombat = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "arenainfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArenaInfo arenainfo
		{
			get
			{
				return this._arenainfo;
			}
			set
			{
				this._arenainfo = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "playerlist", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArenaPlayerList playerlist
		{
			get
			{
				return this._playerlist;
			}
			set
			{
				this._playerlist = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "rankinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArenaRankInfo rankinfo
		{
			get
			{
				return this._rankinfo;
			}
			set
			{
				this._rankinfo = value;
			}
		}

		/// <summary>
		/// Reuses SCAllHeroComabtRankInfo, whose list of OnePlayerInfo entries arrives here inside
		/// a nested message.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "allherocombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCAllHeroComabtRankInfo allherocombat
		{
			get
			{
				return this._allherocombat;
			}
			set
			{
				this._allherocombat = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "reportinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArenaReportInfo reportinfo
		{
			get
			{
				return this._reportinfo;
			}
			set
			{
				this._reportinfo = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "shopinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArenaShopInfo shopinfo
		{
			get
			{
				return this._shopinfo;
			}
			set
			{
				this._shopinfo = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "startcombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArenaStartInfo startcombat
		{
			get
			{
				return this._startcombat;
			}
			set
			{
				this._startcombat = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
