/*
 * Carries a single optional finishpoint as a varint under tag 1, left out when zero; CSPointReq
 * embeds it as marchreq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSPointMarchReq")]
	public class CSPointMarchReq : IExtensible
	{
		/// <summary>
		/// A value of 200 takes two varint bytes after the key.
		/// </summary>
		private int _finishpoint = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "finishpoint", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int finishpoint
		{
			get
			{
				return this._finishpoint;
			}
			set
			{
				this._finishpoint = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
