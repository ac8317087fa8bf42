/*
 * Pairs a hero id with a position integer, as one repeated entry of SCCityDefPosInfo.heropos.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCHeroPos")]
	public class SCHeroPos : IExtensible
	{
		private int _heroid = 0;
		/// <summary>
		/// Position 0 equals the default and is not written. It reads back as 0, so it cannot be
		/// told apart from an unset position.
		/// </summary>
		private int _pos = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "heroid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int heroid
		{
			get
			{
				return this._heroid;
			}
			set
			{
				this._heroid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
