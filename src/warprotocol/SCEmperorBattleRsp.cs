/*
 * Returns a single battlepower integer as tag 1 of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCEmperorBattleRsp")]
	public class SCEmperorBattleRsp : IExtensible
	{
		/// <summary>
		/// A value of 0 is omitted on the wire, while 150 is written as 0x08 0x96 0x01.
		/// </summary>
		private int _battlepower = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "battlepower", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int battlepower
		{
			get
			{
				return this._battlepower;
			}
			set
			{
				this._battlepower = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
