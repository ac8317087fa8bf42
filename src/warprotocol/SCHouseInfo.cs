/*
 * Combines two repeated lists, SCHousePos entries and SCHouseTime entries, with a single nowtime
 * integer in one protobuf-net message.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCHouseInfo")]
	public class SCHouseInfo : IExtensible
	{
		/// <summary>
		/// The two lists are encoded as separate repeated fields. Nothing ties entry i of pos to
		/// entry i of lasttime or keeps their counts equal.
		/// </summary>
		private readonly List<SCHousePos> _pos = new List<SCHousePos>();
		private readonly List<SCHouseTime> _lasttime = new List<SCHouseTime>();
		private int _nowtime = 0;
		private IExtension extensionObject;

		[ProtoMember(1, Name = "pos", DataFormat = DataFormat.Default)]
		public List<SCHousePos> pos
		{
			get
			{
				return this._pos;
			}
		}

		[ProtoMember(2, Name = "lasttime", DataFormat = DataFormat.Default)]
		public List<SCHouseTime> lasttime
		{
			get
			{
				return this._lasttime;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "nowtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int nowtime
		{
			get
			{
				return this._nowtime;
			}
			set
			{
				this._nowtime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
