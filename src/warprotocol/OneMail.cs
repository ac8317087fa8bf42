/*
 * Protobuf message describing one mail: numeric id, type, sendtime and status, the title, content
 * and fromname strings, and a repeated list of OneItem entries in field 8. protobuf-net fills the
 * properties by tag. The strings start empty rather than null and the list is created with the
 * object, so after decoding both can be read without null checks unless a caller has assigned null
 * to a string.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneMail")]
	public class OneMail : IExtensible
	{
		private int _id = 0;
		private int _type = 0;
		/// <summary>
		/// Starts as the empty string, which is also the declared default, so an unsent title reads
		/// as empty and an empty title is not written.
		/// </summary>
		private string _title = string.Empty;
		private string _content = string.Empty;
		private string _fromname = string.Empty;
		private int _sendtime = 0;
		private int _status = 0;
		/// <summary>
		/// Created once and never replaced: protobuf-net appends decoded entries to this same list,
		/// so merging into an instance that already holds items adds to them instead of clearing
		/// them.
		/// </summary>
		private readonly List<OneItem> _mailitem = new List<OneItem>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "title", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "content", DataFormat = DataFormat.Default)]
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

		[ProtoMember(5, IsRequired = false, Name = "fromname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string fromname
		{
			get
			{
				return this._fromname;
			}
			set
			{
				this._fromname = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "sendtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int sendtime
		{
			get
			{
				return this._sendtime;
			}
			set
			{
				this._sendtime = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "status", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		/// <summary>
		/// Each element is written as its own field-8 entry, and an empty list writes nothing at
		/// all.
		/// </summary>
		[ProtoMember(8, Name = "mailitem", DataFormat = DataFormat.Default)]
		public List<OneItem> mailitem
		{
			get
			{
				return this._mailitem;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
