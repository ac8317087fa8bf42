/*
 * Wraps a single hero identifier, heroid, as an optional signed varint under tag 1; a heroid of
 * zero cannot be told apart from one never set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSHeroConvertReq")]
	public class CSHeroConvertReq : IExtensible
	{
		private int _heroid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "heroid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int heroid
		{
			get
			{
				return this._heroid;
			}
			set
			{
				this._heroid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
