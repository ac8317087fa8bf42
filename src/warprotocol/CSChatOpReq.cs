/*
 * Protobuf-net message with two int fields, chattype (1) and addtype (2), and a string, content
 * (3).
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSChatOpReq")]
	public class CSChatOpReq : IExtensible
	{
		private int _chattype = 0;
		private int _addtype = 0;
		private string _content = string.Empty;
		private IExtension extensionObject;

		/// <summary>
		/// Both ints are skipped when 0, so a receiver cannot tell an explicit 0 from an absent
		/// value.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "chattype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int chattype
		{
			get
			{
				return this._chattype;
			}
			set
			{
				this._chattype = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "addtype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int addtype
		{
			get
			{
				return this._addtype;
			}
			set
			{
				this._addtype = value;
			}
		}

		/// <summary>
		/// content starts as string.Empty; non-empty text is sent as length-prefixed UTF-8, so
		/// multi-byte characters count more than one byte toward its length.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "content", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
