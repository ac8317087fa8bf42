/*
 * Message pairing a repeated list of OneLv entries at tag 1 with an int lawbreaknum at tag 2,
 * which is left out when 0.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPlayerLawInfo")]
	public class SCPlayerLawInfo : IExtensible
	{
		/// <summary>
		/// Readonly and never null. Decoding appends each OneLv it reads, so a message with no
		/// tag-1 entries yields an empty list.
		/// </summary>
		private readonly List<OneLv> _lawlvinfo = new List<OneLv>();
		private int _lawbreaknum = 0;
		private IExtension extensionObject;

		[ProtoMember(1, Name = "lawlvinfo", DataFormat = DataFormat.Default)]
		public List<OneLv> lawlvinfo
		{
			get
			{
				return this._lawlvinfo;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "lawbreaknum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lawbreaknum
		{
			get
			{
				return this._lawbreaknum;
			}
			set
			{
				this._lawbreaknum = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
