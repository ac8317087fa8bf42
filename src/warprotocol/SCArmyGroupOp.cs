/*
 * A protobuf container whose thirteen optional nested-message fields and one repeated report list
 * bundle the messages defined alongside it, such as SCArmyGroupList, SCArmyGroupMyselfInfo, the
 * broadcast types, SCArmyGroupExpInfo and SCArmyGroupBoss. Each optional field is null until it is
 * set or decoded, and only non-null ones reach the wire, so a reader tests each property for null
 * to learn what arrived. Nothing here limits how many fields are set at once.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupOp")]
	public class SCArmyGroupOp : IExtensible
	{
		private SCArmyGroupCreate _create = null;
		private SCArmyGroupList _listreq = null;
		private SCArmyGroupMyselfInfo _myselfinfo = null;
		private SCArmyGroupMemberBroad _applybroad = null;
		/// <summary>
		/// applybroad and askbroad share the SCArmyGroupMemberBroad type, so after decoding only
		/// the field number, 4 or 5, tells them apart.
		/// </summary>
		private SCArmyGroupMemberBroad _askbroad = null;
		private SCArmyGroupPlayerBroad _tplayerbroad = null;
		/// <summary>
		/// Likewise, tplayerbroad and leavebroad both hold SCArmyGroupPlayerBroad and are
		/// distinguished only by fields 6 and 7.
		/// </summary>
		private SCArmyGroupPlayerBroad _leavebroad = null;
		private SCArmyGroupChangeBroad _changebroad = null;
		private SCArmyGroupNoticeBroad _setnoticebroad = null;
		private SCArmyGroupExpInfo _expinfo = null;
		private SCArmyGroupActiveRsq _active = null;
		private SCArmyGroupBoss _bossinfo = null;
		private SCShopInfo _shop = null;
		/// <summary>
		/// The only repeated member; it is created empty and filled in place, so it is never null
		/// even when no report arrives.
		/// </summary>
		private readonly List<SCArmyGroupReport> _reportpsq = new List<SCArmyGroupReport>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "create", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupCreate create
		{
			get
			{
				return this._create;
			}
			set
			{
				this._create = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "listreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupList listreq
		{
			get
			{
				return this._listreq;
			}
			set
			{
				this._listreq = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "myselfinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupMyselfInfo myselfinfo
		{
			get
			{
				return this._myselfinfo;
			}
			set
			{
				this._myselfinfo = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "applybroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupMemberBroad applybroad
		{
			get
			{
				return this._applybroad;
			}
			set
			{
				this._applybroad = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "askbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupMemberBroad askbroad
		{
			get
			{
				return this._askbroad;
			}
			set
			{
				this._askbroad = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "tplayerbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupPlayerBroad tplayerbroad
		{
			get
			{
				return this._tplayerbroad;
			}
			set
			{
				this._tplayerbroad = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "leavebroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupPlayerBroad leavebroad
		{
			get
			{
				return this._leavebroad;
			}
			set
			{
				this._leavebroad = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "changebroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupChangeBroad changebroad
		{
			get
			{
				return this._changebroad;
			}
			set
			{
				this._changebroad = value;
			}
		}

		[ProtoMember(9, IsRequired = false, Name = "setnoticebroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupNoticeBroad setnoticebroad
		{
			get
			{
				return this._setnoticebroad;
			}
			set
			{
				this._setnoticebroad = value;
			}
		}

		/// <summary>
		/// Field 10 still fits a one-byte key: (10 &lt;&lt; 3) | 2 = 82, or 0x52; keys stay
		/// single-byte up to field 15.
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name = "expinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupExpInfo expinfo
		{
			get
			{
				return this._expinfo;
			}
			set
			{
				this._expinfo = value;
			}
		}

		[ProtoMember(11, IsRequired = false, Name = "active", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupActiveRsq active
		{
			get
			{
				return this._active;
			}
			set
			{
				this._active = value;
			}
		}

		[ProtoMember(12, IsRequired = false, Name = "bossinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupBoss bossinfo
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

		[ProtoMember(13, IsRequired = false, Name = "shop", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCShopInfo shop
		{
			get
			{
				return this._shop;
			}
			set
			{
				this._shop = value;
			}
		}

		/// <summary>
		/// Each SCArmyGroupReport item is written as its own field-14 entry with key byte 0x72, in
		/// list order, and decoding keeps that order.
		/// </summary>
		[ProtoMember(14, Name = "reportpsq", DataFormat = DataFormat.Default)]
		public List<SCArmyGroupReport> reportpsq
		{
			get
			{
				return this._reportpsq;
			}
		}

		/// <summary>
		/// Unknown fields read from the wire, such as a field 15 that this contract lacks, are kept
		/// here and written back when the object is encoded again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
