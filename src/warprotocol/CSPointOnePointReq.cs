/*
 * Names one point by pointid, an optional signed varint under tag 1; CSPointReq embeds it as
 * onepointreq, and a pointid of zero is not sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSPointOnePointReq")]
	public class CSPointOnePointReq : IExtensible
	{
		private int _pointid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pointid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pointid
		{
			get
			{
				return this._pointid;
			}
			set
			{
				this._pointid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
