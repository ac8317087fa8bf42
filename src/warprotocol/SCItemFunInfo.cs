/*
 * Pairs an item id with an end time as two optional varint fields of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCItemFunInfo")]
	public class SCItemFunInfo : IExtensible
	{
		private int _itemid = 0;
		/// <summary>
		/// Holds whatever int the sender wrote. A 0 is the default, so it is not sent and reads
		/// back as 0, and a consumer comparing this value against a clock must decide what 0 means.
		/// </summary>
		private int _endtime = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "itemid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int itemid
		{
			get
			{
				return this._itemid;
			}
			set
			{
				this._itemid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "endtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int endtime
		{
			get
			{
				return this._endtime;
			}
			set
			{
				this._endtime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
