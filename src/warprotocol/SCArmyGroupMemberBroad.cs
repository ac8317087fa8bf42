/*
 * A protobuf message wrapping one optional OneMember; SCArmyGroupOp carries it in both its
 * applybroad and askbroad fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupMemberBroad")]
	public class SCArmyGroupMemberBroad : IExtensible
	{
		/// <summary>
		/// Stays null when field 1 is absent from the incoming bytes.
		/// </summary>
		private OneMember _onemember = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "onemember", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneMember onemember
		{
			get
			{
				return this._onemember;
			}
			set
			{
				this._onemember = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
