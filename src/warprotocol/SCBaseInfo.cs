/*
 * A large protobuf message that gathers many pieces in one payload: an optional SCPlayerInfo,
 * seven repeated lists of heroes, hero positions, items, cities, recharges, copies and soldiers,
 * and nine more optional nested messages for house, rob, travel, two question sets, two shops, law
 * and skill data. Lists are get-only and filled in place, nested messages stay null unless
 * present, and fields 1 to 17 each keep a fixed wire number.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBaseInfo")]
	public class SCBaseInfo : IExtensible
	{
		/// <summary>
		/// Null by default; a reader should null-check playerinfo, and every other nested message
		/// here, before dereferencing it.
		/// </summary>
		private SCPlayerInfo _playerinfo = null;
		/// <summary>
		/// All seven lists are readonly and built at construction, so callers add to them rather
		/// than assign; decoding twice into one instance appends a second copy of each entry.
		/// </summary>
		private readonly List<OneHero> _heroinfo = new List<OneHero>();
		private readonly List<SCHeroPos> _heropos = new List<SCHeroPos>();
		private readonly List<OneItemInfo> _iteminfo = new List<OneItemInfo>();
		private readonly List<SCCityInfo> _cityinfo = new List<SCCityInfo>();
		/// <summary>
		/// rechargeinfo holds OneRecharge entries in the order they were received.
		/// </summary>
		private readonly List<OneRecharge> _rechargeinfo = new List<OneRecharge>();
		private SCHouseInfo _houseinfo = null;
		private SCRobInfo _robinfo = null;
		private SCTravelInfo _travelinfo = null;
		/// <summary>
		/// questioninfo and boxquestioninfo share SCQuestionSysInfo, as coinshop and bossshop share
		/// SCShopInfo; each pair is told apart only by field number.
		/// </summary>
		private SCQuestionSysInfo _questioninfo = null;
		private SCQuestionSysInfo _boxquestioninfo = null;
		private SCShopInfo _coinshop = null;
		private SCShopInfo _bossshop = null;
		private SCPlayerLawInfo _lawinfo = null;
		private readonly List<SCLogicCopyInfo> _copyinfo = new List<SCLogicCopyInfo>();
		private SCSkillInfo _skillinfo = null;
		/// <summary>
		/// soldierinfo uses the same OneSoldier element type as SCArenaStartInfo.soldierlist; each
		/// entry goes out as a field-17 item with key bytes 0x8A 0x01.
		/// </summary>
		private readonly List<OneSoldier> _soldierinfo = new List<OneSoldier>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "playerinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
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

		[ProtoMember(2, Name = "heroinfo", DataFormat = DataFormat.Default)]
		public List<OneHero> heroinfo
		{
			get
			{
				return this._heroinfo;
			}
		}

		/// <summary>
		/// heropos has its own SCHeroPos element type and is independent of heroinfo; nothing here
		/// keeps the two lists the same length.
		/// </summary>
		[ProtoMember(3, Name = "heropos", DataFormat = DataFormat.Default)]
		public List<SCHeroPos> heropos
		{
			get
			{
				return this._heropos;
			}
		}

		[ProtoMember(4, Name = "iteminfo", DataFormat = DataFormat.Default)]
		public List<OneItemInfo> iteminfo
		{
			get
			{
				return this._iteminfo;
			}
		}

		[ProtoMember(5, Name = "cityinfo", DataFormat = DataFormat.Default)]
		public List<SCCityInfo> cityinfo
		{
			get
			{
				return this._cityinfo;
			}
		}

		[ProtoMember(6, Name = "rechargeinfo", DataFormat = DataFormat.Default)]
		public List<OneRecharge> rechargeinfo
		{
			get
			{
				return this._rechargeinfo;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "houseinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCHouseInfo houseinfo
		{
			get
			{
				return this._houseinfo;
			}
			set
			{
				this._houseinfo = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "robinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCRobInfo robinfo
		{
			get
			{
				return this._robinfo;
			}
			set
			{
				this._robinfo = value;
			}
		}

		[ProtoMember(9, IsRequired = false, Name = "travelinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCTravelInfo travelinfo
		{
			get
			{
				return this._travelinfo;
			}
			set
			{
				this._travelinfo = value;
			}
		}

		[ProtoMember(10, IsRequired = false, Name = "questioninfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCQuestionSysInfo questioninfo
		{
			get
			{
				return this._questioninfo;
			}
			set
			{
				this._questioninfo = value;
			}
		}

		[ProtoMember(11, IsRequired = false, Name = "boxquestioninfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCQuestionSysInfo boxquestioninfo
		{
			get
			{
				return this._boxquestioninfo;
			}
			set
			{
				this._boxquestioninfo = value;
			}
		}

		[ProtoMember(12, IsRequired = false, Name = "coinshop", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCShopInfo coinshop
		{
			get
			{
				return this._coinshop;
			}
			set
			{
				this._coinshop = value;
			}
		}

		[ProtoMember(13, IsRequired = false, Name = "bossshop", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCShopInfo bossshop
		{
			get
			{
				return this._bossshop;
			}
			set
			{
				this._bossshop = value;
			}
		}

		[ProtoMember(14, IsRequired = false, Name = "lawinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPlayerLawInfo lawinfo
		{
			get
			{
				return this._lawinfo;
			}
			set
			{
				this._lawinfo = value;
			}
		}

		[ProtoMember(15, Name = "copyinfo", DataFormat = DataFormat.Default)]
		public List<SCLogicCopyInfo> copyinfo
		{
			get
			{
				return this._copyinfo;
			}
		}

		/// <summary>
		/// From field 16 on, keys need two bytes: the key for skillinfo is (16 &lt;&lt; 3) | 2 =
		/// 130, written as 0x82 0x01.
		/// </summary>
		[ProtoMember(16, IsRequired = false, Name = "skillinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCSkillInfo skillinfo
		{
			get
			{
				return this._skillinfo;
			}
			set
			{
				this._skillinfo = value;
			}
		}

		// 已获得的兵种及其当前阶（与战斗数据 OneRoleCombatData.soldierlist 同一消息）
		[ProtoMember(17, Name = "soldierinfo", DataFormat = DataFormat.Default)]
		public List<OneSoldier> soldierinfo
		{
			get
			{
				return this._soldierinfo;
			}
		}

		/// <summary>
		/// Fields this contract does not declare, for example a number 18, are held here and
		/// written back when the object is serialized again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
