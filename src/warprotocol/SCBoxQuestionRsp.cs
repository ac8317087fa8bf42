/*
 * Returns one item id and its count as a two-field protobuf-net message. A field left at 0 is
 * omitted on the wire, so an empty payload decodes as id 0 with count 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBoxQuestionRsp")]
	public class SCBoxQuestionRsp : IExtensible
	{
		private int _itemid = 0;
		private int _itemnum = 0;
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

		/// <summary>
		/// The key byte for tag 2 as a varint is 0x10, so a count of 1 is sent as 0x10 0x01.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "itemnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int itemnum
		{
			get
			{
				return this._itemnum;
			}
			set
			{
				this._itemnum = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
