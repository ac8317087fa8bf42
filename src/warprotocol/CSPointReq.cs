/*
 * Acts as the envelope for point requests, with eight optional nested messages under tags 1 to 8,
 * one for each request type named by its properties. Every slot begins null and is skipped when
 * null, so a sender sets the slots it needs and a receiver checks each one for null. The class
 * itself enforces no rule on how many slots are filled.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSPointReq")]
	public class CSPointReq : IExtensible
	{
		/// <summary>
		/// Tag numbers follow the field order here, 1 for addpointreq through 8 for reportshare;
		/// any new slot needs a fresh, unused number.
		/// </summary>
		private CSPointAddReq _addpointreq = null;
		private CSPointMarchReq _marchreq = null;
		private CSPointOnePointReq _onepointreq = null;
		/// <summary>
		/// startcombat and finishcombat each carry a defuid field in separate messages, and nothing
		/// here links the two.
		/// </summary>
		private CSPointStartCombatReq _startcombat = null;
		private CSPointFinishCombatReq _finishcombat = null;
		private CSPointRewardReq _rewardreq = null;
		private CSPointLookCombat _lookcombat = null;
		private CSPointReportShareReq _reportshare = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "addpointreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPointAddReq addpointreq
		{
			get
			{
				return this._addpointreq;
			}
			set
			{
				this._addpointreq = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "marchreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPointMarchReq marchreq
		{
			get
			{
				return this._marchreq;
			}
			set
			{
				this._marchreq = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "onepointreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPointOnePointReq onepointreq
		{
			get
			{
				return this._onepointreq;
			}
			set
			{
				this._onepointreq = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "startcombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPointStartCombatReq startcombat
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

		[ProtoMember(5, IsRequired = false, Name = "finishcombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPointFinishCombatReq finishcombat
		{
			get
			{
				return this._finishcombat;
			}
			set
			{
				this._finishcombat = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "rewardreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPointRewardReq rewardreq
		{
			get
			{
				return this._rewardreq;
			}
			set
			{
				this._rewardreq = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "lookcombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPointLookCombat lookcombat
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

		[ProtoMember(8, IsRequired = false, Name = "reportshare", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSPointReportShareReq reportshare
		{
			get
			{
				return this._reportshare;
			}
			set
			{
				this._reportshare = value;
			}
		}

		/// <summary>
		/// Returns the store for unknown tags, which is created lazily, or null when there is none
		/// and createIfMissing is false.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
