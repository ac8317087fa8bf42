/*
 * Collects quest identifiers as a repeated list of OneQuestId nested messages under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSQuestGetReward")]
	public class CSQuestGetReward : IExtensible
	{
		/// <summary>
		/// Readonly with a getter only, so decoding appends to this list instead of replacing it.
		/// </summary>
		private readonly List<OneQuestId> _onequestid = new List<OneQuestId>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "onequestid", DataFormat = DataFormat.Default)]
		public List<OneQuestId> onequestid
		{
			get
			{
				return this._onequestid;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
