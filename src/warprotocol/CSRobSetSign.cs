/*
 * Holds one string, sign, at tag 1, starting as an empty string; an empty value matches the
 * default and is not sent, so the receiver reads it back as empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSRobSetSign")]
	public class CSRobSetSign : IExtensible
	{
		private string _sign = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "sign", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string sign
		{
			get
			{
				return this._sign;
			}
			set
			{
				this._sign = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
