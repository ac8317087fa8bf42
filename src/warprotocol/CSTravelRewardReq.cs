/*
 * Sends two integers, pos at tag 1 and type at tag 2, plus a repeated OneEventId list at tag 3.
 * Integers at 0 are skipped as defaults, and the readonly list is filled by adding entries, each
 * encoded as its own tag 3 record with key byte 26.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTravelRewardReq")]
	public class CSTravelRewardReq : IExtensible
	{
		private int _pos = 0;
		private int _type = 0;
		private readonly List<OneEventId> _oneeventid = new List<OneEventId>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(3, Name = "oneeventid", DataFormat = DataFormat.Default)]
		public List<OneEventId> oneeventid
		{
			get
			{
				return this._oneeventid;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
