/*
 * A one-field protobuf-net message holding a string under tag 1. The string starts empty, is
 * omitted when empty, and reads back as empty when absent; unknown fields are kept.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTeamInviteAskPush")]
	public class SCTeamInviteAskPush : IExtensible
	{
		private string _name = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
