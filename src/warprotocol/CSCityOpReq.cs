/*
 * Protobuf-net envelope for city and player operations: thirteen optional sub-messages under field
 * numbers 1 to 13, plus a repeated list of CSWishReq as field 14. The single-message properties
 * are plain get/set over fields that start null, and each null one is omitted when serialized. The
 * list is created once and exposed without a setter, so callers add to or clear it rather than
 * replace it. Field 13 reuses CSArenaShopBuy, the same type CSArenaOpReq sends as its field 4.
 * Unknown fields from the wire go to the extension object.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSCityOpReq")]
	public class CSCityOpReq : IExtensible
	{
		private CSCityUpLv _cityuplv = null;
		private CSCityCollect _citycollect = null;
		private CSPlayerPos _playerpos = null;
		private CSCityUpLvSpeed _cityuplvspeed = null;
		private CSCitySetDef _citysetdef = null;
		private CSCityUpLvFinish _cityuplvfinish = null;
		private CSPlayerRes _playerres = null;
		private CSPlayerName _playername = null;
		private CSNewGuide _newguide = null;
		private CSVIPGift _vipgift = null;
		private CSGetMonthCard _monthcard = null;
		private CSShopFlush _shopflush = null;
		private CSArenaShopBuy _shopbuy = null;
		/// <summary>
		/// Readonly and initialized here, so wishreq is never null; an empty list writes nothing
		/// for field 14.
		/// </summary>
		private readonly List<CSWishReq> _wishreq = new List<CSWishReq>();
		private IExtension extensionObject;

		/// <summary>
		/// Field numbers 1 to 13 follow declaration order; they are the wire contract and must stay
		/// stable.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "cityuplv", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSCityUpLv cityuplv
		{
			get
			{
				return this._cityuplv;
			}
			set
			{
				this._cityuplv = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "citycollect", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSCityCollect citycollect
		{
			get
			{
				return this._citycollect;
			}
			set
			{
				this._citycollect = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "playerpos", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPlayerPos playerpos
		{
			get
			{
				return this._playerpos;
			}
			set
			{
				this._playerpos = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "cityuplvspeed", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSCityUpLvSpeed cityuplvspeed
		{
			get
			{
				return this._cityuplvspeed;
			}
			set
			{
				this._cityuplvspeed = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "citysetdef", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSCitySetDef citysetdef
		{
			get
			{
				return this._citysetdef;
			}
			set
			{
				this._citysetdef = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "cityuplvfinish", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSCityUpLvFinish cityuplvfinish
		{
			get
			{
				return this._cityuplvfinish;
			}
			set
			{
				this._cityuplvfinish = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "playerres", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPlayerRes playerres
		{
			get
			{
				return this._playerres;
			}
			set
			{
				this._playerres = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "playername", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPlayerName playername
		{
			get
			{
				return this._playername;
			}
			set
			{
				this._playername = value;
			}
		}

		[ProtoMember(9, IsRequired = false, Name = "newguide", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSNewGuide newguide
		{
			get
			{
				return this._newguide;
			}
			set
			{
				this._newguide = value;
			}
		}

		[ProtoMember(10, IsRequired = false, Name = "vipgift", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSVIPGift vipgift
		{
			get
			{
				return this._vipgift;
			}
			set
			{
				this._vipgift = value;
			}
		}

		[ProtoMember(11, IsRequired = false, Name = "monthcard", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSGetMonthCard monthcard
		{
			get
			{
				return this._monthcard;
			}
			set
			{
				this._monthcard = value;
			}
		}

		[ProtoMember(12, IsRequired = false, Name = "shopflush", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSShopFlush shopflush
		{
			get
			{
				return this._shopflush;
			}
			set
			{
				this._shopflush = value;
			}
		}

		/// <summary>
		/// Shares CSArenaShopBuy, with pos and shoptype, with the arena envelope.
		/// </summary>
		[ProtoMember(13, IsRequired = false, Name = "shopbuy", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArenaShopBuy shopbuy
		{
			get
			{
				return this._shopbuy;
			}
			set
			{
				this._shopbuy = value;
			}
		}

		/// <summary>
		/// Repeated field: each CSWishReq in the list is written as its own field-14 entry, in list
		/// order. Deserializing adds the entries to this existing list, so a reused instance keeps
		/// any items already present.
		/// </summary>
		[ProtoMember(14, Name = "wishreq", DataFormat = DataFormat.Default)]
		public List<CSWishReq> wishreq
		{
			get
			{
				return this._wishreq;
			}
		}

		/// <summary>
		/// Explicit IExtensible member; the store is created only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
