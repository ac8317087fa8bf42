/*
 * Element message for SCPointWinListRsq.rewardinfo. It holds two ints, pointid at tag 1 and
 * lefttime at tag 2, each written as a varint only when non-zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPointWInPlayerRewardInfo")]
	public class SCPointWInPlayerRewardInfo : IExtensible
	{
		private int _pointid = 0;
		private int _lefttime = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pointid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pointid
		{
			get
			{
				return this._pointid;
			}
			set
			{
				this._pointid = value;
			}
		}

		/// <summary>
		/// A lefttime of 0 is not written, so a receiver reads 0 whether the sender set it to 0 or
		/// never set it.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "lefttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lefttime
		{
			get
			{
				return this._lefttime;
			}
			set
			{
				this._lefttime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
