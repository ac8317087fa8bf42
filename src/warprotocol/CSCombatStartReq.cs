/*
 * Describes a combat-start request as three optional signed 32-bit fields under tags 1 to 3, each
 * encoded as a plain varint and omitted while zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSCombatStartReq")]
	public class CSCombatStartReq : IExtensible
	{
		/// <summary>
		/// Here uid is a signed 32-bit int, not a ulong as in CSCombatFinishReq; under
		/// TwosComplement a negative value such as -1 takes ten bytes on the wire.
		/// </summary>
		private int _uid = 0;
		private int _rank = 0;
		private int _reqtype = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int uid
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

		[ProtoMember(2, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "reqtype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int reqtype
		{
			get
			{
				return this._reqtype;
			}
			set
			{
				this._reqtype = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
