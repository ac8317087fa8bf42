/*
 * Holds one chat entry: a chat type, a sender id and name, vip and res integers, and the text
 * content. Each of the six fields is an optional protobuf-net member with a zero or empty default.
 * Fields left at their default are not written, and the decoder restores that same default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCChatPush")]
	public class SCChatPush : IExtensible
	{
		/// <summary>
		/// Any int is accepted; nothing here checks it against a set of chat types.
		/// </summary>
		private int _chattype = 0;
		private int _uid = 0;
		private string _name = string.Empty;
		private int _vip = 0;
		private int _res = 0;
		/// <summary>
		/// Strings are length-delimited UTF-8. Tag 6 gives key byte 0x32, then the byte length, so
		/// 5 bytes of content go out as 0x32 0x05 followed by those bytes.
		/// </summary>
		private string _content = string.Empty;
		private IExtension extensionObject;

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

		[ProtoMember(2, IsRequired = false, Name = "uid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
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

		[ProtoMember(4, IsRequired = false, Name = "vip", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int vip
		{
			get
			{
				return this._vip;
			}
			set
			{
				this._vip = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "res", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int res
		{
			get
			{
				return this._res;
			}
			set
			{
				this._res = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "content", DataFormat = DataFormat.Default)]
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
