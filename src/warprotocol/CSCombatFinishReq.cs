/*
 * Carries a combat-finish request as a protobuf-net contract, with four optional scalars under
 * tags 1 to 4 and an extension slot that keeps any unrecognised tags. Each scalar is skipped on
 * write while it equals its zero default, so a receiver cannot tell an explicit zero from a
 * missing field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSCombatFinishReq")]
	public class CSCombatFinishReq : IExtensible
	{
		/// <summary>
		/// Unsigned 64-bit and written as a plain varint; any value up to 127 fits in one byte
		/// after the key.
		/// </summary>
		private ulong _uid = 0;
		private uint _result = 0;
		private int _randnum = 0;
		private int _sign = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0UL)]
		public ulong uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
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

		[ProtoMember(3, IsRequired = false, Name = "randnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int randnum
		{
			get
			{
				return this._randnum;
			}
			set
			{
				this._randnum = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "sign", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int sign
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
