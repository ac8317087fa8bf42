/*
 * Defines a protobuf-net message that bundles several optional boss-related sub-messages with two
 * repeated ranking lists. Each sub-message is a nullable reference that starts null. A null
 * sub-message is not written, so a receiver must null-check each one before use. The two lists are
 * created once and exposed get-only, so decoding appends into them rather than replacing them.
 * Fields with tags this class lacks are kept in the extension object for round-tripping.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBossOpRsq")]
	public class SCBossOpRsq : IExtensible
	{
		private SCBossInfo _bossinfo = null;
		private SCBossDie _bossdie = null;
		private OneItem _bossprize = null;
		/// <summary>
		/// Readonly and get-only, so callers add or clear items in place. Merging a second payload
		/// into an existing instance appends to the old entries.
		/// </summary>
		private readonly List<SCBossSelfRank> _selfrank = new List<SCBossSelfRank>();
		private readonly List<SCBossGroupRank> _grouprank = new List<SCBossGroupRank>();
		private SCBossReward _rewardinfo = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "bossinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCBossInfo bossinfo
		{
			get
			{
				return this._bossinfo;
			}
			set
			{
				this._bossinfo = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "bossdie", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCBossDie bossdie
		{
			get
			{
				return this._bossdie;
			}
			set
			{
				this._bossdie = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "bossprize", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneItem bossprize
		{
			get
			{
				return this._bossprize;
			}
			set
			{
				this._bossprize = value;
			}
		}

		[ProtoMember(4, Name = "selfrank", DataFormat = DataFormat.Default)]
		public List<SCBossSelfRank> selfrank
		{
			get
			{
				return this._selfrank;
			}
		}

		[ProtoMember(5, Name = "grouprank", DataFormat = DataFormat.Default)]
		public List<SCBossGroupRank> grouprank
		{
			get
			{
				return this._grouprank;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "rewardinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCBossReward rewardinfo
		{
			get
			{
				return this._rewardinfo;
			}
			set
			{
				this._rewardinfo = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
