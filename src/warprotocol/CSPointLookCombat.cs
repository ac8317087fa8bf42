/*
 * Holds one optional videoid as a signed varint under tag 1 and is nested in CSPointReq as its
 * lookcombat slot; zero is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSPointLookCombat")]
	public class CSPointLookCombat : IExtensible
	{
		/// <summary>
		/// Defaults to zero, which on the wire means absent.
		/// </summary>
		private int _videoid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "videoid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int videoid
		{
			get
			{
				return this._videoid;
			}
			set
			{
				this._videoid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
