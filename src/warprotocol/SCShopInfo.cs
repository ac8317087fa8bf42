/*
 * Wraps one repeated list of OneArenaStore entries under tag 1. The list is readonly, so it is
 * never null and deserialization adds into it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCShopInfo")]
	public class SCShopInfo : IExtensible
	{
		private readonly List<OneArenaStore> _info = new List<OneArenaStore>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "info", DataFormat = DataFormat.Default)]
		public List<OneArenaStore> info
		{
			get
			{
				return this._info;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
