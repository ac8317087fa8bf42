/*
 * Protobuf message wrapping a single optional int, questid, at tag 1; a questid of 0 equals the
 * default and is left out of the encoded bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneQuestId")]
	public class OneQuestId : IExtensible
	{
		private int _questid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "questid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int questid
		{
			get
			{
				return this._questid;
			}
			set
			{
				this._questid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
