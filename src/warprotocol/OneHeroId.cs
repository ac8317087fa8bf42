/*
 * Protobuf message carrying id and soldierid as optional varint fields 1 and 2. protobuf-net
 * serializes it from the attributes, and fields it does not recognise are held in the extension
 * object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneHeroId")]
	public class OneHeroId : IExtensible
	{
		private int _id = 0;
		private int _soldierid = 0;
		private IExtension extensionObject;

		/// <summary>
		/// Zero equals the declared default, so it is not written and an absent field reads back as
		/// 0.
		/// </summary>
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

		[ProtoMember(2, IsRequired = false, Name = "soldierid", DataFormat = DataFormat.TwosComplement)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
