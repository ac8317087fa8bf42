/*
 * Wraps a single optional nested uplv message under tag 1; when it is null the whole message
 * encodes to nothing beyond any extension data.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSLawOpReq")]
	public class CSLawOpReq : IExtensible
	{
		private CSLawUpLv _uplv = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "uplv", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSLawUpLv uplv
		{
			get
			{
				return this._uplv;
			}
			set
			{
				this._uplv = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
