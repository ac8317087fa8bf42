/*
 * Reports a finished point combat with a signed defuid under tag 1 and an unsigned result under
 * tag 2; both are optional and omitted at zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSPointFinishCombatReq")]
	public class CSPointFinishCombatReq : IExtensible
	{
		private int _defuid = 0;
		/// <summary>
		/// Unsigned, so the varint never needs the ten-byte form that a negative signed value
		/// takes; a result of 1 is written as 0x10 0x01.
		/// </summary>
		private uint _result = 0U;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "defuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int defuid
		{
			get
			{
				return this._defuid;
			}
			set
			{
				this._defuid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "result", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0U)]
		public uint result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
