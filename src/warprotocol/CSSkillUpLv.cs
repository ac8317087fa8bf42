/*
 * Carries one integer, index, at tag 1 in twos-complement varint form; an index of 0 is the
 * default and is skipped, and a negative index takes ten bytes on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSSkillUpLv")]
	public class CSSkillUpLv : IExtensible
	{
		private int _index = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "index", DataFormat = DataFormat.TwosComplement)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
