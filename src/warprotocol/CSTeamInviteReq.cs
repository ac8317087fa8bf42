/*
 * Holds one integer, beinviteruid, at tag 1; it starts at 0, which is the default and is not
 * written, and any nonzero value goes out as a varint after key byte 8.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTeamInviteReq")]
	public class CSTeamInviteReq : IExtensible
	{
		private int _beinviteruid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "beinviteruid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int beinviteruid
		{
			get
			{
				return this._beinviteruid;
			}
			set
			{
				this._beinviteruid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
