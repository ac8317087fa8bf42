/*
 * Describes one city record with four integers, id, type, uptime and collecttime, as optional
 * varint fields under tags 1 to 4. A field at 0 is skipped on write, so a reader cannot tell an
 * explicit 0 from an absent field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCCityInfo")]
	public class SCCityInfo : IExtensible
	{
		private int _id = 0;
		private int _type = 0;
		/// <summary>
		/// Signed 32-bit, like collecttime below, so values past 2147483647 cannot be represented.
		/// </summary>
		private int _uptime = 0;
		private int _collecttime = 0;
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

		[ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(3, IsRequired = false, Name = "uptime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int uptime
		{
			get
			{
				return this._uptime;
			}
			set
			{
				this._uptime = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "collecttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int collecttime
		{
			get
			{
				return this._collecttime;
			}
			set
			{
				this._collecttime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
