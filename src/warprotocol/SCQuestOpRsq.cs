/*
 * Message whose only field is a repeated list of OneQuest entries at tag 1. Each entry is sent as
 * its own length-prefixed tag-1 field and appended to onequest on decode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCQuestOpRsq")]
	public class SCQuestOpRsq : IExtensible
	{
		private readonly List<OneQuest> _onequest = new List<OneQuest>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "onequest", DataFormat = DataFormat.Default)]
		public List<OneQuest> onequest
		{
			get
			{
				return this._onequest;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
