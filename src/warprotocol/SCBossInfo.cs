/*
 * A protobuf message of four varint integers, bigbossid with bighp and smallbossid with smallhp,
 * as fields 1 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBossInfo")]
	public class SCBossInfo : IExtensible
	{
		/// <summary>
		/// Each id-and-hp pair is independent; nothing here checks that an hp comes with a nonzero
		/// id.
		/// </summary>
		private int _bigbossid = 0;
		private int _bighp = 0;
		private int _smallbossid = 0;
		private int _smallhp = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "bigbossid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int bigbossid
		{
			get
			{
				return this._bigbossid;
			}
			set
			{
				this._bigbossid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "bighp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int bighp
		{
			get
			{
				return this._bighp;
			}
			set
			{
				this._bighp = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "smallbossid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int smallbossid
		{
			get
			{
				return this._smallbossid;
			}
			set
			{
				this._smallbossid = value;
			}
		}

		/// <summary>
		/// smallhp = 0 is skipped like every zero field here, so an all-zero SCBossInfo encodes to
		/// zero bytes.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "smallhp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int smallhp
		{
			get
			{
				return this._smallhp;
			}
			set
			{
				this._smallhp = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
