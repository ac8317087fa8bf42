/*
 * Wrapper whose single optional field, tag 1, nests an SCPayFinishPush. A null finishpush is not
 * written, and a decoded message without tag 1 leaves it null, so readers must check for null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCPayOpRsq")]
	public class SCPayOpRsq : IExtensible
	{
		private SCPayFinishPush _finishpush = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "finishpush", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPayFinishPush finishpush
		{
			get
			{
				return this._finishpush;
			}
			set
			{
				this._finishpush = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
