/*
 * Wraps a repeated list of SCTravelFlushRsq under tag 1, so several pos-and-event-list pairs
 * travel in one message. The list is filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTravelRsq")]
	public class SCTravelRsq : IExtensible
	{
		private readonly List<SCTravelFlushRsq> _flushrsq = new List<SCTravelFlushRsq>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "flushrsq", DataFormat = DataFormat.Default)]
		public List<SCTravelFlushRsq> flushrsq
		{
			get
			{
				return this._flushrsq;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
