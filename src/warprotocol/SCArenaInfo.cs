/*
 * Protobuf message with five optional int counters at tags 1 to 5 (score, honor, attnum, buyattnum
 * and flushnum), followed by three repeated lists of OneScore, OneArenaStore and SCHeroPos at tags
 * 6 to 8. The lists are readonly and created with the object. protobuf-net decodes each repeated
 * entry by appending it, so the entry order on the wire becomes the list order.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArenaInfo")]
	public class SCArenaInfo : IExtensible
	{
		private int _score = 0;
		private int _honor = 0;
		private int _attnum = 0;
		private int _buyattnum = 0;
		private int _flushnum = 0;
		/// <summary>
		/// Exposed only through getters: callers change the contents with Add or Clear, and the
		/// list references stay the same for the object's lifetime.
		/// </summary>
		private readonly List<OneScore> _onescore = new List<OneScore>();
		private readonly List<OneArenaStore> _arenastore = new List<OneArenaStore>();
		private readonly List<SCHeroPos> _heropos = new List<SCHeroPos>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "score", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int score
		{
			get
			{
				return this._score;
			}
			set
			{
				this._score = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "honor", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int honor
		{
			get
			{
				return this._honor;
			}
			set
			{
				this._honor = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "attnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int attnum
		{
			get
			{
				return this._attnum;
			}
			set
			{
				this._attnum = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "buyattnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int buyattnum
		{
			get
			{
				return this._buyattnum;
			}
			set
			{
				this._buyattnum = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "flushnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int flushnum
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

		/// <summary>
		/// List members have no DefaultValue. An empty list writes nothing, and each element is its
		/// own field entry under its tag.
		/// </summary>
		[ProtoMember(6, Name = "onescore", DataFormat = DataFormat.Default)]
		public List<OneScore> onescore
		{
			get
			{
				return this._onescore;
			}
		}

		[ProtoMember(7, Name = "arenastore", DataFormat = DataFormat.Default)]
		public List<OneArenaStore> arenastore
		{
			get
			{
				return this._arenastore;
			}
		}

		[ProtoMember(8, Name = "heropos", DataFormat = DataFormat.Default)]
		public List<SCHeroPos> heropos
		{
			get
			{
				return this._heropos;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
