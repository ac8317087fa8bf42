/*
 * Protobuf-net message carrying one optional CSActivityGetReq as field 1; while it is null nothing
 * is written for that field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSActivityReq")]
	public class CSActivityReq : IExtensible
	{
		private CSActivityGetReq _getreq = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "getreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSActivityGetReq getreq
		{
			get
			{
				return this._getreq;
			}
			set
			{
				this._getreq = value;
			}
		}

		/// <summary>
		/// Explicit interface member, so it is reachable only through IExtensible; protobuf-net
		/// uses it to keep unknown fields, creating their store only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
