/*
 * Carries a repeated list of OneItem entries as tag 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCItemRandItem")]
	public class SCItemRandItem : IExtensible
	{
		/// <summary>
		/// Get-only, so decoding appends each tag-1 element in wire order, and callers fill it with
		/// Add before writing.
		/// </summary>
		private readonly List<OneItem> _oneitem = new List<OneItem>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "oneitem", DataFormat = DataFormat.Default)]
		public List<OneItem> oneitem
		{
			get
			{
				return this._oneitem;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
