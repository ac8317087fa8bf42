/*
 * A two-field protobuf message pairing a bossid with an hp value, both encoded as varints.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupBoss")]
	public class SCArmyGroupBoss : IExtensible
	{
		private int _bossid = 0;
		private int _hp = 0;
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
		/// hp = 300 is written as key 0x10 followed by varint bytes 0xAC 0x02; hp = 0 is omitted,
		/// so a decoded zero and an absent field look the same.
		/// </summary>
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
