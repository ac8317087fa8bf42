/*
 * Message for one element of SCPointRsq.winlistrsq: an int armyid, a string armyname and a
 * repeated list of SCPointWInPlayerRewardInfo entries. A decoded SCPointRsq therefore nests three
 * levels deep down to pointid and lefttime.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPointWinListRsq")]
	public class SCPointWinListRsq : IExtensible
	{
		private int _armyid = 0;
		private string _armyname = string.Empty;
		/// <summary>
		/// Readonly list that decoding appends to. With two reward entries the message carries two
		/// separate tag-3 fields, each a length-prefixed SCPointWInPlayerRewardInfo.
		/// </summary>
		private readonly List<SCPointWInPlayerRewardInfo> _rewardinfo = new List<SCPointWInPlayerRewardInfo>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "armyid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int armyid
		{
			get
			{
				return this._armyid;
			}
			set
			{
				this._armyid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "armyname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string armyname
		{
			get
			{
				return this._armyname;
			}
			set
			{
				this._armyname = value;
			}
		}

		[ProtoMember(3, Name = "rewardinfo", DataFormat = DataFormat.Default)]
		public List<SCPointWInPlayerRewardInfo> rewardinfo
		{
			get
			{
				return this._rewardinfo;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
