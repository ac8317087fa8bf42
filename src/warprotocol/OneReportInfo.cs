/*
 * Protobuf message describing a report entry with eight optional fields: combattime, the enum
 * fields result and status, rank, and the rname, rlv, rresid and rcombat values. The enums are
 * written as varints of their underlying numbers. Both enums default to their WIN member, so a
 * report whose result and status are both WIN carries neither field on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneReportInfo")]
	public class OneReportInfo : IExtensible
	{
		private int _combattime = 0;
		/// <summary>
		/// Must stay the member named in DefaultValue. The writer skips a value equal to
		/// DefaultValue and the reader then keeps this initial value, so a mismatch would change
		/// the value across a round trip.
		/// </summary>
		private BattleResult _result = BattleResult.WIN;
		private BattleReportStatus _status = BattleReportStatus.WIN;
		private int _rank = 0;
		private string _rname = string.Empty;
		private int _rlv = 0;
		private int _rresid = 0;
		private int _rcombat = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "combattime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int combattime
		{
			get
			{
				return this._combattime;
			}
			set
			{
				this._combattime = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "result", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(BattleResult.WIN)]
		public BattleResult result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		/// <summary>
		/// BattleReportStatus is a separate enum from BattleResult, though both default to a member
		/// named WIN.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "status", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(BattleReportStatus.WIN)]
		public BattleReportStatus status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "rname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string rname
		{
			get
			{
				return this._rname;
			}
			set
			{
				this._rname = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "rlv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rlv
		{
			get
			{
				return this._rlv;
			}
			set
			{
				this._rlv = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "rresid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rresid
		{
			get
			{
				return this._rresid;
			}
			set
			{
				this._rresid = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "rcombat", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rcombat
		{
			get
			{
				return this._rcombat;
			}
			set
			{
				this._rcombat = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
