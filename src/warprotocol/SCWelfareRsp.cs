/*
 * Carries one repeated list of OneItem under tag 1. The readonly list is never null, and merging
 * into a reused instance adds to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCWelfareRsp")]
	public class SCWelfareRsp : IExtensible
	{
		private readonly List<OneItem> _welfareitem = new List<OneItem>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "welfareitem", DataFormat = DataFormat.Default)]
		public List<OneItem> welfareitem
		{
			get
			{
				return this._welfareitem;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
