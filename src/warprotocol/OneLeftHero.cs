/*
 * Protobuf message of four optional int fields, heroid, hp, soldierid and soldiernum, numbered 1
 * to 4. protobuf-net maps each property to its tag through the attributes and skips any value
 * still at its default of 0 when writing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneLeftHero")]
	public class OneLeftHero : IExtensible
	{
		private int _heroid = 0;
		private int _hp = 0;
		private int _soldierid = 0;
		private int _soldiernum = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "heroid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int heroid
		{
			get
			{
				return this._heroid;
			}
			set
			{
				this._heroid = value;
			}
		}

		/// <summary>
		/// Because 0 is the default, an hp of 0 is omitted on the wire, so a reader cannot tell it
		/// from a message that never set hp.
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

		[ProtoMember(3, IsRequired = false, Name = "soldierid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int soldierid
		{
			get
			{
				return this._soldierid;
			}
			set
			{
				this._soldierid = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "soldiernum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int soldiernum
		{
			get
			{
				return this._soldiernum;
			}
			set
			{
				this._soldiernum = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
