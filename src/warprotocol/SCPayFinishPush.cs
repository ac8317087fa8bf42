/*
 * Message with two int fields, payid at tag 1 and diamond at tag 2. Each is omitted from the
 * output when 0 and reads back as 0 when absent, so a receiver cannot tell an explicit 0 from a
 * missing field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPayFinishPush")]
	public class SCPayFinishPush : IExtensible
	{
		private int _payid = 0;
		private int _diamond = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "payid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int payid
		{
			get
			{
				return this._payid;
			}
			set
			{
				this._payid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "diamond", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int diamond
		{
			get
			{
				return this._diamond;
			}
			set
			{
				this._diamond = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
