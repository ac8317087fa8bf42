/*
 * Wraps a repeated OneRoomInfo list under tag 1. The getter-only property makes protobuf-net
 * append decoded rooms into the list allocated at construction, and an empty list serializes to
 * zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamFlushInfoRsq")]
	public class SCTeamFlushInfoRsq : IExtensible
	{
		private readonly List<OneRoomInfo> _oneroominfo = new List<OneRoomInfo>();
		private IExtension extensionObject;


		[ProtoMember(1, Name = "oneroominfo", DataFormat = DataFormat.Default)]
		public List<OneRoomInfo> oneroominfo
		{
			get
			{
				return this._oneroominfo;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
