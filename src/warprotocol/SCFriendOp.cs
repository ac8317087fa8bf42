/*
 * Acts as a protobuf-net envelope for six optional friend-related sub-messages, each a nullable
 * reference under tags 1 to 6. A field left null is not written and decodes as null, so handlers
 * must test each property before use. The class does not enforce that only one field is present.
 * Tag 6 holds SCFriendInfoBroad, whose payload is a list of OneFriendId entries.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCFriendOp")]
	public class SCFriendOp : IExtensible
	{
		private SCFriendListRsq _listrsq = null;
		private SCFriendPlayerListRsq _playerlistrsq = null;
		private SCFriendAddPush _addpush = null;
		/// <summary>
		/// The property is named result but typed SCFriendAddResult. It goes out under tag 4, whose
		/// key byte is 0x22, followed by the inner length.
		/// </summary>
		private SCFriendAddResult _result = null;
		private SCFriendFindName _findname = null;
		private SCFriendInfoBroad _friendinfobroad = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "listrsq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCFriendListRsq listrsq
		{
			get
			{
				return this._listrsq;
			}
			set
			{
				this._listrsq = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "playerlistrsq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCFriendPlayerListRsq playerlistrsq
		{
			get
			{
				return this._playerlistrsq;
			}
			set
			{
				this._playerlistrsq = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "addpush", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCFriendAddPush addpush
		{
			get
			{
				return this._addpush;
			}
			set
			{
				this._addpush = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCFriendAddResult result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "findname", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCFriendFindName findname
		{
			get
			{
				return this._findname;
			}
			set
			{
				this._findname = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "friendinfobroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCFriendInfoBroad friendinfobroad
		{
			get
			{
				return this._friendinfobroad;
			}
			set
			{
				this._friendinfobroad = value;
			}
		}

		/// <summary>
		/// Returns the per-instance store for fields with unknown tags, creating it only when
		/// createIfMissing is true. This lets fields the class lacks survive a decode and
		/// re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
