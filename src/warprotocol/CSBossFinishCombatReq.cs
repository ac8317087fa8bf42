/*
 * Protobuf-net message with seven numeric fields, bossid, fc, result, attval, addcoin, randnum and
 * sign, numbered 1 to 7. It is carried as field 2 of CSBossOpReq. Each field is a plain get/set
 * starting at 0 and is left off the wire while it equals 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSBossFinishCombatReq")]
	public class CSBossFinishCombatReq : IExtensible
	{
		private int _bossid = 0;
		private int _fc = 0;
		/// <summary>
		/// result is the only unsigned field here; the rest are int.
		/// </summary>
		private uint _result = 0;
		private int _attval = 0;
		private int _addcoin = 0;
		private int _randnum = 0;
		private int _sign = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "bossid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int bossid
		{
			get
			{
				return this._bossid;
			}
			set
			{
				this._bossid = value;
			}
		}

		/// <summary>
		/// Written as field 2 and, like the other ints here, skipped when 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "fc", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int fc
		{
			get
			{
				return this._fc;
			}
			set
			{
				this._fc = value;
			}
		}

		/// <summary>
		/// A uint written as a varint, so values above int.MaxValue still encode, in five bytes; 0U
		/// matches DefaultValue and is omitted.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "result", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(4, IsRequired = false, Name = "attval", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int attval
		{
			get
			{
				return this._attval;
			}
			set
			{
				this._attval = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "addcoin", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int addcoin
		{
			get
			{
				return this._addcoin;
			}
			set
			{
				this._addcoin = value;
			}
		}

		/// <summary>
		/// randnum and sign match fields 3 and 4 of CSArmyGroupActive in name and type.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = "randnum", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(7, IsRequired = false, Name = "sign", DataFormat = DataFormat.TwosComplement)]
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
		/// Explicit IExtensible hook that keeps undeclared fields for round-tripping.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
