/*
 * Carries one repeated list of OneFriendId entries as tag 1 of a protobuf-net message, and sits in
 * field 6 of SCFriendOp.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCFriendInfoBroad")]
	public class SCFriendInfoBroad : IExtensible
	{
		/// <summary>
		/// An empty list writes no bytes for this field.
		/// </summary>
		private readonly List<OneFriendId> _oneid = new List<OneFriendId>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "oneid", DataFormat = DataFormat.Default)]
		public List<OneFriendId> oneid
		{
			get
			{
				return this._oneid;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
