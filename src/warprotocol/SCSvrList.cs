/*
 * Holds two ints (tags 1 and 2) and a repeated list of OneSvr entries (tag 3) in a protobuf-net
 * message.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCSvrList")]
	public class SCSvrList : IExtensible
	{
		private int _svrnum = 0;
		private int _lastsvr = 0;
		private readonly List<OneSvr> _svr = new List<OneSvr>();
		private IExtension extensionObject;

		/// <summary>
		/// svrnum is stored as sent and is not tied to svr.Count. Nothing here keeps the two in
		/// step, so callers must not assume they agree.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "svrnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int svrnum
		{
			get
			{
				return this._svrnum;
			}
			set
			{
				this._svrnum = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "lastsvr", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lastsvr
		{
			get
			{
				return this._lastsvr;
			}
			set
			{
				this._lastsvr = value;
			}
		}

		[ProtoMember(3, Name = "svr", DataFormat = DataFormat.Default)]
		public List<OneSvr> svr
		{
			get
			{
				return this._svr;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
