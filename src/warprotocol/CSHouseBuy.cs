/*
 * Holds one optional position value under tag 1 and is nested in CSHouseOpReq as its buy slot; a
 * pos of zero is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSHouseBuy")]
	public class CSHouseBuy : IExtensible
	{
		/// <summary>
		/// Negative values are encoded as ten-byte varints.
		/// </summary>
		private int _pos = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
