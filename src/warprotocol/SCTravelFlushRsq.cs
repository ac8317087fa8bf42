/*
 * Pairs an int (tag 1) with a repeated list of OneEventId (tag 2). SCTravelRsq carries a list of
 * these.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTravelFlushRsq")]
	public class SCTravelFlushRsq : IExtensible
	{
		private int _pos = 0;
		private readonly List<OneEventId> _oneeventId = new List<OneEventId>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}

		/// <summary>
		/// protobuf-net matches this member by tag 2, not by its mixed-case name.
		/// </summary>
		[ProtoMember(2, Name = "oneeventId", DataFormat = DataFormat.Default)]
		public List<OneEventId> oneeventId
		{
			get
			{
				return this._oneeventId;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
