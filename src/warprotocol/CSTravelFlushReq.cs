/*
 * Combines an integer flushtype at tag 1 with a repeated list of OneEventPos entries at tag 2.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTravelFlushReq")]
	public class CSTravelFlushReq : IExtensible
	{
		private int _flushtype = 0;
		/// <summary>
		/// Each list entry is written as its own tag 2 record, key byte 18 and then a length;
		/// reading appends to this readonly list, so an empty list sends nothing.
		/// </summary>
		private readonly List<OneEventPos> _onepos = new List<OneEventPos>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "flushtype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int flushtype
		{
			get
			{
				return this._flushtype;
			}
			set
			{
				this._flushtype = value;
			}
		}

		[ProtoMember(2, Name = "onepos", DataFormat = DataFormat.Default)]
		public List<OneEventPos> onepos
		{
			get
			{
				return this._onepos;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
