/*
 * Wrapper whose single optional field at tag 1 nests an SCPointReportBroad. It stays null after
 * decoding a payload that lacks tag 1, so handlers must check reportbroad before reading its
 * names.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPushMsgRsq")]
	public class SCPushMsgRsq : IExtensible
	{
		private SCPointReportBroad _reportbroad = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "reportbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPointReportBroad reportbroad
		{
			get
			{
				return this._reportbroad;
			}
			set
			{
				this._reportbroad = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
