/*
 * Wraps three optional travel sub-messages at tags 1 to 3, each null until assigned and left off
 * the wire while null. Receivers tell which one was sent by null checks; the class does not stop
 * several from being set together.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTravelReq")]
	public class CSTravelReq : IExtensible
	{
		private CSTravelStartReq _startreq = null;
		private CSTravelFlushReq _flushreq = null;
		private CSTravelRewardReq _rewardreq = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "startreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSTravelStartReq startreq
		{
			get
			{
				return this._startreq;
			}
			set
			{
				this._startreq = value;
			}
		}

		/// <summary>
		/// flushreq at tag 2 uses key byte 18, from (2 &lt;&lt; 3) | 2, before its length-prefixed
		/// body.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "flushreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSTravelFlushReq flushreq
		{
			get
			{
				return this._flushreq;
			}
			set
			{
				this._flushreq = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "rewardreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSTravelRewardReq rewardreq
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
