/*
 * Protobuf-net envelope for boss operations with four optional sub-messages: startcombatreq (1),
 * finishcombatreq (2), buyattboss (3) and smallreward (4). Each starts null and is omitted until
 * set. The setters allow any combination, and each non-null one is written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSBossOpReq")]
	public class CSBossOpReq : IExtensible
	{
		private CSBossStartCombatReq _startcombatreq = null;
		private CSBossFinishCombatReq _finishcombatreq = null;
		private CSBossBuyAttBossReq _buyattboss = null;
		private CSBossGetSmallBossRewardReq _smallreward = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "startcombatreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSBossStartCombatReq startcombatreq
		{
			get
			{
				return this._startcombatreq;
			}
			set
			{
				this._startcombatreq = value;
			}
		}

		/// <summary>
		/// finishcombatreq carries the seven-field CSBossFinishCombatReq.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "finishcombatreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSBossFinishCombatReq finishcombatreq
		{
			get
			{
				return this._finishcombatreq;
			}
			set
			{
				this._finishcombatreq = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "buyattboss", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSBossBuyAttBossReq buyattboss
		{
			get
			{
				return this._buyattboss;
			}
			set
			{
				this._buyattboss = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "smallreward", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSBossGetSmallBossRewardReq smallreward
		{
			get
			{
				return this._smallreward;
			}
			set
			{
				this._smallreward = value;
			}
		}

		/// <summary>
		/// Returns the unknown-field store, creating it only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
