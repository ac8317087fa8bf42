/*
 * A protobuf message carrying two integer ranks and a list of OnePlayerInfo entries; protobuf-net
 * reads and writes it by the attribute field numbers, not by the property names.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArenaPlayerList")]
	public class SCArenaPlayerList : IExtensible
	{
		private int _nowrank = 0;
		private int _oldbestrank = 0;
		/// <summary>
		/// Read-only and created up front, so the list is never null; decoding adds each received
		/// entry to it rather than replacing it.
		/// </summary>
		private readonly List<OnePlayerInfo> _oneplayerinfo = new List<OnePlayerInfo>();
		private IExtension extensionObject;

		/// <summary>
		/// nowrank = 5 is sent as key byte 0x08 then 0x05; a value of 0 equals the DefaultValue and
		/// is left out entirely.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "nowrank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int nowrank
		{
			get
			{
				return this._nowrank;
			}
			set
			{
				this._nowrank = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "oldbestrank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int oldbestrank
		{
			get
			{
				return this._oldbestrank;
			}
			set
			{
				this._oldbestrank = value;
			}
		}

		[ProtoMember(3, Name = "oneplayerinfo", DataFormat = DataFormat.Default)]
		public List<OnePlayerInfo> oneplayerinfo
		{
			get
			{
				return this._oneplayerinfo;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
