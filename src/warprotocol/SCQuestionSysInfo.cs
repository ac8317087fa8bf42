/*
 * Wraps a repeated list of OneQuestionRecord entries under tag 1. The list is created once and
 * never replaced, so deserializing adds into it and readers never see null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCQuestionSysInfo")]
	public class SCQuestionSysInfo : IExtensible
	{
		private readonly List<OneQuestionRecord> _questionrec = new List<OneQuestionRecord>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "questionrec", DataFormat = DataFormat.Default)]
		public List<OneQuestionRecord> questionrec
		{
			get
			{
				return this._questionrec;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
