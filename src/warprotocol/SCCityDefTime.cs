/*
 * Carries a city type and a time value as two optional varint fields of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCCityDefTime")]
	public class SCCityDefTime : IExtensible
	{
		private int _citytype = 0;
		/// <summary>
		/// No unit is fixed by this class. A value of 0 equals the default, so it is not written
		/// and reads back as 0.
		/// </summary>
		private int _time = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "citytype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int citytype
		{
			get
			{
				return this._citytype;
			}
			set
			{
				this._citytype = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int time
		{
			get
			{
				return this._time;
			}
			set
			{
				this._time = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
