/*
 * Carries one optional signed 32-bit value, monthtype, under tag 1; a message holding zero
 * serializes to no bytes at all apart from any extension data.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSGetMonthCard")]
	public class CSGetMonthCard : IExtensible
	{
		private int _monthtype = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "monthtype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int monthtype
		{
			get
			{
				return this._monthtype;
			}
			set
			{
				this._monthtype = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
