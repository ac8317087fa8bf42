/*
 * Groups five optional emperor sub-messages into one protobuf-net envelope, each under its own tag
 * from 1 to 5. A set field is written length-delimited as a key byte, a length, then the inner
 * bytes; tag 1 uses key 0x0A. Fields left null are omitted and read back as null. Nothing in the
 * class limits how many are set at once, so a handler must null-check each property.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCEmperor")]
	public class SCEmperor : IExtensible
	{
		private SCEmperorSysInfo _emperorsysinfo = null;
		private SCEmperorBattleRsp _emperorbattlersp = null;
		private SCEmperorPrizeTimes _emperorprizetimes = null;
		private SCEmperorPrizeRsp _emperorprizersp = null;
		private SCEmperorKneesRsp _emperorkneesrsp = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "emperorsysinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCEmperorSysInfo emperorsysinfo
		{
			get
			{
				return this._emperorsysinfo;
			}
			set
			{
				this._emperorsysinfo = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "emperorbattlersp", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCEmperorBattleRsp emperorbattlersp
		{
			get
			{
				return this._emperorbattlersp;
			}
			set
			{
				this._emperorbattlersp = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "emperorprizetimes", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCEmperorPrizeTimes emperorprizetimes
		{
			get
			{
				return this._emperorprizetimes;
			}
			set
			{
				this._emperorprizetimes = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "emperorprizersp", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCEmperorPrizeRsp emperorprizersp
		{
			get
			{
				return this._emperorprizersp;
			}
			set
			{
				this._emperorprizersp = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "emperorkneesrsp", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCEmperorKneesRsp emperorkneesrsp
		{
			get
			{
				return this._emperorkneesrsp;
			}
			set
			{
				this._emperorkneesrsp = value;
			}
		}

		/// <summary>
		/// Holds fields with unknown tags so they survive a decode and re-encode. The store is
		/// created only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
