/*
 * Pairs a type integer with a repeated list of SCHeroPos entries, each a hero id and a position,
 * serialized by protobuf-net.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCCityDefPosInfo")]
	public class SCCityDefPosInfo : IExtensible
	{
		private int _type = 0;
		/// <summary>
		/// Get-only list: decoding appends one SCHeroPos per tag-2 entry in wire order, and an
		/// empty list writes nothing.
		/// </summary>
		private readonly List<SCHeroPos> _heropos = new List<SCHeroPos>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[ProtoMember(2, Name = "heropos", DataFormat = DataFormat.Default)]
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
