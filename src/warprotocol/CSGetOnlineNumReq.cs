/*
 * Sends a single optional platform value as a varint under tag 1, skipped when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSGetOnlineNumReq")]
	public class CSGetOnlineNumReq : IExtensible
	{
		/// <summary>
		/// A value of 5 is written as two bytes, the key 0x08 followed by 0x05.
		/// </summary>
		private int _platform = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "platform", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int platform
		{
			get
			{
				return this._platform;
			}
			set
			{
				this._platform = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
