/*
 * Message made of two repeated lists and no scalars: SCQuestProperty entries at tag 1 and
 * SCGiftActivityProperty entries at tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCQuest")]
	public class SCQuest : IExtensible
	{
		/// <summary>
		/// Both lists are readonly and never null, and an instance with both empty encodes to zero
		/// bytes. Decoding appends rather than replaces, so decoding into a reused instance adds to
		/// its old entries.
		/// </summary>
		private readonly List<SCQuestProperty> _questproperty = new List<SCQuestProperty>();
		private readonly List<SCGiftActivityProperty> _giftactivityproperty = new List<SCGiftActivityProperty>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "questproperty", DataFormat = DataFormat.Default)]
		public List<SCQuestProperty> questproperty
		{
			get
			{
				return this._questproperty;
			}
		}

		[ProtoMember(2, Name = "giftactivityproperty", DataFormat = DataFormat.Default)]
		public List<SCGiftActivityProperty> giftactivityproperty
		{
			get
			{
				return this._giftactivityproperty;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
