/*
 * Protobuf message wrapping a single nested SCBaseInfo at tag 1; null is the default, so an unset
 * baseInfo is left off the wire and reads back as null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCActorList")]
	public class SCActorList : IExtensible
	{
		private SCBaseInfo _baseInfo = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "baseInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCBaseInfo baseInfo
		{
			get
			{
				return this._baseInfo;
			}
			set
			{
				this._baseInfo = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
