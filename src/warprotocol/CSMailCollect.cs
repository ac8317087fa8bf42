/*
 * Lists mail identifiers as a repeated field of onemailid messages under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSMailCollect")]
	public class CSMailCollect : IExtensible
	{
		/// <summary>
		/// Readonly and exposed without a setter, so deserialization adds items to this list; an
		/// empty list writes no bytes.
		/// </summary>
		private readonly List<onemailid> _mailid = new List<onemailid>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "mailid", DataFormat = DataFormat.Default)]
		public List<onemailid> mailid
		{
			get
			{
				return this._mailid;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
