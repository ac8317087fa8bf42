/*
 * Protobuf message holding a repeated list of OneActivityId at tag 1. The list is created with the
 * object and exposed only through a getter, so callers fill it with Add rather than replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCActivityRecord")]
	public class SCActivityRecord : IExtensible
	{
		private readonly List<OneActivityId> _oneactivityid = new List<OneActivityId>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "oneactivityid", DataFormat = DataFormat.Default)]
		public List<OneActivityId> oneactivityid
		{
			get
			{
				return this._oneactivityid;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
