/*
 * A protobuf message carrying a repeated list of SCArmyGroupInfo under field 1, each entry encoded
 * as its own length-prefixed nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupList")]
	public class SCArmyGroupList : IExtensible
	{
		/// <summary>
		/// Never null; a second decode into the same instance appends to it.
		/// </summary>
		private readonly List<SCArmyGroupInfo> _list = new List<SCArmyGroupInfo>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "list", DataFormat = DataFormat.Default)]
		public List<SCArmyGroupInfo> list
		{
			get
			{
				return this._list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
