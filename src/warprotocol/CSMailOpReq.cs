/*
 * Bundles two optional mail operations, collectmail and deletetmail, as nested messages under tags
 * 1 and 2. A null member is skipped on write and comes back null on read, so both need null
 * checks.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSMailOpReq")]
	public class CSMailOpReq : IExtensible
	{
		/// <summary>
		/// A CSMailCollect here may still carry an empty id list.
		/// </summary>
		private CSMailCollect _collectmail = null;
		private CSMailDelete _deletetmail = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "collectmail", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSMailCollect collectmail
		{
			get
			{
				return this._collectmail;
			}
			set
			{
				this._collectmail = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "deletetmail", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSMailDelete deletetmail
		{
			get
			{
				return this._deletetmail;
			}
			set
			{
				this._deletetmail = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
