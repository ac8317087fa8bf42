/*
 * Four optional int fields, result, combatval, randnum and sign, sit under tags 1 to 4 and are
 * written by protobuf-net as TwosComplement varints. Each is skipped when 0, and the extension
 * store keeps any undeclared tags so they survive a read-then-write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamFinishCombatReq")]
	public class CSTeamFinishCombatReq : IExtensible
	{
		private int _result = 0;
		private int _combatval = 0;
		private int _randnum = 0;
		private int _sign = 0;
		private IExtension extensionObject;
		[DefaultValue(0)]
		[ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.TwosComplement)]
		public int result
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

		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name = "combatval", DataFormat = DataFormat.TwosComplement)]
		public int combatval
		{
			get
			{
				return this._combatval;
			}
			set
			{
				this._combatval = value;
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

		/// <summary>
		/// TwosComplement is not zigzag: a negative value such as -1 costs ten bytes on the wire,
		/// while 0 costs none because the DefaultValue suppresses it.
		/// </summary>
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
