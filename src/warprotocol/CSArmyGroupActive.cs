/*
 * Protobuf-net message with four int fields, type, hp, randnum and sign, numbered 1 to 4. It is
 * carried as field 7 of CSArmyGroupOpReq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArmyGroupActive")]
	public class CSArmyGroupActive : IExtensible
	{
		/// <summary>
		/// Each field starts at 0, matching its DefaultValue, so a message with all four left at 0
		/// and no extension data serializes to zero bytes.
		/// </summary>
		private int _type = 0;
		private int _hp = 0;
		private int _randnum = 0;
		private int _sign = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "hp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int hp
		{
			get
			{
				return this._hp;
			}
			set
			{
				this._hp = value;
			}
		}

		/// <summary>
		/// randnum and sign also appear, with the same int type, as fields 6 and 7 of
		/// CSBossFinishCombatReq.
		/// </summary>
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

		/// <summary>
		/// Explicit IExtensible member that protobuf-net calls to hold fields not declared here.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
