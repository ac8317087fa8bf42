/*
 * Sends pos at tag 1 and a repeated OnePos list at tag 2, the same entry type that CSRobPosSet
 * carries. A pos of 0 is the default and is not written; the list exists from construction and is
 * appended to on reading.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSTravelStartReq")]
	public class CSTravelStartReq : IExtensible
	{
		private int _pos = 0;
		private readonly List<OnePos> _onepos = new List<OnePos>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}

		[ProtoMember(2, Name = "onepos", DataFormat = DataFormat.Default)]
		public List<OnePos> onepos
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
