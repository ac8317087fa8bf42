/*
 * Holds three int fields under tags 1 to 3 in a protobuf-net message, with no lists or nested
 * messages.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCWorldBossBaseinfo")]
	public class SCWorldBossBaseinfo : IExtensible
	{
		private int _coin = 0;
		private int _bigtimes = 0;
		private int _smalltimes = 0;
		private IExtension extensionObject;

		/// <summary>
		/// All three fields default to 0 and are not written at 0. An instance with every field at
		/// 0 therefore serializes to zero bytes unless the extension object holds unknown fields.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "coin", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int coin
		{
			get
			{
				return this._coin;
			}
			set
			{
				this._coin = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "bigtimes", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int bigtimes
		{
			get
			{
				return this._bigtimes;
			}
			set
			{
				this._bigtimes = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "smalltimes", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int smalltimes
		{
			get
			{
				return this._smalltimes;
			}
			set
			{
				this._smalltimes = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
