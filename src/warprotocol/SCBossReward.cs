/*
 * Carries two integer rank values and a repeated list of SCBossRewardStatus entries, and sits in
 * field 6 of SCBossOpRsq. The ranks are varints: a rank of 3 is written as key byte 0x08 followed
 * by 0x03. A zero rank equals the declared default and is left off the wire.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBossReward")]
	public class SCBossReward : IExtensible
	{
		private int _myrank = 0;
		private int _grouprank = 0;
		private readonly List<SCBossRewardStatus> _status = new List<SCBossRewardStatus>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "myrank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int myrank
		{
			get
			{
				return this._myrank;
			}
			set
			{
				this._myrank = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "grouprank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int grouprank
		{
			get
			{
				return this._grouprank;
			}
			set
			{
				this._grouprank = value;
			}
		}

		[ProtoMember(3, Name = "status", DataFormat = DataFormat.Default)]
		public List<SCBossRewardStatus> status
		{
			get
			{
				return this._status;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
