/*
 * Reports emperor-system state as tag 1 of SCEmperor: five integers (rank, playernum, lefttime,
 * broadwordtimes, prizenum) plus a repeated list of OneEmperorInfo. The integers are optional
 * varints that are skipped when 0. The list is a get-only repeated field that decoding fills entry
 * by entry in wire order. Nothing here relates rank to playernum or checks the list length against
 * any count.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCEmperorSysInfo")]
	public class SCEmperorSysInfo : IExtensible
	{
		private int _rank = 0;
		private int _playernum = 0;
		/// <summary>
		/// A signed int, so a negative value is accepted here, and as a two's-complement varint it
		/// costs ten bytes on the wire.
		/// </summary>
		private int _lefttime = 0;
		private int _broadwordtimes = 0;
		private int _prizenum = 0;
		/// <summary>
		/// Created once and never replaced. Clear it before refilling an instance, because merging
		/// more data into it appends entries.
		/// </summary>
		private readonly List<OneEmperorInfo> _emperorinfo = new List<OneEmperorInfo>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "playernum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int playernum
		{
			get
			{
				return this._playernum;
			}
			set
			{
				this._playernum = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "lefttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lefttime
		{
			get
			{
				return this._lefttime;
			}
			set
			{
				this._lefttime = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "broadwordtimes", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int broadwordtimes
		{
			get
			{
				return this._broadwordtimes;
			}
			set
			{
				this._broadwordtimes = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "prizenum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int prizenum
		{
			get
			{
				return this._prizenum;
			}
			set
			{
				this._prizenum = value;
			}
		}

		[ProtoMember(6, Name = "emperorinfo", DataFormat = DataFormat.Default)]
		public List<OneEmperorInfo> emperorinfo
		{
			get
			{
				return this._emperorinfo;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
