/*
 * Carries a repeated list of OneId entries under tag 1. The readonly list exists from
 * construction, so reading appends to it, and an empty list writes nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSRobPlayerList")]
	public class CSRobPlayerList : IExtensible
	{
		private readonly List<OneId> _oneid = new List<OneId>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "oneid", DataFormat = DataFormat.Default)]
		public List<OneId> oneid
		{
			get
			{
				return this._oneid;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
