/*
 * Protobuf message holding id and lv as optional varint fields 1 and 2, read and written by
 * protobuf-net from the attributes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneHeroSkill")]
	public class OneHeroSkill : IExtensible
	{
		private int _id = 0;
		private int _lv = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "lv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lv
		{
			get
			{
				return this._lv;
			}
			set
			{
				this._lv = value;
			}
		}

		/// <summary>
		/// Lets protobuf-net keep unrecognised fields: with createIfMissing true the store is
		/// created on first use and reused afterwards.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
