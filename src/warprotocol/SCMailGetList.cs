/*
 * Protobuf-net message with an int nowtime at tag 1 and a repeated list of OneMail entries at tag
 * 2. Fields this class does not declare are kept in the extension store, so they survive a
 * decode-encode round trip.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCMailGetList")]
	public class SCMailGetList : IExtensible
	{
		private int _nowtime = 0;
		/// <summary>
		/// This list is readonly and never null. On deserialize protobuf-net appends each incoming
		/// mail to it, so decoding into a reused instance adds to the old entries rather than
		/// replacing them.
		/// </summary>
		private readonly List<OneMail> _mail = new List<OneMail>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "nowtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int nowtime
		{
			get
			{
				return this._nowtime;
			}
			set
			{
				this._nowtime = value;
			}
		}

		[ProtoMember(2, Name = "mail", DataFormat = DataFormat.Default)]
		public List<OneMail> mail
		{
			get
			{
				return this._mail;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
