/*
 * Holds three integers, pos, index and flag, at tags 1, 2 and 3, each starting at 0. A field at 0
 * is omitted, so an entry with pos 2, index 0 and flag 1 encodes as the four bytes 8, 2, 24, 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneArenaStore")]
	public class OneArenaStore : IExtensible
	{
		private int _pos = 0;
		private int _index = 0;
		private int _flag = 0;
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

		[ProtoMember(2, IsRequired = false, Name = "index", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int flag
		{
			get
			{
				return this._flag;
			}
			set
			{
				this._flag = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
