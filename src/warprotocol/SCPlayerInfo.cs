/*
 * Protobuf-net message of 47 fields: 37 ints encoded as varints, one string, six repeated lists of
 * nested messages and three optional nested messages. Scalars equal to their default of 0 or the
 * empty string are left out of the output, and nested messages are left out when null. Lists are
 * written element by element and only when they hold entries. Tags 1 to 15 carry a one-byte field
 * key, but tags 16 to 47 need two key bytes, so every populated field from itemfuninfo onward
 * costs one extra byte per occurrence.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPlayerInfo")]
	public class SCPlayerInfo : IExtensible
	{
		/// <summary>
		/// Each backing field starts at the value its DefaultValue attribute declares, and the two
		/// must stay equal. For example, if one started at 5 while DefaultValue said 0, a value set
		/// to 0 would not be written and the receiver's new instance would still read 5.
		/// </summary>
		private int _uid = 0;
		/// <summary>
		/// Starts empty, matching DefaultValue(""), so an unset name is not written and a decoded
		/// player without tag 2 still has a non-null name.
		/// </summary>
		private string _name = string.Empty;
		private int _resid = 0;
		private int _exp = 0;
		private int _hp = 0;
		private int _vip = 0;
		private int _coin = 0;
		private int _coin_1 = 0;
		private int _diamond = 0;
		private int _food = 0;
		private int _nowtime = 0;
		private int _createtime = 0;
		private int _sealtime = 0;
		private int _newguide = 0;
		private int _setnamenum = 0;
		/// <summary>
		/// The list fields are readonly and created once, so their properties never return null and
		/// need no setters. Protobuf-net fills them by adding each element it decodes, so decoding
		/// into an instance that already holds entries appends to them.
		/// </summary>
		private readonly List<SCItemFunInfo> _itemfuninfo = new List<SCItemFunInfo>();
		private readonly List<SCVIPGiftInfo> _vipgiftinfo = new List<SCVIPGiftInfo>();
		private int _onlinegiftflag = 0;
		private readonly List<SCActivityTime> _activitytime = new List<SCActivityTime>();
		/// <summary>
		/// The nested-message fields start null, matching DefaultValue(null). Null means the field
		/// is absent on the wire, so activityrecord, emperorinfo and monsterinfo must be
		/// null-checked before use.
		/// </summary>
		private SCActivityRecord _activityrecord = null;
		private int _todayactivitynum = 0;
		private int _todayactivitylasttime = 0;
		private int _lastsignintime = 0;
		private int _month = 0;
		private int _monthnum = 0;
		private int _signingetnum = 0;
		private int _signinnum = 0;
		private int _activenum = 0;
		private readonly List<SCActiveReceive> _activereceive = new List<SCActiveReceive>();
		private int _safetime = 0;
		private int _monthcard = 0;
		private int _monthcardtime = 0;
		private int _monthlasttime = 0;
		private int _monthflag = 0;
		private int _buymoneynum = 0;
		private int _buyfoodsnum = 0;
		private int _coinshopfreeflushnum = 0;
		private int _bossshopfreeflushnum = 0;
		private int _arenashopfreeflushnum = 0;
		private int _armyshopfreeflushnum = 0;
		private int _teamattnum = 0;
		private int _lastsharetime = 0;
		private readonly List<OneBroadInfo> _onebroadinfo = new List<OneBroadInfo>();
		private SCEmperorSysInfo _emperorinfo = null;
		private SCMonsterInfo _monsterinfo = null;
		private readonly List<OneNum> _armyactivenum = new List<OneNum>();
		private int _armymoney = 0;
		/// <summary>
		/// Holds fields not declared here that were seen while decoding. It is created lazily
		/// through the explicit GetExtensionObject below, so undeclared tags are kept and written
		/// back out on re-encode.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// Tag numbers, not property names, identify fields on the wire. Renumbering a member
		/// breaks compatibility with the peer, while renaming the property does not; the Name
		/// strings are not sent in the binary encoding.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}

		/// <summary>
		/// DataFormat.Default on a string means a length-prefixed UTF-8 field. A two-character
		/// ASCII name is sent as key byte, length 2, then the two bytes: four bytes in all.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "resid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int resid
		{
			get
			{
				return this._resid;
			}
			set
			{
				this._resid = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		/// <summary>
		/// As a TwosComplement varint, a negative hp is always written in ten bytes, while values
		/// from 1 to 127 take one.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "hp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int hp
		{
			get
			{
				return this._hp;
			}
			set
			{
				this._hp = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "vip", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int vip
		{
			get
			{
				return this._vip;
			}
			set
			{
				this._vip = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "coin", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int coin
		{
			get
			{
				return this._coin;
			}
			set
			{
				this._coin = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "coin_1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int coin_1
		{
			get
			{
				return this._coin_1;
			}
			set
			{
				this._coin_1 = value;
			}
		}

		[ProtoMember(9, IsRequired = false, Name = "diamond", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int diamond
		{
			get
			{
				return this._diamond;
			}
			set
			{
				this._diamond = value;
			}
		}

		[ProtoMember(10, IsRequired = false, Name = "food", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int food
		{
			get
			{
				return this._food;
			}
			set
			{
				this._food = value;
			}
		}

		[ProtoMember(11, IsRequired = false, Name = "nowtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int nowtime
		{
			get
			{
				return this._nowtime;
			}
			set
			{
				this._nowtime = value;
			}
		}

		[ProtoMember(12, IsRequired = false, Name = "createtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int createtime
		{
			get
			{
				return this._createtime;
			}
			set
			{
				this._createtime = value;
			}
		}

		[ProtoMember(13, IsRequired = false, Name = "sealtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int sealtime
		{
			get
			{
				return this._sealtime;
			}
			set
			{
				this._sealtime = value;
			}
		}

		[ProtoMember(14, IsRequired = false, Name = "newguide", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int newguide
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

		[ProtoMember(15, IsRequired = false, Name = "setnamenum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int setnamenum
		{
			get
			{
				return this._setnamenum;
			}
			set
			{
				this._setnamenum = value;
			}
		}

		/// <summary>
		/// First field at tag 16. Each element costs a two-byte key, because (16 &lt;&lt; 3) | 2 =
		/// 130 is above 127 and spills into a second varint byte. After the key come a length
		/// prefix and the element's own bytes.
		/// </summary>
		[ProtoMember(16, Name = "itemfuninfo", DataFormat = DataFormat.Default)]
		public List<SCItemFunInfo> itemfuninfo
		{
			get
			{
				return this._itemfuninfo;
			}
		}

		[ProtoMember(17, Name = "vipgiftinfo", DataFormat = DataFormat.Default)]
		public List<SCVIPGiftInfo> vipgiftinfo
		{
			get
			{
				return this._vipgiftinfo;
			}
		}

		[ProtoMember(18, IsRequired = false, Name = "onlinegiftflag", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int onlinegiftflag
		{
			// Sits between two lists at tag 18; like every int here it is left out when 0.
			get
			{
				return this._onlinegiftflag;
			}
			set
			{
				this._onlinegiftflag = value;
			}
		}

		[ProtoMember(19, Name = "activitytime", DataFormat = DataFormat.Default)]
		public List<SCActivityTime> activitytime
		{
			get
			{
				return this._activitytime;
			}
		}

		/// <summary>
		/// Nested message at tag 20. When set, it is written as a length-prefixed block even if
		/// every field inside is at its default. The block is then empty, but its presence still
		/// makes the property non-null after decoding.
		/// </summary>
		[ProtoMember(20, IsRequired = false, Name = "activityrecord", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCActivityRecord activityrecord
		{
			get
			{
				return this._activityrecord;
			}
			set
			{
				this._activityrecord = value;
			}
		}

		[ProtoMember(21, IsRequired = false, Name = "todayactivitynum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int todayactivitynum
		{
			get
			{
				return this._todayactivitynum;
			}
			set
			{
				this._todayactivitynum = value;
			}
		}

		[ProtoMember(22, IsRequired = false, Name = "todayactivitylasttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int todayactivitylasttime
		{
			get
			{
				return this._todayactivitylasttime;
			}
			set
			{
				this._todayactivitylasttime = value;
			}
		}

		[ProtoMember(23, IsRequired = false, Name = "lastsignintime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lastsignintime
		{
			get
			{
				return this._lastsignintime;
			}
			set
			{
				this._lastsignintime = value;
			}
		}

		[ProtoMember(24, IsRequired = false, Name = "month", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int month
		{
			get
			{
				return this._month;
			}
			set
			{
				this._month = value;
			}
		}

		[ProtoMember(25, IsRequired = false, Name = "monthnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int monthnum
		{
			get
			{
				return this._monthnum;
			}
			set
			{
				this._monthnum = value;
			}
		}

		[ProtoMember(26, IsRequired = false, Name = "signingetnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int signingetnum
		{
			get
			{
				return this._signingetnum;
			}
			set
			{
				this._signingetnum = value;
			}
		}

		[ProtoMember(27, IsRequired = false, Name = "signinnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int signinnum
		{
			get
			{
				return this._signinnum;
			}
			set
			{
				this._signinnum = value;
			}
		}

		[ProtoMember(28, IsRequired = false, Name = "activenum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int activenum
		{
			get
			{
				return this._activenum;
			}
			set
			{
				this._activenum = value;
			}
		}

		[ProtoMember(29, Name = "activereceive", DataFormat = DataFormat.Default)]
		public List<SCActiveReceive> activereceive
		{
			get
			{
				// Repeated at tag 29. An empty list writes nothing, so the receiver cannot tell an
				// empty list from an absent one; both decode to an empty list.
				return this._activereceive;
			}
		}

		[ProtoMember(30, IsRequired = false, Name = "safetime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int safetime
		{
			get
			{
				return this._safetime;
			}
			set
			{
				this._safetime = value;
			}
		}

		[ProtoMember(31, IsRequired = false, Name = "monthcard", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int monthcard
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

		[ProtoMember(32, IsRequired = false, Name = "monthcardtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int monthcardtime
		{
			get
			{
				return this._monthcardtime;
			}
			set
			{
				this._monthcardtime = value;
			}
		}

		[ProtoMember(33, IsRequired = false, Name = "monthlasttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int monthlasttime
		{
			get
			{
				return this._monthlasttime;
			}
			set
			{
				this._monthlasttime = value;
			}
		}

		[ProtoMember(34, IsRequired = false, Name = "monthflag", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int monthflag
		{
			get
			{
				return this._monthflag;
			}
			set
			{
				this._monthflag = value;
			}
		}

		[ProtoMember(35, IsRequired = false, Name = "buymoneynum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int buymoneynum
		{
			get
			{
				return this._buymoneynum;
			}
			set
			{
				this._buymoneynum = value;
			}
		}

		[ProtoMember(36, IsRequired = false, Name = "buyfoodsnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int buyfoodsnum
		{
			get
			{
				return this._buyfoodsnum;
			}
			set
			{
				this._buyfoodsnum = value;
			}
		}

		[ProtoMember(37, IsRequired = false, Name = "coinshopfreeflushnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int coinshopfreeflushnum
		{
			get
			{
				return this._coinshopfreeflushnum;
			}
			set
			{
				this._coinshopfreeflushnum = value;
			}
		}

		[ProtoMember(38, IsRequired = false, Name = "bossshopfreeflushnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int bossshopfreeflushnum
		{
			get
			{
				return this._bossshopfreeflushnum;
			}
			set
			{
				this._bossshopfreeflushnum = value;
			}
		}

		[ProtoMember(39, IsRequired = false, Name = "arenashopfreeflushnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int arenashopfreeflushnum
		{
			get
			{
				return this._arenashopfreeflushnum;
			}
			set
			{
				this._arenashopfreeflushnum = value;
			}
		}

		[ProtoMember(40, IsRequired = false, Name = "armyshopfreeflushnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int armyshopfreeflushnum
		{
			get
			{
				return this._armyshopfreeflushnum;
			}
			set
			{
				this._armyshopfreeflushnum = value;
			}
		}

		[ProtoMember(41, IsRequired = false, Name = "teamattnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int teamattnum
		{
			get
			{
				return this._teamattnum;
			}
			set
			{
				this._teamattnum = value;
			}
		}

		[ProtoMember(42, IsRequired = false, Name = "lastsharetime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lastsharetime
		{
			get
			{
				return this._lastsharetime;
			}
			set
			{
				this._lastsharetime = value;
			}
		}

		/// <summary>
		/// Repeated at tag 43 with two-byte keys, since (43 &lt;&lt; 3) | 2 = 346.
		/// </summary>
		[ProtoMember(43, Name = "onebroadinfo", DataFormat = DataFormat.Default)]
		public List<OneBroadInfo> onebroadinfo
		{
			get
			{
				return this._onebroadinfo;
			}
		}

		[ProtoMember(44, IsRequired = false, Name = "emperorinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCEmperorSysInfo emperorinfo
		{
			get
			{
				return this._emperorinfo;
			}
			set
			{
				this._emperorinfo = value;
			}
		}

		/// <summary>
		/// Uses the SCMonsterInfo message type. When present it nests under tag 45 with its own
		/// tags 1 to 6, which live inside the length-prefixed block and do not clash with this
		/// class's tags.
		/// </summary>
		[ProtoMember(45, IsRequired = false, Name = "monsterinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCMonsterInfo monsterinfo
		{
			get
			{
				return this._monsterinfo;
			}
			set
			{
				this._monsterinfo = value;
			}
		}

		/// <summary>
		/// Last list, at tag 46. Its elements are OneNum messages, the same type SCPointRsq uses
		/// singly for addarmyflag and playernum.
		/// </summary>
		[ProtoMember(46, Name = "armyactivenum", DataFormat = DataFormat.Default)]
		public List<OneNum> armyactivenum
		{
			get
			{
				return this._armyactivenum;
			}
		}

		// 军团商店的货币（军团币，奖励类型 11）
		[ProtoMember(47, IsRequired = false, Name = "armymoney", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int armymoney
		{
			// Highest tag, 47. Its key, (47 << 3) | 0 = 376, takes two varint bytes, so a non-zero
			// armymoney below 128 costs three bytes in total.
			get
			{
				return this._armymoney;
			}
			set
			{
				this._armymoney = value;
			}
		}

		/// <summary>
		/// Explicit interface implementation, reached only through an IExtensible reference. With
		/// createIfMissing false it returns null when no extension store has been created.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
