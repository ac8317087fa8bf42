/*
 * Sends a single integer, soldiertype, at tag 1 as a varint; 0 matches the default and is not
 * written, so an unset value and an explicit 0 decode alike.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSSoldierUpFinish")]
	public class CSSoldierUpFinish : IExtensible
	{
		private int _soldiertype = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "soldiertype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int soldiertype
		{
			get
			{
				return this._soldiertype;
			}
			set
			{
				this._soldiertype = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
