/*
 * Wraps one optional CSSkillUpLv at tag 1, null until set; the nested message goes out
 * length-prefixed after key byte 10, and an unset uplv is omitted, so it decodes as null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSSkillOpReq")]
	public class CSSkillOpReq : IExtensible
	{
		private CSSkillUpLv _uplv = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "uplv", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSSkillUpLv uplv
		{
			get
			{
				return this._uplv;
			}
			set
			{
				this._uplv = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
