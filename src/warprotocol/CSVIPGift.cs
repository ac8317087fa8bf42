/*
 * Sends one integer, viplv, at tag 1 as a varint; 0 is its default and is not written, and a value
 * such as 10 encodes as the bytes 8 and 10.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSVIPGift")]
	public class CSVIPGift : IExtensible
	{
		private int _viplv = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "viplv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int viplv
		{
			get
			{
				return this._viplv;
			}
			set
			{
				this._viplv = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
