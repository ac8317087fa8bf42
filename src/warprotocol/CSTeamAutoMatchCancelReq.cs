/*
 * Carries only copyid at tag 1; because 0 is its default and is skipped, a receiver cannot tell a
 * copyid of 0 from one that was never set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamAutoMatchCancelReq")]
	public class CSTeamAutoMatchCancelReq : IExtensible
	{
		private int _copyid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "copyid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int copyid
		{
			get
			{
				return this._copyid;
			}
			set
			{
				this._copyid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
