/*
 * Carries defuid as a single optional signed varint under tag 1; CSPointReq embeds it as
 * startcombat, and a zero defuid writes no bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSPointStartCombatReq")]
	public class CSPointStartCombatReq : IExtensible
	{
		private int _defuid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "defuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int defuid
		{
			get
			{
				return this._defuid;
			}
			set
			{
				this._defuid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
