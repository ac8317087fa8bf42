/*
 * Wraps a single time integer as one entry of SCHouseInfo.lasttime.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCHouseTime")]
	public class SCHouseTime : IExtensible
	{
		/// <summary>
		/// A 0 time is not written, so that list element is sent with an empty body.
		/// </summary>
		private int _time = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "time", DataFormat = DataFormat.TwosComplement)]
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
