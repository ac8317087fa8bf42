/*
 * Holds one optional text field, sent as a length-prefixed UTF-8 string under tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSEmperorBroadReq")]
	public class CSEmperorBroadReq : IExtensible
	{
		/// <summary>
		/// Starts empty rather than null; an empty string matches the default and is not written,
		/// so it decodes back as empty.
		/// </summary>
		private string _words = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "words", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string words
		{
			get
			{
				return this._words;
			}
			set
			{
				this._words = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
