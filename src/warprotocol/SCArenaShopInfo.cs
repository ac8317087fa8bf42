/*
 * A protobuf message wrapping one repeated list of OneArenaStore records under field 1; an empty
 * list writes nothing, and decoding then leaves the pre-built list empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArenaShopInfo")]
	public class SCArenaShopInfo : IExtensible
	{
		private readonly List<OneArenaStore> _arenashopinfo = new List<OneArenaStore>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "arenashopinfo", DataFormat = DataFormat.Default)]
		public List<OneArenaStore> arenashopinfo
		{
			get
			{
				return this._arenashopinfo;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
