/*
 * Holds three scalar counters (tags 1 to 3) and a repeated list of OneEvent (tag 4) in a
 * protobuf-net message.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTravelInfo")]
	public class SCTravelInfo : IExtensible
	{
		private int _exp = 0;
		private uint _flushnum = 0U;
		private int _leftnum = 0;
		private readonly List<OneEvent> _oneevent = new List<OneEvent>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		/// <summary>
		/// Unlike the int fields beside it, this one is unsigned. It is a plain varint on the wire,
		/// so a value above int.MaxValue, such as 3000000000, round-trips intact. Its DefaultValue
		/// is 0U to match the uint type.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "flushnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0U)]
		public uint flushnum
		{
			get
			{
				return this._flushnum;
			}
			set
			{
				this._flushnum = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "leftnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int leftnum
		{
			get
			{
				return this._leftnum;
			}
			set
			{
				this._leftnum = value;
			}
		}

		[ProtoMember(4, Name = "oneevent", DataFormat = DataFormat.Default)]
		public List<OneEvent> oneevent
		{
			get
			{
				return this._oneevent;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
