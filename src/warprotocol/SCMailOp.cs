/*
 * Wrapper message whose only field, tag 1, nests an SCMailGetList; when maillist is null nothing
 * is written for it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCMailOp")]
	public class SCMailOp : IExtensible
	{
		private SCMailGetList _maillist = null;
		private IExtension extensionObject;

		/// <summary>
		/// Decoding creates the nested message when tag 1 appears. If tag 1 occurs again, the later
		/// occurrence is merged into that same instance.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "maillist", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCMailGetList maillist
		{
			get
			{
				return this._maillist;
			}
			set
			{
				this._maillist = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
