/*
 * Container message with fourteen optional members at tags 1 to 14: eleven single nested messages
 * of distinct types, an array of SCPointWinListRsq and two OneNum values. Every member starts null
 * and is written only when set, so a receiver tests each for null to see which arrived. Nothing in
 * the class limits how many are set at once, so several can travel together in one message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPointRsq")]
	public class SCPointRsq : IExtensible
	{
		private SCPointInfoRsq _pointinforsq = null;
		private SCPointOnePoint _ontpointrsq = null;
		private SCPointStartMarchBroad _startmarchbroad = null;
		private SCPointFinishMarchBroad _finishmarchbroad = null;
		private SCPointCancelBroad _cancelbroad = null;
		private SCPointStartCombat _startcombat = null;
		private SCPointStartCombatBroad _startcombatbroad = null;
		private SCPointFinishCombatBroad _finishcombatbroad = null;
		private SCPointRewardRsq _rewardrsq = null;
		private SCPointReportRsq _report = null;
		private SCPointLookCombat _lookcombat = null;
		/// <summary>
		/// Unlike the readonly lists in the other messages, this repeated member is an array that
		/// starts null and has a setter. When decoding finds tag-12 entries, protobuf-net builds a
		/// new array from any existing elements plus the decoded ones and assigns it. When none
		/// arrive it stays null, so callers must null-check it even though it is repeated.
		/// </summary>
		private SCPointWinListRsq[] _winlistrsq = null;
		private OneNum _addarmyflag = null;
		private OneNum _playernum = null;
		private IExtension extensionObject;

		/// <summary>
		/// Optional nested message; null is not written. If tag 1 occurs more than once in one
		/// payload, the later occurrence is merged into the instance created by the first rather
		/// than replacing it.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "pointinforsq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointInfoRsq pointinforsq
		{
			get
			{
				return this._pointinforsq;
			}
			set
			{
				this._pointinforsq = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "ontpointrsq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointOnePoint ontpointrsq
		{
			get
			{
				return this._ontpointrsq;
			}
			set
			{
				this._ontpointrsq = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "startmarchbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointStartMarchBroad startmarchbroad
		{
			get
			{
				return this._startmarchbroad;
			}
			set
			{
				this._startmarchbroad = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "finishmarchbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointFinishMarchBroad finishmarchbroad
		{
			get
			{
				return this._finishmarchbroad;
			}
			set
			{
				this._finishmarchbroad = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "cancelbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointCancelBroad cancelbroad
		{
			get
			{
				return this._cancelbroad;
			}
			set
			{
				this._cancelbroad = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "startcombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointStartCombat startcombat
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

		[ProtoMember(7, IsRequired = false, Name = "startcombatbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointStartCombatBroad startcombatbroad
		{
			get
			{
				return this._startcombatbroad;
			}
			set
			{
				this._startcombatbroad = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "finishcombatbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointFinishCombatBroad finishcombatbroad
		{
			get
			{
				return this._finishcombatbroad;
			}
			set
			{
				this._finishcombatbroad = value;
			}
		}

		[ProtoMember(9, IsRequired = false, Name = "rewardrsq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointRewardRsq rewardrsq
		{
			get
			{
				return this._rewardrsq;
			}
			set
			{
				this._rewardrsq = value;
			}
		}

		[ProtoMember(10, IsRequired = false, Name = "report", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointReportRsq report
		{
			get
			{
				return this._report;
			}
			set
			{
				this._report = value;
			}
		}

		[ProtoMember(11, IsRequired = false, Name = "lookcombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointLookCombat lookcombat
		{
			get
			{
				return this._lookcombat;
			}
			set
			{
				this._lookcombat = value;
			}
		}

		/// <summary>
		/// Each array element is written as its own tag-12 entry. A null array and an empty array
		/// both write nothing, and either way a fresh instance decodes it as null.
		/// </summary>
		[ProtoMember(12, Name = "winlistrsq", DataFormat = DataFormat.Default)]
		public SCPointWinListRsq[] winlistrsq
		{
			get
			{
				return this._winlistrsq;
			}
			set
			{
				this._winlistrsq = value;
			}
		}

		/// <summary>
		/// addarmyflag and playernum share the OneNum type and are told apart only by their tags,
		/// 13 and 14. Swapping the tags would silently swap their meaning for the peer.
		/// </summary>
		[ProtoMember(13, IsRequired = false, Name = "addarmyflag", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneNum addarmyflag
		{
			get
			{
				return this._addarmyflag;
			}
			set
			{
				this._addarmyflag = value;
			}
		}

		[ProtoMember(14, IsRequired = false, Name = "playernum", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneNum playernum
		{
			get
			{
				return this._playernum;
			}
			set
			{
				this._playernum = value;
			}
		}

		/// <summary>
		/// Tags not declared here, such as a 15, land in extensionObject and are written back when
		/// the message is re-encoded.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
