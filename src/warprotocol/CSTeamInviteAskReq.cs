/*
 * Carries one integer, inviteruid, at tag 1; a value such as 200 encodes as key byte 8 and the two
 * varint bytes 200 and 1, while 0 is omitted as the default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamInviteAskReq")]
	public class CSTeamInviteAskReq : IExtensible
	{
		private int _inviteruid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "inviteruid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int inviteruid
		{
			get
			{
				return this._inviteruid;
			}
			set
			{
				this._inviteruid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
