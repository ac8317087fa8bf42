/*
 * Wraps a single integer uid at tag 1; a uid of 0 equals the default and is not written, so the
 * whole message can encode to zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneFriendId")]
	public class OneFriendId : IExtensible
	{
		private int _uid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
